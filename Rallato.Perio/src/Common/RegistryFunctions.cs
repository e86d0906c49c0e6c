/*
 * Looks up the current database folder through a native call and reads the five furcation grade
 * labels from the [FURCGRADE] section of DTXDATA.INF in that folder. Both GetFurcationGradeStrings
 * overloads share the same logic and differ only in the array type they fill.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace Rallato.Perio.Common
{
   /// <summary>
   /// Summary description for RegistryFunctions.
   /// </summary>
   [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA5122:PInvokesShouldNotBeSafeCriticalFxCopRule")]
   public class RegistryFunctions
   {
      private const string k_Rallato32DLLName = "Rallato32.DLL";

      [DllImport(k_Rallato32DLLName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
      private static extern int RALLATO_GetCurrentDbCommonPath(StringBuilder PathBuff,int iPathBuffSize);
      /// <summary>
      /// Hands the native call a buffer with room for 255 characters and returns whatever text it
      /// wrote there.
      /// </summary>
      public static string GetRallatoDataBasePath()
      {
         StringBuilder pathBuf = new StringBuilder(255);         RALLATO_GetCurrentDbCommonPath(pathBuf, 255);         return pathBuf.ToString();
      }

		/// <summary>
		/// Fills slots 0-4 of the caller's array, which must hold at least five; a shorter or null
		/// array throws inside the try and gives false, keeping any slots already written. Returns
		/// true only when exactly five FG lines were matched, so a repeated FGn line also gives
		/// false.
		/// </summary>
		public static bool GetFurcationGradeStrings(ref object[] saFurcationGrades)
		{
			bool bRetVal = true;
			int iPos;
			int iFound = 0;
			string line = string.Empty;

			// The file name is appended with no separator, so the path must already end in one for
			// the file to be found.
			FileInfo actionFileInfo = new FileInfo(GetRallatoDataBasePath() + "DTXDATA.INF");
			if(!actionFileInfo.Exists)
			{
				return false;
			}

			try
			{
				using (StreamReader actionReader = actionFileInfo.OpenText())
				{
				// line starts empty so the loop runs; it stops at the section header or, with no
				// header, at end of file, after which the next loop ends at once and false is
				// returned.
				while((line != null) && (!line.Contains("[FURCGRADE]")))
				{
					line = actionReader.ReadLine();
				}
				// Clearing line keeps the header, which contains "[", from ending the next loop
				// before it starts.
				line = string.Empty;
				// Reads up to the next line containing "[", taken as the next section, or to end
				// of file.
				while((line != null) && (!line.Contains("[")))
				{
					line = actionReader.ReadLine();
					if(line != null)
					{
						if(line.Contains("FG0"))
						{
							iPos = line.IndexOf('=');
							// Keeps the text after the first '='; FG0 also gets an "F0:" prefix
							// unless it has one, so "FG0=None" becomes "F0:None". A line with no
							// '=' is kept whole.
							line = line.Remove(0, iPos + 1);
							if(!line.Contains("F0:"))
							{
								line = line.Insert(0, "F0:");
							}
							saFurcationGrades[0] = line;
							iFound+=1;
						}
						else if(line.Contains("FG1"))
						{
							iPos = line.IndexOf('=');
							saFurcationGrades[1] = line.Substring(iPos = line.IndexOf('=') + 1);
							iFound+=1;
						}
						else if(line.Contains("FG2"))
						{
							iPos = line.IndexOf('=');
							saFurcationGrades[2] = line.Substring(iPos = line.IndexOf('=') + 1);
							iFound+=1;
						}
						else if(line.Contains("FG3"))
						{
							iPos = line.IndexOf('=');
							saFurcationGrades[3] = line.Substring(iPos = line.IndexOf('=') + 1);
							iFound+=1;
						}
						else if(line.Contains("FG4"))
						{
							iPos = line.IndexOf('=');
							saFurcationGrades[4] = line.Substring(iPos = line.IndexOf('=') + 1);
							iFound+=1;
						}
					}
				}//while
				}//using StreamReader
			}
			catch
			{
				return false;
			}

			if(iFound != 5)
				bRetVal = false;

			return bRetVal;
		}

      /// <summary>
      /// Same steps as the object[] overload, writing into a string array.
      /// </summary>
      public static bool GetFurcationGradeStrings(ref string[] saFurcationGrades)
      {
         bool bRetVal = true;
         int iPos;
         int iFound = 0;
         string line = string.Empty;

         FileInfo actionFileInfo = new FileInfo(GetRallatoDataBasePath()+ "DTXDATA.INF");
         if(!actionFileInfo.Exists)
         {
            return false;
         }

         try
         {
			 using (StreamReader actionReader = actionFileInfo.OpenText())
			 {
				while((line != null) && (!line.Contains("[FURCGRADE]")))
				{
					line = actionReader.ReadLine();
				}
				line = string.Empty;
				while((line != null) && (!line.Contains("[")))
				{
					line = actionReader.ReadLine();
					if(line != null)
					{
						if(line.Contains("FG0"))
						{
							iPos = line.IndexOf('=');
							line = line.Remove(0, iPos + 1);
							if(!line.Contains("F0:"))
							{
								line = line.Insert(0, "F0:");
							}
							saFurcationGrades[0] = line;
							iFound+=1;
						}
						else if(line.Contains("FG1"))
						{
							iPos = line.IndexOf('=');
							saFurcationGrades[1] = line.Substring(iPos = line.IndexOf('=') + 1);
							iFound+=1;
						}
						else if(line.Contains("FG2"))
						{
							iPos = line.IndexOf('=');
							saFurcationGrades[2] = line.Substring(iPos = line.IndexOf('=') + 1);
							iFound+=1;
						}
						else if(line.Contains("FG3"))
						{
							iPos = line.IndexOf('=');
							saFurcationGrades[3] = line.Substring(iPos = line.IndexOf('=') + 1);
							iFound+=1;
						}
						else if(line.Contains("FG4"))
						{
							iPos = line.IndexOf('=');
							saFurcationGrades[4] = line.Substring(iPos = line.IndexOf('=') + 1);
							iFound+=1;
						}
					}
				}//while
			 }//using StreamReader
         }
         catch
         {
            return false;
         }

         if(iFound != 5)
            bRetVal = false;

         return bRetVal;

      }
   }
}
