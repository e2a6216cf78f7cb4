namespace DRAVEVIO.PLCRC.Common.Forms
{
    /// <summary>
    ///  IGridDataUpdater is used by internal grid cell to set cells value and to check whether
    ///  cell is editable or not.
    /// </summary>
    public interface IGridDataUpdater
    {
        bool AllowEdit(int column);

        void SetValue(object value, int column);
    }

}
