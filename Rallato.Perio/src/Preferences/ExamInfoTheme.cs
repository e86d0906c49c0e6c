using System;

using Rallato.Common.Interfaces.Settings;
using Rallato.Perio.Common;
using Rallato.Perio.Facades;
using Rallato.XMLEngine;

namespace Rallato.Perio.Preferences
{
	/// <summary>
	/// An exam information template as the template manager stores it: the diagnosis, status and
	/// factor selections of ExamInfoThemeData, plus the chosen text of each of the 14 notes and
	/// the case type text.
	/// </summary>
	[Serializable]
	[XMLDocument("ExamInfoTheme")]
	public class ExamInfoTheme : ExamInfoThemeData, ITheme, IExamInfoDataTheme, IExamInfoCommonData
	{
		[XMLSingleNode("CaseType")]
		public string CaseType { get; set; }

		[XMLSingleNode("Color")]
		public string PerioColor { get; set; }

		[XMLSingleNode("Texture")]
		public string Texture { get; set; }

		[XMLSingleNode("Margins")]
		public string PerioMargins { get; set; }

		[XMLSingleNode("Attachment")]
		public string Attachment { get; set; }

		[XMLSingleNode("Papillae")]
		public string Papillae { get; set; }

		[XMLSingleNode("Sulcus")]
		public string Sulcus { get; set; }

		[XMLSingleNode("Contour")]
		public string Contour { get; set; }

		[XMLSingleNode("Bleeding")]
		public string Bleeding { get; set; }

		[XMLSingleNode("Suppuration")]
		public string Suppuration { get; set; }

		[XMLSingleNode("BoneLoss")]
		public string BoneLoss { get; set; }

		[XMLSingleNode("BoneDefects")]
		public string BoneDefects { get; set; }

		[XMLSingleNode("Plaque")]
		public string Plaque { get; set; }

		[XMLSingleNode("Calculus")]
		public string Calculus { get; set; }

		[XMLSingleNode("Stain")]
		public string Stain { get; set; }

		/// <summary>
		/// The chosen text of one note; null for a note the template leaves unset.
		/// </summary>
		public string NoteString(NoteType type)
		{
			switch (type)
			{
				case NoteType.Color: return PerioColor;
				case NoteType.Texture: return Texture;
				case NoteType.Margins: return PerioMargins;
				case NoteType.Attachment: return Attachment;
				case NoteType.Papillae: return Papillae;
				case NoteType.Sulcus: return Sulcus;
				case NoteType.Contour: return Contour;
				case NoteType.Bleeding: return Bleeding;
				case NoteType.Suppuration: return Suppuration;
				case NoteType.BoneLoss: return BoneLoss;
				case NoteType.BoneDefects: return BoneDefects;
				case NoteType.Plaque: return Plaque;
				case NoteType.Calculus: return Calculus;
				case NoteType.Stain: return Stain;
				default: return null;
			}
		}

		public override string ToString()
		{
			return ThemeName ?? string.Empty;
		}
	}
}
