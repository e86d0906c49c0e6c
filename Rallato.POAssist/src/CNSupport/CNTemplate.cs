using System;
using System.Collections.Generic;
using Rallato.Common;
using Rallato.Persist.Core;
using Rallato.PORep.CNSupport;
using Rallato.Persist.Common;
namespace Rallato.POAssist.CNSupport
{
    /// <summary>
    /// Clinical Note Template definition.
    /// </summary>
    public class CNTemplate : IDBAware, IComparable<CNTemplate>
    {
        #region Private Variables
        /// <summary>
        /// Upper bound on stored templates. Validate refuses an add once the cached template list
        /// already holds this many.
        /// </summary>
        public const int MAX_ALLOWED_TEMPLATES = 5000;
        /// <summary>
        /// The max length of the XLM as dictated by the database field size.
        /// </summary>
        public const int MAX_XLM_LENGTH = 3999;
        /// <summary>
        /// The underlying db record.
        /// </summary>
        private CNTemplateRecord _clinicalTemplateRecord = null;
        /// <summary>
        /// The contents of this template.
        /// </summary>
        private string _rawText = null;
        /// <summary>
        /// List of prompts for this template
        /// </summary>
        private CNPromptArray _promptsList = null;
        /// <summary>
        /// Filled by the XML parse together with the raw text and prompts, and written back as the
        /// VC element when not empty.
        /// </summary>
        private string _voiceCommand = null;
        #endregion
        /// <summary>
        /// Wraps an existing record. Text, prompts and voice command are parsed lazily from the
        /// record's XML on first access.
        /// </summary>
        internal CNTemplate(CNTemplateRecord cntr)
        {
            _clinicalTemplateRecord = cntr;
        }
        #region Public Properties
        /// <summary>
        /// The prompts used by this template.
        /// </summary>
        public CNPrompt[] Prompts
        {
            get
            {
                // The prompt list is parsed from the record's XML on first read.
                if (_promptsList == null && _rawText == null)
                {
                    XMLParseMonkey.Parse(this);
                }
                // A failed parse leaves the list null, so an empty array is returned instead.
                // ToArray hands back a new array, so callers cannot change the internal list
                // through it.
                if (_promptsList == null)
                {
                    return new CNPrompt[0];
                }
                else
                {
                    return _promptsList.ToArray();
                }
            }
            set
            {
                // A change is recognised only by prompt ids, compared in order. The same ids in
                // the same order raise no event; a null value or a different count always counts
                // as a change.
                bool doUpdateEvent = false;
                if (_promptsList == null)
                {
                    _promptsList = new CNPromptArray(false);
                }
                if (value != null && _promptsList.Count == value.Length)
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        if (_promptsList[i].Id != value[i].Id)
                        {
                            doUpdateEvent = true;
                            break;
                        }
                    }
                }
                else
                    doUpdateEvent = true;

                if (doUpdateEvent)
                {
                    // The list is rebuilt in place, so a null value leaves it empty rather than
                    // null.
                    _promptsList.Clear();

                    if (value != null)
                        foreach (CNPrompt addMe in value)
                            _promptsList.Add(addMe);

                    // Listeners on the template cache are told this template was modified.
                    var args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
                    args.ModifiedObjects = new object[] { this };
                    RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(args);
                }

            }
        }
        /// <summary>
        /// Used by the parser while it rebuilds the prompt list. It does not check for duplicates
        /// and raises no change event.
        /// </summary>
        public void AppendPromptToPrompList(CNPrompt cnp)
        {
            if (_promptsList == null)
            {
                _promptsList = new CNPromptArray(false);
            }
            _promptsList.Add(cnp);
        }
        /// <summary>
        /// Returns the contents of the template with prompts replaced with the prompt description.
        /// </summary>
        public string DisplayText
        {
            get
            {
                // Swaps each id label for its description label. For example, with prompt Id 12
                // and Description "Tooth", "Check ~12~" becomes "Check ~Tooth~".
                string displayText = RawText;
                foreach (CNPrompt p in Prompts)
                {
                    displayText = displayText.Replace(GeneratePromptIdLabel(p), GeneratePromptLabel(p));
                }
                return displayText;
            }
        }
        /// <summary>
        /// The voice command used to insert this template in a patient note.
        /// </summary>
        public string VoiceCommand
        {
            get
            {
                // The check is on _rawText because one parse fills the raw text, the voice command
                // and the prompts together.
                if (_rawText == null)
                {
                    XMLParseMonkey.Parse(this);
                }
                // Null here means the parse did not set it. An empty string keeps the Length test
                // in GenerateTemplateXML from failing on null.
                if (_voiceCommand == null)
                {
                    Console.WriteLine("Voice Command is getting defaulted to a blank string, this indicates that the XML parsing failed.");
                    _voiceCommand = string.Empty;
                }
                return _voiceCommand;
            }
            set { _voiceCommand = value; }
        }
        /// <summary>
        /// Determines if a given a given prompt is part of the existing template.
        /// </summary>
        /// <param name="findMe"></param>
        /// <returns></returns>
        public bool ContiansPrompt(CNPrompt findMe)
        {
            return Prompts.Length > 0 && _promptsList.Contains(findMe);
        }
        /// <summary>
        /// Formats the string for display for a particular prompt.
        /// </summary>
        /// <param name="prompt"></param>
        /// <returns></returns>
        public static string GeneratePromptLabel(CNPrompt prompt)
        {
            // The same tilde wrapping as the id label, so DisplayText and RegenerateRawText can
            // swap one label for the other.
            return string.Format("~{0}~", prompt.Description);
        }
        /// <summary>
        /// Formats the string for display for a particular prompt.
        /// </summary>
        /// <param name="prompt"></param>
        /// <returns></returns>
        private static string GeneratePromptIdLabel(CNPrompt prompt)
        {
            return string.Format("~{0}~", prompt.Id);
        }
        /// <summary>
        /// Formats the string for the label for a previous prompt description.
        /// </summary>
        /// <param name="prompt"></param>
        /// <returns></returns>
        public static string GeneratePreviousPrompLabel(CNPrompt prompt)
        {
            return string.Format("~{0}~", prompt.PreviousDescription);
        }
        /// <summary>
        /// Converts to raw display text contents of the template.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return DisplayText;
        }
        /// <summary>
        /// The Clinical Note category for this template.
        /// </summary>
        public CNCategory Category
        {
            get
            {
                return RallatoSysCache.ClinicalNoteTemplates.GetCategoryById(CategoryId);
            }
        }
        /// <summary>
        /// The reverse of DisplayText: "~Tooth~" turns back into "~12~" for each prompt currently
        /// on the template.
        /// </summary>
        public void RegenerateRawText(string displayText)
        {
            RawText = displayText;
            foreach (CNPrompt p in Prompts)
            {
                RawText = RawText.Replace(GeneratePromptLabel(p), GeneratePromptIdLabel(p));
            }
        }
        #endregion
        #region Internal Properties
         /// <summary>
        /// The actual contents of the template.
        /// </summary>
        internal string RawText
        {
            get
            {
                if (_rawText == null)
                {
                    XMLParseMonkey.Parse(this);
                }
                return _rawText;
            }
            set { _rawText = value; }
        }
       /// <summary>
        /// XML represation of the template.
        /// </summary>
        /// <remarks>SHOULD BE USED ONLY FOR DB OPERATIONS</remarks>
        internal string TemplateXML
        {
            // Reads and writes the record directly, with no parsing. Parsed fields are not
            // refreshed by a write here.
            get { return _clinicalTemplateRecord.XMLText; }
            set { _clinicalTemplateRecord.XMLText = value; }
        }
        #endregion    
        #region Public Methds
        /// <summary>
        /// Comparison method used for cheap sorting
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(CNTemplate other)
        {
            // Orders by Position only. Templates with equal positions compare as equal.
            return this.Position.CompareTo(other.Position);
        }
       #endregion
        #region Database operations
        /// <summary>
        /// Unique ID for the template in the database.
        /// </summary>
        public int Id
        {
            get { return _clinicalTemplateRecord.Key; }
        }
        /// <summary>
        /// The ID of the templates's category.
        /// </summary>
        public int CategoryId
        {
            get { return _clinicalTemplateRecord.CategoryId; }
            set
            {
                // Category lists are touched only when the id actually changes.
                if (_clinicalTemplateRecord.CategoryId != value)
                {
                    CNCategory category = RallatoSysCache.ClinicalNoteTemplates.GetCategoryById(_clinicalTemplateRecord.CategoryId);
                    if (category != null)
                    {
                        // The template is removed from its old category's list before the new
                        // category is looked up.
                        category.RemoveTemplateFromList(this);
                    }

                    category = RallatoSysCache.ClinicalNoteTemplates.GetCategoryById(value);
                    // If the target category is not found, the record keeps its old CategoryId and
                    // no change event is raised.
                    if (category != null)
                    {
                        category.AddTemplateToList(this);
                        _clinicalTemplateRecord.CategoryId = value;
                        POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
                        args.ModifiedObjects = new object[] { this };
                        RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(args);
                    }
                    else
                    {
                        Console.WriteLine("You couldn't change the categoryId becuase the category you tried to change to doesn't exist");
                    }              
                }                
            }
        }
        /// <summary>
        /// The index of the default image that should be displayed in association with this template.
        /// </summary>
        public short ImageIndex
        {
            get { return _clinicalTemplateRecord.ImageIndex; }
            set { _clinicalTemplateRecord.ImageIndex = value; }
        }
        /// <summary>
        /// The position of this template in the template list. (inferred)
        /// </summary>
        public int Position
        {
            get { return _clinicalTemplateRecord.Position; }
            set { _clinicalTemplateRecord.Position = value; }
        }
        /// <summary>
        /// The description of template
        /// </summary>
        public string Description
        {
            get { return _clinicalTemplateRecord.Description; }
            set { _clinicalTemplateRecord.Description = value; }
        }
        /// <summary>
        /// Convenience method, at some point, early db versions, probably not used.
        /// </summary>
        /// <returns></returns>
        public DBOpResult DbAdd()
        {
            return DbAdd(null);
        }
        /// <summary>
        /// Adds the template to the database.
        /// </summary>
        /// <returns></returns>
        public DBOpResult DbAdd(Connection con)
        {
            // The count limit is checked before any XML is built.
            DBOpResult returnVal = Validate(EValidationOperation.AddRecord);
            if (returnVal.Result == EDBResult.Success)
            {
                // The XML must fit the 3999-character database field; a longer result is reported
                // and nothing is inserted.
                if (XMLParseMonkey.GenerateXML(this).Length > MAX_XLM_LENGTH)
                {
                    returnVal.Result = EDBResult.DataLenghtExceededAllowed;
                }
                else
                {
                    _clinicalTemplateRecord.XMLText = XMLParseMonkey.GenerateXML(this);
                    if (_clinicalTemplateRecord.Insert(con))
                    {
                        POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.NewItemsAdded);
                        args.ModifiedObjects = new object[] { this };
                        // Cache and category lists are updated only after the insert succeeds. The
                        // event is raised last, so listeners find the template already listed.
                        RallatoSysCache.ClinicalNoteTemplates.AddTemplateToList(this);
                        CNCategory category = RallatoSysCache.ClinicalNoteTemplates.GetCategoryById(this.CategoryId);
                        if (category != null)
                        {
                            category.AddTemplateToList(this);
                        }
                        RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(args);
                    }
                    else
                    {
                        returnVal.Result = EDBResult.GenericOperationFailure;
                    }
                }
            }
            return returnVal;
        }
        /// <summary>
        /// Convenience method, at some point, early db versions, probably not used.
        /// </summary>
        /// <returns></returns>
        public DBOpResult DbUpdate()
        {
            return DbUpdate(null);
        }
        /// <summary>
        /// Updates the record stored in the database.
        /// </summary>
        /// <returns></returns>
        public DBOpResult DbUpdate(Connection con)
        {
            DBOpResult returnVal = Validate(EValidationOperation.UpdateRecord);
            if (returnVal.Result == EDBResult.Success)
            {
                // The XML is generated once and reused for both the length check and the save.
                string xmlContents = XMLParseMonkey.GenerateXML(this);
                if (xmlContents.Length > MAX_XLM_LENGTH)
                {
                    // Reloading from the database discards the in-memory edits that made the XML
                    // too long.
                    Reload();
                    returnVal.Result = EDBResult.DataLenghtExceededAllowed;
                }
                else
                {
                    _clinicalTemplateRecord.XMLText = xmlContents;
                    if (_clinicalTemplateRecord.Update(con))
                    {
                        POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
                        args.ModifiedObjects = new object[] { this };
                        RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(args);
                    }
                    else
                    {
                        // On a failed update the object is reloaded, so it again matches what is
                        // stored.
                        Reload(con);
                        returnVal.Result = EDBResult.GenericOperationFailure;
                    }
                }
            }
            return returnVal;
        }
        /// <summary>
        /// Convenience method, at some point, early db versions, probably not used.
        /// </summary>
        /// <returns></returns>
        public DBOpResult DbDelete()
        {
            return DbDelete(null);
        }
        /// <summary>
        /// Deletes this from the database.
        /// </summary>
        /// <returns></returns>
        public DBOpResult DbDelete(Connection con)
        {
            DBOpResult returnVal = Validate(EValidationOperation.DeleteRecord);
            if (returnVal.Result == EDBResult.Success)
            {
                if (_clinicalTemplateRecord.Delete(con))
                {
                    POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemRemoved);
                    args.ModifiedObjects = new object[] { this };
                    // The template leaves the cache and its category only after the delete
                    // succeeds.
                    RallatoSysCache.ClinicalNoteTemplates.RemoveTemplateFromList(this);
                    CNCategory category = RallatoSysCache.ClinicalNoteTemplates.GetCategoryById(this.CategoryId);
                    if (category != null)
                    {
                        category.RemoveTemplateFromList(this);
                    }
                    RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(args);
                }
                else
                {
                    returnVal.Result = EDBResult.GenericOperationFailure;
                }
            }
            return returnVal;
        }
        /// <summary>
        /// Used by the database push pull methodology to determine type of action to be taken.
        /// </summary>
        /// <param name="eOperation"></param>
        /// <returns></returns>
        public DBOpResult Validate(EValidationOperation eOperation)
        {
            // Only AddRecord is checked. Every other operation returns Success, with only an info
            // text set, which is what lets Update, Delete and Reload proceed.
            DBOpResult returnVal = new DBOpResult(EDBResult.Success);
            switch (eOperation)
            {
                case EValidationOperation.AddRecord:
                    if (RallatoSysCache.ClinicalNoteTemplates.Templates.Length >= MAX_ALLOWED_TEMPLATES)
                    {
                        returnVal.Result = EDBResult.NoAdditionalRecordsMayBeAdded;
                        // The limit is reported in the message text, while Result tells callers
                        // the add was refused.
                        returnVal.AdditionalInfoText = "Only " + MAX_ALLOWED_TEMPLATES.ToString() + "Prompts are allowed.";
                    }
                    break;
                default:
                    returnVal.AdditionalInfoText = "That operation is not currently available.";
                    break;
            }

            return returnVal;

        }
        /// <summary>
        /// Convenience method, at some point, early db versions, probably not used, also used by DB push pull method.
        /// </summary>
        /// <returns></returns>
        public DBOpResult Reload()
        {
            return Reload(null);
        }
        /// <summary>
        /// Reloads the data from the database.
        /// </summary>
        /// <returns></returns>
        public DBOpResult Reload(Connection con)
        {
            DBOpResult retVal = Validate(EValidationOperation.ReloadRecord);
            if (retVal.Result == EDBResult.Success)
            {
                try
                {
                    // Load refreshes the record fields from the database by key.
                    if (_clinicalTemplateRecord.Load<CNTemplateRecord>(_clinicalTemplateRecord.Key, (IConnection)con))
                    {
                        // Clearing the raw text and prompts forces a new parse of the reloaded XML
                        // on the next access to RawText, VoiceCommand or Prompts.
                        _rawText = null;
                        _promptsList = null;
                        POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
                        args.ModifiedObjects = new object[] { this };
                        RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(args);
                    }
                    else
                    {
                        // A record that can no longer be loaded is removed from the cache and from
                        // its category.
                        RallatoSysCache.ClinicalNoteTemplates.RemoveTemplateFromList(this);
                        CNCategory category = RallatoSysCache.ClinicalNoteTemplates.GetCategoryById(this.CategoryId);
                        if (category != null)
                        {
                            category.RemoveTemplateFromList(this);
                        }

                        retVal.Result = EDBResult.GenericOperationFailure;
                        Console.WriteLine("Unable to reload Clinicial Note Template #" + this.Id.ToString());
                    }
                }
                catch (Exception ex)
                {
                    retVal.Result = EDBResult.GenericOperationFailure;
                    retVal.AdditionalInfoText = ex.Message;
                    Console.WriteLine("Error Refreshing Clinicial Note Template : " + ex.Message);
                }
            }
            return retVal;
        }
        #endregion
    }
    /// <summary>
    /// Converts templates and prompts to and from the compact XML kept in the record. It is static
    /// only; the private constructor blocks instances.
    /// </summary>
    internal sealed class XMLParseMonkey
    {
        #region magic strings
        private const string TEMPLATE_TAG = "NTEMPL";
        private const string PROMPT_TAG = "PROMPT";
        private const string VALUE_TAG = "VALUE";
        private const string TEXT_TAG = "TEXT";
        private const string CONTROL_TAG = "CTL";
        private const string ITEM_TAG = "I";
        private const string VOICE_TAG = "VC";
        #endregion
       /// <summary>
       /// Same limit as CNTemplate.MAX_XLM_LENGTH, which is the database field size.
       /// </summary>
       private const int MAX_XML_LEN = 3999;
        private XMLParseMonkey(){}
        /// <summary>
        /// Determines, by attempting to generate the XML that the object passed in will fit in the allocated space in the db.
        /// </summary>
        /// <remarks>
        /// Seems like a necessary performance hit at this point.
        /// </remarks>
        /// <param name="generateSource"></param>
        /// <returns></returns>
        internal static bool IsValidSize(object generateSource)
        {
            // Null sources, and sources that produce blank XML, count as not valid.
            bool returnVal = false;
            if (generateSource != null)
            {
                string xmlContents = GenerateXML(generateSource);
                if (!string.IsNullOrWhiteSpace(xmlContents))
                {
                    returnVal = xmlContents.Length <= MAX_XML_LEN;
                }
            }
            return returnVal;
        }
        /// <summary>
        /// Forms the xml based on the object passed in.
        /// </summary>
        /// <param name="generateSource"></param>
        /// <returns></returns>
        public static string GenerateXML(object generateSource)
        {
            string returnVal = string.Empty;
            // Types other than CNPrompt and CNTemplate produce an empty string.
            if (generateSource is CNPrompt)
            {
                returnVal = GeneratePromptXML((CNPrompt)generateSource);
            }
            if (generateSource is CNTemplate)
            {
                returnVal = GenerateTemplateXML((CNTemplate)generateSource);
            }
            return returnVal;
        }
        /// <summary>
        /// Generates a string representing the prompt for saving in the database.
        /// 
        /// </summary>
        /// <remarks>
        /// Consider extracting out to a seperate class as different logic needs to be associated with different prompt controls.
        /// </remarks>
        /// <param name="source"></param>
        /// <returns></returns>
        private static string GeneratePromptXML(CNPrompt source)
        {
            string itemString = string.Empty;
            foreach (string s in source.PromptControl.Values)
            {
                itemString += GenerateXMLTag(ITEM_TAG, s, null);
            }
            string ctlString = GenerateXMLTag(CONTROL_TAG, ((short)source.PromptControl.Type).ToString(), null);
            string promptExpandContents = GenerateXMLTag(TEXT_TAG, source.DisplayText, null) + ctlString + itemString;
            return GenerateXMLTag(PROMPT_TAG, string.Empty, promptExpandContents);
        }
        /// <summary>
        /// Creates string representation of a template for save in database.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private static string GenerateTemplateXML(CNTemplate source)
        {
            string contentString = GenerateXMLTag(TEXT_TAG, source.RawText, null);
            string promptList = string.Empty;

            foreach (CNPrompt p in source.Prompts)
            {
                promptList += GenerateXMLTag(ITEM_TAG, p.Id.ToString(), null);
            }
            // Only prompt ids are stored, as <PROMPT><I VALUE="12"/>...</PROMPT>. With no prompts
            // this becomes <PROMPT/>.
            string promptString = GenerateXMLTag(PROMPT_TAG, null, promptList);
            string voiceString = string.Empty;
            // The VC element is left out when the voice command is empty, and parsing then reads
            // it back as an empty string.
            if (source.VoiceCommand.Length > 0)
            {
                voiceString = GenerateXMLTag(VOICE_TAG, source.VoiceCommand, null);
            }
            string templateString = contentString + promptString + voiceString;
            return GenerateXMLTag(TEMPLATE_TAG, string.Empty, templateString);
        }
        /// <summary>
        /// Creates a string for the given tag.
        /// </summary>
        /// <param name="Tag"></param>
        /// <param name="valueString"></param>
        /// <param name="innerXML"></param>
        /// <returns></returns>
        private static string GenerateXMLTag(string Tag, string valueString, string innerXML)
        {
            string retVal = string.Empty;
            // Null or whitespace-only values produce no VALUE attribute, so they come back as
            // empty strings when parsed.
            if (valueString == null || valueString.Trim().Length == 0)
            {
                if (innerXML == null || innerXML.Trim().Length == 0)
                {
                    // Both value and inner XML are blank, so a self-closing tag is written.
                    retVal = string.Format("<{0}/>", Tag);
                }
                else
                {
                    // Inner XML is trimmed before it is nested.
                    retVal = string.Format("<{0}>{1}</{0}>", Tag, innerXML.Trim());
                }
            }
            else
            {
                //if the value has a gt or lt then it screws the parse up, so we'll replace the with approximates.
                valueString = valueString.Replace("<", "\u2039");
                valueString = valueString.Replace(">", "\u203A");
                // A double quote would end the attribute early, so it becomes two apostrophes.
                // This change is not undone when parsing.
                valueString = valueString.Replace("\"", "''");
                // EncodeNmToken escapes characters that are not allowed in a name token as
                // _xHHHH_. Parsing undoes this with DecodeName.
                valueString = System.Xml.XmlConvert.EncodeNmToken(valueString.Trim());

                // Spaces are put back as literals, for example "a_x0020_b" becomes "a b". This
                // keeps the stored text shorter.
                valueString = valueString.Replace("_x0020_", " ");
                if (innerXML == null || innerXML.Trim().Length == 0)
                {
                    retVal = string.Format("<{0} {1}=\"{2}\" />", Tag, VALUE_TAG, valueString);
                }
                else
                {
                    retVal = string.Format("<{0} {1}=\"{2}\">{3}</{0}>", Tag, VALUE_TAG, valueString, innerXML.Trim());
                }
            }
            return retVal;
        }
        #region Unavoidable overhead of using XLM language and knowledge of how to parse deeply nested XML with the frameworks.
        /// <summary>
        /// Every exception is swallowed. A failed parse leaves the target's fields as they were,
        /// usually null.
        /// </summary>
        internal static void Parse(object parseSource)
        {
            try
            {
                if (parseSource is CNTemplate)
                {
                    ParseTemplateXLM((CNTemplate)parseSource);
                }
                else if (parseSource is CNPrompt)
                {
                    ParsePromptXLM((CNPrompt)parseSource);
                }
                else
                {
                    Console.WriteLine("Unexpected type passed into parse monkey, parse skipped.");
                }
            }
            catch
            {
                Console.WriteLine("Error contents not parsiable");
            }

        }
        internal static void ParsePromptXLM(CNPrompt parseSource)
        {
            // DecodeName reverses the _xHHHH_ escapes written by GenerateXMLTag before the XML is
            // read.
            System.IO.StringReader stringReader = new System.IO.StringReader(System.Xml.XmlConvert.DecodeName(parseSource.PromptXLM).Replace("&", "&amp;"));
            System.Data.DataSet ds = new System.Data.DataSet();
            // The DataSet makes one table per element name, with the VALUE attribute as a column.
            // The code depends on that layout.
            ds.ReadXml(stringReader);

            if (ds.Tables != null)
            {
                parseSource.DisplayText = GetTextTagValue(ds);

                if (ds.Tables.Contains(CONTROL_TAG))
                {
                    if (ds.Tables[CONTROL_TAG].Columns.Contains(VALUE_TAG)
                             && ds.Tables[CONTROL_TAG].Rows.Count > 0)
                    {
                        // The CTL value is the short form of EPromptControlTypes written by
                        // GeneratePromptXML.
                        parseSource.PromptControl.Type = (EPromptControlTypes)Convert.ToInt16(ds.Tables[CONTROL_TAG].Rows[0][VALUE_TAG].ToString());
                    }
                }

                if (ds.Tables.Contains(ITEM_TAG))
                {
                    if (ds.Tables[ITEM_TAG].Columns.Contains(VALUE_TAG)
                            && ds.Tables[ITEM_TAG].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow row in ds.Tables[ITEM_TAG].Rows)
                        {
                            if (!row.IsNull(VALUE_TAG))
                            {
                                // Rows without a VALUE are skipped, so blank items are not
                                // restored.
                                parseSource.PromptControl.AddValue(row[VALUE_TAG].ToString());
                            }
                        }
                    }
                }
            }
        }
        private static string GetTextTagValue(System.Data.DataSet ds)
        {
            return GetSimpleTagValue(TEXT_TAG, ds);
        }
        private static string GetSimpleTagValue(string tag, System.Data.DataSet ds)
        {
            string value = string.Empty;
            if (ds.Tables.Contains(tag))
            {
                if (ds.Tables[tag].Columns.Contains(VALUE_TAG)
                         && ds.Tables[tag].Rows.Count > 0)
                {
                    // Only the first row is used. A missing tag or attribute yields an empty
                    // string.
                    value = ds.Tables[tag].Rows[0][VALUE_TAG].ToString();
                }
            }
            return value;
        }
        /// <summary>
        /// Parses the XML into a CN Template.
        /// </summary>
        /// <param name="parseSource"></param>
        private static void ParseTemplateXLM(CNTemplate parseSource)
        {
            // After decoding, a literal & or % in the text would break the XML reader, so both are
            // escaped as entities before parsing.
            System.IO.StringReader stringReader = new System.IO.StringReader(System.Xml.XmlConvert.DecodeName(parseSource.TemplateXML).Replace("&", "&amp;").Replace("%", "&#37;"));
            var ds = new System.Data.DataSet();
            ds.ReadXml(stringReader);
            if (ds.Tables != null)
            {
                // These set the backing fields directly and raise no change event.
                parseSource.RawText = GetTextTagValue(ds);
                parseSource.VoiceCommand = GetSimpleTagValue(VOICE_TAG, ds);

                if (ds.Tables.Contains(PROMPT_TAG))
                {
                    if (ds.Tables.Contains(ITEM_TAG))
                    {
                        if (ds.Tables[ITEM_TAG].Columns.Contains(VALUE_TAG)
                         && ds.Tables[ITEM_TAG].Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow row in ds.Tables[ITEM_TAG].Rows)
                            {
                                if (!row.IsNull(VALUE_TAG))
                                {
                                    // A non-numeric id throws here. Parse catches it, which leaves
                                    // the rest of the prompts unloaded.
                                    int id = Convert.ToInt32(row[VALUE_TAG].ToString());
                                    var prompt = RallatoSysCache.ClinicalNoteTemplates.GetPromptById(id);
                                    if (prompt != null)
                                    {
                                        // Prompts are appended to the existing list, so they add
                                        // to whatever it already holds.
                                        parseSource.AppendPromptToPrompList(prompt);
                                    }
                                    else
                                    {
                                        // Ids with no cached prompt are dropped, so the next save
                                        // writes the template without them.
                                        Console.WriteLine("Prompt not found");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
