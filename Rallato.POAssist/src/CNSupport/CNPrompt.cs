/*
 * Represents one stored prompt whose record carries an XML text field. XMLParseMonkey.Parse runs
 * on the object at construction and on Reload. GenerateXML rebuilds the record's XMLText from the
 * object just before every insert or update, so property changes reach storage only through DbAdd
 * or DbUpdate. Each write is validated first. On success it is mirrored into the shared
 * ClinicalNoteTemplates cache and announced through that cache's InfoChanged notification.
 */
namespace Rallato.POAssist.CNSupport
{
    using System;
    using Rallato.XMLEngine;
    using Rallato.PORep.CNSupport;
    using Rallato.Persist.Core;

    public class CNPrompt : IDBAware
    {
		/// <summary>
		/// Add is refused once the cache already holds this many prompts.
		/// </summary>
		public const int MAX_ALLOWED_PROMPTS = 5000;

        private string _displayText;
        /// <summary>
        /// Holds the Description from before the latest actual change; after construction or Reload
        /// it equals the current Description.
        /// </summary>
        private string _previousDescription;
        private CNPromptControl _control;
        private CNPromptRecord _record;
        /// <summary>
        /// Parse is called only after _control and _record are set. _previousDescription is
        /// captured after parsing, so both descriptions start out equal.
        /// </summary>
        internal CNPrompt(CNPromptRecord ctpr)
        {
            this._control = new CNPromptControl();
            this._record = ctpr;
            XMLParseMonkey.Parse(this);
            this._previousDescription = this.Description;
        }

        public int Id
        {
            get { return this._record.Key;}
        }

        public short ImageIndex
        {
            get { return this._record.ImageIndex;}
        }

        public string Description
        {
            get { return this._record.Description;}
            // The value is trimmed before comparison. Setting "  Pain " when the description is
            // "Pain" changes nothing and keeps PreviousDescription, while setting "Pain level"
            // stores it and moves "Pain" into PreviousDescription. A null value throws on Trim.
            set 
            { 
                value = value.Trim();
                if(this._record.Description != value)
                {
                    this._previousDescription = this._record.Description;
                    this._record.Description = value;
                }
            }
        }

        public string PreviousDescription
        {
            get { return this._previousDescription;}
        }

      

        public string DisplayText
        {
            get { return this._displayText;}
            // Every ampersand becomes the word "and" with no spaces added, so "A&B" becomes
            // "AandB"; a null value throws.
            set { this._displayText = value.Replace("&","and");}
        }

        public Rallato.POAssist.CNSupport.CNPromptControl PromptControl
        {
            get {return this._control;}
        }

        public bool IsValidLength()
        {
            return XMLParseMonkey.IsValidSize(this);
        }

        /// <summary>
        /// Raw XML of the record. DbAdd and DbUpdate overwrite it with freshly generated XML, so a
        /// value set here does not survive a save.
        /// </summary>
        internal string PromptXLM
        {
            get { return this._record.XMLText;}
            set { this._record.XMLText = value;}
            
        }

        #region -- DBOP Implementation -- 

        public DBOpResult DbAdd()
        {
            return DbAdd(null);
        }

        public DBOpResult DbAdd(Connection con)
        {
            DBOpResult dbr = Validate(EValidationOperation.AddRecord);
            if (dbr.Result == EDBResult.Success)
            {
                // XML is regenerated only after validation passes, so a refused add leaves the
                // record's XMLText untouched.
                this._record.XMLText = XMLParseMonkey.GenerateXML(this);
                if (_record.Insert(con))
                {
                    POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                        EPOAEventSpecifics.NewItemsAdded);
                    e.ModifiedObjects = new object[]{this};
                        RallatoSysCache.
                            ClinicalNoteTemplates.
                            AddPromptToList(this);
                        RallatoSysCache.
                            ClinicalNoteTemplates.
                            OnInfoChanged(e);
                }
                else
                {
                    dbr.Result = EDBResult.GenericOperationFailure;
                }
            }
            return dbr;
        }

        public DBOpResult DbUpdate()
        {
            return DbUpdate(null);
        }

        public DBOpResult DbUpdate(Connection con)
        {
            DBOpResult dbr = Validate(EValidationOperation.UpdateRecord);
            if (dbr.Result == EDBResult.Success)
            {
                this._record.XMLText = XMLParseMonkey.GenerateXML(this);
                if (_record.Update(con))
                {
                    POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                        EPOAEventSpecifics.ExistingItemModified);
                    e.ModifiedObjects = new object[]{this};
                        RallatoSysCache.
                            ClinicalNoteTemplates.
                            OnInfoChanged(e);
                }
                else
                {
                    dbr.Result = EDBResult.GenericOperationFailure;
                }
            }
            return dbr;
        }

        public DBOpResult DbDelete()
        {
            return DbDelete(null);
        }

        public DBOpResult DbDelete(Connection con)
        {
            DBOpResult dbr = Validate(EValidationOperation.DeleteRecord);
            if (dbr.Result == EDBResult.Success)
            {
                if (_record.Delete(con))
                {
                    POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                        EPOAEventSpecifics.ExistingItemRemoved);
                    e.ModifiedObjects = new object[]{this};
                        RallatoSysCache.
                            ClinicalNoteTemplates.
                            RemovePromptFromList(this);
                        RallatoSysCache.
                            ClinicalNoteTemplates.
                            OnInfoChanged(e);
                }
                else
                    dbr.Result = EDBResult.GenericOperationFailure;
            }
            return dbr;        
        }

        /// <summary>
        /// Size is checked on both add and update. The add path checks the prompt count first, so a
        /// full cache reports the count limit even for an oversized prompt. Delete is refused while
        /// any template in any cached category lists this prompt. Other operations pass with
        /// Success plus an AdditionalInfoText.
        /// </summary>
        public DBOpResult Validate(EValidationOperation eOperation)
        {
            DBOpResult dbr = new DBOpResult(EDBResult.Success);
            switch (eOperation)
            {
                case EValidationOperation.AddRecord:
                    if (RallatoSysCache.ClinicalNoteTemplates.Prompts.Length >= MAX_ALLOWED_PROMPTS)
                    {
                        dbr.Result = EDBResult.NoAdditionalRecordsMayBeAdded;
                        dbr.AdditionalInfoText = 
                            "Only " + MAX_ALLOWED_PROMPTS.ToString() + "Prompts are allowed.";
                    }
                    else if(!XMLParseMonkey.IsValidSize(this))
                    {
                        dbr.Result = EDBResult.DataLenghtExceededAllowed;
                        dbr.AdditionalInfoText = "This prompt has too many characters and may not be added.";
                    }
                    break;
                case EValidationOperation.UpdateRecord:
                    if(!XMLParseMonkey.IsValidSize(this))
                    {
                        dbr.Result = EDBResult.DataLenghtExceededAllowed;
                        dbr.AdditionalInfoText = "This prompt has too many characters and may not be added.";
                    }
                    break;
                case EValidationOperation.DeleteRecord:
                    if(RallatoSysCache.ClinicalNoteTemplates.FindTemplatesWithPrompt(this).Length > 0)
                    {
                        dbr.Result = EDBResult.NotInValidStateForDeletion;
                        dbr.AdditionalInfoText = "This prompt is already in use in a template, it may not be deleted";
                    }
                    break;
                default:
                    dbr.AdditionalInfoText = "That operation is not currently available.";
                    break;
            }
            return dbr;
        }

        public DBOpResult Reload()
        {
            return Reload(null);
        }

        /// <summary>
        /// The result starts as a failure and becomes Success only when the record has a non-zero
        /// Key and Load succeeds. On success a fresh CNPromptControl replaces the old one before
        /// Parse runs, so the earlier control's choices are not kept. PreviousDescription is then
        /// reset to the reloaded Description. Neither the cache nor any listener is notified.
        /// </summary>
        public DBOpResult Reload(Connection con)
        {
            DBOpResult dbr = new DBOpResult();
            dbr.Result = EDBResult.GenericOperationFailure;
                if(this._record.Key != 0)
                    if(this._record.Load<CNPromptRecord>(this._record.Key,con))
                    {
                        dbr.Result =  EDBResult.Success;
                        this._control = new CNPromptControl();
                        XMLParseMonkey.Parse(this);
                        this._previousDescription = this.Description;
                    }
            return dbr;
        }
        #endregion
    }
}
