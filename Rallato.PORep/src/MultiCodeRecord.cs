/*
 * Maps a MultiCode_dat row: an ADA code with descriptions, category, type and flags, plus eight
 * sub-code slots stored as flat Code1 to Code8 Id, InfoA and InfoB columns. The slot columns are
 * private, and callers see them through SubCodes, an indexer that on its first read copies the
 * eight triples into MultiCode_SubCode objects. Each such object decodes its InfoB value as
 * surface bit flags and its InfoA value as a quadrant, sextant or tooth number. Rows are read
 * either all at once or filtered by ADA code through a declared filter, each time on a new
 * connection.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep
{
	[TableMapping("MultiCode_dat"), DefineFilter("SearchMultiCodesByADACode", "ADACode =  ?", "@ADACodeString")]
	public class MultiCodeRecord : Persistent
    {
		private string m_aDACode;
		private string m_abbrevDesc;
		private int m_codeId;
		private int m_category;
		private short m_enabled;
		private short m_multiCodeType;
		private string m_description;
		private int m_numOfCodes;
		private int m_code1Id;
		private short m_code1InfoA;
		private short m_code1InfoB;
		private int m_code2Id;
		private short m_code2InfoA;
		private short m_code2InfoB;
		private int m_code3Id;
		private short m_code3InfoA;
		private short m_code3InfoB;
		private int m_code4Id;
		private short m_code4InfoA;
		private short m_code4InfoB;
		private int m_code5Id;
        private short m_code5InfoA;
		private short m_code5InfoB;
		private int m_code6Id;
		private short m_code6InfoA;
		private short m_code6InfoB;
		private int m_code7Id;
		private short m_code7InfoA;
		private short m_code7InfoB;
		private int m_code8Id;
		private short m_code8InfoA;
		private short m_code8InfoB;
		private int m_minLen;
		private short m_apptType;

		/// <summary>
		/// Created once per record in the constructor and never replaced, so SubCodes returns the
		/// same wrapper every time for a given record.
		/// </summary>
		private MultiCode_SubCodes m_SubCodes;

        public MultiCodeRecord()
        {
            // The wrapper only keeps a reference back to this record and reads no slot values
            // until it is first indexed.
            m_SubCodes = new MultiCode_SubCodes(this);
        }

        [ColumnMapping("ADACode")]
        public string ADACode
        {
            get { return m_aDACode; }
            // Unlike CodeId, this and the other non-key setters here set Dirty on every
            // assignment, even when the value is the same.
            set { Dirty = true; m_aDACode = value; }
        }

        [ColumnMapping("AbbrevDesc")]
        public string AbbrevDesc
        {
            get { return m_abbrevDesc; }
            set { Dirty = true; m_abbrevDesc = value; }
        }

        /// <summary>
        /// The only setter in this class that checks for a change, and the only one that sets
        /// KeyValueChanged.
        /// </summary>
        [ColumnMapping("CodeId"), AutoNumber]
        public int CodeId
        {
            get { return m_codeId; }
            set { if (m_codeId != value) { KeyValueChanged = true; Dirty = true; m_codeId = value; } }
        }

        [ColumnMapping("Category")]
        public int Category
        {
            get { return m_category; }
            set { Dirty = true; m_category = value; }
        }

        [ColumnMapping("Enabled")]
        public short Enabled
        {
            get { return m_enabled; }
            set { Dirty = true; m_enabled = value; }
        }

        [ColumnMapping("MultiCodeType")]
        public short Type
        {
            get { return m_multiCodeType; }
            set { Dirty = true; m_multiCodeType = value; }
        }

        [ColumnMapping("Description")]
        public string Description
        {
            get { return m_description; }
            set { Dirty = true; m_description = value; }
        }

        /// <summary>
        /// Nothing in this class ties NumOfCodes to the eight slots; the indexer serves all eight
        /// whatever this holds.
        /// </summary>
        [ColumnMapping("NumOfCodes")]
        public int NumOfCodes
        {
            get { return m_numOfCodes; }
            set { Dirty = true; m_numOfCodes = value; }
        }

        #region SubCodes
        /// <summary>
        /// The 24 slot properties are private and the SubCodes classes do not use them; they read
        /// the backing fields directly, so values written through these setters after the first
        /// SubCodes read are not seen by the wrapper.
        /// </summary>
        [ColumnMapping("Code1Id")]
        private int Code1Id
        {
            get { return m_code1Id; }
            set { Dirty = true; m_code1Id = value; }
        }

        [ColumnMapping("Code1InfoA")]
        private short Code1InfoA
        {
            get { return m_code1InfoA; }
            set { Dirty = true; m_code1InfoA = value; }
        }

        [ColumnMapping("Code1InfoB")]
        private short Code1InfoB
        {
            get { return m_code1InfoB; }
            set { Dirty = true; m_code1InfoB = value; }
        }

        [ColumnMapping("Code2Id")]
        private int Code2Id
        {
            get { return m_code2Id; }
            set { Dirty = true; m_code2Id = value; }
        }

        [ColumnMapping("Code2InfoA")]
        private short Code2InfoA
        {
            get { return m_code2InfoA; }
            set { Dirty = true; m_code2InfoA = value; }
        }

        [ColumnMapping("Code2InfoB")]
        private short Code2InfoB
        {
            get { return m_code2InfoB; }
            set { Dirty = true; m_code2InfoB = value; }
        }

        [ColumnMapping("Code3Id")]
        private int Code3Id
        {
            get { return m_code3Id; }
            set { Dirty = true; m_code3Id = value; }
        }

        [ColumnMapping("Code3InfoA")]
        private short Code3InfoA
        {
            get { return m_code3InfoA; }
            set { Dirty = true; m_code3InfoA = value; }
        }

        [ColumnMapping("Code3InfoB")]
        private short Code3InfoB
        {
            get { return m_code3InfoB; }
            set { Dirty = true; m_code3InfoB = value; }
        }

        [ColumnMapping("Code4Id")]
        private int Code4Id
        {
            get { return m_code4Id; }
            set { Dirty = true; m_code4Id = value; }
        }

        [ColumnMapping("Code4InfoA")]
        private short Code4InfoA
        {
            get { return m_code4InfoA; }
            set { Dirty = true; m_code4InfoA = value; }
        }

        [ColumnMapping("Code4InfoB")]
        private short Code4InfoB
        {
            get { return m_code4InfoB; }
            set { Dirty = true; m_code4InfoB = value; }
        }

        [ColumnMapping("Code5Id")]
        private int Code5Id
        {
            get { return m_code5Id; }
            set { Dirty = true; m_code5Id = value; }
        }

        [ColumnMapping("Code5InfoA")]
        private short Code5InfoA
        {
            get { return m_code5InfoA; }
            set { Dirty = true; m_code5InfoA = value; }
        }

        [ColumnMapping("Code5InfoB")]
        private short Code5InfoB
        {
            get { return m_code5InfoB; }
            set { Dirty = true; m_code5InfoB = value; }
        }

        [ColumnMapping("Code6Id")]
        private int Code6Id
        {
            get { return m_code6Id; }
            set { Dirty = true; m_code6Id = value; }
        }

        [ColumnMapping("Code6InfoA")]
        private short Code6InfoA
        {
            get { return m_code6InfoA; }
            set { Dirty = true; m_code6InfoA = value; }
        }

        [ColumnMapping("Code6InfoB")]
        private short Code6InfoB
        {
            get { return m_code6InfoB; }
            set { Dirty = true; m_code6InfoB = value; }
        }

        [ColumnMapping("Code7Id")]
        private int Code7Id
        {
            get { return m_code7Id; }
            set { Dirty = true; m_code7Id = value; }
        }

        [ColumnMapping("Code7InfoA")]
        private short Code7InfoA
        {
            get { return m_code7InfoA; }
            set { Dirty = true; m_code7InfoA = value; }
        }

        [ColumnMapping("Code7InfoB")]
        private short Code7InfoB
        {
            get { return m_code7InfoB; }
            set { Dirty = true; m_code7InfoB = value; }
        }

        [ColumnMapping("Code8Id")]
        private int Code8Id
        {
            get { return m_code8Id; }
            set { Dirty = true; m_code8Id = value; }
        }

        [ColumnMapping("Code8InfoA")]
        private short Code8InfoA
        {
            get { return m_code8InfoA; }
            set { Dirty = true; m_code8InfoA = value; }
        }

        [ColumnMapping("Code8InfoB")]
        private short Code8InfoB
        {
            get { return m_code8InfoB; }
            set { Dirty = true; m_code8InfoB = value; }
        }
        #endregion SubCodes

        [ColumnMapping("MinLen")]
        public int MinLen
        {
            get { return m_minLen; }
            set { Dirty = true; m_minLen = value; }
        }

        [ColumnMapping("ApptType")]
        public short ApptType
        {
            get { return m_apptType; }
            set { Dirty = true; m_apptType = value; }
        }


        /// <summary>
        /// Index 0 to 7 maps to column groups Code1 to Code8; for example SubCodes[2] returns the
        /// slot built from Code3Id, Code3InfoA and Code3InfoB.
        /// </summary>
        public MultiCode_SubCodes SubCodes
        {
            get { return m_SubCodes; }
        }

		/// <summary>
		/// Builds a new Manager and connection on each call and runs the SearchMultiCodesByADACode
		/// filter with the given string as its only parameter; the result is a collection holding
		/// every row that matches.
		/// </summary>
		public static EntityCollection LoadByADACode(string ADACodeString)
		{
			Rallato.Persist.Core.Manager manager = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection connection = manager.CreateConnection();
			return connection.GetEntities(typeof(PORep.MultiCodeRecord), "SearchMultiCodesByADACode", ADACodeString);
		}

		/// <summary>
		/// Reads every MultiCode_dat row with no filter, again on a new Manager and connection.
		/// </summary>
		public static EntityCollection Load()
		{
			Rallato.Persist.Core.Manager manager = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection connection = manager.CreateConnection();
			return connection.GetEntities(typeof(PORep.MultiCodeRecord));
		}

        #region MultiCode_SubCodes Class
        /// <summary>
        /// Lazy, read-only view of one record's eight slots: it keeps a reference to the parent,
        /// reads the parent's private backing fields once, and from then on hands out the same
        /// MultiCode_SubCode objects.
        /// </summary>
        public class MultiCode_SubCodes
        {
            private MultiCodeRecord m_ParentCode;
            /// <summary>
            /// Fixed at eight entries, one per Code1 to Code8 column group; every entry stays null
            /// until InitializeSubCodeData runs.
            /// </summary>
            private MultiCode_SubCode[] m_SubCodes = new MultiCode_SubCode[8];
            private bool m_SubCodesInitialized;

            internal MultiCode_SubCodes(MultiCodeRecord ParentCode)
            {
                m_ParentCode = ParentCode;
            }

            /// <summary>
            /// Copies each Id, InfoA and InfoB triple by value into a new MultiCode_SubCode, slot 0
            /// from the Code1 columns through slot 7 from the Code8 columns. Because the values are
            /// copied, changing a MultiCode_SubCode alters only that object, and record fields
            /// changed afterwards are not picked up.
            /// </summary>
            private void InitializeSubCodeData()
            {
                m_SubCodes[0] = new MultiCode_SubCode(m_ParentCode.m_code1Id, m_ParentCode.m_code1InfoA, m_ParentCode.m_code1InfoB);
                m_SubCodes[1] = new MultiCode_SubCode(m_ParentCode.m_code2Id, m_ParentCode.m_code2InfoA, m_ParentCode.m_code2InfoB);
                m_SubCodes[2] = new MultiCode_SubCode(m_ParentCode.m_code3Id, m_ParentCode.m_code3InfoA, m_ParentCode.m_code3InfoB);
                m_SubCodes[3] = new MultiCode_SubCode(m_ParentCode.m_code4Id, m_ParentCode.m_code4InfoA, m_ParentCode.m_code4InfoB);
                m_SubCodes[4] = new MultiCode_SubCode(m_ParentCode.m_code5Id, m_ParentCode.m_code5InfoA, m_ParentCode.m_code5InfoB);
                m_SubCodes[5] = new MultiCode_SubCode(m_ParentCode.m_code6Id, m_ParentCode.m_code6InfoA, m_ParentCode.m_code6InfoB);
                m_SubCodes[6] = new MultiCode_SubCode(m_ParentCode.m_code7Id, m_ParentCode.m_code7InfoA, m_ParentCode.m_code7InfoB);
                m_SubCodes[7] = new MultiCode_SubCode(m_ParentCode.m_code8Id, m_ParentCode.m_code8InfoA, m_ParentCode.m_code8InfoB);
                // Set last, after all eight slots are filled, so the indexer builds them only
                // once.
                m_SubCodesInitialized = true;
            }

            /// <summary>
            /// Builds the slots on the first read and then returns the stored object, so repeated
            /// reads of one index give the same instance. An index outside 0 to 7 throws
            /// IndexOutOfRangeException from the array, after the slots have been built.
            /// </summary>
            public MultiCode_SubCode this[int index]
            {
                get
                {
                    if (!m_SubCodesInitialized) InitializeSubCodeData();

                    return m_SubCodes[index];
                }
            }
        }

        /// <summary>
        /// One slot: a code id and two small integers. InfoA is read as a quadrant, a sextant or a
        /// tooth number, and all three views share the same field; InfoB is read as a set of
        /// surface bit flags.
        /// </summary>
        public class MultiCode_SubCode
        {
            #region Constructors and Fields
            private int m_CodeId;
            private short m_Info1;
            private short m_Info2;

            internal MultiCode_SubCode(int CodeId, short Info1, short Info2)
            {
                m_CodeId = CodeId;
                m_Info1 = Info1;
                m_Info2 = Info2;
            }

            public int CodeId
            {
                get { return m_CodeId; }
                set { m_CodeId = value; }
            }

            /// <summary>
            /// Bit positions inside m_Info2, one bit per surface, so several surfaces can be set at
            /// once.
            /// </summary>
            private enum SurfaceMask : int
            {
                Mesial = 0x00000001,
                Occlusal = 0x00000002,
                Distal = 0x00000004,
                Facial = 0x00000008,
                Lingual = 0x00000010,
                ClassFive = 0x00000020
            }

            /// <summary>
            /// True when the mask bit is set: with m_Info2 = 0x05, Mesial (0x01) and Distal (0x04)
            /// read true and Occlusal (0x02) reads false.
            /// </summary>
            private bool GetSurfaceFlag(SurfaceMask Surf)
            {
                if((m_Info2 & (int)Surf) == 0) return false;
                else return true;
            }

            /// <summary>
            /// Sets the bit with OR or clears it with AND against the inverted mask, leaving the
            /// other bits as they were: from 0x05, clearing Distal gives 0x05 &amp; ~0x04 = 0x01.
            /// </summary>
            private void SetSurfaceFlag(SurfaceMask Surf, bool bSet)
            {
                if(bSet)
                    m_Info2 |= (short)Surf;
                else
                    m_Info2 &= (short)~(int)Surf;
            }
            #endregion Constructors and Fields

            #region MultiCode_SubCode Methods
            /// <summary>
            /// True when any bit of m_Info2 is set, including bits outside SurfaceMask, so a slot
            /// with m_Info2 = 0x40 counts as selected though every surface property reads false.
            /// </summary>
            public bool SurfaceSelected()
            {
                if(m_Info2 == 0) return false;
                else return true;
            }
            #endregion MultiCode_SubCode Methods

            #region MultiCode_SubCode Properties
            public bool Mesial
            {
                get { return GetSurfaceFlag(SurfaceMask.Mesial); }
                set { SetSurfaceFlag(SurfaceMask.Mesial, value); }
            }

            public bool Occlusal
            {
                get { return GetSurfaceFlag(SurfaceMask.Occlusal); }
                set { SetSurfaceFlag(SurfaceMask.Occlusal, value); }
            }

            public bool Distal
            {
                get { return GetSurfaceFlag(SurfaceMask.Distal); }
                set { SetSurfaceFlag(SurfaceMask.Distal, value); }
            }

            public bool Facial
            {
                get { return GetSurfaceFlag(SurfaceMask.Facial); }
                set { SetSurfaceFlag(SurfaceMask.Facial, value); }
            }

            public bool Lingual
            {
                get { return GetSurfaceFlag(SurfaceMask.Lingual); }
                set { SetSurfaceFlag(SurfaceMask.Lingual, value); }
            }

            public bool ClassFive
            {
                get { return GetSurfaceFlag(SurfaceMask.ClassFive); }
                set { SetSurfaceFlag(SurfaceMask.ClassFive, value); }
            }

            /// <summary>
            /// The getter maps InfoA values 1 to 4 to the four quadrants and any other value, such
            /// as 0 or a tooth number stored through ToothNumber, to NoQuadrant. The setter writes
            /// 1 to 4, or 0 for NoQuadrant and any other enum value, overwriting whatever sextant
            /// or tooth number InfoA held.
            /// </summary>
            public EProcedureQuadrant Quadrant
            {
                get
                {
                    switch(m_Info1)
                    {
                        case 1:
                            return EProcedureQuadrant.UpperLeft;
                        case 2:
                            return EProcedureQuadrant.UpperRight;
                        case 3:
                            return EProcedureQuadrant.LowerLeft;
                        case 4:
                            return EProcedureQuadrant.LowerRight;
                        default:
                            return EProcedureQuadrant.NoQuadrant;
                    }
                }
                set
                {
                    switch(value)
                    {
                        case EProcedureQuadrant.UpperLeft:
                            m_Info1 = 1;
                            break;
                        case EProcedureQuadrant.UpperRight:
                            m_Info1 = 2;
                            break;
                        case EProcedureQuadrant.LowerLeft:
                            m_Info1 = 3;
                            break;
                        case EProcedureQuadrant.LowerRight:
                            m_Info1 = 4;
                            break;
                        default:
                            m_Info1 = 0;
                            break;
                    }
                }
            }

            /// <summary>
            /// Reads only the low byte of InfoA, so a stored 257 reads as sextant value 1; the
            /// setter writes the enum's value narrowed to a byte, replacing any quadrant or tooth
            /// number in the same field.
            /// </summary>
            public EProcedureSextant Sextant
            {
                get { return (EProcedureSextant)(byte)m_Info1; }
                set { m_Info1 = (byte)value; }
            }

            /// <summary>
            /// Casts InfoA straight to and from the enum with no range check, so any stored number,
            /// including one written by Quadrant or Sextant, comes back as a tooth number value.
            /// </summary>
            public ERallatoToothNumber ToothNumber
            {
                get { return (ERallatoToothNumber)m_Info1; }
                set { m_Info1 = (short)value; }
            }
            #endregion MultiCode_SubCode Properties
        }
        #endregion MultiCode_SubCodes Class
    }
}
