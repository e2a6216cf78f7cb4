namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model
{
    internal interface IDirectoryWrapper
    {
        bool Exists(string path);
    }
}
