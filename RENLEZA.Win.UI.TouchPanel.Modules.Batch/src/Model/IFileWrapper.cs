namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model
{
    internal interface IFileWrapper
    {
        bool Exists(string fileName);
    }
}
