/*
 * Holds the data-entry and graph colours as plain get/set properties with built-in defaults, and
 * serves both preference interfaces from one object. Two read-only properties derive a darker "old
 * exam" variant of a stored colour. They keep its hue and saturation, divide its brightness by
 * 1.625, and rebuild it through ColorConverter.ColorFromAhsb, so those variants follow whatever
 * DE_DataColor and DE_RedFlagColor currently hold.
 */
using System.Drawing;

using Rallato.Perio.Common;

namespace Rallato.Perio.Preferences
{
	/// <summary>
	/// Summary description for DefaultDataEntryPreferences.
	/// </summary>
	public class DefaultDataEntryPreferences : IDataEntryPreferences, IGraphPreferences
	{
		/// <summary>
		/// The three-argument FromArgb sets alpha to 255, so this and every other default here is
		/// fully opaque.
		/// </summary>
		private Color _BackgroundStartColor		= System.Drawing.Color.FromArgb( 39,  57, 133 );	//Color will differ as left or right moving through gradient
		private Color _BackgroundEndColor		= System.Drawing.Color.FromArgb( 12, 25,  68 );
		public Color BackgroundStartColor
		{
			get{return _BackgroundStartColor;}
			set{_BackgroundStartColor = value;}
		}
		public Color BackgroundEndColor
		{
			get{return _BackgroundEndColor;}
			set{_BackgroundEndColor = value;}
		}
		private Color _DE_DataBackgroundStartColor = System.Drawing.Color.White;
		private Color _DE_DataBackgroundEndColor = System.Drawing.Color.Gray;
		public Color DE_DataBackgroundStartColor
		{
			get{return _DE_DataBackgroundStartColor;}
			set{_DE_DataBackgroundStartColor=value;	}
		}
		public Color DE_DataBackgroundEndColor
		{
			get{return _DE_DataBackgroundEndColor;}
			set{_DE_DataBackgroundEndColor=value;	}
		}
		private Color _ToothNumbersColor		= System.Drawing.Color.FromArgb( 74, 176, 238);	//Tooth numbers
		public Color ToothNumbersColor
		{
			get{return _ToothNumbersColor;}
			set{_ToothNumbersColor=value;			}
		}
		private Color _DE_DataLabelColor		= System.Drawing.Color.FromArgb( 74, 176, 238);
		public Color DE_DataLabelColor
		{
			get {return _DE_DataLabelColor;}
			set {_DE_DataLabelColor=value;	}
		}
		private Color _DE_DataColor				= System.Drawing.Color.White;
		public Color DE_DataColor
		{
			get {return _DE_DataColor;}
			set {_DE_DataColor=value;	}
		}
		/// <summary>
		/// The value is recomputed on each read, so it tracks later changes to DE_DataColor.
		/// </summary>
		public Color DE_DataFromOldExamColor
		{
			get
			{
				Color realColor = DE_DataColor;
				float br = realColor.GetBrightness();
				// Dividing by a factor above 1 keeps brightness within 0–1, so ColorFromAhsb's
				// range checks pass. With the default White, 1/1.625 ≈ 0.615, which gives a grey
				// of (255, 157, 157, 157).
				br/=1.625F;
				return ColorConverter.ColorFromAhsb( realColor.A, realColor.GetHue(), realColor.GetSaturation(), br );
			}
		}
		private Color _DE_RedFlagColor			= System.Drawing.Color.Red;
		public Color DE_RedFlagColor
		{
			get{return _DE_RedFlagColor;}
			set {_DE_RedFlagColor=value;	}
		}
		/// <summary>
		/// With the default Red (hue 0, saturation 1, brightness 0.5), brightness becomes about
		/// 0.308, which yields (255, 157, 0, 0).
		/// </summary>
		public Color DE_RedFlagForOldExamColor
		{
			get
			{
				Color realColor = DE_RedFlagColor;
				float br = realColor.GetBrightness();
				br/=1.625F;
				return ColorConverter.ColorFromAhsb( realColor.A, realColor.GetHue(), realColor.GetSaturation(), br );
			}
		}
		private Color _DE_SelectedDataColor		= System.Drawing.Color.Black;
		public Color DE_SelectedDataColor
		{
			get{return _DE_SelectedDataColor;}
			set{_DE_SelectedDataColor=value;			}
		}
		private Color _DE_SelectedFocusColor	= System.Drawing.Color.Gray;
		 public Color DE_SelectedFocusColor
		{
			get{return _DE_SelectedFocusColor;}
			set{_DE_SelectedFocusColor=value;			}
		}
	}
}
