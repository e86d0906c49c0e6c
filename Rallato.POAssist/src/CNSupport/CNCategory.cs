/*
 * Wraps one stored category record together with the templates that belong to it, and orders those
 * templates by numeric Position values. A move works out a new Position for a single template from
 * its neighbours, writes it through the template's DbUpdate, and re-sorts the in-memory list.
 * Events on the shared RallatoSysCache.ClinicalNoteTemplates cache are suspended around a move, so
 * the change notifications it causes are held by that cache's suspender. Add, update and delete
 * first run Validate, then call the record's Insert, Update or Delete. On success they keep the
 * cache's category list in step and raise an InfoChanged notification through it.
 */
namespace Rallato.POAssist.CNSupport
{
    using System;
    using Rallato.PORep.CNSupport;
    using Rallato.Persist.Core;
	using Rallato.XMLEngine;

    public class CNCategory:IDBAware
    {		
		/// <summary>
		/// Validate checks this on AddRecord against the number of categories in the shared cache;
		/// with 355 already cached, adding another is refused.
		/// </summary>
		public const int MAX_ALLOWED_CATEGORIES = 355;
		/// <summary>
		/// IsNameReserved compares against these case-insensitively, and
		/// ClinicalNoteTemplates.CategoryNameExist treats them as names already taken.
		/// </summary>
		private static readonly string[] RESERVED_CATEGORY_NAMES = new string[]{"Imported[Unresolved]","New Installed Templates"};
        private CNCategoryRecord  _category;
        /// <summary>
        /// Holds only the templates whose CategoryId matched this record's Id when built, plus any
        /// added later through AddTemplateToList.
        /// </summary>
        private CNTemplateArray _templates = new CNTemplateArray(false);

        /// <summary>
        /// Keeps only the templates whose CategoryId equals the record's Id, so the full template
        /// set can be passed in and each category picks out its own.
        /// </summary>
        internal CNCategory(CNCategoryRecord record,CNTemplate[] templates)
        {
            this._category = record;
            foreach(CNTemplate ctm in templates)
            {
                if(ctm.CategoryId == this._category.Id)
                    this._templates.Add(ctm);
            }
        }

        /// <summary>
        /// Starts with an empty template list, as CreateNewCategory does for a record that has not
        /// been stored yet.
        /// </summary>
        internal CNCategory(CNCategoryRecord record)
        {
            this._category = record;
        }


        public int Id
        {
            get { return this._category.Id;}
        }

        public short ImageIndex
        {
            get { return this._category.ImageIndex;}
            set { this._category.ImageIndex = value;}
        }

        /// <summary>
        /// The record holds an int; reads and writes cast to and from short.
        /// </summary>
        public short Position
        { 
            get { return (short) this._category.Position;}
            set { this._category.Position = (int) value;}
        }
            
        public string Description
        {
            get { return this._category.Description;}
            set { this._category.Description = value;}
        }

        public override string ToString()
        {
            return this.Description;
        }
        /// <summary>
        /// Case-insensitive match against RESERVED_CATEGORY_NAMES, so "new installed templates"
        /// counts as reserved. A null argument compares unequal to every entry and yields false.
        /// </summary>
        public static bool IsNameReserved(string s)
        {
            foreach(string reserved in RESERVED_CATEGORY_NAMES)
            {
                if(string.Compare(reserved,s,true) == 0)
                    return true;
            }
            return false;
        }

        internal void RemoveTemplateFromList(CNTemplate removeMe)
        {
            this._templates.Remove(removeMe);
        }

        /// <summary>
        /// A template already present is ignored, so repeated calls add no duplicates; Resort runs
        /// only after an actual add.
        /// </summary>
        internal void AddTemplateToList(CNTemplate addMe)
        {
            if(!this._templates.Contains(addMe))
            {
                this._templates.Add(addMe);
                this._templates.Resort();
            }
        }


        public Rallato.POAssist.CNSupport.CNTemplate[] Templates
        { 
            get 
            {        
                
                return this._templates.ToArray();
            
            }    
        }

        /// <summary>
        /// Searches the template list of cnt's own Category rather than this one, matching by Id,
        /// and returns -1 when no entry matches. The move methods use this index to pick neighbours
        /// from this category's list, so they expect cnt to belong to this category.
        /// </summary>
        internal int GetIndexOfTemplate(CNTemplate cnt)
        {
            int retVal = -1;
            for( int idx = 0; idx < cnt.Category.Templates.Length;idx++)
            {
                if(cnt.Id == cnt.Category.Templates[idx].Id)
                {
                    retVal = idx;
                    break;
                }
            }
            return retVal;
        }

        public bool Contians(CNTemplate cnt)
        {
            return this._templates.Contains(cnt);
        }

        
        /// <summary>
        /// A template that lists the same prompt more than once is added once per match, so the
        /// result can contain duplicates.
        /// </summary>
        public Rallato.POAssist.CNSupport.CNTemplate[] FindTemplatesWithPrompt(Rallato.POAssist.CNSupport.CNPrompt prompt)
        {
            CNTemplateArray cta = new CNTemplateArray(false);
            foreach (CNTemplate ctm in this._templates)
            {
                foreach (CNPrompt cp in ctm.Prompts)
                {
                    if (cp.Id == prompt.Id)
                        cta.Add(ctm);
                }
            }
            return cta.ToArray();
        }

        public bool IsFirstTemplate(CNTemplate cnt)
        {
            return (this.GetIndexOfTemplate(cnt) == 0);                            
        }
        
        /// <summary>
        /// Both end checks go through GetIndexOfTemplate; a template whose index is -1 counts as
        /// last only when the list is empty.
        /// </summary>
        public bool IsLastTemplate(CNTemplate cnt)
        {
            return (this.GetIndexOfTemplate(cnt) == (cnt.Category.Templates.Length -1));
        }

        /// <summary>
        /// Reads the Position of the final entry in list order, and CreateNewTemplate adds the
        /// placement spacer to this value; an empty category yields 0.
        /// </summary>
        public int GetLastTemplatePosition()
        {
            int retVal = 0;
            if(this._templates.Count > 0)
            retVal = this._templates[this._templates.Count-1].Position;

            return retVal;
        }

        /// <summary>
        /// Moving up means inserting after the template two places above: for index 3 the anchor is
        /// index 1, so the template lands between indexes 1 and 2. At index 1 there is no such
        /// anchor, so null is passed to place it before the first template. Index 0 or -1 returns
        /// false with no change.
        /// </summary>
        public bool MoveTemplateUp(CNTemplate moveMe)
        {
            bool retVal = false;
            int idx = this.GetIndexOfTemplate(moveMe);
            if ( idx > 0 && !this.IsFirstTemplate(moveMe))
            {
                if(idx == 1)
                {
                    retVal = this.MoveTemplateAfter(moveMe,null,moveMe.Category);
                }
                else
                {
                    retVal = this.MoveTemplateAfter(moveMe,this._templates[idx-2],moveMe.Category);
                }
                    
            }
            return retVal;
        }
        
        
        /// <summary>
        /// Moving down inserts after the next template, for example from index 2 to after index 3.
        /// A template that is already last, or is not found, returns false.
        /// </summary>
        public bool MoveTemplateDown(CNTemplate moveMe)
        {
            bool retVal = false;
            int idx = this.GetIndexOfTemplate(moveMe);
            if( idx >= 0 && !this.IsLastTemplate(moveMe))
            {
                retVal = this.MoveTemplateAfter(moveMe,this._templates[idx+1],moveMe.Category);
            }
            return retVal;
        }

        /// <summary>
        /// Only Position, and CategoryId when it differs from insertAfter's, is changed on moveMe.
        /// The list is re-sorted afterwards so that index-based neighbour lookups see the new
        /// order. Returns true only when the final DbUpdate succeeds. An exception is written to
        /// the console and leaves the result false, while Resort and ResumeEvents still run.
        /// </summary>
        public bool MoveTemplateAfter(CNTemplate moveMe,
        CNTemplate insertAfter, CNCategory destCategory)
        {
            bool retVal = false;
			
            // Suspending makes the DbUpdate notifications raised during the move be cached by the
            // suspender rather than sent to listeners one by one.
            RallatoSysCache.
                ClinicalNoteTemplates.
                SuspendEvents();
				try
				{
				
            if(insertAfter == null)
            {
                // 1. is it the only one
                if (this._templates.Count <= 1)
                {
                    // With no other template to order against, the template simply takes the
                    // placement spacer as its position.
                    moveMe.Position = CNTemplateArray.PLACEMENTSPACER;
                }
                else
                {
                    // 2. is it not the only one, but is first
                    if(this._templates[0].Position <= 1)
                        this._templates.RegenerateTemplatePositions();
                    
                    // Placing before the first template uses one less than the first template's
                    // Position. When that Position is 1 or less the list is regenerated first,
                    // since subtracting 1 would otherwise give 0 or lower. For example, a first
                    // Position of 20 gives moveMe 19.
                    moveMe.Position = (short) (this._templates[0].Position - 1);
                    retVal = moveMe.DbUpdate().Result == EDBResult.Success;
                }
            }
            else
            {
                // 1. is insertAfter the last template
                if(this.IsLastTemplate(insertAfter))
                {
                    // After the last template, moveMe is placed one spacer beyond it.
                    moveMe.Position = (short) (insertAfter.Position + CNTemplateArray.PLACEMENTSPACER);
                }
                else
                {
                    int insertAt = this.GetIndexOfTemplate(insertAfter);
                    if(insertAt != -1)
                    {

                        // Slots moveMe in right after insertAfter at Position + 1. If that would
                        // reach or pass the next template's Position, the destination list is
                        // regenerated first. For example, after 30 with the next at 40, moveMe
                        // gets 31; with the next at 31, regeneration runs before
                        // insertAfter.Position is read again.
                        if((insertAfter.Position + 1) >= destCategory._templates[insertAt + 1].Position)
                            destCategory._templates.RegenerateTemplatePositions();
                            
                        moveMe.Position = (short)((insertAfter.Position+1));
                    }
                }
            }
			
            // Moving after a template in another category only changes CategoryId; neither
            // category's template list is updated in this method.
            if(insertAfter != null)
                if (moveMe.CategoryId != insertAfter.CategoryId)
                    moveMe.CategoryId = insertAfter.CategoryId;

            // This write runs on every path, so the insert-before-first branch writes moveMe
            // twice.
            retVal = moveMe.DbUpdate().Result == EDBResult.Success;
			}
				
            catch(Exception x)
            {
                System.Console.WriteLine("Error in MoveTemplateAfter: " + x.Message);
            }
            this._templates.Resort();
            RallatoSysCache.
                ClinicalNoteTemplates.
                ResumeEvents();
            return retVal;
        }

        #region -- DBOP implementation -- 

        public DBOpResult DbAdd()
        {
            return DbAdd(null);
        }

        /// <summary>
        /// Validate must succeed before the insert, and a failed Insert turns the result into
        /// GenericOperationFailure. On success the category joins the cache's list before
        /// NewItemsAdded is raised, so handlers can already find it there.
        /// </summary>
        public DBOpResult DbAdd(Connection con)
        {
            DBOpResult dbr = Validate(EValidationOperation.AddRecord);
            if (dbr.Result == EDBResult.Success)
            {
                    
                if (_category.Insert(con))
                {
                    POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                        EPOAEventSpecifics.NewItemsAdded);
                    e.ModifiedObjects = new object[]{this};
                        RallatoSysCache.
                            ClinicalNoteTemplates.
                            AddCategoryToList(this);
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

        /// <summary>
        /// UpdateRecord has no case of its own in Validate, so an update always goes on to the
        /// record write.
        /// </summary>
        public DBOpResult DbUpdate(Connection con)
        {
            DBOpResult dbr = Validate(EValidationOperation.UpdateRecord);
            if (dbr.Result == EDBResult.Success)
            {
                    
                if (_category.Update(con))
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

        /// <summary>
        /// Delete is refused while Templates is non-empty. On success the category leaves the
        /// cache's list before ExistingItemRemoved is raised.
        /// </summary>
        public DBOpResult DbDelete(Connection con)
        {
            DBOpResult dbr = Validate(EValidationOperation.DeleteRecord);
            if (dbr.Result == EDBResult.Success)
            {
                if (_category.Delete(con))
                {
                    POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                        EPOAEventSpecifics.ExistingItemRemoved);
                    e.ModifiedObjects = new object[]{this};
                        RallatoSysCache.
                            ClinicalNoteTemplates.
                            RemoveCategoryFromList(this);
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
        /// Starts from Success, and only AddRecord and DeleteRecord can change it. Any other
        /// operation keeps Success and only gets an AdditionalInfoText.
        /// </summary>
        public DBOpResult Validate(EValidationOperation eOperation)
        {
            DBOpResult dbr = new DBOpResult(EDBResult.Success);
            switch (eOperation)
            {
                case EValidationOperation.AddRecord:
					if (RallatoSysCache.ClinicalNoteTemplates.Categories.Length >= MAX_ALLOWED_CATEGORIES)
					{
							dbr.Result = EDBResult.NoAdditionalRecordsMayBeAdded;
							dbr.AdditionalInfoText = 
								"Only " + 
                                MAX_ALLOWED_CATEGORIES.ToString() + 
                                "categories are allowed.";
					}
					break;
                case EValidationOperation.DeleteRecord:
                    if (this.Templates.Length > 0)
                    {
                        dbr.Result = EDBResult.NotInValidStateForDeletion;
                        dbr.AdditionalInfoText = "This category still contians templates, it may not be deleted";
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

        public DBOpResult Reload(Connection con)
        {
            throw new NotImplementedException("Not yet implemented");
        }
        #endregion

    }
}
