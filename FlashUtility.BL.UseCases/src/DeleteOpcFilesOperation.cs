/*
 * Clears the controller's configuration-image and run-image directories through the FTP target
 * taken from the base operation.
 */
using DRAVEVIO.CT.PecTool.Core.Target;

namespace FlashUtility.BL.UseCases
{
	public class DeleteOpcFilesOperation : FlashUtilityOperation
	{
		public DeleteOpcFilesOperation(IOnlineCombinedPecTarget combinedPecTarget)
			: base(combinedPecTarget)
		{

		}

		public void DeleteOpcFiles()
		{
			PecTargetAccess.EmptyDirectory(FlashUtilityConstants.CitDirPecConfimg);
			PecTargetAccess.EmptyDirectory(FlashUtilityConstants.CitDirPecRunImg);
		}
	}
}
