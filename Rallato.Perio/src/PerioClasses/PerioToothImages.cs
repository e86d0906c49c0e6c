/*
 * Loads the tooth image sets from shared resources and exposes one main set chosen by the caller,
 * plus the crown, hatched and outlined sets and their 75 variants, as settable properties. The
 * constructor walks EToothSets from STToothSetYellow to STToothSetOutlined75, turns DataView off
 * on each set and adds it to an ArrayList in that order. Each property is then picked by casting
 * an enum value to a list index. This relies on STToothSetYellow being value 0 and on the range
 * having no gaps.
 */
using Rallato.Common.Perio.Dialogs;
using Rallato.Perio.Common;
using Rallato.PerioResources;
using System.Collections;

namespace Rallato.Perio.PerioClasses
{
	public class PerioToothImages
	{
		protected ArrayList m_ToothImageSetCollection;
		protected IRallatoToothImageSet m_TeethSet;
		protected IRallatoToothImageSet m_CrownTeethSet;
		protected IRallatoToothImageSet m_OutlinedTeethSet;
		protected IRallatoToothImageSet m_HatchedTeethSet;
		protected IRallatoToothImageSet m_Crown75TeethSet;
		protected IRallatoToothImageSet m_Outlined75TeethSet;
		protected IRallatoToothImageSet m_Hatched75TeethSet;

		// Constructors
		public PerioToothImages(EToothSets toothSet)
		{
			m_ToothImageSetCollection = new ArrayList();
			
			// The toothSet argument must lie within this range, because it is used directly as an
			// index into the list below.
			for (EToothSets e = EToothSets.STToothSetYellow; e <= EToothSets.STToothSetOutlined75; ++e)
			{
				RallatoToothBmpSet bmpSet = SharedResources.GetToothSet(e);
                bmpSet.DataView = false;
				m_ToothImageSetCollection.Add(bmpSet);
			}

			// Only TeethSet depends on the argument, and the other six are always the same fixed
			// sets. TeethSet can therefore be the same object as one of them, for example when
			// STToothSetCrown is passed.
			TeethSet = (IRallatoToothImageSet) m_ToothImageSetCollection[(int) toothSet];
			CrownTeethSet = (IRallatoToothImageSet) m_ToothImageSetCollection[(int) EToothSets.STToothSetCrown];
			HatchedTeethSet = (IRallatoToothImageSet) m_ToothImageSetCollection[(int) EToothSets.STToothSetHatched];
			OutlinedTeethSet = (IRallatoToothImageSet) m_ToothImageSetCollection[(int) EToothSets.STToothSetOutlined];
			Crown75TeethSet = (IRallatoToothImageSet) m_ToothImageSetCollection[(int) EToothSets.STToothSetCrown75];
			Hatched75TeethSet = (IRallatoToothImageSet) m_ToothImageSetCollection[(int) EToothSets.STToothSetHatched75];
			Outlined75TeethSet = (IRallatoToothImageSet) m_ToothImageSetCollection[(int) EToothSets.STToothSetOutlined75];
		}

		// Public Properties
		public ArrayList ToothImageSetCollection
		{
			// Returns the live list rather than a copy. The named properties keep the references
			// taken at construction, so later edits to the list do not reach them.
			get
			{
				return m_ToothImageSetCollection;
			}
		}

		public IRallatoToothImageSet TeethSet
		{
			get
			{
				return m_TeethSet;
			}
			set
			{
				// Replacing a set here does not update ToothImageSetCollection, so the two can
				// drift apart.
				m_TeethSet = value;
			}
		}

        public IRallatoToothImageSet CrownTeethSet
		{
			get
			{
				return m_CrownTeethSet;
			}
			set
			{
				m_CrownTeethSet = value;
			}
		}

		public IRallatoToothImageSet OutlinedTeethSet
		{
			get
			{
				return m_OutlinedTeethSet;
			}
			set
			{
				m_OutlinedTeethSet = value;
			}
		}

		public IRallatoToothImageSet HatchedTeethSet
		{
			get
			{
				return m_HatchedTeethSet;
			}
			set
			{
				m_HatchedTeethSet = value;
			}
		}

        public IRallatoToothImageSet Crown75TeethSet
		{
			get
			{
				return m_Crown75TeethSet;
			}
			set
			{
				m_Crown75TeethSet = value;
			}
		}

		public IRallatoToothImageSet Outlined75TeethSet
		{
			get
			{
				return m_Outlined75TeethSet;
			}
			set
			{
				m_Outlined75TeethSet = value;
			}
		}

		public IRallatoToothImageSet Hatched75TeethSet
		{
			get
			{
				return m_Hatched75TeethSet;
			}
			set
			{
				m_Hatched75TeethSet = value;
			}
		}
	}
}
