/*
 * Sorts values into numeric, text, boolean or date-and-time kinds.
 */
namespace DRAVEVIO.PLCRC.Common
{
    public enum ValueKind
    {
        Numeric = 0,
        Text = 1,
        Boolean = 2,
        DateTime = 3
    }

}
