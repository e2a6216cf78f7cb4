/*
 * Folder names and the flash reserve, read once from application settings. Pc names are subfolders
 * of the local compact flash folder; Pec names are directories on the controller.
 */
using FlashUtility.BL.UseCases.Properties;

namespace FlashUtility.BL.UseCases
{
	internal class FlashUtilityConstants
	{
		/// <summary>
		/// Private so the holder of static values is never instantiated.
		/// </summary>
		private FlashUtilityConstants()
		{
		}

		public static readonly string CitDirPcRunImg = Settings.Default.CIT_dir_pc_RUN_IMG;
		internal static readonly string EnvVar = Settings.Default.envVar;
		internal static readonly string CitDirPcConfImg = Settings.Default.CIT_dir_pc_CONF_IMG;
		internal static readonly string CitDirPecConfimg = Settings.Default.CIT_dir_pec_CONF_IMG;
		internal static readonly string CitDirPecRunImg = Settings.Default.CIT_dir_pec_RUN_IMG;
		/// <summary>
		/// Compared with byte sizes in the space checks and shown there divided by 1024 as KB.
		/// </summary>
		internal static readonly long ReservedFlashSpace = Settings.Default.ReservedFlashSpace;
		internal static readonly string OpcDataFolder = Settings.Default.OPCdataFolder;
		internal static readonly string CitDirPcRunDownload = Settings.Default.CIT_dir_pc_RUN_DWN;
		internal static readonly string CitDirPcConfDownload = Settings.Default.CIT_dir_pc_CONF_DWN;
	}
}
