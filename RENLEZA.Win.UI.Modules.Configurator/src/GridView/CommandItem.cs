/*
 * Wraps one configuration Command as flat properties: Exe, Description, and six argument
 * label/value pairs at fixed indexes 0 to 5. Getters return null or "" for missing or hidden parts
 * instead of throwing. Setters parse the text into the argument's own type and write it into the
 * wrapped Command, so every edit changes the shared configuration object directly.
 */
#region

using System;
using System.Globalization;
using PECConfigurator.BL.TargetConfigurationElements;

#endregion

namespace RENLEZA.Win.UI.Modules.Configurator.GridView
{
    internal class CommandItem
    {
        private readonly Command _command;

        public CommandItem(Command command)
        {
            // Every member reads _command, so a null command is rejected here.
            if (command == null)
                throw new ArgumentNullException("command");
            _command = command;
        }

        /// <summary>
        /// Returns null when Execute is missing or hidden. Setting null, or setting while Execute
        /// is missing or hidden, is ignored.
        /// </summary>
        public bool? Exe
        {
            get
            {
                if (_command.Execute == null || _command.Execute.hidden)
                    return null;
                return _command.Execute.Value;
            }
            set
            {
                if (!(_command.Execute == null || _command.Execute.hidden || value == null))
                    _command.Execute.Value = (bool) value;
            }
        }

        /// <summary>
        /// Returns "" when the description is missing, null or hidden.
        /// </summary>
        public string Description
        {
            get
            {
                if (_command.Descr == null || _command.Descr.Value == null || _command.Descr.hidden)
                    return "";
                return _command.Descr.Value;
            }
        }

        /// <summary>
        /// Combines the argument's description and unit. For example, description "Gain" with unit
        /// "dB" gives "Gain [dB]". An index past the end, or a null argument or item, gives "". A
        /// negative index throws.
        /// </summary>
        private string GetDescriptionForArg(int argIndex)
        {
            if (argIndex < 0)
                throw new ArgumentOutOfRangeException("argIndex");
            if (_command.Arg.Length <= argIndex)
                return "";
            Arg argObj = _command.Arg[argIndex];
            if (argObj == null || argObj.Item == null)
                return "";
            string descr = (argObj.Descr != null && argObj.Descr.Value != null) ? argObj.Descr.Value : "";
            descr += (argObj.Unit != null && argObj.Unit.Value != null) ? string.Format(" [{0}]", argObj.Unit.Value) : "";
            return descr;
        }

        /// <summary>
        /// Chooses the parser from the runtime type name of Item. Unlike the getters, an index past
        /// the end throws ArgumentOutOfRangeException, and malformed text makes the parse throw.
        /// </summary>
        private void SetValueForArg(int argIndex, string value)
        {
            if (argIndex < 0 || _command.Arg.Length <= argIndex)
                throw new ArgumentOutOfRangeException("argIndex");
            Arg argObj = _command.Arg[argIndex];
            if (argObj == null || argObj.Item == null)
                return;
            switch (argObj.Item.GetType().Name)
            {
                case "ArgBool":
                    ArgBool argbool = argObj.Item as ArgBool;
                    argbool.Value = Boolean.Parse(value);
                    break;
                case "ArgInt":
                    ArgInt argint = argObj.Item as ArgInt;
                    // Invariant culture makes parsing independent of the user's locale. uint.Parse
                    // throws OverflowException for negative values or values above 4294967295.
                    argint.Value.Value = uint.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "ArgDouble":
                    ArgDouble argdouble = argObj.Item as ArgDouble;
                    // Invariant culture means "1.5" is always read as one and a half, whatever the
                    // system's decimal separator.
                    argdouble.Value.Value = Double.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "ArgString":
                    ArgString argstring = argObj.Item as ArgString;
                    argstring.Value.Value = value;
                    break;
                case "ArgIP":
                    ArgIP argip = argObj.Item as ArgIP;
                    argip.Value.Value = value;
                    break;
                case "ArgEnumeration":
                    ArgEnumeration argenumeration = argObj.Item as ArgEnumeration;
                    argenumeration.Value.Value = value;
                    break;
                default:
                    // An Item of any other type is replaced by the raw string itself.
                    argObj.Item = value;
                    break;
            }
        }

        /// <summary>
        /// Returns the argument's text from ConfigFileElementsHelper.GetStringArg. A negative index
        /// throws; an index past the end, or a null argument or item, gives "".
        /// </summary>
        private object GetValueForArg(int argIndex)
        {
            if (argIndex < 0)
                throw new ArgumentOutOfRangeException("argIndex");
            if (_command.Arg.Length <= argIndex)
                return "";
            Arg argObj = _command.Arg[argIndex];
            if (argObj == null || argObj.Item == null)
                return "";
            return ConfigFileElementsHelper.GetStringArg(argObj.Item);
        }

        public string Arg0
        {
            get { return GetDescriptionForArg(0); }
        }

        public object Value0
        {
            get { return GetValueForArg(0); }
            // Assigning null throws NullReferenceException from ToString. The same holds for
            // Value1 to Value5.
            set { SetValueForArg(0, value.ToString()); }
        }

        public string Arg1
        {
            get { return GetDescriptionForArg(1); }
        }

        public object Value1
        {
            get { return GetValueForArg(1); }
            set { SetValueForArg(1, value.ToString()); }
        }

        public string Arg2
        {
            get { return GetDescriptionForArg(2); }
        }

        public object Value2
        {
            get { return GetValueForArg(2); }
            set { SetValueForArg(2, value.ToString()); }
        }

        public string Arg3
        {
            get { return GetDescriptionForArg(3); }
        }

        public object Value3
        {
            get { return GetValueForArg(3); }
            set { SetValueForArg(3, value.ToString()); }
        }

        public string Arg4
        {
            get { return GetDescriptionForArg(4); }
        }

        public object Value4
        {
            get { return GetValueForArg(4); }
            set { SetValueForArg(4, value.ToString()); }
        }

        public string Arg5
        {
            get { return GetDescriptionForArg(5); }
        }

        public object Value5
        {
            get { return GetValueForArg(5); }
            set { SetValueForArg(5, value.ToString()); }
        }

        /// <summary>
        /// Exposes the wrapped object itself, not a copy.
        /// </summary>
        public Command Command
        {
            get { return _command; }
        }
    }
}
