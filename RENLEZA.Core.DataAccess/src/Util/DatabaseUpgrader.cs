using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Core.DataAccess.Properties;
using FirebirdSql.Data.FirebirdClient;

namespace RENLEZA.Core.DataAccess.Util
{
	/// <summary>
	/// This class provides the capability to upgrade a database between database versions.
	/// </summary>
	public class DatabaseUpgrader : DatabaseUpgradeHelper
	{
		private readonly string _fileName;

		/// <summary>
		/// The version of the database.
		/// </summary>
		public string CurrentVersion { get; private set; }

		/// <summary>
		/// Specifies whether the database needs to be upgraded.
		/// </summary>
		public bool UpgradeRequired
		{
			get { return CurrentVersion != LatestVersion; }
		}

		/// <summary>
		/// Instructs the class to perform the upgrade process. This will be done iteratively until the database is
		/// up to date with the latest version of this assembly.
		/// </summary>
		/// <param name="createBackup">A value of <c>true</c> will create a backup of the database prior
		/// to the upgrade process.</param>
		public void UpgradeDatabase(bool createBackup)
		{
			if (createBackup)
			{
				File.Copy(_fileName, _fileName + ".bak", true);
			}
			switch (CurrentVersion)
			{
				case "1.1":
					UpgradeDatabase(Resources.Upgrade_1_1);
					break;
				case "1.1.1":
					UpgradeDatabase(Resources.Upgrade_1_1_1);
					break;
				case "1.1.2":
					UpgradeDatabase(Resources.Upgrade_1_1_2);
					break;
				case "1.1.3":
					UpgradeDatabase(Resources.Upgrade_1_1_3);
					break;
				case "1.2":
					UpgradeDatabase(Resources.Upgrade_1_2);
					break;
				case "1.5":
					UpgradeDatabase(Resources.Upgrade_1_5, ConvertDescriptionsToRtf);
					break;
				case "1.5.1":
					UpgradeDatabase(Resources.Upgrade_1_5_1);
					break;
				case "1.6":
					UpgradeDatabase(Resources.Upgrade_1_6);
					break;
				case "1.6.1":
					UpgradeDatabase(Resources.Upgrade_1_6_1);
					break;
				case "2.0":
					UpgradeDatabase(Resources.Upgrade_2_0);
					break;
				case "2.0.1":
					RunUpgradeScript(_fileName, Resources.Upgrade_2_0_1);
					GetDatabaseVersion();
					break;
			}
		}

		/// <summary>
		/// Upgrades the database with an upgrade script.
		/// </summary>
		/// <param name="upgradeScript">The upgrade script.</param>
		/// <param name="customConversion">An optional conversion operation that is run after the script and before the next
		/// upgrade (if any).</param>
		private void UpgradeDatabase(string upgradeScript, Action<FbConnection> customConversion = null)
		{
			RunUpgradeScript(_fileName, upgradeScript, customConversion);
			// Read the version number from the database:
			GetDatabaseVersion();
			// Are there more updates to apply?
			UpgradeDatabase(false);
		}

		/// <summary>
		/// Converts the Data Point descriptions to RTF.
		/// </summary>
		private static void ConvertDescriptionsToRtf(FbConnection connection)
		{
			ConvertDpDescriptionToRtf(connection, "DP_DATAPOINT_LOCALIZED", "DATAPOINT_ID", "DATAPOINT_DESCRIPTION");
			ConvertDpDescriptionToRtf(connection, "EVENTS_EVENT_LOCALIZED", "EVENT_ID", "EVENT_DESCRIPTION");
			ConvertDpDescriptionToRtf(connection, "DP_GROUP_LOCALIZED", "GROUP_ID", "GROUP_DESCRIPTION");
		}

		/// <summary>
		/// Converts the Data Point descriptions to RTF.
		/// </summary>
		private static void ConvertDpDescriptionToRtf(FbConnection connection, string tableName, string idName, string descriptionName)
		{
			if (string.IsNullOrEmpty(tableName))
			{
				throw new ArgumentException("Is null or empty", "tableName");
			}
			if (string.IsNullOrEmpty(idName))
			{
				throw new ArgumentException("Is null or empty", "idName");
			}
			if (string.IsNullOrEmpty(descriptionName))
			{
				throw new ArgumentException("Is null or empty", "descriptionName");
			}

			if (connection.State != ConnectionState.Open)
			{
				connection.Open();
			}
			string sql = string.Format(
"SELECT r.{1}, r.LOCALE, r.{2}\nFROM {0} r\nWHERE r.{2} <> ''", tableName, idName, descriptionName);
			string sql2 = string.Format(
"UPDATE {0}\nSET {2} = @description\nWHERE {1} = @id  AND LOCALE = @locale", tableName, idName, descriptionName);

			FbCommand cmd = new FbCommand(sql, connection);
			using (FbDataReader dr = cmd.ExecuteReader())
			{
				// Make this object here, so it can be reused:
				using (RichTextBox rtb = new RichTextBox())
				{
					while (dr.Read())
					{
						// Convert the plain text to RTF:
						string desc = (string)dr[descriptionName];
						rtb.Text = desc;
						string rtf = rtb.Rtf;
						int id = Convert.ToInt32(dr[idName]);
						string locale = (string)dr["LOCALE"];

						using (FbCommand selCmd = new FbCommand(sql2, connection))
						{
							selCmd.Parameters.Add("@id", id);
							selCmd.Parameters.Add("@locale", locale);
							selCmd.Parameters.Add("@description", rtf);

							selCmd.ExecuteNonQuery();
						}
					}
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DatabaseUpgrader"/> class.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		public DatabaseUpgrader(string fileName)
		{
			_fileName = fileName;
			GetDatabaseVersion();
		}

		private void GetDatabaseVersion()
		{
			using (var connection = CreateConnection(_fileName))
			{
				CurrentVersion = GetDatabaseVersion(connection);
			}
		}

		internal static string GetDatabaseVersion(string connectionString)
		{
			if (connectionString == null)
			{
				throw new ArgumentNullException("connectionString");
			}
			using (FbConnection c = new FbConnection(connectionString))
			{
				return GetDatabaseVersion(c);
			}
		}
	}
}
