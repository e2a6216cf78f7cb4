namespace DRAVEVIO.PLCRC.Common.Forms
{
    /// <summary>
    ///  IGridDataProvider is used by internal grid cell to retrieve 
    ///  information about the cell value
    /// </summary>
    public interface IGridDataProvider
    {
        object GetValue(int column);
    }

}
