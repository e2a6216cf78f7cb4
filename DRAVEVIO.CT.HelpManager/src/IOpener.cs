/*
 * Contract for showing the user manual over a parent control at a keyword.
 */
using System.Windows.Forms;

namespace DRAVEVIO.CT.HelpManager
{
	public interface IOpener
	{
		void OpenManual(Control parent, string keyword);
	}
}
