using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.PORep;

namespace Rallato.PORep.Consents
{
    /// <summary>
    /// This is a persistent class which describes the signed consent table
    /// </summary>
    [TableMapping("SignedConsent_dat")]
    [DefineFilter("SearchSignedConsentsByForm", "ConsentFormId =  ?", "@ConsentFormId" )]
    [DefineFilter("SearchSignedConsentsByOwner", "eConsentType = ? AND OwnerObjectId = ?", new string[] {"@eConsentType","@OwnerObjectId"} )]
    [DefineFilter("SearchSignedConsentsByOwnerAndForm", "eConsentType = ? AND OwnerObjectId = ? AND ConsentFormId = ?", new string[] {"@eConsentType","@OwnerObjectId","@ConsentFormId"} )]
    public class SignedConsentRecord : Persistent
    {
        private int m_signedConsentId = 0;
        // Held as an int and cast to and from EConsentType in the property. An int value with no
        // named enum member still round-trips through it unchanged.
        private int m_eConsentType = 0;		// Raw type of consent form, e.g. Form.ConsentTypeRxEnum
						// ** Annoying compiler error if made into ENUM                        
        private int m_consentFormId = 0;	// If using a Form document source, this refers to the 
						// specific Form (whereas eConsentType refers to a 'draw' type
						// and if a form is uploaded this will be zero
        private int m_ownerObjectId = 0;	// Id this consent form is associated with (e.g. RxID for Prescriptions)
	private int m_patientSignatureId = 0;	// The signature from the patient for this consent
	// Starts as "" rather than null, so a freshly created record compares equal to an empty
	// assignment and stays clean.
	private string m_patSignerRelation = ""; // Signed by patient or patient's legal guardian
	private int m_praticeSignatureId = 0;	// The doctor's signature (if required)
	private ConsentAddInfoNoteRecord m_additionalInfo = null;
						// Any additional information that might be pertinent (e.g. contraception
						// effectiveness for abortion consent form)
	private SigConNoteRecord m_Note = null;	// Note (Additional info, additional Notes)
        // ------------------------------------------------
        //  ctors
        // ------------------------------------------------

        /// <summary>
        /// The zero-arg constructor for this class.
        /// </summary>
        public SignedConsentRecord() : base() { }
        
        /// <summary>
        /// The constructor that takes a signed consent ID key.
        /// </summary>
        public SignedConsentRecord(int signedConsentId) : base()
        {
            // Load the data (implicitly sets the key property)
            this.Load(signedConsentId);
        }


        /// <summary>
        /// This property is the SignedConsentId.
        /// </summary>
        [ColumnMapping("SignedConsentId")]
		[AutoNumber()]
        public int SignedConsentId
        {
            get { return m_signedConsentId; }
            set
            {
                if(m_signedConsentId != value)
                {
                    this.KeyValueChanged = true;
                    this.Dirty = true;
                    m_signedConsentId = value;
                }
            }
        }

        /// <summary>
        /// This property is the ConsentFormType.
        /// </summary>
        [ColumnMapping("eConsentType")]
        public EConsentType eConsentType
        {
            get { return (EConsentType)m_eConsentType; }
            set
            {
                if(m_eConsentType != (int)value)
                {
                    this.Dirty = true;
                    m_eConsentType = (int)value;
                }
            }
        }

        /// <summary>
        /// This property is the ConsentFormId.
        /// </summary>
        [ColumnMapping("ConsentFormId")]
        public int ConsentFormId
        {
            get { return m_consentFormId; }
            set
            {
                if(m_consentFormId != value)
                {
                    this.Dirty = true;
                    m_consentFormId = value;
                }
            }
        }

        /// <summary>
        /// This property is the OwnerObjectId.
        /// </summary>
        [ColumnMapping("OwnerObjectId")]
        public int OwnerObjectId
        {
            get { return m_ownerObjectId; }
            set
            {
                if(m_ownerObjectId != value)
                {
                    this.Dirty = true;
                    m_ownerObjectId = value;
                }
            }
        }
        /// <summary>
        /// This property is the PatientSignatureId.
        /// </summary>
        [ColumnMapping("PatientSignatureId")]
        public int PatientSignatureId
        {
            get { return m_patientSignatureId; }
            set
            {
                if(m_patientSignatureId != value)
                {
                    this.Dirty = true;
                    m_patientSignatureId = value;
                }
            }
        }

        /// <summary>
        /// This property is the method of signing for a patient:
	/// by the patient themselves or by their legal guardian.
	/// The form shows a spot for both
        /// </summary>
        [ColumnMapping("PatSignerRelation")]
        public string PatSignerRelationship
        {
            get { return m_patSignerRelation; }
            set
            {
		if (m_patSignerRelation != value)
		{
		    this.Dirty = true;
		    m_patSignerRelation = value;
		}
	    }
	}

        /// <summary>
        /// This property is the Practice SignatureId.
        /// </summary>
        [ColumnMapping("PraticeSignatureId")]
        public int PraticeSignatureId
        {
            get { return m_praticeSignatureId; }
            set
            {
                if(m_praticeSignatureId != value)
                {
                    this.Dirty = true;
                    m_praticeSignatureId = value;
                }
            }
        }
        /// <summary>
        /// Return a static EntityCollection containing all of the SignedConsentRecords.
        /// </summary>
        /// <returns>An EntityCollection containing all of the SignedConsentRecords</returns>
        /// <summary>Whether both the patient and the practice have signed.</summary>
        public bool HasBothSignatures()
        {
            return PatientSignatureId != 0 && PraticeSignatureId != 0;
        }

        public static EntityCollection LoadAll()
        {
            // Create a connection and load the SignedConsentRecord's.
            Manager man = new Manager();
            Connection con = man.CreateConnection();

	    return (con.GetEntities(typeof(SignedConsentRecord)));
	}
	
	//
	// Additional Info/Notes record wrappers 
	//
	//
        /// <summary>
        /// Accessor property for the additional information note.
        /// </summary>
        private ConsentAddInfoNoteRecord AddInfoNoteRec 
        {
            get 
	    { 
		if (m_additionalInfo == null)
		{
		    // Created on first access and loaded by this consent's id, because the note shares the
		    // consent's key. If this runs before the consent is saved, the id is still 0, and that
		    // record's NoteId stays 0 until Save or Update assigns it.
		    m_additionalInfo = new ConsentAddInfoNoteRecord(this.m_signedConsentId);
		}
		return m_additionalInfo;
	    }
        }
        /// <summary>
        /// This property accesses the additional information text string
        /// </summary>
        public string AdditionalInfo 
        {
            get { return this.AddInfoNoteRec.Text;}
            set 
	    {
		this.AddInfoNoteRec.Text = value;
	    }
        }
        /// <summary>
        /// Accessor property for the additional notes.
        /// </summary>
        private SigConNoteRecord ConsentNoteRec 
        {
            get 
	    { 
		if (m_Note == null)
		{
		    m_Note = new SigConNoteRecord(this.m_signedConsentId);
		}
		return m_Note;
	    }
        }
        /// <summary>
        /// Return the additional notes for this consent.
        /// </summary>
        public string AdditionalNotes
        {
            // Reads the same note record as Note. This one is read-only, while Note also allows
            // writing.
            get { return this.ConsentNoteRec.Text; }
        }
	public string Note
	{
            get { return this.ConsentNoteRec.Text; }
	    set { this.ConsentNoteRec.Text = value; }
	}

        public static EntityCollection LoadAllByOwner(EConsentType type, int OwnerId)
        {
	    // The order must match the "?" placeholders in the SearchSignedConsentsByOwner filter:
	    // first eConsentType, then OwnerObjectId.
	    object[] filterValues = new object[] {
		type, 		// The type of consent form that this consent form came from
		OwnerId};	// The object to which the consent form is connected

            // Create a connection and load the SignedConsentRecord's.
            Manager man = new Manager();
            Connection con = man.CreateConnection();

	    return (con.GetEntities(typeof(SignedConsentRecord), "SearchSignedConsentsByOwner", filterValues));
	}

        public static EntityCollection LoadAllByOwnerAndForm(EConsentType type, int OwnerId, int ConsentFormId)
        {
	    // The order must match the SearchSignedConsentsByOwnerAndForm filter: type, then owner,
	    // then form.
	    object[] filterValues = new object[] {
		type, 			// The type of consent form that this consent form came from
		OwnerId,		// The object to which the consent form is connected
		ConsentFormId};		// The id of the form it was based on

            // Create a connection and load the SignedConsentRecord's.
            Manager man = new Manager();
            Connection con = man.CreateConnection();

	    return (con.GetEntities(typeof(SignedConsentRecord), "SearchSignedConsentsByOwnerAndForm", filterValues));
	}

        public static EntityCollection LoadAllByForm(int FormId)
        {
            // Create a connection and load the SignedConsentRecord's.
            Manager man = new Manager();
            Connection con = man.CreateConnection();

	    return (con.GetEntities(typeof(SignedConsentRecord), "SearchSignedConsentsByForm", FormId));
	}


        // This hides the base Delete rather than overriding it. A call made through a Persistent
        // reference skips the note cleanup.
        public bool Delete()
        {
            // We appropriately dispose of the notes entries, because they depend on 
            // this table's key for their own key value.
            if (base.Delete())
            {
                // Reading either accessor here loads the note record, which costs a query even
                // when no note exists. A NoteId of 0 means no note row is stored.
                if (this.AddInfoNoteRec.NoteId != 0)
                {
                    this.AddInfoNoteRec.Delete();
                }

                if (this.ConsentNoteRec.NoteId != 0)
                {
                    this.ConsentNoteRec.Delete();
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        ///  ** Update already exists in the Persistent base class. **
        /// Updates "dirty" fields of the record to the database.
        /// Called by <see cref="Persistent.Save"/> if it detects that the record 
        /// has already been inserted.
        /// </summary>
        /// <returns>True on success; false on failure.</returns>
        public bool Update()
        {
            // Update the notes entries, because they depend on 
            // this table's key for their own key value.
            if (base.Update())
            {
		// Handle the following cases:
		// Additional Info is not initialized yet:  Do nothing(?)
		// Additional Info is initialized, and:
		//	Additional Info has an associated noterecord (update the note)
		//	Additional Info does not (add an associated notes record if not empty)
                if (this.AddInfoNoteRec.NoteId != 0)
                {
                    // When a stored note's text is cleared to null or empty, the note row is
                    // deleted rather than saved empty.
                    if (this.AddInfoNoteRec.Text != null && this.AddInfoNoteRec.Text.Length != 0)
                    {
                        this.AddInfoNoteRec.Update();
                    }
                    else
                    {
                        if (this.AddInfoNoteRec.Delete())
                        {
                            this.AddInfoNoteRec.NoteId = 0;
                        }
                    }
                }
                else if (this.AddInfoNoteRec.Text != null && this.AddInfoNoteRec.Text.Length != 0)
                {
                    // A new note takes the consent id as its own key. If that save fails, the key
                    // is put back to 0 so the next Update tries an insert again.
                    this.AddInfoNoteRec.NoteId = this.m_signedConsentId;
                    if (this.AddInfoNoteRec.Save() == false)
                    {
                        this.AddInfoNoteRec.NoteId = 0;
                    }
                }

		// Handle the following cases:
		// Consent Note is not initialized yet:  Do nothing(?)
		// Consent Note is initialized, and:
		//	Consent Note has an associated noterecord (update)
		//	Consent Note doesn't have an associated notes record and the text is not empty: (save)
                if (this.ConsentNoteRec.NoteId != 0)
                {
                    if (this.ConsentNoteRec.Text != null && this.ConsentNoteRec.Text.Length != 0)
                    {
                        this.ConsentNoteRec.Update();
                    }
                    else
                    {
                        if (this.ConsentNoteRec.Delete())
                        {
                            this.ConsentNoteRec.NoteId = 0;
                        }
                    }
                }
                else if (this.ConsentNoteRec.Text != null && this.ConsentNoteRec.Text.Length != 0)
                {
                    this.ConsentNoteRec.NoteId = this.m_signedConsentId;
                    if (this.ConsentNoteRec.Save() == false)
                    {
                        this.ConsentNoteRec.NoteId =0;
                    }
                }
                return true;
            }
            else
                return false;
        }

        // base.Save must run first so that m_signedConsentId holds the AutoNumber key assigned on
        // insert before it is copied into the notes. The results of the note saves are ignored.
        public bool Save()
        {
            // Save the notes entries, because they depend on 
            // this table's key for their own key value.
            if (base.Save())
            {
		// Save Additional Info note if it is nonempty
                if (this.AddInfoNoteRec.Text != null && this.AddInfoNoteRec.Text.Length != 0)
                {
                    // An empty note is never inserted, so a consent with no text has no note rows
                    // at all.
                    this.AddInfoNoteRec.NoteId = this.m_signedConsentId;
                    this.AddInfoNoteRec.Save();
                }
		// Save Consent note if it is nonempty
                if (this.ConsentNoteRec.Text != null && this.ConsentNoteRec.Text.Length != 0)
                {
                    this.ConsentNoteRec.NoteId = this.m_signedConsentId;
                    this.ConsentNoteRec.Save();
                }
                return true;
            }
            else
                return false;
        }
    }
}
