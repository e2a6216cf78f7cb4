/*
 * Data point grid columns; values after ID are successive powers of two.
 */
namespace RENLEZA.Win.UI.Common.Controls
{
    public enum DataPointColum
    {
        ID = 0,
        ElementId = 1,
        GroupId = 2,
        Name = 4,
        Unit = 8,
        MinValue = 16,
        MaxValue = 32,
        Value = 64
    }
}
