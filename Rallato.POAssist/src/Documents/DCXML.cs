/*
 * Serializable page container that marks itself modified whenever its page list is replaced with a
 * different list object.
 */
using System.Collections.Generic;
using Rallato.XMLEngine;

namespace Rallato.POAssist.Documents
{
	[XMLDocument("D")]
	public class DCXML
	{
		private bool _modified;
        /// <summary>
        /// Edits made inside the list do not set this; callers set it themselves.
        /// </summary>
        internal bool Modified
		{
			get { return _modified; }
			set { _modified = value; }
		}

		private List<DCPage> _pages = new List<DCPage>();
		[XMLList("Pages")]
		public List<DCPage> Pages
		{
			get { return _pages; }
			set 
			{
				if (_pages != value)
				{
					_pages = value;
					Modified = true;
				}
			}
		}
	}
}
