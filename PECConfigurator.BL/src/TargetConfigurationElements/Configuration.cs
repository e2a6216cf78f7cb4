using System.ComponentModel;

namespace PECConfigurator.BL.TargetConfigurationElements
{
    /// <summary>Base of the editable configuration elements: change notification and the "hidden" flag.</summary>
    public abstract class ConfigElement : INotifyPropertyChanged
    {
        private bool _hidden;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool hidden
        {
            get { return _hidden; }
            set { SetField(ref _hidden, value, "hidden"); }
        }

        protected void SetField<T>(ref T field, T value, string propertyName)
        {
            if (Equals(field, value)) return;
            field = value;
            RaisePropertyChanged(propertyName);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>An element holding a single value.</summary>
    public abstract class ConfigValueElement<T> : ConfigElement
    {
        private T _value;

        public T Value
        {
            get { return _value; }
            set { SetField(ref _value, value, "Value"); }
        }
    }

    public class Configuration : ConfigElement
    {
        private Header _header;
        private ConfigurationComponents _components;
        private ConfigurationCommands _commands;

        public Header Header { get { return _header; } set { SetField(ref _header, value, "Header"); } }
        public ConfigurationComponents Components { get { return _components; } set { SetField(ref _components, value, "Components"); } }
        public ConfigurationCommands Commands { get { return _commands; } set { SetField(ref _commands, value, "Commands"); } }

        /// <summary>Equal when header, components and commands hold the same values (archive and controller compared).</summary>
        public override bool Equals(object obj)
        {
            return SameValues(this, obj);
        }

        public override int GetHashCode()
        {
            return GetType().GetHashCode();
        }

        private static bool SameValues(object left, object right)
        {
            if (ReferenceEquals(left, right)) return true;
            if (left == null || right == null || left.GetType() != right.GetType()) return false;
            if (!(left is ConfigElement)) return left.Equals(right);
            foreach (var property in left.GetType().GetProperties())
            {
                object leftValue = property.GetValue(left, null), rightValue = property.GetValue(right, null);
                var leftArray = leftValue as System.Array;
                var rightArray = rightValue as System.Array;
                if (leftArray != null && rightArray != null)
                {
                    if (leftArray.Length != rightArray.Length) return false;
                    for (var i = 0; i < leftArray.Length; i++)
                        if (!SameValues(leftArray.GetValue(i), rightArray.GetValue(i))) return false;
                }
                else if (!SameValues(leftValue, rightValue)) return false;
            }
            return true;
        }
    }

    public class Header : ConfigElement
    {
        private HeaderDescr _descr;
        private HeaderName _name;

        public HeaderDescr Descr { get { return _descr; } set { SetField(ref _descr, value, "Descr"); } }
        public HeaderName Name { get { return _name; } set { SetField(ref _name, value, "Name"); } }
    }

    public class HeaderDescr : ConfigValueElement<string> { }
    public class HeaderName : ConfigValueElement<string> { }

    public class ConfigurationComponents : ConfigElement
    {
        private Component[] _component;

        public Component[] Component { get { return _component; } set { SetField(ref _component, value, "Component"); } }
    }

    public class Component : ConfigElement
    {
        private ComponentDescr _descr;
        private ComponentName _name;
        private ComponentInstalled _installed;

        public ComponentDescr Descr { get { return _descr; } set { SetField(ref _descr, value, "Descr"); } }
        public ComponentName Name { get { return _name; } set { SetField(ref _name, value, "Name"); } }
        public ComponentInstalled Installed { get { return _installed; } set { SetField(ref _installed, value, "Installed"); } }
    }

    public class ComponentDescr : ConfigValueElement<string> { }
    public class ComponentName : ConfigValueElement<string> { }
    public class ComponentInstalled : ConfigValueElement<bool> { }

    public class ConfigurationCommands : ConfigElement
    {
        private Command[] _command;

        public Command[] Command { get { return _command; } set { SetField(ref _command, value, "Command"); } }
    }

    public class Command : ConfigElement
    {
        private CommandRoutine _routine;
        private CommandDescr _descr;
        private CommandComponent _component;
        private CommandEvalRet _evalRet;
        private CommandExecute _execute;
        private Arg[] _arg;

        public CommandRoutine Routine { get { return _routine; } set { SetField(ref _routine, value, "Routine"); } }
        public CommandDescr Descr { get { return _descr; } set { SetField(ref _descr, value, "Descr"); } }
        public CommandComponent Component { get { return _component; } set { SetField(ref _component, value, "Component"); } }
        public CommandEvalRet EvalRet { get { return _evalRet; } set { SetField(ref _evalRet, value, "EvalRet"); } }
        public CommandExecute Execute { get { return _execute; } set { SetField(ref _execute, value, "Execute"); } }
        public Arg[] Arg { get { return _arg; } set { SetField(ref _arg, value, "Arg"); } }
    }

    public class CommandRoutine : ConfigValueElement<string> { }
    public class CommandDescr : ConfigValueElement<string> { }
    public class CommandComponent : ConfigValueElement<string> { }
    public class CommandEvalRet : ConfigValueElement<bool> { }
    public class CommandExecute : ConfigValueElement<bool> { }

    public class Arg : ConfigElement
    {
        private ArgAccessLevel _accessLevel;
        private ArgDescr _descr;
        private ArgUnit _unit;
        private object _item;

        public ArgAccessLevel AccessLevel { get { return _accessLevel; } set { SetField(ref _accessLevel, value, "AccessLevel"); } }
        public ArgDescr Descr { get { return _descr; } set { SetField(ref _descr, value, "Descr"); } }
        public ArgUnit Unit { get { return _unit; } set { SetField(ref _unit, value, "Unit"); } }

        /// <summary>One of ArgBool, ArgInt, ArgDouble, ArgString, ArgIP, ArgEnumeration.</summary>
        public object Item { get { return _item; } set { SetField(ref _item, value, "Item"); } }
    }

    public enum ArgAccessLevelValue { user, service, expert }

    public class ArgAccessLevel : ConfigValueElement<ArgAccessLevelValue> { }
    public class ArgDescr : ConfigValueElement<string> { }
    public class ArgUnit : ConfigValueElement<string> { }

    public class ArgBool : ConfigValueElement<bool> { }

    public class ArgInt : ConfigElement
    {
        private ArgIntMax _max;
        private ArgIntMin _min;
        private ArgIntValue _value;

        public ArgIntMax Max { get { return _max; } set { SetField(ref _max, value, "Max"); } }
        public ArgIntMin Min { get { return _min; } set { SetField(ref _min, value, "Min"); } }
        public ArgIntValue Value { get { return _value; } set { SetField(ref _value, value, "Value"); } }
    }

    public class ArgIntMax : ConfigValueElement<long> { }
    public class ArgIntMin : ConfigValueElement<long> { }
    public class ArgIntValue : ConfigValueElement<long> { }

    public class ArgDouble : ConfigElement
    {
        private ArgDoubleMax _max;
        private ArgDoubleMin _min;
        private ArgDoubleValue _value;

        public ArgDoubleMax Max { get { return _max; } set { SetField(ref _max, value, "Max"); } }
        public ArgDoubleMin Min { get { return _min; } set { SetField(ref _min, value, "Min"); } }
        public ArgDoubleValue Value { get { return _value; } set { SetField(ref _value, value, "Value"); } }
    }

    public class ArgDoubleMax : ConfigValueElement<double> { }
    public class ArgDoubleMin : ConfigValueElement<double> { }
    public class ArgDoubleValue : ConfigValueElement<double> { }

    public class ArgString : ConfigElement
    {
        private ArgStringValue _value;

        public ArgStringValue Value { get { return _value; } set { SetField(ref _value, value, "Value"); } }
    }

    public class ArgStringValue : ConfigValueElement<string> { }

    public class ArgIP : ConfigElement
    {
        private ArgIPValue _value;

        public ArgIPValue Value { get { return _value; } set { SetField(ref _value, value, "Value"); } }
    }

    public class ArgIPValue : ConfigValueElement<string> { }

    public class ArgEnumeration : ConfigElement
    {
        private ArgEnumerationEnum[] _enum;
        private ArgEnumerationValue _value;

        public ArgEnumerationEnum[] Enum { get { return _enum; } set { SetField(ref _enum, value, "Enum"); } }
        public ArgEnumerationValue Value { get { return _value; } set { SetField(ref _value, value, "Value"); } }
    }

    public class ArgEnumerationEnum : ConfigValueElement<string> { }
    public class ArgEnumerationValue : ConfigValueElement<string> { }
}
