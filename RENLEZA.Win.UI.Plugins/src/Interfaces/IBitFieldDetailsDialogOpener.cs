namespace RENLEZA.Win.UI.Plugins.Interfaces
{
    /// <summary>
    /// Defines an interface for a service that can open the bitfield details dialog in a windows forms project
    /// </summary>
    public interface IBitFieldDetailsDialogOpener
    {
        /// <summary>
        /// Show the bitfields details dialog with the specified desciprtion and link to the XML file that describes the bit field details.
        /// </summary>
        /// <param name="descritpion">The description.</param>
        /// <param name="fileLink">The file link.</param>
        /// <returns></returns>
        bool? ShowDialog(string descritpion, string fileLink);
    }
}
