/*
 * Maps rows of PQ_Question_dat, each holding a unique generated key, a question id, a version
 * number and date, a type code and an XML text column. The question text and default response are
 * not columns of their own. They are parsed lazily out of the XML on first read and written back
 * into it on every set, with m_parsedQuestionInfo tracking whether the two fields reflect the
 * stored XML. Save gives a first version a QuestionID equal to its own generated key. The class
 * also supplies grid metadata and a type-name lookup for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Rallato.Persist.Core;
using Rallato.Persist;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using Rallato.Common;

namespace Rallato.PORep.Questionaire
{
    [TableMapping("PQ_Question_dat")]
    [DefineFilter("LoadByQuestionId", "QuestionId = ?", "@questionId")]
    public class QQuestionRecord : Persistent, IMetaDataCollection 
    {
        #region QQuestionRecord Constructors

        public QQuestionRecord() { }

        public QQuestionRecord(int questionUniqueID)
        {
            Load(questionUniqueID);
        }
        #endregion QQuestionRecord Constructors

        #region Local Member Data

        /// <summary>
        /// AutoNumber key for the row, whereas QuestionID below is not marked as a key.
        /// </summary>
        private int m_questionUniqueID;
        private int m_questionID;
        private int m_questionVersion;
        private DateTime m_versionDate;
        private short m_questionType;
        private string m_questionInfo;
        /// <summary>
        /// False until the XML has been parsed, and cleared whenever the XML column is assigned a
        /// different value.
        /// </summary>
        private bool m_parsedQuestionInfo;

        private DUGMetaData m_DUGMetaData;

        private string m_questionText = "";
        private string m_defaultResponseText = "";
        #endregion Member Data

        #region Local Properties

        public DUGMetaData MetaData
        {
            get
            {
                // Built on first read and kept; setting null makes the next read build it again.
                if (m_DUGMetaData == null)
                    m_DUGMetaData = (DUGMetaData)QueryMetaData(EMetaDataType.RallatoUtlraGrid);
                return m_DUGMetaData;
            }
            set { m_DUGMetaData = value; }
        }

        [ColumnMapping("QuestionUniqueID"), AutoNumber()]
        public int QuestionUniqueID
        {
            get { return m_questionUniqueID; }
            set {
                if (m_questionUniqueID != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_questionUniqueID = value;
                }
            }
        }

        [ColumnMapping("QuestionID")]
        public int QuestionID
        {
            get { return m_questionID; }
            set {
                if (m_questionID != value)
                {
                    Dirty = true;
                    m_questionID = value;
                }
            }
        }

        [ColumnMapping("QuestionVersion")]
        public int QuestionVersion
        {
            get { return m_questionVersion; }
            set {
                if (m_questionVersion != value)
                {
                    Dirty = true;
                    m_questionVersion = value;
                }
            }
        }

        [ColumnMapping("VersionDate")]
        public DateTime VersionDate
        {
            get { return m_versionDate; }
            set {
                if (m_versionDate != value)
                {
                    Dirty = true;
                    m_versionDate = value;
                }
            }
        }

        [ColumnMapping("QuestionType")]
        public short QuestionType
        {
            get { return m_questionType; }
            set {
                if (m_questionType != value)
                {
                    Dirty = true;
                    m_questionType = value;
                }
            }
        }

        [ColumnMapping("QuestionInfo")]
        public string QuestionInfo_DO_NOT_USE
        {
            get { return m_questionInfo; }
            set {
                if (m_questionInfo != value)
                {
                    Dirty = true;
                    m_questionInfo = value;

                    // Forces the next read of QuestionText or DefaultResponseText to parse the new
                    // XML.
                    m_parsedQuestionInfo = false;
                }
            }
        }

        //Parse QuestionInfo and fills in the QuestionText/DefaultResponseText members accordingly.
        private void ParseQuestionInfo()
        {
            // Null or empty XML yields two empty strings without any parsing.
            if (string.IsNullOrEmpty(m_questionInfo))
            {
                m_questionText = "";
                m_defaultResponseText = "";
            }
            else
            {
                XmlReaderSettings xmlRS = new XmlReaderSettings();
                // DTDs are refused and no resolver is set, so the reader does not fetch or expand
                // external definitions from the stored text.
                xmlRS.DtdProcessing = DtdProcessing.Prohibit;
                xmlRS.XmlResolver = null;

                XPathDocument doc = new XPathDocument(XmlReader.Create(new StringReader(m_questionInfo), xmlRS));
                XPathNavigator nav = doc.CreateNavigator();
                // The stored XML needs a Question root with both child elements, since the Value
                // of each selected node is read directly.
                m_questionText = nav.SelectSingleNode("/Question/QuestionText").Value;
                m_defaultResponseText = nav.SelectSingleNode("/Question/DefaultResponseText").Value;
            }

            // Set in both branches, so an empty column is not checked again on every read.
            m_parsedQuestionInfo = true;
        }

        //Generate a new QuestionInfo property from the QuestionText/DefaultResponseText members.
        private void GenerateQuestionInfo()
        {
            XmlWriterSettings xmlWSS = new XmlWriterSettings();
            xmlWSS.OmitXmlDeclaration = true;
            // With fragment level and no declaration, the output is just the Question element. For
            // example, text Age? and default 30 give
            // <Question><QuestionText>Age?</QuestionText><DefaultResponseText>30</DefaultResponseText></Question>,
            // and the writer escapes special characters.
            xmlWSS.ConformanceLevel = ConformanceLevel.Fragment;
            xmlWSS.CloseOutput = false;

            StringBuilder sbld = new StringBuilder();
            StringWriter strW = new StringWriter(sbld);

            XmlWriter xmlW = XmlWriter.Create(strW, xmlWSS);
            xmlW.WriteStartElement("Question");

            xmlW.WriteElementString("QuestionText", m_questionText);
            xmlW.WriteElementString("DefaultResponseText", m_defaultResponseText);

            xmlW.WriteEndElement();
            // Flush is needed because the writer is never closed, and without it buffered output
            // could be missing from the string.
            xmlW.Flush();

            // Assigns the field directly, bypassing the column setter, so m_parsedQuestionInfo
            // stays true and setting Dirty is left to the calling setter.
            m_questionInfo = strW.ToString();
        }

        
        public string QuestionText
        {
            get
            {
                if (!m_parsedQuestionInfo)
                    ParseQuestionInfo();
                return m_questionText;
            }
            // Setting this rebuilds the XML from the current default response text, which is
            // parsed from the stored XML first if it was not read yet.
            set
            {
                if (!m_parsedQuestionInfo)
                    ParseQuestionInfo();
                // Dirty is set on every assignment, even of identical text.
                Dirty = true;
                m_questionText = value;
                GenerateQuestionInfo();
            }
        }

        public string QuestionTypeText
        {
            get
            {
                // Indexes TYPE_STRINGS by the type code, so 10 gives Yes/No. Codes below 0 or
                // above 39 throw IndexOutOfRangeException.
                return TYPE_STRINGS[QuestionType];
            }
        }

        public string DefaultResponseText
        {
            get
            {
                if (!m_parsedQuestionInfo)
                    ParseQuestionInfo();
                return m_defaultResponseText;
            }
            set
            {
                // Parsing first keeps the stored question text. Otherwise the rebuilt XML would
                // carry the empty initial QuestionText.
                if (!m_parsedQuestionInfo)
                    ParseQuestionInfo();
                Dirty = true;
                m_defaultResponseText = value;
                GenerateQuestionInfo();
            }
        }

        #endregion Local Properties

        #region Local Non-Static Methods

        public bool Save()
        {
            // Check if this is the first version of the question
            bool isFirst = (QuestionID == 0);

            // Set the question ID for the new question to a random number so that
            // it can be saved.  Once we get the QuestionUniqueID, set the QuestionID
            // to be equal to it.
            if (isFirst)
                QuestionID = new Random().Next();

            // Save the question record w/ the new question ID
            if (base.Save())
            {
                // If it is the first version, we need to set the QuestionID equal to the 
                // QuestionUniqueID.
                if (isFirst)
                {
                    QuestionID = QuestionUniqueID;
                    // The result of this second write becomes the result of Save, so a failed
                    // Update returns false even though base.Save succeeded.
                    return base.Update();
                }
                return true;
            }
            else
            {
                // Restoring 0 keeps isFirst true on a retry, so the next Save draws a fresh random
                // QuestionID.
                if (isFirst)
                    QuestionID = 0;
                return false;
            }
        }

        // Method to query meta data.
        public object QueryMetaData(EMetaDataType type)
        {
            object ret = null;
            if (type == EMetaDataType.RallatoUtlraGrid)
            {
                // Each call builds a new metadata object, named by the full type name with A
                // appended. Its two columns bind to QuestionText and QuestionTypeText, so filling
                // a grid parses each row's XML.
                DUGMetaData dmd = new DUGMetaData(this.GetType().ToString()+"A");
                dmd.Add(new DUGMetaDataElement("QuestionText", "Question", EDefaultColumnState.Bind, 520, 1, 1, 0, 0, EColumnHAlign.Left));
                dmd.Add(new DUGMetaDataElement("QuestionTypeText", "Response Type", EDefaultColumnState.Bind, 180, 1, 1, 1, 0, EColumnHAlign.Left));

                ret = dmd;
            }
            // Returns null for any metadata type other than RallatoUtlraGrid.
            return ret;
        }

        #endregion Non-Static Methods

        #region Local 'Static' Methods

        public static EntityCollection LoadAll()
        {
            Manager manager = new Manager();
            Connection con = manager.CreateConnection();
            return con.GetEntities(typeof(QQuestionRecord));
        }

        public static EntityCollection LoadByQuestionId(Connection con, int QuestionId)
        {
            if (con == null)
            {
                Manager man = new Manager();
                con = man.CreateConnection();
            }
            // More than one row may share a QuestionID, hence a collection, and a null con is
            // replaced by a new connection.
            return con.GetEntities(typeof(QQuestionRecord), "LoadByQuestionId", QuestionId);
        }

        #endregion Local 'Static' Methods

        #region Local 'Static' Members

        /// <summary>
        /// The position of each entry is its type code, so there are 40 entries, 0 through 39, with
        /// blanks at 0 and at 18 to 20. Removing or reordering one shifts every later code.
        /// </summary>
        public static readonly string[] TYPE_STRINGS = 
            { " "
              , "None-Blank Line"				
              , "None-Separator"	
              , "None-Body Text"	
              , "None-Header Text"	
              , "None-Sub Header Text"	
              , "None-Condensed Text"
              , "Note" // EXPECTED RESPONSE TYPE								
              , "Short Text"		
              , "Date"	
              , "Yes/No"	
              , "Number"	
              , "Amount"	
              , "One Choice List"	
              , "Checkbox List"	
              , "Confirmation"	
              , "Signature & Date"		
              , "None-Page Break "		
                , " "
                , " "
                , " "

                , "PI-Patient Demographics, All"
                , "PI-Patient Demographics, Brief"
                , "PI-Patient Name Info"
                , "PI-Patient Address Info"
                , "PI-Patient Phone Info"
                , "PI-Medical Alerts"
                , "PI-Referral Name"

                , "PI-Spouse/Responsible Party, All"
                , "PI-Spouse/Resp Party, Brief"
                , "PI-Spouse/Resp Party Name Info"

                , "PI-Employment Info"

                , "PI-Primary Dental Insurance"
                , "PI-Primary Dental Ins, Brief"
                , "PI-Secondary Dental Insurance"
                , "PI-Secondary Dental Ins, Brief"

                , "PI-Primary Medical Insurance"
                , "PI-Primary Medical Ins, Brief"
                , "PI-Secondary Medical Insurance"
                , "PI-Secondary Medical Ins, Brief"
                
    		};

        #endregion Local 'Static' Members
    }
}
