/*
 * Maps a report key to a .ZENI path under the database folder's Reports directory for one template
 * GUID, spreads files over ten Bin subfolders and creates directories as they are needed.
 */
using Rallato.Common.Patient;
using Rallato.POAssist.Documents;
using Rallato.Shared.Nondb;
using System;
using System.IO;

namespace Rallato.POAssist.Zeni.Reports
{
    public class ReportsFileNameGenerator : IFileNameGenerator
    {
        private string _baseDirectory;

        public ReportsFileNameGenerator( string reportTemplateGuid )
        {
            _baseDirectory = Path.Combine(
                RegFuncs.GetDatabasePath(),
                "Reports",
                reportTemplateGuid );

            if ( Directory.Exists( _baseDirectory ) == false )
            {
                Directory.CreateDirectory( _baseDirectory );
            }
        }

        #region IFileNameGenerator Members
        public string GetFileName( int keyId )
        {
            // The key is written in base 36, and the bin number is the key modulo 10 plus one; key
            // 47 gives the base-36 digits 1 and 11 in the stem and the folder Bin8.
            string fileNameStem = "RPT" + keyId.ConvertToRadixString( 36 ) + ".ZENI";
            string container = Path.Combine( _baseDirectory, String.Format( "Bin{0}", ( keyId % 10 ) + 1 ) );

            //Make sure the base container exists
            if ( Directory.Exists( container ) == false )
            {
                Directory.CreateDirectory( container );
            }

            return Path.Combine( container, fileNameStem );
        }

        public int GetKeyIdFileName( string fileName )
        {
            throw new System.NotSupportedException();
        }
        #endregion
    }
}
