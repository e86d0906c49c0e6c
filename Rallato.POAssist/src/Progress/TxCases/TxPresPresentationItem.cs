/*
 * Holds the items of a treatment presentation in one mixed list and converts that list to and from
 * XML with XLMGenerator. TxPresenterItems keeps every item in its base List, and each typed
 * property builds its view by filtering that list on read and appends to it on write. XMLString
 * writes the current contents, and the static GenernateFromXML builds a new instance from a
 * string. Each item class implements ITxPresentationItemBase with a stored position and a type
 * fixed by its class. The two topic item classes also store a description and a topic id, while
 * the others return fixed description text. Because the XML is written one list per type, mixed
 * order is not kept, and only each item's ItemPosition value carries its place.
 */
using System;
using Rallato.XMLEngine;
using System.Collections.Generic;
namespace Rallato.POAssist.Progress.TxCases
{

	/// <summary>
	/// Each typed property below is serialized as its own XML list. Those lists are filtered views
	/// of this one list, so the XML groups items by type rather than keeping their mixed order.
	/// </summary>
	[XMLDocumentAttribute("PItems")]
	public class TxPresenterItems:List<ITxPresentationItemBase>
	{
        /// <summary>
        /// Setting Items replaces the whole contents. A null value just clears the list.
        /// </summary>
        public List<ITxPresentationItemBase> Items
        {
            // Returns the collection itself rather than a copy, so anything changed through Items
            // changes this instance directly.
            get
            {
                return this;
            }
            set
            {
                this.Clear();
                if(value != null)
                {
                    this.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Filters the whole list with the is operator, so a class derived from CaseDetailItem
        /// would be collected here as well.
        /// </summary>
        [XMLListAttribute("CaseD")]
        public List<CaseDetailItem> CaseDetailItems
        {
            // Returns a new list built on each call, so adding to the returned list does not
            // change this collection.
            get
            {
                List<CaseDetailItem> caseitems = new List<CaseDetailItem>();
                foreach(ITxPresentationItemBase item in this)
                {
                    if(item is CaseDetailItem)
                    {
                        // The as cast cannot give null here, because the is test just above has
                        // already matched.
                        caseitems.Add(item as CaseDetailItem);
                    }                    
                }
                // An empty collection gives an empty list, never null, so the serializer always
                // gets a list object.
                return caseitems;
            }
            set
            {
            	// The setter only appends items that are not already present, using reference
            	// equality since these item types do not override Equals, and never removes any.
            	// Deserializing into a non-empty instance therefore merges the items.
            	if(value != null)
                {
                    // A null entry in value is added unless the list already holds a null, since
                    // Contains(null) looks for a null element.
                    foreach(CaseDetailItem item in value)
                    {
                        // Contains scans the whole list, so appending n items to a list of m costs
                        // up to n times m comparisons. For example, 100 items into 1000 makes up
                        // to 100,000 checks.
                        if(!this.Contains(item))
                        {
                            // Appended items go to the end, after any items of other types that
                            // are already present.
                            this.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same filtering as CaseDetailItems, but for InsuranceBenefitItem entries only.
        /// </summary>
        [XMLListAttribute("InsuranceP")]
        public List<InsuranceBenefitItem> InsuranceBenefitItems
        {
            get
            {
                List<InsuranceBenefitItem> insuritems = new List<InsuranceBenefitItem>();
                foreach(ITxPresentationItemBase item in this)
                {
                    if(item is InsuranceBenefitItem)
                    {
                        insuritems.Add(item as InsuranceBenefitItem);
                    }                    
                }
                return insuritems;
            }
            set
            {
            	// Appends only, in the same way as CaseDetailItems.
            	if(value != null)
                {
                    foreach(InsuranceBenefitItem item in value)
                    {
                        if(!this.Contains(item))
                        {
                            this.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same filtering, for InformedConsentItem entries, written under the list name InformedC.
        /// </summary>
        [XMLListAttribute("InformedC")]
        public List<InformedConsentItem> InformedConsentItems
        {
            get
            {
                List<InformedConsentItem> itmes = new List<InformedConsentItem>();
                foreach(ITxPresentationItemBase item in this)
                {
                    if(item is InformedConsentItem)
                    {
                        itmes.Add(item as InformedConsentItem);
                    }                    
                }
                return itmes;
            }
            set
            {
            	// Appends only, in the same way as CaseDetailItems.
            	if(value != null)
                {
                    foreach(InformedConsentItem item in value)
                    {
                        if(!this.Contains(item))
                        {
                            this.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same filtering, for ChartViewInPresentationItem. None of the item classes here derive
        /// from one another, so an item matches only its own typed list.
        /// </summary>
        [XMLListAttribute("ChartP")]
        public List<ChartViewInPresentationItem> ChartViewInPresentationItems
        {
            get
            {
                // An item whose class implements ITxPresentationItemBase but is none of the eight
                // typed classes appears in no typed list.
                List<ChartViewInPresentationItem> chartviews = new List<ChartViewInPresentationItem>();
                foreach(ITxPresentationItemBase item in this)
                {
                    if(item is ChartViewInPresentationItem)
                    {
                        chartviews.Add(item as ChartViewInPresentationItem);
                    }                    
                }
                return chartviews;
            }
            set
            {
            	// Appends only, in the same way as CaseDetailItems.
            	if(value != null)
                {
                    foreach(ChartViewInPresentationItem item in value)
                    {
                        if(!this.Contains(item))
                        {
                            this.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same filtering, for ArchViewInPresentationItem entries, under ArchP.
        /// </summary>
        [XMLListAttribute("ArchP")]
        public List<ArchViewInPresentationItem> ArchViewInPresentationItems
        {
            get
            {
                List<ArchViewInPresentationItem> archview = new List<ArchViewInPresentationItem>();
                foreach(ITxPresentationItemBase item in this)
                {
                    if(item is ArchViewInPresentationItem)
                    {
                        archview.Add(item as ArchViewInPresentationItem);
                    }                    
                }
                return archview;
            }
            set
            {
            	// Appends only, in the same way as CaseDetailItems.
            	if(value != null)
                {
                    foreach(ArchViewInPresentationItem item in value)
                    {
                        if(!this.Contains(item))
                        {
                            this.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same filtering, for ModelViewInPresentationItem entries, under ModelP.
        /// </summary>
        [XMLListAttribute("ModelP")]
        public List<ModelViewInPresentationItem> ModelViewInPresentationItems
        {
            get
            {
                List<ModelViewInPresentationItem> modelview = new List<ModelViewInPresentationItem>();
                foreach(ITxPresentationItemBase item in this)
                {
                    if(item is ModelViewInPresentationItem)
                    {
                        modelview.Add(item as ModelViewInPresentationItem);
                    }                    
                }
                return modelview;
            }
            set
            {
            	// Appends only, in the same way as CaseDetailItems.
            	if(value != null)
                {
                    foreach(ModelViewInPresentationItem item in value)
                    {
                        if(!this.Contains(item))
                        {
                            this.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects only PatientEdTopicInPresentationItem. IndPatientEdTopicInPresentationItem is a
        /// separate class and goes to the next list, not this one.
        /// </summary>
        [XMLListAttribute("PatientTopic")]
        public List<PatientEdTopicInPresentationItem> PatientEdTopicInPresentationItems
        {
            get
            {
                List<PatientEdTopicInPresentationItem> pted = new List<PatientEdTopicInPresentationItem>();
                foreach(ITxPresentationItemBase item in this)
                {
                    if(item is PatientEdTopicInPresentationItem)
                    {
                        pted.Add(item as PatientEdTopicInPresentationItem);
                    }                    
                }
                return pted;
            }
            set
            {
            	// Appends only, in the same way as CaseDetailItems.
            	if(value != null)
                {
                    foreach(PatientEdTopicInPresentationItem item in value)
                    {
                        if(!this.Contains(item))
                        {
                            this.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same filtering, for IndPatientEdTopicInPresentationItem entries, under IndividualTopic.
        /// </summary>
        [XMLListAttribute("IndividualTopic")]
        public List<IndPatientEdTopicInPresentationItem> IndPatientEdTopicInPresentationItems
        {
            get
            {
                List<IndPatientEdTopicInPresentationItem> ipted = new List<IndPatientEdTopicInPresentationItem>();
                foreach(ITxPresentationItemBase item in this)
                {
                    if(item is IndPatientEdTopicInPresentationItem)
                    {
                        ipted.Add(item as IndPatientEdTopicInPresentationItem);
                    }                    
                }
                return ipted;
            }
            set
            {
            	// Appends only, in the same way as CaseDetailItems.
            	if(value != null)
                {
                    foreach(IndPatientEdTopicInPresentationItem item in value)
                    {
                        if(!this.Contains(item))
                        {
                            this.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same filtering, for ImageViewInInPresentationItem entries, under ImageP.
        /// </summary>
        [XMLListAttribute("ImageP")]
        public List<ImageViewInInPresentationItem> ImageViewInInPresentationItems
        {
            get
            {
                List<ImageViewInInPresentationItem> imageview = new List<ImageViewInInPresentationItem>();
                foreach(ITxPresentationItemBase item in this)
                {
                    if(item is ImageViewInInPresentationItem)
                    {
                        imageview.Add(item as ImageViewInInPresentationItem);
                    }                    
                }
                return imageview;
            }
            set
            {
            	// Appends only, in the same way as CaseDetailItems.
            	if(value != null)
                {
                    foreach(ImageViewInInPresentationItem item in value)
                    {
                        if(!this.Contains(item))
                        {
                            this.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when parsing fails. The exception is only written to the console, so
        /// callers must check for null.
        /// </summary>
        public static TxPresenterItems GenernateFromXML(string XMLString)
        {
            // A new generator is made on each call, so no generator state is shared between
            // parses.
            XLMGenerator generator = new XLMGenerator();
            // Stays null unless ToClass returns and the cast succeeds.
            TxPresenterItems TxPresentationItems = null;
            try
            {
                // The cast sits inside the try, so an object of the wrong type also ends in the
                // catch below and gives null.
                TxPresentationItems = (TxPresenterItems)generator.ToClass(typeof(TxPresenterItems), XMLString);
            }
            catch(Exception ex)
            {
                // Only the exception message is written. The stack trace and the exception type
                // are dropped.
                Console.WriteLine("Unable to parse XML for Presenter Items: " + ex.Message);
            }

            return TxPresentationItems;
        }

        /// <summary>
        /// Serializes again on every read, so the text always matches the current contents, and
        /// each access to a large list repeats the full work.
        /// </summary>
        public string XMLString
        {
            get
            {
                XLMGenerator generator = new XLMGenerator();
                return generator.ToXML(this);
            }
        }
	}

    /// <summary>
    /// Every item class uses the same document name, PrItem, so the list name and the class, not
    /// the element name, tell the types apart.
    /// </summary>
    [XMLDocumentAttribute("PrItem")]
    public class CaseDetailItem : ITxPresentationItemBase
    {
        /// <summary>
        /// Only the position is real state. Type and description are fixed, so their setters exist
        /// just so the XML round trip can assign them.
        /// </summary>
        private int _position = 0;
        #region Interface Members
                
        /// <summary>
        /// Position starts at 0, so every item never given a position reads and writes as 0.
        /// </summary>
        [XMLSingleNodeAttribute("Position")]
        public int ItemPosition
        {
            get{ return _position;}
            set{ _position = value;}
        }

        [XMLSingleNodeAttribute("Type")]
        public ETxPresentationItemType ItemType 
        {
            get
            {
                return ETxPresentationItemType.CaseDetails;
            }
            // Ignored. The type always comes from the class, so a Type value read from the XML has
            // no effect.
            set
            {

            }
        }

        /// <summary>
        /// The setter discards its value, so the XML always carries "Case Detail" and any Desc read
        /// back is dropped.
        /// </summary>
        [XMLSingleNodeAttribute("Desc")]
        public string Description
        {
            get
            {
                return "Case Detail";
            }
            set
            {
                
            }
        }
        #endregion

    }

    /// <summary>
    /// A topic item that, unlike the fixed items, stores its own description and topic id, both
    /// written to the XML.
    /// </summary>
    [XMLDocumentAttribute("PrItem")]
    public class PatientEdTopicInPresentationItem : ITxPresentationItemBase
    {
        private String topicID;
        private String topicDescription;
        private int _position = 0;

	    /// <summary>
	    /// Both arguments are stored as given, including null. No check is made here.
	    /// </summary>
	    public PatientEdTopicInPresentationItem(String topicid, String topicdescription)
	    {
		    this.topicID = topicid;
		    this.topicDescription = topicdescription;
        }
        /// <summary>
        /// Parameterless constructor used when building from XML. The "-1" and "none" values stay
        /// in place if the XML has no TopicID or Desc node.
        /// </summary>
        public PatientEdTopicInPresentationItem()
        {
            this.topicID = "-1";
            this.topicDescription = "none";
        }
        #region Interface Members

        /// <summary>
        /// Position is stored and round-tripped like in every other item class.
        /// </summary>
        [XMLSingleNodeAttribute("Position")]
        public int ItemPosition
        {
            get{ return _position;}
            set{ _position = value;}
        }
        
        /// <summary>
        /// The setter is ignored, so this item always reports PatientEducationTopic.
        /// </summary>
        [XMLSingleNodeAttribute("Type")]
        public ETxPresentationItemType ItemType 
        {
            get
            {
                return ETxPresentationItemType.PatientEducationTopic;
            }
            set
            {

            }
        }

        /// <summary>
        /// Unlike the fixed items, Desc is stored, so a value read from XML replaces the "none"
        /// default.
        /// </summary>
        [XMLSingleNodeAttribute("Desc")]
        public string Description
        {
            get
            {
                return topicDescription;
            }
            set
            {
                topicDescription = value;                
            }
        }
        #endregion


        /// <summary>
        /// The id is kept as a string, so the "-1" default is text, not a number.
        /// </summary>
        [XMLSingleNodeAttribute("TopicID")]
        public string TopicID 
        {
            get { return topicID; }
            set { topicID = value;}
        }
    }

    /// <summary>
    /// Same shape as PatientEdTopicInPresentationItem, but it reports the IndPatientEducationTopic
    /// type and goes in its own XML list.
    /// </summary>
    [XMLDocumentAttribute("PrItem")]
    public class IndPatientEdTopicInPresentationItem : ITxPresentationItemBase
    {
        private String topicID;
        private String topicDescription;
        private int _position = 0;
        #region Interface Members

        [XMLSingleNodeAttribute("Position")]
        public int ItemPosition
        {
            get{ return _position;}
            set{ _position = value;}
        }
        /// <summary>
        /// Stores both arguments as given, with no null check.
        /// </summary>
        public IndPatientEdTopicInPresentationItem(String topicid, String topicdescription)
        {
            this.topicID = topicid;
            this.topicDescription = topicdescription;
        }
        /// <summary>
        /// Parameterless constructor used when building from XML, with the same "-1" and "none"
        /// defaults as the patient topic item.
        /// </summary>
        public IndPatientEdTopicInPresentationItem()
        {
            this.topicID = "-1";
            this.topicDescription = "none";
        }
        /// <summary>
        /// The setter is ignored, so the type always comes from the class.
        /// </summary>
        [XMLSingleNodeAttribute("Type")]
        public ETxPresentationItemType ItemType 
        {
            get
            {
                return ETxPresentationItemType.IndPatientEducationTopic;
            }
            set
            {

            }
        }

        /// <summary>
        /// Stored like the patient topic description, so XML input replaces the "none" default.
        /// </summary>
        [XMLSingleNodeAttribute("Desc")]
        public string Description
        {
            get
            {
                return topicDescription;
            }
            set
            {
                topicDescription = value;                
            }
        }
        #endregion
        /// <summary>
        /// Held as a string, like the patient topic id.
        /// </summary>
        [XMLSingleNodeAttribute("TopicID")]
        public string TopicID 
        {
            get { return topicID; }
            set { topicID = value;}
        }
    }

    /// <summary>
    /// A fixed item, where only the position changes. The type and description come from constants.
    /// </summary>
    [XMLDocumentAttribute("PrItem")]
    public class InsuranceBenefitItem : ITxPresentationItemBase
    {
        private int _position = 0;
        #region Interface Members
                
        [XMLSingleNodeAttribute("Position")]
        public int ItemPosition
        {
            get{ return _position;}
            set{ _position = value;}
        }

        [XMLSingleNodeAttribute("Type")]
        public ETxPresentationItemType ItemType 
        {
            get
            {
                // Always InsuranceBenefit, whatever Type node the XML holds.
                return ETxPresentationItemType.InsuranceBenefit;
            }
            set
            {

            }
        }

        [XMLSingleNodeAttribute("Desc")]
        public string Description
        {
            get
            {
                // Fixed text. The empty setter below drops any Desc read back.
                return "Insurance Benefit";
            }
            set
            {
                
            }
        }
        #endregion
    }

    /// <summary>
    /// A fixed item like InsuranceBenefitItem, reporting InformedConsent.
    /// </summary>
    [XMLDocumentAttribute("PrItem")]
    public class InformedConsentItem : ITxPresentationItemBase
    {
        private int _position = 0;
        #region Interface Members
                        
        [XMLSingleNodeAttribute("Position")]
        public int ItemPosition
        {
            get{ return _position;}
            set{ _position = value;}
        }

        [XMLSingleNodeAttribute("Type")]
        public ETxPresentationItemType ItemType 
        {
            get
            {
                return ETxPresentationItemType.InformedConsent;
            }
            set
            {

            }
        }

        [XMLSingleNodeAttribute("Desc")]
        public string Description
        {
            get
            {
                // Fixed text, so the XML always carries "Informed Consent".
                return "Informed Consent";
            }
            set
            {
                
            }
        }

        #endregion
    }

    /// <summary>
    /// A fixed item reporting ArchView, where only the position is real state.
    /// </summary>
    [XMLDocumentAttribute("PrItem")]
    public class ArchViewInPresentationItem : ITxPresentationItemBase
    {
        private int _position = 0;
        #region Interface Members
                
        [XMLSingleNodeAttribute("Position")]
        public int ItemPosition
        {
            get{ return _position;}
            set{ _position = value;}
        }

        [XMLSingleNodeAttribute("Type")]
        public ETxPresentationItemType ItemType 
        {
            get
            {
                return ETxPresentationItemType.ArchView;
            }
            set
            {

            }
        }

        [XMLSingleNodeAttribute("Desc")]
        public string Description
        {
            get
            {
                // Fixed text. A Desc read from XML has no effect.
                return "Arch View";
            }
            set
            {
                
            }
        }
        #endregion

    }

    /// <summary>
    /// A fixed item reporting ChartView, where only the position is real state.
    /// </summary>
    [XMLDocumentAttribute("PrItem")]
    public class ChartViewInPresentationItem : ITxPresentationItemBase
    {
        private int _position = 0;
        #region Interface Members

                
        [XMLSingleNodeAttribute("Position")]
        public int ItemPosition
        {
            get{ return _position;}
            set{ _position = value;}
        }

        [XMLSingleNodeAttribute("Type")]
        public ETxPresentationItemType ItemType 
        {
            get
            {
                return ETxPresentationItemType.ChartView;
            }
            set
            {

            }
        }

        [XMLSingleNodeAttribute("Desc")]
        public string Description
        {
            get
            {
                // Fixed text. The empty setter drops any Desc value.
                return "Chart View";
            }
            set
            {
                
            }
        }
        #endregion

    }

    /// <summary>
    /// A fixed item reporting ModelView, where only the position is real state.
    /// </summary>
    [XMLDocumentAttribute("PrItem")]
    public class ModelViewInPresentationItem : ITxPresentationItemBase
    {
        private int _position = 0;
        #region Interface Members
                
        [XMLSingleNodeAttribute("Position")]
        public int ItemPosition
        {
            get{ return _position;}
            set{ _position = value;}
        }

        [XMLSingleNodeAttribute("Type")]
        public ETxPresentationItemType ItemType 
        {
            get
            {
                // The empty setter below means a Type node in the XML cannot change this value.
                return ETxPresentationItemType.ModelView;
            }
            set
            {

            }
        }

        [XMLSingleNodeAttribute("Desc")]
        public string Description
        {
            get
            {
                // Fixed text, so the XML always carries "Model View".
                return "Model View";
            }
            set
            {
                
            }
        }
        #endregion

    }
}
