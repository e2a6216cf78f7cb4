/*
 * One filter condition: the name of the property filtered on, the value(s) and the operator. The
 * filtered grid passes these to its data source's FilterFieldCollection; LambdaBuilder turns the
 * collection into a predicate over the items.
 */
namespace DRAVEVIO.PLCRC.Common
{
    public class FilterField
    {
        public FilterField(string name, FilterValue value, FilterOperator @operator)
        {
            Name = name;
            Value = value;
            Operator = @operator;
        }

        public string Name { get; private set; }

        public FilterValue Value { get; private set; }

        public FilterOperator Operator { get; private set; }
    }
}
