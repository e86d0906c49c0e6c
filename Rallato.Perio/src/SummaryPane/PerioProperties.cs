/*
 * Holds a periodontal summary as fourteen string findings, each exposed as a property with a
 * component-model category, a default value and its own TypeConverter that supplies the allowed
 * choices. GetValue and SetValue route a NoteType to the matching property, so callers can read or
 * write findings generically. Each converter keeps its choice list in a static field, first filled
 * from AllPreferences.PerioNoteStrings and later replaced from the injected exam data each time it
 * raises DataChanged. Because those lists are static, every PerioProperties instance and every
 * editor shares them, and the most recent refresh from any instance wins.
 */
using System.ComponentModel;

using Rallato.Perio.Common;
using Rallato.Perio.Preferences;

namespace Rallato.Perio.SummaryPane
{
	public class PerioProperties
	{
		#region Fields
		/// <summary>
		/// Static logger, written to only when the refresh loop meets a NoteType with no matching
		/// converter case.
		/// </summary>
		private static readonly Brivino.Logging.ILog log = Brivino.Logging.Logging.MakeLogger(typeof(PerioProperties));
		/// <summary>
		/// Null until InjectExamData runs; Data_DataChanged reads strings from it, so refreshes can
		/// only happen after injection.
		/// </summary>
		private Rallato.Perio.Common.IExamInfoData _data;

		/// <summary>
		/// Each starting value equals the DefaultValue attribute on its property, which lets
		/// attribute-reading editors treat a new instance as unmodified; change the field and the
		/// attribute together.
		/// </summary>
		private string _perioColor			= "Coral Pink";
		private string _texture				= "Stippled";
		private string _perioMargins		= "Knife Edged";
		private string _attachment			= "Normal";
		private string _papillae			= "Scalloped";
		private string _sulcus				= "None";
		private string _contour				= "Normal";
		private string _bleeding			= "None";
		private string _suppuration			= "None";       
		private string _boneLoss			= "None";
		private string _boneDefects			= "None";       
		private string _plaque				= "None";
		private string _calculus			= "None";
		private string _stain				= "None";

		public string[] Str1 = new string[] { "Normal", "Irregular", "Recessions" };
		#endregion Fields

		public PerioProperties()
		{
		}

		#region Exposed Methods
		/// <summary>
		/// Stores the exam data and subscribes the refresh handler, but does not pull lists right
		/// away: choices stay at the preference values until the first DataChanged. Passing null
		/// throws at the subscription. A second call leaves the earlier object's subscription in
		/// place, so that object can still replace the shared lists.
		/// </summary>
		public void InjectExamData(Rallato.Perio.Common.IExamInfoData data)
		{
			_data = data;
			_data.DataChanged += new SomethingChanged(Data_DataChanged);
		}

		/// <summary>
		/// The setter accepts any string; the exclusive standard values only limit what a
		/// converter-driven editor offers, and SetValue bypasses them entirely.
		/// </summary>
		[Category("Gingiva")]
		[TypeConverter(typeof(ColorConverter))]
		[DefaultValue("Coral Pink")]
		public string Color
		{
			get { return _perioColor;  }
			set { _perioColor = value; }
		}

		[Category("Gingiva")]
		[TypeConverter(typeof(TextureConverter))]
		[DefaultValue("Stippled")]
		public string Texture 
		{
			get { return _texture; }
			set { _texture = value; }
		}

		[Category("Gingiva")]
		[TypeConverter(typeof(MarginsConverter))]
		[DefaultValue("Knife Edged")]
		public string Margins
		{
			get { return _perioMargins; }
			set { _perioMargins = value; }
		}

		[Category("Gingiva")]
		[TypeConverter(typeof(AttachmentConverter))]
		[DefaultValue("Normal")]
		public string Attachment 
		{
			get { return _attachment; }
			set { _attachment = value; }
		}
        
		[Category("Gingiva")]
		[TypeConverter(typeof(PapillaeConverter))]
		[DefaultValue("Scalloped")]
		public string Papillae 
		{
			get { return _papillae; }
			set { _papillae = value; }
		}

		[Category("Gingiva")]
		[TypeConverter(typeof(SulcusConverter))]
		[DefaultValue("None")]
		public string Sulcus 
		{
			get { return _sulcus; }
			set { _sulcus = value; }
		}

		[Category("Gingiva")]
		[TypeConverter(typeof(ContourConverter))]
		[DefaultValue("Normal")]
		public string Contour
		{
			get { return _contour; }
			set { _contour = value; }
		}

		[Category("Gingiva")]
		[TypeConverter(typeof(BleedingConverter))]
		[DefaultValue("None")]
		public string Bleeding 
		{
			get { return _bleeding; }
			set { _bleeding = value; }
		}

		[Category("Gingiva")]
		[TypeConverter(typeof(SuppurationConverter))]
		[DefaultValue("None")]
		public string Suppuration
		{
			get { return _suppuration; }
			set { _suppuration = value; }
		}

		/// <summary>
		/// The underscore spelling is the visible property name; GetValue and SetValue map
		/// NoteType.BoneLoss and NoteType.BoneDefects to these two properties.
		/// </summary>
		[Category("X-rays")]
		[TypeConverter(typeof(BoneLossConverter))]
		[DefaultValue("None")]
		public string Bone_Loss
		{
			get { return _boneLoss; }
			set { _boneLoss = value; }
		}

		[Category("X-rays")]
		[TypeConverter(typeof(BoneDefectsConverter))]
		[DefaultValue("None")]
		public string Bone_Defects 
		{
			get { return _boneDefects; }
			set { _boneDefects = value; }
		}

		[Category("Oral Hygiene")]
		[TypeConverter(typeof(PlaqueConverter))]
		[DefaultValue("None")]
		public string Plaque
		{
			get { return _plaque; }
			set { _plaque = value; }
		}

		[Category("Oral Hygiene")]
		[TypeConverter(typeof(CalculusConverter))]
		[DefaultValue("None")]
		public string Calculus
		{
			get { return _calculus; }
			set { _calculus = value; }
		}

		[Category("Oral Hygiene")]
		[TypeConverter(typeof(StainConverter))]
		[DefaultValue("None")]
		public string Stain
		{
			get { return _stain; }
			set { _stain = value; }
		}

		/// <summary>
		/// Maps each NoteType to its property getter. Any other value, such as EndOfList, falls
		/// through the switch and yields an empty string rather than throwing.
		/// </summary>
		public string GetValue(NoteType type)
		{
			switch( type )
			{
			case NoteType.Color			: return Color;
			case NoteType.Texture		: return Texture;
			case NoteType.Margins		: return Margins;
			case NoteType.Attachment	: return Attachment;
			case NoteType.Papillae		: return Papillae;
			case NoteType.Sulcus		: return Sulcus;
			case NoteType.Contour		: return Contour;
			case NoteType.Bleeding		: return Bleeding;
			case NoteType.Suppuration	: return Suppuration;
			case NoteType.BoneLoss		: return Bone_Loss;			
			case NoteType.BoneDefects	: return Bone_Defects;
			case NoteType.Plaque		: return Plaque;
			case NoteType.Calculus		: return Calculus;			
			case NoteType.Stain			: return Stain;
			}
			return string.Empty;
		}

		/// <summary>
		/// Mirror of GetValue for writing; an unlisted NoteType is ignored without error, and str
		/// is stored unchecked, null included.
		/// </summary>
		public void SetValue(NoteType type, string str)
		{
			switch( type )
			{
			case NoteType.Color			: Color			= str; break;
			case NoteType.Texture		: Texture		= str; break;
			case NoteType.Margins		: Margins		= str; break;
			case NoteType.Attachment	: Attachment	= str; break;	
			case NoteType.Papillae		: Papillae		= str; break;	
			case NoteType.Sulcus		: Sulcus		= str; break;		
			case NoteType.Contour		: Contour		= str; break;		
			case NoteType.Bleeding		: Bleeding		= str; break;	
			case NoteType.Suppuration	: Suppuration	= str; break;	
			case NoteType.BoneLoss		: Bone_Loss		= str; break;	
			case NoteType.BoneDefects	: Bone_Defects	= str; break;	
			case NoteType.Plaque		: Plaque		= str; break;
			case NoteType.Calculus		: Calculus		= str; break;
			case NoteType.Stain			: Stain			= str; break;
			}
		}
		#endregion Exposed Methods

		#region Private Methods
		/// <summary>
		/// Rebuilds every converter's choice list from the exam data. The loop walks NoteType
		/// numerically from Color up to, but not including, EndOfList; a value in that range with
		/// no case here reaches the default branch and is logged rather than thrown. Current
		/// property values are not checked against the new lists, so a stored finding can be absent
		/// from its refreshed drop-down.
		/// </summary>
		private void Data_DataChanged()
		{
			for( NoteType type = NoteType.Color; type < NoteType.EndOfList; ++type )
			{
				// Fetched before the switch, so GetStrings runs even for a type that ends up in
				// the default branch; the array reference is handed to the converter as is.
				string[] stringlist = _data.GetStrings(type);
				switch( type )
				{
				// Each case ends with continue, which here acts like break because nothing follows
				// the switch inside the loop body.
				case NoteType.Color			: ColorConverter.SetStandardValues(stringlist);			continue;
				case NoteType.Texture		: TextureConverter.SetStandardValues(stringlist);		continue;
				case NoteType.Margins		: MarginsConverter.SetStandardValues(stringlist);		continue;
				case NoteType.Attachment	: AttachmentConverter.SetStandardValues(stringlist);	continue;
				case NoteType.Papillae		: PapillaeConverter.SetStandardValues(stringlist);		continue;	
				case NoteType.Sulcus		: SulcusConverter.SetStandardValues(stringlist);		continue;
				case NoteType.Contour		: ContourConverter.SetStandardValues(stringlist);		continue;	
				case NoteType.Bleeding	    : BleedingConverter.SetStandardValues(stringlist);		continue;
				case NoteType.Suppuration	: SuppurationConverter.SetStandardValues(stringlist);	continue;
				case NoteType.BoneLoss		: BoneLossConverter.SetStandardValues(stringlist);		continue;
				case NoteType.BoneDefects	: BoneDefectsConverter.SetStandardValues(stringlist);	continue;
				case NoteType.Plaque		: PlaqueConverter.SetStandardValues(stringlist);		continue;
				case NoteType.Calculus		: CalculusConverter.SetStandardValues(stringlist);		continue;
				case NoteType.Stain			: StainConverter.SetStandardValues(stringlist);		    continue;
				default						:
					// The null-conditional call skips logging if the logger is absent; the message
					// says "note color" for every unmatched type, whatever it is.
					log?.Error("Unexpected note color encountered in _data_DataChanged : " + type);		continue;
				}
			}
		}

		#endregion Private Methods
	}

	#region Converters


	/// <summary>
	/// Supplies the Sulcus choices. The static list is seeded from preferences when the class is
	/// first initialized, and GetStandardValues wraps whatever array is current on each call, so a
	/// list swapped in by SetStandardValues appears the next time an editor asks.
	/// </summary>
	public class SulcusConverter : StringConverter
	{
		private static string[] _stringlist = AllPreferences.PerioNoteStrings(NoteType.Sulcus);
		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			return new TypeConverter.StandardValuesCollection(_stringlist);
		}

		public static void SetStandardValues(string[] stringlist)
		{
			// Replaces the reference, not the contents, so later changes to the caller's array
			// also show up here.
			_stringlist = stringlist;
		}

		/// <summary>
		/// True tells editors this converter has a list of standard values to offer.
		/// </summary>
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		/// <summary>
		/// True makes the list exclusive: editors offer only these strings, not free text.
		/// </summary>
		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}
	}
	/// <summary>
	/// Same pattern as SulcusConverter, seeded from the Suppuration preference strings and
	/// refreshed through the Suppuration case of the DataChanged handler.
	/// </summary>
	public class SuppurationConverter : StringConverter
	{
		private static string[] _stringlist = AllPreferences.PerioNoteStrings(NoteType.Suppuration);

		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			return new TypeConverter.StandardValuesCollection(_stringlist);
		}

		public static void SetStandardValues(string[] stringlist)
		{
			_stringlist = stringlist;
		}

		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}
	
	}
	/// <summary>
	/// Choice list for the Color property, seeded from the Color preference strings; nothing here
	/// restricts the entries to actual color names.
	/// </summary>
	public class ColorConverter : StringConverter
	{
		private static string[] _stringlist = AllPreferences.PerioNoteStrings(NoteType.Color);
		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			return new TypeConverter.StandardValuesCollection(_stringlist);
		}

		public static void SetStandardValues(string[] stringlist)
		{
			_stringlist = stringlist;
		}

		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}
	}
	
	/// <summary>
	/// Choice list for Margins; like the others it answers both standard-values queries with true,
	/// making the drop-down closed.
	/// </summary>
	public class MarginsConverter : StringConverter
	{
		private static string[] _stringlist = AllPreferences.PerioNoteStrings(NoteType.Margins);

		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			return new TypeConverter.StandardValuesCollection(_stringlist);
		}

		public static void SetStandardValues(string[] stringlist)
		{
			_stringlist = stringlist;
		}

		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}	
	}
	
	/// <summary>
	/// Choice list for Bone_Loss under the X-rays category, seeded with NoteType.BoneLoss strings.
	/// </summary>
	public class BoneLossConverter : StringConverter
	{
		private static string[] _stringlist = AllPreferences.PerioNoteStrings(NoteType.BoneLoss);

		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			return new TypeConverter.StandardValuesCollection(_stringlist);
		}

		public static void SetStandardValues(string[] stringlist)
		{
			_stringlist = stringlist;
		}

		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}
	}
			
	/// <summary>
	/// Choice list for Plaque under Oral Hygiene, replaced whenever the Plaque case of the refresh
	/// loop runs.
	/// </summary>
	public class PlaqueConverter : StringConverter
	{
		private static string[] _stringlist = AllPreferences.PerioNoteStrings(NoteType.Plaque);
		
		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			return new TypeConverter.StandardValuesCollection(_stringlist);
		}

		public static void SetStandardValues(string[] stringlist)
		{
			_stringlist = stringlist;
		}

		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}
	}

	/// <summary>
	/// Choice list for Attachment, seeded from the Attachment preference strings.
	/// </summary>
	public class AttachmentConverter : StringConverter
	{
		private static string[] _stringlist = AllPreferences.PerioNoteStrings(NoteType.Attachment);

		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			return new TypeConverter.StandardValuesCollection(_stringlist);
		}

		public static void SetStandardValues(string[] stringlist)
		{
			_stringlist = stringlist;
		}

		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}	
	}
	
	/// <summary>
	/// Choice list for Papillae, seeded from the Papillae preference strings.
	/// </summary>
	public class PapillaeConverter : StringConverter
	{
		private static string[] _stringlist = AllPreferences.PerioNoteStrings(NoteType.Papillae);

		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			return new TypeConverter.StandardValuesCollection(_stringlist);
		}

		public static void SetStandardValues(string[] stringlist)
		{
			_stringlist = stringlist;
		}

		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}
	}
	/// <summary>
	/// Choice list for Texture, seeded from the Texture preference strings.
	/// </summary>
	public class TextureConverter : StringConverter
	{
		private static string[] _stringlist = AllPreferences.PerioNoteStrings(NoteType.Texture);

		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			return new TypeConverter.StandardValuesCollection(_stringlist);
		}

		public static void SetStandardValues(string[] stringlist)
		{
			_stringlist = stringlist;
		}

		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}
	}
	/// <summary>
	/// Choice list for Calculus under Oral Hygiene, refreshed by the Calculus case of the
	/// DataChanged handler.
	/// </summary>
	public class CalculusConverter : StringConverter
	{
		private static string[] _stringlist = AllPreferences.PerioNoteStrings(NoteType.Calculus);

		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			return new TypeConverter.StandardValuesCollection(_stringlist);
		}

		public static void SetStandardValues(string[] stringlist)
		{
			_stringlist = stringlist;
		}

		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}
	}
	/// <summary>
	/// Choice list for Stain under Oral Hygiene, refreshed by the Stain case of the DataChanged
	/// handler.
	/// </summary>
	public class StainConverter : StringConverter
	{
		private static string[] _stringlist = AllPreferences.PerioNoteStrings(NoteType.Stain);

		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			return new TypeConverter.StandardValuesCollection(_stringlist);
		}

		public static void SetStandardValues(string[] stringlist)
		{
			_stringlist = stringlist;
		}

		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}
	}
			
	/// <summary>
	/// Choice list for Contour; like every converter here it shares one static list across all
	/// PerioProperties instances.
	/// </summary>
	public class ContourConverter : StringConverter
	{
		private static string[] _stringlist = AllPreferences.PerioNoteStrings(NoteType.Contour);

		public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			return new TypeConverter.StandardValuesCollection(_stringlist);
		}

		public static void SetStandardValues(string[] stringlist)
		{
			_stringlist = stringlist;
		}

		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}	
	}
	#endregion Converters
}
