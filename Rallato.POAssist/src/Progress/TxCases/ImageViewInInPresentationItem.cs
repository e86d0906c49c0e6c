/*
 * Describes one image entry of a treatment presentation, mapped to XML through the XMLEngine
 * attributes: position, type, description, image id and image file location each become a child
 * node of a PrItem element.
 */
using Rallato.XMLEngine;
using System;

namespace Rallato.POAssist.Progress.TxCases
{
	[XMLDocument("PrItem")]
	public class ImageViewInInPresentationItem : ITxPresentationItemBase
	{       
        private string _imageFileUrl;
        private string _description;
        private int _imageId;
        private int _position;

		/// <summary>
		/// An empty item has "none" as file and description and 0 as image id; position stays at 0.
		/// </summary>
		public ImageViewInInPresentationItem()
		{
			_imageFileUrl = "none";
			_description = "none";
			_imageId = 0;
		}
		/// <summary>
		/// Position is left at 0 here and set later through ItemPosition.
		/// </summary>
		public ImageViewInInPresentationItem(string imageFileURL, string description, int ID)
		{
			ImageFileUrl = imageFileURL;
            Description = description;
            _imageId = ID;
		}

		[XMLSingleNode("Position")]
		public int ItemPosition
		{
			get	{return _position;}
			set	{_position = value;}
		}
        
        /// <summary>
        /// Always reports Image; the setter discards its value, so a Type node read back in cannot
        /// change it.
        /// </summary>
        [XMLSingleNode("Type")]
		public ETxPresentationItemType ItemType
		{
			get	{ return ETxPresentationItemType.Image;}
            set { }
		}

        [XMLSingleNode("Desc")]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        
        [XMLSingleNode("ImageID")]
        public int ImageId
        {
            get { return _imageId; }
            set { _imageId = value; }
        }

        [XMLSingleNode("ImageFileUrl")]
        public string ImageFileUrl
        {
            get { return _imageFileUrl; }
            set { _imageFileUrl = value; }
        }
	}
}
