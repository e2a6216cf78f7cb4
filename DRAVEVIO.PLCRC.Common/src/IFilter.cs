namespace DRAVEVIO.PLCRC.Common
{

    /// <summary>
    /// Implement this interface to have a object able to be filtered
    /// </summary>
    public interface IFilter
    {
        FilterFieldCollection Filter { get; }

        void SuspendFiltering();

        void ResumeFiltering();
    }

}
