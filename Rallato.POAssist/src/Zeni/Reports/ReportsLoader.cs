/*
 * Writes and reads single-entry Chilkat zip archives of report data, at the per-key paths from
 * ReportsFileNameGenerator. Data goes in either as a byte array under a fixed entry name or as a
 * file from disk, and it comes back as the bytes of the archive's first entry, into memory or a
 * file. Failures are logged to the console and returned as false rather than thrown.
 */
using Chilkat;
using Rallato.POAssist.Documents;
using Rallato.Shared.Nondb;
using System;
using System.IO;

namespace Rallato.POAssist.Zeni.Reports
{
    class ReportsLoader : PageLoader
    {
        const string DEFAULTFILENAME = "Data.BLOB";

        internal ReportsLoader( string templateGUID )
            : base( new ReportsFileNameGenerator( templateGUID ) )
        {
        }

        internal bool CreateZeniFromBytes( int key, byte[] data )
        {
            bool success = false;
            try
            {
                Chilkat.Zip zip = OpenZipForWrite( NameGenerator.GetFileName( key ), true );
                if ( zip != null )
                {
                    // Stores the whole array as one entry named DEFAULTFILENAME; success also
                    // depends on WriteAndClose.
                    if ( zip.AppendData( DEFAULTFILENAME, data ) != null )
                    {
                        success = WriteAndClose( zip, key );
                    }
                }
            }
            catch ( Exception exc )
            {
                Console.WriteLine( "[E]There was an error creating the report ZENI file :" + exc.Message );
            }
            return success;
        }

        internal bool CreateZeniFromFile( int key, string fileName )
        {
            bool success = false;
            try
            {
                Chilkat.Zip zip = OpenZipForWrite( NameGenerator.GetFileName( key ), false );
                if ( zip != null )
                {
                    // Adds the source file as the archive's content; if an exception occurs, the
                    // catch deletes the partly written archive at the key's path.
                    if ( zip.AppendOneFileOrDir( fileName, false ) == true )
                    {
                        success = WriteAndClose( zip, key );
                    }
                }
            }
            catch ( Exception exc )
            {
                Console.WriteLine( "[E]There was an error creating the report ZENI file :" + exc.Message );

                // Delete the zip file if it was created
                TryToDeleteFile( NameGenerator.GetFileName( key ) );
            }

            // Runs after the try block on every path, so the source file is removed whether or not
            // the archive was written.
            TryToDeleteFile( fileName );
            return success;
        }

        /// <summary>
        /// Logs and swallows delete errors so that cleanup never turns a result into an exception.
        /// </summary>
        private static void TryToDeleteFile( string fileName )
        {
            try
            {
                File.Delete( fileName );
            }
            catch ( Exception e )
            {
                Console.WriteLine( "[E]Unable to delete report source file :" + e.Message );
            }
        }

        internal bool Unpack( int reportId, string fileName )
        {
            try
            {
                byte[] data;
                if ( Unpack( reportId, out data ) == true )
                {
                    // File.WriteAllBytes replaces any existing file at fileName.
                    File.WriteAllBytes( fileName, data );
                    return true;
                }
            }
            catch ( Exception e )
            {
                Console.WriteLine( "[E]Unable to unpack image " + e.Message );
            }
            return false;
        }

        internal bool Unpack( int reportId, out byte[] stream )
        {
            stream = null;
            try
            {
                using ( Chilkat.Zip zip = OpenZipForRead( reportId ) )
                {
                    // Only the first entry is read, which matches the one-entry archives written
                    // above; stream stays null on any failure.
                    Chilkat.ZipEntry entry = zip.GetEntryByIndex( 0 );
                    if ( entry != null )
                    {
                        stream = entry.Inflate();
                        return true;
                    }
                }
            }
            catch ( Exception e )
            {
                Console.WriteLine( "[E]Unable to unpack image " + e.Message );
            }
            return false;
        }
    }
}
