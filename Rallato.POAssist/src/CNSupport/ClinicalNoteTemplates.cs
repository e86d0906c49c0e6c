/*
 * Serves as the cache of categories, templates and prompts. Each list is built on first access and
 * dropped by Clear, so the next access builds it again. Categories are built by handing the full
 * template list to CNCategoryArray. Category and prompt objects call back into the internal
 * Add/Remove helpers after their own database writes and raise OnInfoChanged here. While events
 * are suspended, those notifications go to the POEventSuspender instead of InfoChangedEvent.
 * Category order is kept through Position values that are spaced by 10.
 */
namespace Rallato.POAssist.CNSupport
{
    using System;
    using Rallato.PORep.CNSupport;

    public class ClinicalNoteTemplates : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging, IPOSuspendEnabled
    {

        private CNCategoryArray _templateCategories;
        private CNTemplateArray _templates;
        private CNPromptArray _prompts;
        private POEventSuspender _suspender;

        internal ClinicalNoteTemplates()
        {
            this._suspender = new POEventSuspender(this);

        }

        public Rallato.POAssist.CNSupport.CNCategory[] Categories
        {
            get 
            {        
                // Reading Categories forces the template list to load first, because it is passed
                // to the category list.
                if (this._templateCategories == null)
                {
                    this._templateCategories = new CNCategoryArray(this.Templates);
                }
                return this._templateCategories.ToArray();
            
            }    
        }

        public Rallato.POAssist.CNSupport.CNCategory GetCategoryById(int categoryId)
        {
            foreach(Rallato.POAssist.CNSupport.CNCategory c in this.Categories)
            {
                if(c.Id == categoryId)
                    return c;
            }
            return null; 
        }

        public Rallato.POAssist.CNSupport.CNCategory CreateNewCategory(string categoryName)
        {
            Rallato.POAssist.CNSupport.CNCategory cc = 
                new CNCategory(new CNCategoryRecord());
            // The cached category list is built here if it has not been loaded yet.
            if (this._templateCategories == null)
                this._templateCategories = new CNCategoryArray(this.Templates);
            // A new category goes 10 after the last existing one, so 40 becomes 50. The name is
            // trimmed, so a null name throws. If DbAdd fails, null is returned and nothing is
            // cached.
            cc.Position = (short) (this._templateCategories.GetLastCategoryPosition() + 10);
            cc.Description = categoryName.Trim();
            cc.ImageIndex = -1;

            if (cc.DbAdd().Result != EDBResult.Success) 
                cc = null;

            return cc;
        }

        /// <summary>
        /// Reserved names count as existing. The comparison with cached categories is
        /// case-insensitive after trimming, so " Wound Care" matches "wound care".
        /// </summary>
        public bool CategoryNameExist(string name)
        { 
            name = name.Trim();

            if(CNCategory.IsNameReserved(name))
                return true;
            
            foreach(Rallato.POAssist.CNSupport.CNCategory c in this.Categories)
            {
                if(string.Compare(c.Description,name,true) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reads _templateCategories directly, so Categories must have been read at least once
        /// before this is called.
        /// </summary>
        public int GetIndexOfCategory(Rallato.POAssist.CNSupport.CNCategory cnc)
        {
            return this._templateCategories.IndexOf(cnc);
        }

        public bool IsFirstCategory(Rallato.POAssist.CNSupport.CNCategory cnc)
        {
            return this.GetIndexOfCategory(cnc) == 0;                            
        }

        public bool IsLastCategory(Rallato.POAssist.CNSupport.CNCategory cnc)
        {
            return this.GetIndexOfCategory(cnc) == (this._templateCategories.Count - 1);
        }

        /// <summary>
        /// Inserts after the category two places above; at index 1, null is passed to place the
        /// category before the first. For example, with [A,B,C], moving C passes A, which puts C
        /// between A and B.
        /// </summary>
        public bool MoveCategoryUp(Rallato.POAssist.CNSupport.CNCategory moveMe)
        {
            bool retVal = false;
            int idx = this.GetIndexOfCategory(moveMe);
            if ( idx > 0 && !this.IsFirstCategory(moveMe))
            {
                if(idx == 1)
                {
                    retVal = this.MoveCategoryAfter(moveMe,null);
                }
                else
                {
                    retVal = this.MoveCategoryAfter(moveMe,this._templateCategories[idx-2]);
                }
                    
            }
            return retVal;
        }
        
        
        /// <summary>
        /// Inserts after the next category; the last category, or one not found, is left unchanged
        /// and false is returned.
        /// </summary>
        public bool MoveCategoryDown(Rallato.POAssist.CNSupport.CNCategory moveMe)
        {
            bool retVal = false;
            int idx = this.GetIndexOfCategory(moveMe);
            if( idx >= 0 && !this.IsLastCategory(moveMe))
            {
                retVal = this.MoveCategoryAfter(moveMe,this._templateCategories[idx+1]);
            }
            return retVal;
        }

        /// <summary>
        /// Each branch sets only moveMe's Position and writes it with DbUpdate. The list is then
        /// re-sorted so later index lookups see the new order. Exceptions are logged to the console
        /// and yield false, and events are resumed after a caught exception too.
        /// </summary>
        public bool MoveCategoryAfter(CNCategory moveMe,CNCategory insertAfter)
        {
            bool retVal = false;

            this.SuspendEvents();

            try
            {

                if(insertAfter == null)
                {
                    // Before the first category, moveMe takes one less than its Position. A first
                    // Position of 0 or less triggers renumbering to 10, 20, 30 first, so a first
                    // category at 0 becomes 10 and moveMe gets 9.
                    if(this._templateCategories[0].Position <= 0)
                        this.RegenerateCategoryPositions();
                    
                    moveMe.Position = (short) (this._templateCategories[0].Position - 1);
                    retVal = moveMe.DbUpdate().Result == EDBResult.Success;
                }
                else
                {
                    // 1. is insertAfter the last category
                    if(this.IsLastCategory(insertAfter))
                    {
                        // After the last category, moveMe goes 10 beyond it.
                        moveMe.Position = (short) (insertAfter.Position + 10);
                        retVal = moveMe.DbUpdate().Result == EDBResult.Success;
                    }
                    else
                    {
                        int insertAt = this.GetIndexOfCategory(insertAfter);
                        if(insertAt != -1)
                        {

                            // Takes insertAfter.Position + 1 when that still falls below the next
                            // category, so after 20 with the next at 30, moveMe gets 21. With the
                            // next at 21, the whole list is renumbered 10, 20, 30 and the value is
                            // taken from insertAfter's new Position.
                            if((insertAfter.Position + 1) >= this._templateCategories[insertAt + 1].Position)
                                this.RegenerateCategoryPositions();
                                
                            moveMe.Position = (short)((insertAfter.Position+1));
                            retVal = moveMe.DbUpdate().Result == EDBResult.Success;
                        }
                    }
                }
            }
            catch(Exception x)
            {
                System.Console.WriteLine("Error in MoveCategoryAfter: " + x.Message);
            }
            this._templateCategories.Resort();
            this.ResumeEvents();
            return retVal;
        }

        /// <summary>
        /// Renumbers every cached category in current list order to 10, 20, 30 and writes each one,
        /// ignoring the individual DbUpdate results. An exception stops the loop, leaving the
        /// earlier categories renumbered.
        /// </summary>
        private void RegenerateCategoryPositions()
        {
            this.SuspendEvents();
            try
            {
                    
                int cntr = 10;
                foreach(CNCategory cnc in this._templateCategories)
                {
                    cnc.Position = ((short) cntr);
                    cntr += 10;
                    cnc.DbUpdate();
                }
            }
            catch(Exception x)
            { 
                System.Console.WriteLine("Error in generation of category positions" + x.Message);
            }
            this.ResumeEvents();        
        }





        public Rallato.POAssist.CNSupport.CNTemplate[] Templates
        {
            get
            {
                if(this._templates == null)
                    this._templates = new CNTemplateArray(true);

              return this._templates.ToArray();
          }
        }

        /// <summary>
        /// Gathers matches category by category, so duplicates returned by a category are kept.
        /// </summary>
        public Rallato.POAssist.CNSupport.CNTemplate[] FindTemplatesWithPrompt(Rallato.POAssist.CNSupport.CNPrompt prompt)    
        {
            CNTemplateArray cta = new CNTemplateArray(false);
            foreach (CNCategory cnc in this.Categories)
            {
                foreach(CNTemplate ct in cnc.FindTemplatesWithPrompt(prompt))
                    cta.Add(ct);
            }
            return cta.ToArray();
        }

        /// <summary>
        /// Returns the first template whose VoiceCommand matches case-insensitively, or null if
        /// none does.
        /// </summary>
        public Rallato.POAssist.CNSupport.CNTemplate FindTemplateByVoiceCommandString(string command)
        {
            foreach(Rallato.POAssist.CNSupport.CNTemplate  ct in this.Templates)
            {
                if(string.Compare(ct.VoiceCommand,command,true) == 0)
                    return ct;
            }
            return null; 

        }

        /// <summary>
        /// The position is the category's last template Position plus the placement spacer, passed
        /// through short before widening back to int. An unknown category id still creates the
        /// template, with the spacer alone as its position. Null is returned when DbAdd fails.
        /// </summary>
        public Rallato.POAssist.CNSupport.CNTemplate CreateNewTemplate(string description,int categoryId)
        {
            Rallato.POAssist.CNSupport.CNTemplate newCT = null;
            CNCategory cc = this.GetCategoryById(categoryId);

            CNTemplateRecord ctr = new CNTemplateRecord();
            ctr.Description = description;
            ctr.CategoryId = categoryId;
            if(cc != null)
                ctr.Position = (int) ((short) (cc.GetLastTemplatePosition() + CNTemplateArray.PLACEMENTSPACER));
            else
                ctr.Position = CNTemplateArray.PLACEMENTSPACER;

            newCT = new CNTemplate(ctr);

            if(newCT.DbAdd().Result != EDBResult.Success)
                newCT = null;

            return newCT;
        }

        public Rallato.POAssist.CNSupport.CNPrompt[] Prompts
        {
            get
            {
                if(this._prompts == null)
                    this._prompts = new CNPromptArray(true);

                return this._prompts.ToArray();
            }
        }

        public Rallato.POAssist.CNSupport.CNPrompt GetPromptById(int promptId)
        {
            foreach(Rallato.POAssist.CNSupport.CNPrompt cp in this.Prompts)
            {
                if(cp.Id == promptId)
                    return cp;
            }

            return null;
        }

        /// <summary>
        /// The given record is wrapped as is, so its XML is parsed in the constructor and then
        /// regenerated by DbAdd.
        /// </summary>
        public Rallato.POAssist.CNSupport.CNPrompt CreateNewPrompt(Rallato.PORep.CNSupport.CNPromptRecord source)
        {
            Rallato.POAssist.CNSupport.CNPrompt newCP = null; 
                    
            newCP = new CNPrompt(source);

            if(newCP.DbAdd().Result != EDBResult.Success)
                newCP = null;

            return newCP;
        }
        
        public bool PromptNameExist(string name)
        {
            name = name.Trim();

            foreach(Rallato.POAssist.CNSupport.CNPrompt c in this.Prompts)
            {
                if(string.Compare(c.Description,name,true) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// These helpers do nothing when the matching list has not been built yet; the list is then
        /// built anew on its next access.
        /// </summary>
        internal void RemovePromptFromList(CNPrompt removeMe)
        { 
            if(this._prompts != null)
                _prompts.Remove(removeMe); 
        }

        /// <summary>
        /// Unlike the template and category helpers, this one does not check for duplicates before
        /// adding.
        /// </summary>
        internal void AddPromptToList(CNPrompt addMe)
        { 
            if(this._prompts != null)
                _prompts.Add(addMe); 
        }

        internal void RemoveTemplateFromList(CNTemplate removeMe)
        { 
            if(this._templates != null) 
                    _templates.Remove(removeMe); 
        }

        internal void AddTemplateToList(CNTemplate addMe)
        { 
            if(this._templates != null && (!_templates.Contains(addMe))) 
            {
                _templates.Add(addMe);
                _templates.Resort();
            }
        }

        internal void AddCategoryToList(CNCategory addMe)
        {
            if(_templateCategories != null && (!_templateCategories.Contains(addMe)))
            {
                _templateCategories.Add(addMe); 
                _templateCategories.Resort();
            }
        }

        internal void RemoveCategoryFromList(CNCategory removeMe)
        { 
            if(_templateCategories != null)
                _templateCategories.Remove(removeMe); 
        }

        public event InfoChanged InfoChangedEvent;    

        /// <summary>
        /// With no subscribers the event is dropped, not cached. Otherwise the suspender caches it
        /// while events are suspended, or it is raised at once.
        /// </summary>
        public void OnInfoChanged(POAEventArgs e)
        {
            if (this.InfoChangedEvent != null)
            {
                if (this._suspender.IsSupsended)
                {
                    this._suspender.CacheEvent(e);
                }
                else
                {
                    this.InfoChangedEvent(this, e); 
                }
            }
        }

        /// <summary>
        /// Dropping the three lists makes the next access of each property rebuild it. The clear
        /// event, when requested, is raised directly and bypasses suspension.
        /// </summary>
        public void Clear(bool FireClearEvent)
        {
            this._templateCategories = null;
            this._templates = null;
            this._prompts = null;


            if (FireClearEvent && this.InfoChangedEvent != null)
            {
                this.InfoChangedEvent(this, new POAEventArgs(EInfoChangedReason.ObjectCleared));
            }
        }

        public void Refresh()
        {
            Refresh(null);
        }

        /// <summary>
        /// Clears the lists without the clear event, then raises ObjectRefreshed directly, so data
        /// is reloaded on the next access.
        /// </summary>
        public void Refresh(Rallato.Persist.Core.Connection con)
        {
            this.Clear(false);
            if (this.InfoChangedEvent != null)
                this.InfoChangedEvent(this, new POAEventArgs(EInfoChangedReason.ObjectRefreshed)); 
        }

        public event CancelablePOAssistEventHandler InfoChangingEvent;

        public void OnInfoChanging(POAssistCancelEventArgs e)
        {
            if (this.InfoChangingEvent != null)
            {
                this.InfoChangingEvent(this, e);
            }
        }

        /// <summary>
        /// Delegates to the POEventSuspender created in the constructor, whose state OnInfoChanged
        /// checks.
        /// </summary>
        public void SuspendEvents()
        {
            this._suspender.SuspendEvents();
        }

        public void ResumeEvents()
        {
            this._suspender.ResumeEvents();
        }

    }
}
