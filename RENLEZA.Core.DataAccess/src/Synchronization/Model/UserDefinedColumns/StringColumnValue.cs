/*
 * Holds the string value of a user-defined column, serialized as the XML element "String", and
 * orders values by their text.
 */
using System.Xml.Serialization;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    [XmlType("String")]
    public class StringColumnValue : TypedUserDefinedColumnValue<string>
    {

        public StringColumnValue()
        {
            // Gives a standalone value a default descriptor; CreateValueInstance then replaces it
            // with the descriptor that created the value.
            Descriptor = new StringColumnDescriptor();
        }

        public override int CompareTo(IUserDefinedColumnValue obj)
        {
            // An argument that is not a TypedUserDefinedColumnValue<string> makes this cast throw;
            // a null argument sorts after this value.
            var other = (TypedUserDefinedColumnValue<string>)obj;
            if (other == null)
            {
                return 1;
            }
            if (base.Value == null && other.Value == null)
            {
                return 0;
            }
            if (base.Value == null)
            {
                return -1;
            }
            // Null text sorts first, while a non-null text against a null one returns a positive
            // result; string.CompareTo compares by the current culture.
            return base.Value.CompareTo(other.Value);
        }
    }
}
