namespace Rallato.Shared.Nondb
{
	public partial class RegFuncs
	{
		/// <summary>The address of the practice's server ([General] ServerIpAddress; this machine when not set).</summary>
		public static string GetServerIpAddress()
		{
			return GetAppSettingsString("General", "ServerIpAddress", "127.0.0.1");
		}

		/// <summary>The folder of the patient picture thumbnails (optional, so it is not created).</summary>
		public static string GetPatientPictureThumbPath()
		{
			return GetDatabasePath() + @"PATPICTS\THUMBS\";
		}
	}
}
