using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Rallato.Shared.Nondb
{
	/// <summary>
	/// Contains a static collection of methods for interfacing
	/// with the NativeAPI where possible.
	/// </summary>
	public partial class RegFuncs
	{
		private static string strLastError;
		private static string strDatabasePath = null;
		private static string strDocPath = null;
		/// <summary>
		/// Both paths are relative to a hive and have the section name appended, so the trailing
		/// backslash is required.
		/// </summary>
		private static string PELNERO_SUBKEYPATH = @"Software\Pelnero Dental Systems, Inc.\Dentrix\";
		private static string PATIENTEDUCATION_SUBKEYPATH = @"Software\Pelnero Dental Systems, Inc.\DENTRIX Patient Education\";

		#region Ini API Methods - Private
		[DllImport("kernel32", SetLastError=true)]
		static extern int WritePrivateProfileString(string pSection, string pKey, string pValue, string pFile);
		[DllImport("kernel32", SetLastError=true)]
		static extern int WritePrivateProfileStruct (string pSection, string pKey, string pValue, int pValueLen, string pFile);
		[DllImport("kernel32", SetLastError=true)]
		static extern int GetPrivateProfileString(string pSection, string pKey, string pDefault, byte[] prReturn, int pBufferLen, string pFile);
		[DllImport("kernel32", SetLastError=true)]
		static extern int GetPrivateProfileStruct(string pSection, string pKey, byte[] prReturn, int pBufferLen, string pFile);
		#endregion

		#region Public Methods - Ini
		/// <summary>
		/// Gets a string from the ini file specified
		/// </summary>
		/// <param name="pSection">Section of the ini file</param>
		/// <param name="pKey">Key within a section</param>
		/// <param name="pDefault">Default Return value if the section/key is not found</param>
		/// <param name="IniFilename">Fully Qualified Filename for the ini file</param>
		/// <returns>string</returns>
		public static string GetIniString(string pSection, string pKey, string pDefault, string IniFilename)
		{
			//Returns a String
			string ret=pDefault;
			//Initialize a buffer
			byte[] br = new byte[300];
			//Get from Ini
			int cnt = GetPrivateProfileString(pSection, pKey, pDefault, br, 300, IniFilename);
			// cnt is the number of bytes copied, without the terminating null. The API is the ANSI
			// variant, so the bytes are decoded as windows-1252. Values longer than 299 bytes come
			// back truncated.
			string iniValue = System.Text.Encoding.GetEncoding("windows-1252").GetString(br, 0, cnt);
			//Return as string
			char[] cArray = new char[1];
			// The one-element array holds '\0', so this strips trailing null characters.
			ret = iniValue.TrimEnd(cArray);
		
		
			return ret;
		}

		/// <summary>
		/// Writes a string to an ini file
		/// </summary>
		/// <param name="pSection">Section of the ini file</param>
		/// <param name="pKey">Key within a section</param>
		/// <param name="pValue">Value to give the Section\Key</param>
		/// <param name="IniFilename">Fully Qualified Filename for the ini file</param>
		/// <returns>Returns 0 if there was a problem.</returns>
		public static int WriteIniString(string pSection, string pKey, string pValue, string IniFilename)
		{
			// The API returns nonzero on success.
			return WritePrivateProfileString(pSection, pKey, pValue, IniFilename);
		}


		/// <summary>
		/// Returns a value from the Pelnero Inf file.
		/// </summary>
		/// <param name="pSection">Section of the ini file</param>
		/// <param name="pKey">Key within a section</param>
		/// <param name="pDefault">Default Return value if the section/key is not found</param>
		public static string GetInfString(string pSection, string pKey, string pDefault)
		{
			return GetIniString(pSection, pKey, pDefault, GetPelneroInfFileName());
		}


		/// <summary>
		/// Writes a value to the Pelnero Inf file.
		/// </summary>
		/// <param name="pSection">Section of the ini file</param>
		/// <param name="pKey">Key within a section</param>
		/// <param name="pValue">Value to give the Section\Key</param>
		public static int WriteInfString(string pSection, string pKey, string pValue)
		{
			return WriteIniString(pSection, pKey, pValue, GetPelneroInfFileName());
		}
		#endregion

		#region Public Methods 
		public static int ReadInfInt(string pSection, string pKey, int defaultValue)
		{

			// The default is passed as text, so a missing key parses back to defaultValue.
			// Non-numeric text also ends in defaultValue.
			string strResult = GetInfString(pSection, pKey, defaultValue.ToString());

			try
			{
				return Int32.Parse(strResult);
			}
			catch(Exception ex) 
			{
				Console.WriteLine("Error parsing ReadInfInt in ReadInfBool() : " + ex.Message);
			}
    
			return defaultValue;
		}


		private static string GetPelneroInfFileName()
		{
			string strInfPath = RegFuncs.GetDatabasePath();
			// GetDatabasePath returns a path ending in a backslash, so the file name is appended
			// directly.
			strInfPath += "DTXDATA.INF";
			return strInfPath;
		}

				
		#endregion

		
		#region Registry Interface Methods - Private
		/// <summary>
		/// Returns null when the key or the value is missing or an exception occurs. In the
		/// exception case the message is kept in strLastError.
		/// </summary>
		private static object GetRegistryObject(Microsoft.Win32.RegistryKey HiveKey, string strSection, string strValue)
		{
			object strReturnString = null;
			Microsoft.Win32.RegistryKey CurSubKey = null;
			strLastError = null;

			try
			{
				// open the subkey for reading
				CurSubKey = HiveKey.OpenSubKey(PELNERO_SUBKEYPATH+ strSection);
				if (CurSubKey != null)
				{
					strReturnString = CurSubKey.GetValue(strValue);
					if (strReturnString != null)
					{
						CurSubKey.Close();
						return strReturnString;
					}
					else
					{
						CurSubKey.Close();
					}
				}
			}
			catch(Exception ex)
			{
				strLastError = ex.Message;
				return null;
			}
			return null;
		}



		public static string[] GetSubKeyNames(string strSection) 
		{
			Microsoft.Win32.RegistryKey CurSubKey = null;
			strLastError = null;
			
			try 
			{
				// The current-user hive is tried first, then the local-machine hive. The result is
				// null if neither has the key.
				CurSubKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(PELNERO_SUBKEYPATH+ strSection);
				if (CurSubKey != null) 
				{
					return CurSubKey.GetSubKeyNames();
				} 
				else 
				{
					CurSubKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(PELNERO_SUBKEYPATH+ strSection);
					if (CurSubKey != null) 
					{
						return CurSubKey.GetSubKeyNames();
					}
				}
			} 
			catch(Exception ex) 
			{
				strLastError = ex.Message;
				return null;
			}
			return null;
		}

		public static void DeleteSubKeyTree(string strSection, string subKey) 
		{
			Microsoft.Win32.RegistryKey CurSubKey = null;
			strLastError = null;
			
			try 
			{
				CurSubKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(PELNERO_SUBKEYPATH+ strSection, true);
				if (CurSubKey != null) 
				{
					// DeleteSubKeyTree throws if the key does not exist. The message
					// then goes into strLastError and nothing is thrown to the caller.
					CurSubKey.DeleteSubKeyTree(subKey);
				}
			} 
			catch(Exception ex) 
			{
				strLastError = ex.Message;
			}
		}

		public static string GetPatEdSettingsString(string strSection, string strValue, string strDefault)
		{
			object strReturnString = null;
			
			strReturnString = GetPatEdRegistryObject(Registry.CurrentUser, strSection, strValue);
			
			if (strReturnString != null)
			{
				return strReturnString.ToString();
			}
			else
			{
				return strDefault;
			}
		}

		private static object GetPatEdRegistryObject(Microsoft.Win32.RegistryKey HiveKey, string strSection, string strValue)
		{
			object strReturnString = null;
			Microsoft.Win32.RegistryKey CurSubKey = null;
			strLastError = null;

			try
			{
				// open the subkey for reading
				CurSubKey = HiveKey.OpenSubKey(PATIENTEDUCATION_SUBKEYPATH + strSection);
				if (CurSubKey != null)
				{
					strReturnString = CurSubKey.GetValue(strValue);
					if (strReturnString != null)
					{
						CurSubKey.Close();
						return strReturnString;
					}
					else
					{
						CurSubKey.Close();
					}
				}
			}
			catch(Exception ex)
			{
				strLastError = ex.Message;
				return null;
			}
			return null;
		}
		private static bool SetRegistryObject(Microsoft.Win32.RegistryKey hiveKey, string section, string valueKey, object valueItem)
		{
			bool retVal = true;
			strLastError = null;

			try
			{
				Microsoft.Win32.RegistryKey CurSubKey = null;

				// CreateSubKey opens the key or creates it. The method returns false only when an
				// exception is caught.
				CurSubKey = hiveKey.CreateSubKey(PELNERO_SUBKEYPATH+section);
				if(CurSubKey != null)
				{
					CurSubKey.SetValue(valueKey, valueItem);
				}
			}
			catch(Exception ex)
			{
				strLastError = ex.Message;
				retVal = false;
			}
			return retVal;
		}
		#endregion

		#region Registry Interface Methods - Public
		public static string GetPelneroExePath()
		{
			return GetAppSettingsString(
				"General",
				"ExePath",
				@"C:\Pelnero\");
		}

		/// <summary>
		/// DataBase Installation path.
		/// Either in the Registry Under Current User or as an Ini setting
		/// under [General]PATH
		/// </summary>
		/// <returns>Database Path with trailing \</returns>
		public static string GetDatabasePath()
		{
			//check for cached path
			if (strDatabasePath == null)
			{
				strDatabasePath = RegFuncs.GetAppSettingsString(
					"General", 
					"PATH", 
					@"C:\Pelnero\Data\");
			}
			return strDatabasePath;
		}

		/// <summary>
		/// DOC folder path
		/// Either in the Registry Current User or Local machine or as ini setting
		/// under [General]DOCPATH
		/// </summary>
		/// <returns>DOC path with trailing \</returns>
		public static string GetDocPath()
		{
			//check for cached path
			if (strDocPath == null)
			{
				strDocPath = RegFuncs.GetAppSettingsString(
					"General", 
					"DOCPATH", 
					@"C:\Pelnero\Doc\");
			}
			return strDocPath;
		}
		
		/// <summary>
		/// EXPORTS folder path
		/// and will create the folder if it does not exist.
		/// </summary>
		/// <returns>EXPORTS folder Path with trailing \</returns>
		public static string GetExportsPath()
		{
			string strExportPath = GetDocPath() + @"EXPORTS\";
			try
			{
				if (!Directory.Exists(strExportPath))
				{
					Directory.CreateDirectory(strExportPath);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Unable to create export path:" + ex.Message);
			}
			return strExportPath;
		}

		/// <summary>
		/// Patient Picture folder path.
		/// Will create the folder if it does not exist.
		/// </summary>
		/// <returns>Patient Picture Path with trailing \</returns>
		public static string GetPatientPicturePath()
		{
			string strPatientPicturesPath;
			strPatientPicturesPath = GetDatabasePath() + @"PATPICTS\";
			// Unlike GetExportsPath, this has no catch, so a failure to create the folder
			// propagates to the caller.
			if (!Directory.Exists(strPatientPicturesPath))
			{
				Directory.CreateDirectory(strPatientPicturesPath);
			}
			return strPatientPicturesPath;
		}
		
		/// <summary>
		/// Retrieves a value from the registry located under the Pelnero Key.
		/// This is a two step search.
		/// First HKEY_CURRENT_USER will be checked limited to the Section provided.
		/// If no value is found , then HKEY_LOCAL_MACHINE will be checked limited to the 
		/// Section provided.
		/// If No value is found in either hive, the value is read from PELNERO.INI.
		/// </summary>
		/// <param name="strSection">Section under Pelnero Key. Typical values DBData, General</param>
		/// <param name="strValue">Value of the registry string to retrieve</param>
		/// <param name="strDefault">Value to return if the registry string could not be found</param>
		/// <returns>The String value of the registry string</returns>
		public static string GetAppSettingsString(string strSection, string strValue, string strDefault)
		{
			object strReturnString = null;
			
			strReturnString = GetRegistryObject(Registry.CurrentUser, strSection, strValue);
			if (strReturnString != null)
			{
				return strReturnString.ToString();
			}

			strReturnString = GetRegistryObject(Registry.LocalMachine, strSection, strValue);
			if (strReturnString != null)
			{
				return strReturnString.ToString();
			}

			// With no directory in the name, the INI API looks for this file in the Windows
			// directory.
			return GetIniString(strSection, strValue, strDefault, "PELNERO.INI");
		}
		
		public static uint GetAppSettingsInt(string strSection, string strValue, uint iDefault)
		{
			object strReturnString = null;
			
			strReturnString = GetRegistryObject(Registry.CurrentUser, strSection, strValue);
			if (strReturnString != null)
			{
				// UInt32.Parse throws FormatException or OverflowException for text that is not a
				// valid unsigned number, in all three sources.
				return UInt32.Parse(strReturnString.ToString());
			}
			
			strReturnString = GetRegistryObject(Registry.LocalMachine, strSection, strValue);
			if (strReturnString != null)
			{
				return UInt32.Parse(strReturnString.ToString());
			}
			
			return UInt32.Parse(GetIniString(strSection, strValue, iDefault.ToString(), "PELNERO.INI"));
		}
		
		public static bool GetAppSettingsBool(string strSection, string strValue, bool iDefault)
		{
			object result = null;
			
			result = GetRegistryObject(Registry.CurrentUser, strSection, strValue);
			if (result != null)
			{
				// Registry DWORD values come back as int, and any nonzero value counts as true.
				// String values must parse as "True" or "False", or bool.Parse throws.
				if (result is int) 
				{
					return (int)result != 0;
				}
				else
				{
					return bool.Parse(result.ToString());
				}
			}
			
			result = GetRegistryObject(Registry.LocalMachine, strSection, strValue);
			if (result != null)
			{
				if (result is int) 
				{
					return (int)result != 0;
				}
				else
				{
					return bool.Parse(result.ToString());
				}
			}
			
			// In the INI file only "1" counts as true. The default is written as "1" or "0" so
			// that a missing key returns it unchanged.
			string strDefault = (iDefault ? "1" : "0");
			result = GetIniString(strSection, strValue, strDefault, "PELNERO.INI");
			if (result != null)
			{
				if (result is string) 
				{
					if ((result as string) == "1")
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
			
			return iDefault;
		}

		/// <summary>
		/// Writes a value to the registry for the current user.  Not reliant on any .ini file. 
		/// </summary>
		/// <param name="section">The name of the subsection to write to, such as General, Toolbar, or DxcPatient.</param>
		/// <param name="valueKey">The name of the value to associate the value for being written</param>
		/// <param name="valueItem">The value. </param>
		public static void WriteAppSettings(string section, string valueKey, object valueItem)
		{
			WriteAppSettings(section, valueKey, valueItem, false);
		}
		
		/// <summary>
		/// Writing to the local-machine hive normally needs administrator rights. Failure is
		/// recorded only in strLastError.
		/// </summary>
		public static void WriteAppSettings(string section, string valueKey, object valueItem, bool useLocalMachine)
		{
			if(useLocalMachine)
			{
				SetRegistryObject(Registry.LocalMachine, section, valueKey, valueItem);
			}
			else
			{
				SetRegistryObject(Registry.CurrentUser, section, valueKey, valueItem);
			}
		}


		#endregion
	}
}
