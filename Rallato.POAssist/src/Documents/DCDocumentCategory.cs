/*
 * Wraps one stored document category record and its owning DocumentManager, so that callers read
 * and edit the category through properties that pass straight through to the record. Each database
 * operation (DbAdd, DbUpdate, DbDelete, Reload) has an overload without a connection, which passes
 * null, and one with a Connection. Each runs Validate for its operation first, then calls the
 * matching record method. After a successful record call, it tells the manager: add and delete
 * change the manager's category cache, while update and reload raise OnInfoChanged with this
 * category as the modified object. The nested wrapper turns attachment-requirement enum values
 * into objects whose ToString gives the enum's string value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Rallato.Common.Claims;
using Rallato.Common.Helpers;
using Rallato.Common.Patient;
using Rallato.PORep.Claims;
using Rallato.PORep.Documents;
using Rallato.XMLEngine;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;

namespace Rallato.POAssist.Documents
{ 
    /// <summary>
    /// Document category backed by a DocCategoryRecord; the database operations validate first and
    /// then update the manager's cache or raise change events.
    /// </summary>
    [XMLDocumentAttribute("CAT")]
    public class DCDocumentCategory : IDBAware
    {
        /// <summary>
        /// Compared case-insensitively, both by IsMissingCategory and by the add check in Validate,
        /// so "unknown-type" is also refused as a new name.
        /// </summary>
        internal const string MISSING_CATEGORY_NAME = "Unknown-Type";
        internal const string CONSENT_CATEGORY_NAME = "Treatment Planner Consent Forms";
        internal const string RESERVED_EOB_CATEGORY_NAME = "Electronic EOB";

        /// <summary>
        /// Add rejects only once there are more than MAX_ALLOWED_CATEGORIES_EX categories, yet the
        /// message quotes MAX_ALLOWED_CATEGORIES.
        /// </summary>
        public const int MAX_ALLOWED_CATEGORIES = 99;
        /// <summary>
        /// Validate compares the manager's current category count against this value with a strict
        /// greater-than. With 150 categories cached, 150 &gt; 150 is false, so a 151st can be
        /// added; with 151 cached, the add is refused.
        /// </summary>
        public const int MAX_ALLOWED_CATEGORIES_EX = 150;
        public const int MAX_DESCRIPTION_LEN = 40;

        /// <summary>
        /// Pairs one EAttachmentRequirement with a ToString that returns its StringValue(), so
        /// anything that shows the object as text shows that string.
        /// </summary>
        public class ClaimAttachmentRequirementWrapper
        {
            public ClaimAttachmentRequirementWrapper(EAttachmentRequirement req)
            {
                ClaimAttachmentRequirement = req;
            }

            public EAttachmentRequirement ClaimAttachmentRequirement { get; set; }

            public override string ToString()
            {
                return ClaimAttachmentRequirement.StringValue();
            }

            /// <summary>
            /// Builds one wrapper per enum value, in the order Enum.GetValues returns them. The
            /// Cast is needed because GetValues returns an untyped Array.
            /// </summary>
            public static ClaimAttachmentRequirementWrapper[] GetListedEnums()
            {
                List<ClaimAttachmentRequirementWrapper> reqs = new List<ClaimAttachmentRequirementWrapper>();
                foreach (EAttachmentRequirement req in
                    Enum.GetValues(typeof (EAttachmentRequirement)).Cast<EAttachmentRequirement>())
                {
                    reqs.Add(new ClaimAttachmentRequirementWrapper(req));
                }
                return reqs.ToArray();
            }
        }


        /// <summary>
        /// The manager owns the category cache and the change event, and Validate also asks it for
        /// the category list, name conflicts and documents.
        /// </summary>
        readonly private DocumentManager _theMan;
        /// <summary>
        /// Every property reads or writes this record in place. Its Insert, Update, Delete and Load
        /// methods do the database work.
        /// </summary>
        readonly private DocCategoryRecord _baseRecord;
        
        /// <summary>
        /// Neither argument is checked for null; any later property or database call uses both.
        /// </summary>
        internal DCDocumentCategory(DocumentManager theMan, DocCategoryRecord baseRecord)
        {
            _theMan = theMan;
            _baseRecord = baseRecord;
        }

        /// <summary>
        /// Case-insensitive comparison against the reserved placeholder name.
        /// </summary>
        public static bool IsMissingCategory(string checkMeOut)
        {
            // Passing true makes the comparison ignore case. A null argument compares unequal to
            // the constant, so the result is false.
            return(String.Compare(checkMeOut, MISSING_CATEGORY_NAME, true) == 0);
        }

        /// <summary>
        /// The XML attributes store Key under node "Key" and Name under node "DES" when the
        /// category is serialised.
        /// </summary>
        [XMLSingleNodeAttribute("Key")]
        public int Key 
        { 
            get { return _baseRecord.Key; }
        }

        [XMLSingleNodeAttribute("DES")]
        public string Name
        {
            get { return _baseRecord.Name; }
            set { _baseRecord.Name = value; }
        }

        public bool IsReservedCategory
        {
            get { return _baseRecord.IsReserved; }
        }

        public byte X12DefId
        {
            get { return _baseRecord.X12DefId; }
            set { _baseRecord.X12DefId = value; }
        }

        public EAttachmentRequirement ClaimAttachmentRequirement
        {
            get { return _baseRecord.ClaimAttachmentRequirement; }
            set { _baseRecord.ClaimAttachmentRequirement = value; }
        }

        /// <summary>
        /// A new wrapper is built on each read, so it always reflects the current requirement
        /// value.
        /// </summary>
        public ClaimAttachmentRequirementWrapper ClaimAttachmentRequireWrap
        {
            get
            {
                return new ClaimAttachmentRequirementWrapper(ClaimAttachmentRequirement);
            }
        }

        public string ClaimRequirementString
        {
            get { return ClaimAttachmentRequirement.StringValue(); }
        }

        public string X12DefDescription
        {
            get
            {
                try
                {
                    // X12DefId is widened from byte to short for the lookup. The ?. gives null
                    // when no record is found, and any exception gives an empty string, so callers
                    // can get either.
                    return ElectronicAttachmentTypeRecord.LoadById((short)X12DefId)?.Description;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Unable to get description for x12 type : " + ex.Message + " ");
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Key 0 means the record has not been stored.
        /// </summary>
        public bool IsValid
        {
            get { return Key != 0; }
        }

        public bool IsDirty
        {
            get { return _baseRecord.Dirty; }
        }

        /// <summary>
        /// Needs both the reserved flag and an exact, case-sensitive name match.
        /// </summary>
        public bool IsEOBCategory
        {
            get { return this.IsReservedCategory && Name == RESERVED_EOB_CATEGORY_NAME; }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Overload without a connection; passes null to the Connection overload.
        /// </summary>
        public DBOpResult DbAdd()
        {
            return DbAdd(null);
        }

        /// <summary>
        /// Errors from the insert are logged and reported as a failed result.
        /// </summary>
        public DBOpResult DbAdd(Connection con)
        {
            // Validate sits outside the try block, so an exception it raises, for example from the
            // manager's lookups, reaches the caller. It is not turned into a failed result.
            DBOpResult retVal = Validate(EValidationOperation.AddRecord);
            try
            {
                // Either success code lets the insert go ahead; any other result is returned
                // unchanged, with Validate's message.
                if (retVal.Result == EDBResult.Success || retVal.Result == EDBResult.SuccessWithInfo)
                {
                    //insert the document category to DB
                    if (_baseRecord.Insert(con) == false)
                    {
                        retVal.Result = EDBResult.GenericOperationFailure;
                        retVal.AdditionalInfoText = "Document Category could not be added";
                    }
                    else
                    {
                        // The cache is changed only after Insert returns true, so a failed insert
                        // leaves the manager's list as it was.
                        _theMan.AddCategoryToCache(this);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error, Adding new document category :" + ex.Message);
                retVal.Result = EDBResult.GenericOperationFailure;
                retVal.AdditionalInfoText = "Document Category could not be added";
            }
            return retVal;
        }

        public DBOpResult DbUpdate()
        {
            return DbUpdate(null);
        }

        public DBOpResult DbUpdate(Connection con)
        {
            // There is no try block here, so exceptions from Validate, Update or event handlers
            // reach the caller.
            DBOpResult retVal = Validate(EValidationOperation.UpdateRecord);
            if (retVal.Result == EDBResult.Success || retVal.Result == EDBResult.SuccessWithInfo)
            {
                // A false return leaves the in-memory record holding the edited values, and no
                // event is raised.
                if (_baseRecord.Update(con) == false)
                {
                    retVal.Result = EDBResult.GenericOperationFailure;
                    retVal.AdditionalInfoText = "Document Category could not be updated";
                }
                else
                {
                    // The same reason and detail are used by Reload, so listeners cannot tell an
                    // update from a refresh.
                    POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                        EPOAEventSpecifics.ExistingItemModified);
                    args.ModifiedObjects = new object[] {this};
                    _theMan.OnInfoChanged(args);
                }
            }
            return retVal;
        }

        public DBOpResult DbDelete()
        {
            return DbDelete(null);
        }

        public DBOpResult DbDelete(Connection con)
        {
            // Validation loads every document of this category just to count them, before anything
            // is deleted.
            DBOpResult retVal = Validate(EValidationOperation.DeleteRecord);
            if (retVal.Result == EDBResult.Success || retVal.Result == EDBResult.SuccessWithInfo)
            {
                //delete the category from DB
                if (_baseRecord.Delete(con) == false)
                {
                    retVal.Result = EDBResult.GenericOperationFailure;
                    retVal.AdditionalInfoText = "Document Category could not be deleted";
                }
                else
                {
                    // The category leaves the manager's cache only once the record delete has
                    // returned true.
                    _theMan.RemoveCategoryFromCache(this);
                }
            }
            return retVal;
        }

        //add, update, delete, reload, and default are checked to see if they can run.  
        public DBOpResult Validate(EValidationOperation eOperation)
        {
            // Starts as a failure; each case sets Success only after its checks pass.
            DBOpResult retVal = new DBOpResult(EDBResult.ValidationFailed);
            switch (eOperation)
            {
                // Any operation other than the four handled below is logged, and the result stays
                // ValidationFailed.
                default:
                    Console.WriteLine("Validation encountered unsupported request - DCDocumentCategory");
                    break;
                case EValidationOperation.AddRecord:
                    if (_theMan.Categories.Length > MAX_ALLOWED_CATEGORIES_EX)
                    {
                        retVal.AdditionalInformation = EDBAdditionalInformation.RecordLimitExeceded;
                        retVal.AdditionalInfoText = "Only " + MAX_ALLOWED_CATEGORIES + " document categories may be added.";
                        break;
                    }
                    else if (String.Compare(Name, MISSING_CATEGORY_NAME, true) == 0)
                    {
                        // Unlike the other refusals, this one sets only the text and leaves
                        // AdditionalInformation as it was.
                        retVal.AdditionalInfoText = Name + " is a reserved name and may not be used";
                        break;
                    }
                    else if (_theMan.IsCategoryNameInUse(Name, this))
                    {
                        retVal.AdditionalInformation = EDBAdditionalInformation.DatabaseConstraintFailed;
                        retVal.AdditionalInfoText = "The category name " + Name + " is already in use";
                        break;
                    }
                    retVal.Result = EDBResult.Success;
                    break;
                case EValidationOperation.UpdateRecord:
                    // Update checks the name for duplicates, as add does.
                    if (_theMan.IsCategoryNameInUse(Name, this))
                    {
                        retVal.AdditionalInformation = EDBAdditionalInformation.DatabaseConstraintFailed;
                        retVal.AdditionalInfoText = "The category name " + Name + " is already in use";
                        break;
                    }
                    retVal.Result = EDBResult.Success;
                    break;
                case EValidationOperation.DeleteRecord:
                    // A category that still holds documents cannot be deleted.
                    if (_theMan.LoadDocumentsForCategory(this).Length > 0)
                    {
                        retVal.AdditionalInformation = EDBAdditionalInformation.DatabaseConstraintFailed;
                        retVal.AdditionalInfoText = "There are still documents tied to document category " + Name + ".";
                        break;
                    }
                    retVal.Result = EDBResult.Success;
                    break;
                case EValidationOperation.ReloadRecord:
                    // Reload counts as valid only for a stored record, that is one with a non-zero
                    // Key.
                    if (IsValid)
                    {
                        retVal.Result = EDBResult.Success;
                    }
                    break;
            }
            return retVal;
        }

        public DBOpResult Reload()
        {
            return Reload(null);
        }

        public DBOpResult Reload(Connection con)
        {
            // The load runs even when validation fails; a successful load then keeps that failed
            // result.
            DBOpResult retVal = Validate(EValidationOperation.ReloadRecord);
            // The record is loaded again by its current Key, overwriting any unsaved edits made
            // through the setters.
            if (_baseRecord.Load<DocCategoryRecord>(Key, con) == false)
            {
                retVal.Result = EDBResult.GenericOperationFailure;
                retVal.AdditionalInfoText = "Unable to refresh record";
            }
            else
            {
                // A successful reload tells listeners the category changed, as DbUpdate does.
                POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                    EPOAEventSpecifics.ExistingItemModified);
                args.ModifiedObjects = new object[] {this};
                _theMan.OnInfoChanged(args);
            }
            return retVal;
        }
    }
}
