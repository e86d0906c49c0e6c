/*
 * Holds one page of a document: its format, orientation, original file name, creation time, page
 * payload and an optional in-memory image. The XMLDocument and XMLSingleNodeAttribute markers map
 * the class and four of its properties to short XML names for the XML engine. PageData and
 * CachedImage carry no marker.
 */
using System;
using Rallato.Common.Documents;
using System.IO;

using Rallato.XMLEngine;
using System.Drawing;

namespace Rallato.POAssist.Documents
{
    [XMLDocument( "P" )]
    public class DCPage : Rallato.Common.Documents.IDocumentImagePage, Rallato.Common.Documents.IDocumentPage
    {
        private EImageOrientation _orient;
        private EDocumentFormat _type;
        private object _pageData;
        private string _originalName;
        /// <summary>
        /// Stays MinValue until PageCreateDate is assigned, because neither constructor sets it.
        /// </summary>
        private System.DateTime _createTime = System.DateTime.MinValue;
        private System.Drawing.Image _cachedImage;
        /// <summary>
        /// PageData keeps the path exactly as given. OriginalFileName gets the file's name without
        /// its directory only if the file exists at construction; otherwise it stays null.
        /// </summary>
        public DCPage( string fileName, EDocumentFormat format )
        {
            _orient=EImageOrientation.Normal;
            _type=format;
            _pageData=fileName;
            if( System.IO.File.Exists( fileName) )
            {
                System.IO.FileInfo info = new System.IO.FileInfo( fileName );
                _originalName=info.Name;
            }
        }
        /// <summary>
        /// Leaves PageData, the original name and the image null and the creation time at MinValue.
        /// </summary>
        public DCPage()
        {
            _orient=EImageOrientation.Normal;
            _type=EDocumentFormat.Unknown;
        }

        [XMLSingleNodeAttribute( "Or" )]
        public EImageOrientation Orientation
        {
            get
            {
                return _orient;
            }
            set
            {
                _orient=value;
            }
        }

        [XMLSingleNodeAttribute( "Ty" )]
        public EDocumentFormat Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type=value;
            }
        }
        [XMLSingleNodeAttribute( "OFN" )]
        public string OriginalFileName
        {
	        get
            {
		        return _originalName; 
            }
	        set
            {
                _originalName=value; 
            }
        }
        [XMLSingleNodeAttribute( "CreateDT" )]
        public DateTime PageCreateDate
        {
            get
            {
                return _createTime;
            }
            set
            {
                _createTime=value;
            }
        }
        /// <summary>
        /// Typed as object; the file constructor stores the path string here.
        /// </summary>
        public object PageData
        {
            get
            {
                return _pageData;
            }
            set
            {
                _pageData=value;
            }
        }


        /// <summary>
        /// Neither constructor fills it, so it stays null until assigned.
        /// </summary>
        public Image CachedImage
        {
            get
            {
                return _cachedImage;
            }
            set
            {
                _cachedImage=value;
            }
        }
    }
}
