/*
 * Stores, reads back and deletes the zipped report data kept for one template GUID, passing each
 * call to a ReportsLoader built in the constructor.
 */
using Rallato.Common.Reports;
using System.Text;

namespace Rallato.POAssist.Zeni.Reports
{
    public class ReportZENIManager
    {
        private readonly ReportsLoader _loader;

        public ReportZENIManager( string GUID )
        {
            _loader = new ReportsLoader( GUID );
        }

        public bool CreateZeniFile( int reportId, object data, ERegisteredReportDataType eReportType )
        {
            // For file-type reports the data is a path string; the loader zips that file and then
            // deletes it, and a non-string value gives a null path.
            if ( ReportTemplateExtensions.IsFileType( eReportType ) )
            {
                return _loader.CreateZeniFromFile( reportId, data as string );
            }

            byte[] bytes = data as byte[];
            // Other types take bytes directly, or a string converted to UTF-8 first; any other
            // object leaves bytes null.
            if ( bytes == null && data is string )
            {
                bytes = Encoding.UTF8.GetBytes( ( data as string ).ToCharArray() );
            }
            return _loader.CreateZeniFromBytes( reportId, bytes );
        }

        public void Delete( int reportId )
        {
            _loader.DeleteFile( reportId );
        }

        public bool UnpackToFile( int reportId, string fileName )
        {
            return _loader.Unpack( reportId, fileName );
        }

        public bool UnpackToStream( int reportId, out byte[] stream )
        {
            return _loader.Unpack( reportId, out stream );
        }
    }
}
