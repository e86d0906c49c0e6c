using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.TreatmentPlan
{
	/// <summary>
	/// OOD Rallato.PO.TreatmentPlan.CaseRecord class
	/// Implemented table TxCase_dat
	/// </summary>
	[TableMapping("TxCase_dat")]
	[DefineFilter("CaseByPatientID", "PatientId =  ?", "@PatientId" )]
	[DefineFilter("DefaultCaseByPatientID", "PatientId =  ? AND IsDefault = 1", "@PatientId")]
    [DefineFilter("CaseByCaseID", "TxCaseId =  ?", "@TxCaseId" )]
	public class TxCaseRecord: Persistent
	{
		/// <summary>
		/// This constant is not used by the class itself. The setter does not truncate Description
		/// to this length.
		/// </summary>
		public const short TXCASE_DESCRIPT_LEN			= 50;

		private int m_txCaseId										= 0;
		private int m_patientId										= 0;
		private ECasePriority m_priority							= ECasePriority.None;
		private ECaseStatus	m_status								= ECaseStatus.Undefined;
		private string m_description								= "";
		/// <summary>
		/// Both dates default to the time the object is constructed, not to the time it is saved.
		/// Reset sets them to the current time again.
		/// </summary>
		private DateTime m_createDate								= DateTime.Now;
		private byte m_financeDescId								= 0;
		private DateTime m_financeExpDate							= DateTime.Now;
		private short m_position									= 0;
		private bool m_isDefault									= false;

		private NotesTxCaseRecord m_noteRecord						= null;
		private TxCasePresenterItemsRecord m_presentationItemsRecord = null;

		public TxCaseRecord(): base()
		{
		}

		public TxCaseRecord( int  txCaseId ):  base()
		{
			Load( txCaseId );
		}

		/// <summary>
		/// Resets only the column fields. The cached note and presentation-items records are kept,
		/// so they still point at the previous case id.
		/// </summary>
		public void Reset()
		{
			m_txCaseId = 0;
			m_patientId = 0;
			m_priority = ECasePriority.None;
			m_status = ECaseStatus.Undefined;
			m_description = "";
			m_createDate = DateTime.Now;
			m_financeDescId = 0;
			m_financeExpDate = DateTime.Now;
			m_position = 0;
			m_isDefault = false;
		}

        [ColumnMapping("TxCaseId")]
		[AutoNumber()]
		public int TxCaseId
		{
			get
			{
				return m_txCaseId;
			}
			set
			{
				if( m_txCaseId != value )
				{
					this.KeyValueChanged = true;
					this.Dirty = true;

					m_txCaseId = value;
				}
			}
		}

        [ColumnMapping("PatientId")]
		public int PatientId
		{
			get
			{
				return m_patientId;
			}
			set
			{
				if( m_patientId != value )
				{
					this.Dirty = true;

					m_patientId = value;
				}
			}
		}

        [ColumnMapping("Priority")]
		public ECasePriority Priority
		{
			get
			{
				return m_priority;
			}
			set
			{
				if( m_priority != value )
				{
					this.Dirty = true;

					m_priority = value;
				}
			}
		}

        [ColumnMapping("Status")]
		public ECaseStatus Status
		{
			get
			{
				return m_status;
			}
			set
			{
				if( m_status != value )
				{
					this.Dirty = true;

					m_status = value;
				}
			}
		}

        [ColumnMapping("Description")]
		public string Description
		{
			get
			{
				return m_description;
			}
			set
			{
				if( m_description != value )
				{
					this.Dirty = true;

					m_description = value;
				}
			}
		}

        [ColumnMapping("CreateDate")]
		public DateTime CreateDate
		{
			get
			{
				return m_createDate;
			}
			set
			{
				if( m_createDate != value )
				{
					this.Dirty = true;

					m_createDate = value;
				}
			}
		}

        [ColumnMapping("FinanceDescId")]
		public byte FinanceDescId
		{
			get
			{
				return m_financeDescId;
			}
			set
			{
				if( m_financeDescId != value )
				{
					this.Dirty = true;

					m_financeDescId = value;
				}
			}
		}

        [ColumnMapping("FinanceExpDate")]
		public DateTime FinanceExpDate
		{
			get
			{
				return m_financeExpDate;
			}
			set
			{
				if( m_financeExpDate != value )
				{
					this.Dirty = true;

					m_financeExpDate = value;
				}
			}
		}

        [ColumnMapping("Position")]
		public short Position
		{
			get
			{
				return m_position;
			}
			set
			{
				if( m_position != value )
				{
					this.Dirty = true;

					m_position = value;
				}
			}

		}

        [ColumnMapping("IsDefault")]
		public bool IsDefault
		{
			get
			{
				return m_isDefault;
			}
			set
			{
				if( value != m_isDefault )
				{
					this.Dirty = true;
					m_isDefault = value;
				}
			}
		}

		public string Note
		{
			get
			{
				if( m_noteRecord == null )
				{
					// Loaded lazily by case id. If this runs before the case has been saved, the
					// id is 0.
					m_noteRecord = new NotesTxCaseRecord( m_txCaseId );
				}

				return( m_noteRecord.Text );
			}
			set
			{
				if( m_noteRecord == null )
				{
					m_noteRecord = new NotesTxCaseRecord( m_txCaseId );
				}

				if( m_noteRecord.Text != value )
				{
					m_noteRecord.Text = value;
					// A change to the note alone marks the case dirty, so the dirty check that
					// drives Update reaches the note code.
					this.Dirty = true;
				}

			}
		}

		public string PresentationItemsXML
		{
			get
			{
				if( m_presentationItemsRecord == null )
				{
					m_presentationItemsRecord = new TxCasePresenterItemsRecord( m_txCaseId );
				}

				return( m_presentationItemsRecord.XMLText );
			}
			set
			{
				if( m_presentationItemsRecord == null )
				{
					m_presentationItemsRecord = new TxCasePresenterItemsRecord( m_txCaseId );
				}

				if( m_presentationItemsRecord.XMLText != value )
				{
					m_presentationItemsRecord.XMLText = value;
					this.Dirty = true;
				}
			}
		}

        /// <summary>
        ///  ** Delete already exists in the Persistent base class. **
        /// Deletes the current data from the database.  This also deletes the
        /// dependent note and presentation items records.
        /// </summary>
        /// <returns>True on success, false on failure.</returns>
        public bool Delete()
        {
            // We appropriately dispose of the notes entries, because they depend on 
            // this table's key for their own key value.
			if( base.Delete())
			{
				// Make sure the notes record is there
				if( m_noteRecord == null )
				{
					// The dependent records are loaded here if they were never touched, so that
					// their stored rows are still found and deleted.
					m_noteRecord = new NotesTxCaseRecord( m_txCaseId );
				}

				// delete the note
				if( m_noteRecord.NoteId != 0 )
				{
					m_noteRecord.Delete();
				}

				// Make sure the presentation items record is there
				if( m_presentationItemsRecord == null )
				{
					m_presentationItemsRecord = new TxCasePresenterItemsRecord( m_txCaseId );
				}

				// delete the PI
				if( m_presentationItemsRecord.TxCaseId != 0 )
				{
					m_presentationItemsRecord.Delete();
				}

				return( true );
			}
			else
			{
				return( false );
			}
		}

        /// <summary>
        ///  ** Update already exists in the Persistent base class. **
        ///  Updates the current data in the database, along with the
        ///  dependent note and presentation items records.
        /// Called by <see cref="Persistent.Save"/> if it detects that the record 
        /// has already been inserted.
        /// </summary>
        /// <returns>True on success; false on failure.</returns>
        public bool Update()
        {
            // Save the changes to the note currently there
			if( base.Update() )
			{
				// Unlike the consent record, notes that were never accessed are skipped, so an
				// untouched note causes no query.
				if( m_noteRecord != null )
				{
					// There is a valid note stored in the table
					if( m_noteRecord.NoteId != 0 )
					{
						// Update or delete the note as the user desires
						if( m_noteRecord.Text != null && m_noteRecord.Text.Length > 0 )
						{
							m_noteRecord.Update();
						}
						else
						{
							if( m_noteRecord.Delete() )
							{
								m_noteRecord.NoteId = 0;
							}
						}
					}
						// There is no valid note in the table
					else
					{
						// Add a new note if the user has typed something in the note
						if( m_noteRecord.Text != null && m_noteRecord.Text.Length > 0 )
						{
							// The note is keyed by the case id. The key is reset to 0 when the
							// save fails so that a later Update retries the insert.
							m_noteRecord.NoteId = TxCaseId;
							if( m_noteRecord.Save() == false )
							{
								m_noteRecord.NoteId = 0;
							}
						}
					}
				}

				if( m_presentationItemsRecord != null )
				{
					// There are valid presentation items stored in the table
					if( m_presentationItemsRecord.TxCaseId != 0 )
					{
						// Update or delete the presentation items as the user desires
						if( m_presentationItemsRecord.XMLText != null && m_presentationItemsRecord.XMLText.Length > 0 )
						{
							m_presentationItemsRecord.Update();
						}
						else
						{
							m_presentationItemsRecord.Delete();
						}
					}
						// There are no valid presentation items in the table
					else
					{
						// Add new presentation items if there are any
						if( m_presentationItemsRecord.XMLText != null && m_presentationItemsRecord.XMLText.Length > 0 )
						{
							m_presentationItemsRecord.TxCaseId = TxCaseId;
							if( m_presentationItemsRecord.Save() == false )
							{
								m_presentationItemsRecord.TxCaseId = 0;
							}
						}
					}
				}

				return( true );
			}
			else
			{
				return( false );
			}
		}

        public bool Save()
        {
            // Save the changes to the note currently there
			if( base.Save() )
			{
				// Add a note if the user has typed something in
				if( m_noteRecord != null && m_noteRecord.Text != null && m_noteRecord.Text.Length > 0 )
				{
					m_noteRecord.NoteId = TxCaseId;
					m_noteRecord.Save();
				}

				if( m_presentationItemsRecord != null &&  m_presentationItemsRecord.XMLText != null && m_presentationItemsRecord.XMLText.Length > 0 )
				{
					m_presentationItemsRecord.TxCaseId = TxCaseId;
					m_presentationItemsRecord.Save();
				}

				return( true );
			}
			else
			{
				return( false );
			}
		}

		/// <summary>
		/// TxCase adds, updates and deletes the case through the forms that take a connection: they
		/// are Save, Update and Delete above, run on that connection, so the note and presentation
		/// items go with the case.
		/// </summary>
		public override bool Insert( Rallato.Persist.Common.IConnection con = null ) { return( On( con, Save ) ); }

		public override bool Update( Rallato.Persist.Common.IConnection con = null ) { return( On( con, Update ) ); }

		public override bool Delete( Rallato.Persist.Common.IConnection con = null ) { return( On( con, Delete ) ); }

		private bool On( Rallato.Persist.Common.IConnection con, Func<bool> write )
		{
			Connection held = Connection;
			Connection = con as Connection ?? held;
			try { return( write() ); }
			finally { Connection = held; }
		}

		public static EntityCollection LoadAll( Connection con )
		{
			// A null connection means "open a new one". Passing a connection in lets callers share
			// one connection across several loads.
			if( con == null )
			{
				// Create a connection and load all of the TxCaseRecord's.
				Manager man = new Manager();
				con = man.CreateConnection();
			}

			return( con.GetEntities( typeof( TxCaseRecord ) ) );
		}

        public static EntityCollection LoadByPatientId( int patientId )
        {
			return( LoadByPatientId( null, patientId ) );
		}

        public static EntityCollection LoadByCaseId( int caseID )
        {
			return( LoadByCaseId( null, caseID ) );
		}

		public static EntityCollection LoadByPatientId( Connection con, int patientId )
		{
			if( con == null )
			{
				// Create a connection and load the patient's TxCaseRecord's.
				Manager man = new Manager();
				con = man.CreateConnection();
			}

			return( con.GetEntities( typeof( TxCaseRecord), "CaseByPatientID", patientId ) );
		}

		public static EntityCollection LoadByCaseId( Connection con, int caseID )
		{
			if( con == null )
			{
				// Create a connection and load the case's TxCaseRecord.
				Manager man = new Manager();
				con = man.CreateConnection();
			}

			return( con.GetEntities( typeof( TxCaseRecord), "CaseByCaseID", caseID ) );
		}

		public static EntityCollection LoadDefaultCase( Connection con, int patientId )
		{
			if( con == null )
			{
				// Create a connection and load the patient's default TxCaseRecord.
				Manager man = new Manager();
				con = man.CreateConnection();
			}

			// Filters on IsDefault = 1. Nothing here stops a patient from having more than one
			// default case, so the collection may hold several cases or none.
			return( con.GetEntities( typeof( TxCaseRecord), "DefaultCaseByPatientID", patientId ) );
		}

		[TableMapping("NotesTxCase_dat")]
		public class NotesTxCaseRecord: Persistent
		{
			private int m_noteID									= 0;
			private string m_text 									= null;

			public NotesTxCaseRecord(): base()
			{
			}

			public NotesTxCaseRecord( int noteID ):  base()
			{
				Load( noteID );
			}

			[KeyColumn()]
			[ColumnMapping("NoteID")]
			public int NoteId
			{
				get
				{
					return m_noteID;
				}
				set
				{
					if( m_noteID != value )
					{
						this.KeyValueChanged = true;
						this.Dirty = true;

						m_noteID = value;
					}
				}
			}

			[ColumnMapping("Text")]
			public string Text
			{
				get
				{
					return m_text;
				}
				set
				{
					if( m_text != value )
					{
						this.Dirty = true;

						m_text = value;
					}
				}
			}
		}

		[TableMapping("NotesTxPrsntrItems_dat")]
		public class TxCasePresenterItemsRecord: Persistent
		{
			private int		m_txCaseId								= 0;
			private string	m_xMLText 								= null;

			public TxCasePresenterItemsRecord(): base()
			{
			}

			public TxCasePresenterItemsRecord( int txCaseId ):  base()
			{
				Load( txCaseId );
			}

			/// <summary>
			/// Shares the NoteID column name with the note table but lives in a separate table,
			/// NotesTxPrsntrItems_dat.
			/// </summary>
			[ColumnMapping("NoteID")]
			[KeyColumn()]
			public int TxCaseId
			{
				get
				{
					return m_txCaseId;
				}
				set
				{
					if( m_txCaseId != value )
					{
						this.KeyValueChanged = true;
						this.Dirty = true;

						m_txCaseId = value;
					}
				}
			}

			[ColumnMapping("Text")]
			public string XMLText
			{
				get
				{
					return m_xMLText;
				}
				set
				{
					if( m_xMLText != value )
					{
						this.Dirty = true;

						m_xMLText = value;
					}
				}
			}

			public static EntityCollection LoadAll()
			{
				// Create a connection and load all of the PI Records
				Manager man = new Manager();
				Connection con = man.CreateConnection();

				return (con.GetEntities(typeof(TxCasePresenterItemsRecord)));
			}
		}
	}
}
