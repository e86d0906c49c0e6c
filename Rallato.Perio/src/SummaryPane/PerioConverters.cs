/*
 * Two string converters give property editors a fixed drop-down of note choices, one for bleeding
 * and one for bone defects. Each keeps its choices in a static array shared by every instance.
 * SetStandardValues swaps that array, and the next GetStandardValues call on any instance offers
 * the new choices.
 */
using System.ComponentModel;

using Rallato.Perio.Common;
using Rallato.Perio.Preferences;

namespace Rallato.Perio.SummaryPane
{
	/// <summary>
	/// Supplies the allowed Bleeding choices, using a static list seeded from preferences.
	/// </summary>
	public class BleedingConverter : StringConverter
	{
		/// <summary>
		/// Read from preferences once, when the class is first used. After that it changes only
		/// through SetStandardValues.
		/// </summary>
		private static string[] _stringlist = AllPreferences.PerioNoteStrings(NoteType.Bleeding);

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

		/// <summary>
		/// Exclusive means the editor offers only a drop-down of these strings and does not accept
		/// typed-in text.
		/// </summary>
		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}
	}

	/// <summary>
	/// Supplies the allowed Bone_Defects choices, using a static list seeded from preferences.
	/// </summary>
	public class BoneDefectsConverter : StringConverter
	{
		private static string[] _stringlist = AllPreferences.PerioNoteStrings(NoteType.BoneDefects);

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
}
