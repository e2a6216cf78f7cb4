/*
 * Builds the objects that make up a configuration file. Each factory creates a new element, wraps
 * each field value in its own child object with a hidden flag, and returns it to the caller. The
 * command and command-list factories only size their arrays, and the caller fills the slots. A
 * typical slot is an Arg whose Item holds one of the typed values built by the other factories.
 * GetStringArg reverses that last step by turning a typed value back into text.
 */
using System;

namespace PECConfigurator.BL.TargetConfigurationElements
{
    using System.Globalization;

    public class ConfigFileElementsHelper
    {
        /// <summary>
        /// Only allocates the array, so every slot stays null until the caller assigns a Command. A
        /// negative count makes the array creation throw OverflowException.
        /// </summary>
        public static ConfigurationCommands CreateConfigurationCommands(int numCommands)
        {
            ConfigurationCommands cmds = new ConfigurationCommands();
            cmds.Command = new Command[numCommands];
            return cmds;
        }

        /// <summary>
        /// Every part is visible except EvalRet, which is hidden and set to true, and Execute
        /// starts as false. When numArgs is zero or negative, Arg stays null, so callers must not
        /// index it. Otherwise its slots start null: numArgs 3 gives Arg[0], Arg[1] and Arg[2] all
        /// null.
        /// </summary>
        public static Command CreateCommand(string routine, string description, string component, int numArgs)
        {

            Command cmd = new Command();
            cmd.hidden = false;

            cmd.Descr = new CommandDescr();
            cmd.Descr.Value = description;
            cmd.Descr.hidden = false;

            cmd.Routine = new CommandRoutine();
            cmd.Routine.Value = routine;
            cmd.Routine.hidden = false;

            cmd.Component = new CommandComponent();
            cmd.Component.Value = component;
            cmd.Component.hidden = false;

            cmd.EvalRet = new CommandEvalRet();
            cmd.EvalRet.hidden = true;
            cmd.EvalRet.Value = true;

            cmd.Execute= new CommandExecute();
            cmd.Execute .hidden = false;
            cmd.Execute.Value = false;

            if (numArgs > 0)
            {
                cmd.Arg = new Arg[numArgs];
            }

            return cmd;
        }

        /// <summary>
        /// Item is stored as given, with no type check. GetStringArg later switches on Item's
        /// runtime class name, so only the Arg* value classes below or a plain string convert back
        /// to text. AccessLevel is fixed to user and hidden.
        /// </summary>
        public static Arg CreateArg(string description, string unit, object item)
        {
            Arg arg = new Arg();
            arg.hidden = false;

            arg.AccessLevel = new ArgAccessLevel();
            arg.AccessLevel.Value = ArgAccessLevelValue.user;
            arg.AccessLevel.hidden = true;

            arg.Descr = new ArgDescr();
            arg.Descr.hidden = false;
            arg.Descr.Value = description;

            arg.Unit = new ArgUnit();
            arg.Unit.hidden = false;
            arg.Unit.Value = unit;

            arg.Item = item;
            
            return arg;
        }

        public static ArgBool CreateArgBool(bool value)
        {
            ArgBool ab = new ArgBool();
            ab.hidden = false;
            ab.Value = value;

            return ab;
        }

        public static ArgBool CreateArgBool(string value)
        {
            // bool.Parse accepts only "true" or "false" in any letter case, with surrounding
            // whitespace ignored. Any other text, or null, throws.
            return CreateArgBool(bool.Parse(value));
        }

        public static ArgInt CreateArgInt(string value, int min, int max)
        {
            // Parsing with the invariant culture makes the sign and digit rules independent of the
            // machine locale. Text outside int range throws OverflowException before the value
            // widens to long for the overload below.
            return CreateArgInt(int.Parse(value, CultureInfo.InvariantCulture), min, max);
        }

        /// <summary>
        /// The bounds are recorded next to the value and are not applied to it, so value 5 with min
        /// 10 and max 20 is stored as 5.
        /// </summary>
        public static ArgInt CreateArgInt(long value, long min, long max)
        {
            ArgInt argInt = new ArgInt();
            argInt.hidden = false;

            argInt.Max = new ArgIntMax();
            argInt.Max.hidden = false;
            argInt.Max.Value = max;
            argInt.Min = new ArgIntMin();
            argInt.Min.hidden = false;
            argInt.Min.Value = min;
            argInt.Value = new ArgIntValue();
            argInt.Value.hidden = false;
            argInt.Value.Value = value;

            return argInt;
        }
        
        public static ArgDouble CreateArgDouble(string value, double min, double max)
        {
            // With the invariant culture, "1.5" reads as 1.5 on any machine, including one whose
            // locale uses a comma as the decimal separator.
            return CreateArgDouble(double.Parse(value, CultureInfo.InvariantCulture), min, max);
        }

        private static ArgDouble CreateArgDouble(double value, double min, double max)
        {
            ArgDouble argDouble = new ArgDouble();
            argDouble.hidden = false;
            
                argDouble.Max = new ArgDoubleMax();
                argDouble.Max.hidden = false;
                argDouble.Max.Value = max;
                argDouble.Min = new ArgDoubleMin();
                argDouble.Min.hidden = false;
                argDouble.Min.Value = min;
                argDouble.Value = new ArgDoubleValue();
                argDouble.Value.hidden = false;
                argDouble.Value.Value = value;
            return argDouble;
        }

        public static ArgString CreateArgString(string value)
        {
            ArgString argObj = new ArgString();
            argObj.hidden = false;
            argObj.Value = new ArgStringValue();
            argObj.Value.hidden = false;
            argObj.Value.Value = value;
              
                return argObj;
            
        }

        public static ArgIP CreateArgIP(string value)
        {
            ArgIP argObj = new ArgIP();
            argObj.hidden = false;
            argObj.Value = new ArgIPValue();
            argObj.Value.hidden = false;
            argObj.Value.Value = value;

            return argObj;

        }

        /// <summary>
        /// Copies each allowed name into its own element, in the order given. The value is not
        /// checked against the list. With no names, Enum is an empty array rather than null.
        /// </summary>
        public static ArgEnumeration CreateArgEnum(string value, params string[] enumArray)
        {
            ArgEnumeration argObj = new ArgEnumeration();
            argObj.hidden = false;

            argObj.Enum = new ArgEnumerationEnum[enumArray.Length];

            for (int i = 0; i < enumArray.Length; i++)
            {
                argObj.Enum[i] = new ArgEnumerationEnum();
                argObj.Enum[i].hidden = false;
                argObj.Enum[i].Value = enumArray[i];
            }

            argObj.Value = new ArgEnumerationValue();
            argObj.Value.hidden = false;
            argObj.Value.Value = value;
                   

            return argObj;
        }

        /// <summary>
        /// Dispatches on the runtime class name, so only objects whose class has exactly one of
        /// these names match. Any other object falls to the default case, which returns it if it is
        /// a string and null otherwise. A null arg throws NullReferenceException at GetType.
        /// </summary>
        public static string GetStringArg(object arg)
        {                       
            switch (arg.GetType().Name)
            {
                case "ArgBool" : 
                    ArgBool argBool = arg as ArgBool;
                    // ArgBool.Value is a plain bool, so the result is "True" or "False".
                    return argBool.Value.ToString();
                 
                case "ArgInt" : 
                    ArgInt argInt = arg as ArgInt;
                    return argInt.Value.Value.ToString();

                case "ArgDouble" : 
                    ArgDouble argDouble = arg as ArgDouble;
                    // Formatted with the current culture, so 1.5 becomes "1,5" where the comma is
                    // the decimal separator.
                    return argDouble.Value.Value.ToString();

                case "ArgString" :
                    ArgString argString = arg as ArgString;
                    return argString.Value.Value;

                case "ArgIP" :
                    ArgIP argIP = arg as ArgIP;
                    return argIP.Value.Value;

                case "ArgEnumeration":
                    ArgEnumeration argEnumeration = arg as ArgEnumeration;
                    return argEnumeration.Value.Value;

                default :
                    // The as-cast yields null for any non-string object, for example an
                    // unrecognized element type.
                    return arg as string;
            }            
        }
    }
}
