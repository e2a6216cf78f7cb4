/*
 * A form whose title is set from a licensed-to text.
 */
namespace RENLEZA.Win.UI.Common.Interfaces
{
    public interface ICTForm
    {
        void SetTitle(string licensedTo);
    }
}
