namespace DRAVEVIO.PLCRC.Common.Forms
{
    public enum TreeGridViewExpandOn
    {
        SingleClick,
        DoubleClick,
        PlusMinusClick
    }

}
