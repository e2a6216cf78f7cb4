/*
 * Lists the comparison operators a filter can apply, and which of a filter's two values is meant.
 */
namespace DRAVEVIO.PLCRC.Common
{
    public enum FilterOperator
    {
        Less = 0,
        Greater = 1,
        LessOrEqual = 2,
        GreaterOrEqual = 3,
        Equality = 4,
        Inequality = 5,
        RegEx = 6,
        Like = 7,
        Range = 8
    }

    public enum FilterValueIndex
    {
        First = 0,
        Second = 1
    }
}
