/*
 * Holds paint settings as plain get/set properties over fields, with no validation or change
 * notification: background fill, gingival lines and number circles start enabled, numbers start
 * cyan and the center line black.
 */
using System.Drawing;

namespace Rallato.Perio.Engine2D{
	public class PaintOptions{
		public PaintOptions(){}

		/// <summary>
		/// Protected fields let subclasses set other defaults directly.
		/// </summary>
		protected bool m_FillBackground = true;
		public bool FillBackground{
			get{
				return m_FillBackground;
			}
			set{
				m_FillBackground = value;
			}
		}

		protected bool m_DrawGingivalLines = true;
		public bool DrawGingivalLines{
			get{
				return m_DrawGingivalLines;
			}
			set{
				m_DrawGingivalLines = value;
			}
		}

		protected bool m_DrawNumberCircles = true;
		public bool DrawNumberCircles{
			get{
				return m_DrawNumberCircles;
			}
			set{
				m_DrawNumberCircles = value;
			}
		}

		protected Color m_NumberColor = Color.Cyan;
		public Color NumberColor{
			get{
				return m_NumberColor;
			}
			set{
				m_NumberColor = value;
			}
		}

		protected Color m_CenterLineColor = Color.Black;
		public Color CenterLineColor{
			get{
				return m_CenterLineColor;
			}
			set{
				m_CenterLineColor = value;
			}
		}

	}
}
