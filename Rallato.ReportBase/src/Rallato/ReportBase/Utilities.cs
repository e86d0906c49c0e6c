/*
 * Static helpers for report output: money and date text, folder creation and the images folder
 * with its tmp subfolder for temporary image files. Most file operations catch exceptions and
 * write the message to the console. When they fail, the path methods return whatever path text was
 * built so far, and CopyFileToFlashTempPath returns false.
 */
using System;
using System.IO;
using Rallato.Shared.Nondb;

namespace Rallato.ReportBase
{
	public class Utilities
	{
		public static String GetMoneyString(decimal money)
		{
			String money_string = "";
			// Appends the missing zeros. For example, 7 gives "7" then "7.00", and 12.5 gives
			// "12.5" then "12.50".
			money_string = Decimal.Round(money,2).ToString();		
			if(money_string.LastIndexOf(".")<0)
				money_string += ".00";
			if(money_string.Length > 3 && money_string[money_string.Length-2] == '.')
				money_string += "0";

			return money_string;
		}

		public static String GetDateString(DateTime date)
		{
			String dateString = "";
			//DateTime.Parse("1/1/0800") error if less than 1800
			if (date.Year >= 1800 && date.Year <= DateTime.MaxValue.Year/2) 
			{ 
				dateString = DateUtilities.DateToString(date);
			}
			else
			{
				dateString = "";
			}
			return dateString;
		}

		public static String GetTmpPath()
		{
			String tmpPath = "";
			try
			{
				tmpPath = GetImagePath() + @"\tmp";
				CreateFolder(tmpPath);
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
			}

			return tmpPath;
		}

		public static String GetImagePath()
		{
			String imagePath = "";
			
			try
			{
                // The images folder sits under the executable path and is created if it is
                // missing.
                imagePath = global::Rallato.Shared.Nondb.RegFuncs.GetPelneroExePath();
                imagePath += @"Print\Data\images";
				CreateFolder(imagePath);
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
			}

			return imagePath;
		}

		public static bool CreateFolder(string folderName)
		{
			bool folderExists = Directory.Exists(folderName);

			if (folderExists == false)
			{ 
				// Creates parent folders first by recursing on the path with its last segment cut.
				// For example, "C:\a\b\" trims to "C:\a\b", which recurses on "C:\a" before
				// creating "C:\a\b".
				string f = folderName.TrimEnd(System.IO.Path.DirectorySeparatorChar);
				int s = f.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
				string base_ = f.Substring(0, s);
				CreateFolder(base_);
				Directory.CreateDirectory(f);
				folderExists = true;
			}

			return folderExists;

		}

		public static String GetUniqueFileName(int imageFileCount, String extention)
		{
			String imageFileName;
			String dateString = DateTime.Now.ToString("yyMMddHHmmss");

            // Joins the count, a twelve-digit timestamp to the second and the extension, as in
            // "TmpImage3" + timestamp + ".png". Names repeat if the same count is used twice
            // within one second.
            imageFileName = String.Format("TmpImage{0}{1}.", imageFileCount, dateString);
			imageFileName += extention;

			return imageFileName;
		}

		public static void PrepareTempFolder()
		{
			String imagePath = GetImagePath();
			DirectoryInfo dirInfo = new DirectoryInfo(imagePath);

			try
			{
				// Creates tmp if it is missing, then deletes only the files in it and leaves any
				// subfolders.
				dirInfo.CreateSubdirectory("tmp");
                
				DirectoryInfo dir = new DirectoryInfo(imagePath + @"\tmp");
				FileInfo[] files = dir.GetFiles();
				foreach(FileInfo file in files)
				{
					file.Delete();
				}
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}

		public static String GetFlashTempImagePath()
		{
			//Replace slashes with ASCII codes
			//5C = backslash
			//2f = forwardslash
			string tmp_Filename = "local_25Data_5Cimages_5Ctmp_5C";

			return tmp_Filename;
		}

		public static bool CopyFileToFlashTempPath(String fileToCopy, String newFileName)
		{
			try
			{
				String tmpPath = Utilities.GetTmpPath();

				FileInfo fileInfoSource = new FileInfo(fileToCopy);
				String imageRelativePath = tmpPath + @"\" + newFileName;

				// The copy overwrites an existing file of the same name in tmp.
				fileInfoSource.CopyTo(imageRelativePath, true);

			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				return false;
			}

			return true;
		}

		public static String FlashString(String inputString)
		{
			String returnString;
			// An empty string becomes a non-breaking space so the value is never empty.
			if (inputString.Length > 0) //if not isempty
			{
				returnString = inputString; //return inputstring
			}
			else
			{
				returnString = "\u00A0" ; //return a nonbreaking space
			}
			return returnString;
		}
	}
}
