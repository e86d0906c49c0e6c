/*
 * Builds an XML document describing a treatment-case printout from the IGatheredData object handed
 * to the constructor. FormatData first stores what each getter of that object returns in the
 * fields below (GetDataFromInterface). FillXMLDocument then creates a TxCasePrint root and appends
 * the report info, report options, case, patient education, signed consent and snapshot sections,
 * in that order, each built by a chain of Add* helpers that all write into the inherited m_xmlDoc.
 * GetFormattedData hands that document out afterwards, and ClearMemory drops every reference. The
 * m_allProceduresAreCompleted flag ties AddProcedure to AddProcedureTotals, so procedures must be
 * written before their totals.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using Rallato.Shared.Nondb;			// for RegFuncs GetDocPath
using Rallato.Common;
using Rallato.POAssist;				// for RallatoSysCache
using Rallato.PORep;
using Rallato.Strings;

using Rallato.ReportBase ;

namespace RptTreatmentCase
{
	public class DataFormatter : FlashFormatterBase
	{
		// Member Variables
		private IGatheredData m_gatheredData;

		#region private members : Data given to us by the Hosting Application

		/// <summary>
		/// Provider, patient and report date values written under ReportInfo; a null here makes
		/// AddReportInfo throw, which FormatData catches.
		/// </summary>
		private ReportInfo					m_reportInfo;
		private ReportOptions				m_reportOptions;
		private AppearanceOptions			m_appearanceOptions;
		private ProcedureDisplayOptions		m_procedureDisplayOptions;
		/// <summary>
		/// Procedures in output order; AddAllProcedures treats adjacent entries with the same visit
		/// as one group, so the array should arrive grouped by visit.
		/// </summary>
		private ProcedureData []			m_procedureDataArray;
		/// <summary>
		/// Written out only when at least one procedure is not in the deleted chart status;
		/// otherwise AddProcedureTotals writes blanks and never reads it.
		/// </summary>
		private ProcedureTotals				m_procedureTotals;
		private TxCaseTotals				m_txCaseTotals;

		/// <summary>
		/// Both benefit objects are dereferenced unconditionally by AddInsBenefits, so each must be
		/// non-null for the case section to be built.
		/// </summary>
		private InsuranceBenefits			m_primInsuranceBenefits;
		private InsuranceBenefits			m_secInsuranceBenefits;

		private TxCaseData					m_txCaseData;

		/// <summary>
		/// Untyped list; every element is cast to PatientEducation by the foreach in
		/// AddPatientEducationReport, so any other element type throws InvalidCastException there.
		/// </summary>
		private ArrayList					m_patientEducationArray;

		/// <summary>
		/// Untyped list whose elements are cast to SignedConsent; it must be non-null, because its
		/// Count is read before the loop.
		/// </summary>
		private ArrayList					m_signedConsentArray;

		/// <summary>
		/// Unlike the two lists above, this may be null: AddSnapshotReport then leaves out the
		/// SnapshotReport element entirely.
		/// </summary>
		private Snapshot []					m_snapshotArray;

		#endregion private members : Data given to us by the Hosting Application

		/// <summary>
		/// Despite its name, this stays true only while no procedure outside the deleted chart
		/// status has been written; AddProcedure clears it and AddProcedureTotals reads it.
		/// </summary>
		private bool						m_allProceduresAreCompleted;


		/// <summary>
		/// The explicit cast throws InvalidCastException here if data does not implement
		/// IGatheredData; a null passes the cast and fails later inside FormatData instead.
		/// </summary>
		public DataFormatter( object data )
		{
			// the hosting Application is passing an object that implements our IGatheredData interface
			// store it away for use later...
			m_gatheredData = (IGatheredData) data;

			// create the xml document, we will need this as a place holder
			// even though we don't send the xml document to the outside
			// world.
			m_xmlDoc = new XmlDocument();
			// Starts true so that an empty procedure array, or one where every procedure is
			// deleted, yields blank procedure totals.
			m_allProceduresAreCompleted = true;
		}

		/// <summary>
		/// Releases every reference taken from the hosting data and restores the flag to its
		/// starting value. The flag is not reset anywhere else, so a second FormatData without this
		/// call would start with whatever the previous run left.
		/// </summary>
		public void ClearMemory()
		{
			m_gatheredData = null;
			
			m_reportInfo = null;
			m_reportOptions = null;
			m_appearanceOptions = null;
			m_procedureDisplayOptions = null;
			m_procedureDataArray = null;
			m_procedureTotals = null;
			m_txCaseTotals = null;
			m_primInsuranceBenefits = null;
			m_secInsuranceBenefits = null;
			m_txCaseData = null;
			m_patientEducationArray = null;
			m_signedConsentArray = null;
			m_snapshotArray = null;

			m_allProceduresAreCompleted = true;

			// Lets the base class release its own state, including whatever it holds for the XML
			// document.
			ClearBaseMemory();
		}

		/// <summary>
		/// Returns the document as FormatData left it: filled on success, possibly partly filled if
		/// FormatData caught an exception part way through.
		/// </summary>
		public XmlDocument GetFormattedData()
		{
            return m_xmlDoc;
		}

		/// <summary>
		/// Returns an EReportStatus boxed as object: completed only when both steps finish,
		/// invalidData when either throws. Exceptions are written to the console and go no further,
		/// so a null section or a second root element surfaces only as that status.
		/// </summary>
		public object FormatData()
		{
            EReportStatus rptUpdateResult = EReportStatus.invalidData;

			try
			{
                // send data to xml document
                GetDataFromInterface();
                FillXMLDocument();
                
                // tell the caller that we have completed successfully.
                rptUpdateResult = EReportStatus.completed;
			}
			catch(Exception ex)
			{
                System.Console.WriteLine(ex.Message);
			}

			return rptUpdateResult;
		}


		/// <summary>
		/// Reads the option straight from the hosting object rather than from m_reportOptions, so
		/// it gives the right answer before FormatData runs and after ClearMemory. It is false when
		/// the hosting object or its options are null.
		/// </summary>
		public bool PreviewReport
		{
			get
			{
				bool retVal = false;
			
				if ( m_gatheredData != null && 
					m_gatheredData.GetReportOptions() != null )
				{
					// Calls GetReportOptions a second time after the null check, so it relies on
					// the getter returning the same non-null options on consecutive calls.
					retVal = m_gatheredData.GetReportOptions().printPreview;
				}

				return retVal;
			}

		}
		
		// get the data that is stored in the hosting interface
		private void GetDataFromInterface()
		{
			// Stores references exactly as returned; nothing is checked for null here, so a
			// missing section only fails once the matching Add* method dereferences it.
			m_reportInfo				= m_gatheredData.GetReportInfo();
			m_reportOptions				= m_gatheredData.GetReportOptions();
			m_appearanceOptions			= m_gatheredData.GetAppearanceOptions();
			m_procedureDisplayOptions	= m_gatheredData.GetProcedureDisplayOptions();
			m_procedureDataArray		= m_gatheredData.GetProcedureDataArray();
			m_procedureTotals			= m_gatheredData.GetProcedureTotals();
			m_txCaseTotals				= m_gatheredData.GetTxCaseTotals();
			m_primInsuranceBenefits		= m_gatheredData.GetPrimInsuranceBenefits();
			m_secInsuranceBenefits		= m_gatheredData.GetSecInsuranceBenefits();
			m_txCaseData				= m_gatheredData.GetTxCaseData();
			m_patientEducationArray		= m_gatheredData.GetPatientEducationArray();
			m_signedConsentArray		= m_gatheredData.GetSignedConsentArray();
			m_snapshotArray				= m_gatheredData.GetSnapshotArray();
		}

		// create the Xml document that we will send to Flash based
		// upon the data that is stored within various IGathered interface classes 
		// that we retrieved calling GetDataFromInterface.
		private void FillXMLDocument()
		{
			// create the root node for the xml document...
			XmlElement rootNode = CreateRootNode();

			// each function below adds another top level child item to the root node...
			AddReportInfo( rootNode );
			// The order of these calls fixes the order of the root's child elements in the output.
			AddReportOptions( rootNode );
			// Must follow AddReportOptions, because AddProcedure reads
			// m_reportOptions.printSubtotals while the case section is being built.
			AddTxCaseReport( rootNode );
			AddPatientEducationReport( rootNode );
			AddSignedConsentReport( rootNode );
			AddSnapshotReport( rootNode );
		}
		
		// create the root node that contains the XmlDeclaration as well as sets the
		// name space and includes the default name space.
		private XmlElement CreateRootNode()
		{
			// The declaration is created detached and inserted explicitly below, ahead of the
			// root, so that it comes first in the document.
			XmlDeclaration newXmlDec = m_xmlDoc.CreateXmlDeclaration("1.0" , "utf-8" , null );

			// Created without a namespace URI, so the xmlns value set next is an ordinary
			// attribute in the DOM and does not change the namespace of this element or of any
			// child created with CreateElement(name).
			XmlElement rootNode = m_xmlDoc.CreateElement( "TxCasePrint" );
			rootNode.SetAttribute( "xmlns" , "www.pelnero.com" );

			// On an empty document DocumentElement is null, and InsertBefore with a null reference
			// node appends, placing the declaration first. The document must be empty: an
			// XmlDocument already holding a declaration or root element throws on these inserts.
			m_xmlDoc.InsertBefore(newXmlDec, m_xmlDoc.DocumentElement);
			m_xmlDoc.AppendChild( rootNode );

			return rootNode;
		}

		// create the report info node, and populate it....
		private void AddReportInfo( XmlElement rootNode )
		{
			// create the element and add the two children( provider, patient )
			// elements to it.
			XmlElement reportInfo = m_xmlDoc.CreateElement( "ReportInfo" );

			// Provider goes in before Patient, and both go before ReportDate, fixing the child
			// order of ReportInfo.
			this.AddProviderInfo( reportInfo );
			this.AddPatientInfo( reportInfo );

			// add the report date to the report.....
			AddNode( reportInfo , "ReportDate" , Utilities.GetDateString(m_reportInfo.reportDate));

			// add the copyright to the report...
			AddNode( reportInfo , "Copyright" , StringMgr.RallatoGetString( "Copyright", "©1987-2007 Henry Cyterio, Inc."));

			// add the regional settings to the xml document
			string strRegionalSettings = "USA";

			// switch depending on the current business region
			switch (RallatoSysCache.Practice.BusinessRegion)
			{
				// Any region not listed here keeps the "USA" default set above, so only Canada and
				// Australia change the value.
				case EBusinessRuleRegion.ERR_CAN:
					strRegionalSettings = "Canada";
				break;
				case EBusinessRuleRegion.ERR_USA:
					strRegionalSettings = "USA";
				break;
				case EBusinessRuleRegion.ERR_AUS:
					strRegionalSettings = "Australia";
				break;
			}
			AddNode(reportInfo , "RegionalSettings" , strRegionalSettings );

			// add this node to the parent...
			rootNode.AppendChild(reportInfo);
		}

		// add the report options node....
		private void AddReportOptions( XmlElement parentElement )
		{
			// Children of ReportOptions come out in this order: PrintOptions (which itself holds
			// AppearanceOptions), CaseProcedureOptions, PatientPrivacy, then PrintPreview.
			XmlElement reportOptions = m_xmlDoc.CreateElement( "ReportOptions" );
			this.AddPrintOptions( reportOptions );
			this.AddCaseProcedureOptions( reportOptions );
			this.AddPatientPrivacy( reportOptions );
			// This is the cached copy from GetDataFromInterface, not the live value that
			// PreviewReport reads.
			AddNode( reportOptions , "PrintPreview" , GetTrueFalseString(m_reportOptions.printPreview));
			parentElement.AppendChild( reportOptions );
		}
		
		// add the tx case report node...
		private void AddTxCaseReport( XmlElement parentElement )
		{
			// Procedures are added first because AddProcedure clears m_allProceduresAreCompleted,
			// and AddProcedureTotals on the next line decides blank or real totals from that flag.
			XmlElement txCaseReport = m_xmlDoc.CreateElement( "TxCaseReport" );
			this.AddAllProcedures( txCaseReport );
			this.AddProcedureTotals( txCaseReport );
			this.AddCaseTotals( txCaseReport );
			// Throws if either benefits object is null, and everything after this call is then
			// left out of the document.
			this.AddDentalInsurance( txCaseReport );
			AddNode( txCaseReport , "AlternateCases" , m_txCaseData.AlternateCases );
			AddNode( txCaseReport , "CaseName" , m_txCaseData.CaseName );
			// The last argument is passed as false here and for the consent text, but as true for
			// patient education text.
			AddParagraphNode( txCaseReport , "CaseNote" , m_txCaseData.CaseNote , false );
			AddNode( txCaseReport , "Priority" , m_txCaseData.Priority );
			AddNode( txCaseReport , "ChartImage" , m_txCaseData.TeethImage );
			parentElement.AppendChild( txCaseReport );
		}

		// add the patient education node...
		private void AddPatientEducationReport( XmlElement parentElement )
		{
			XmlElement patEdReport = m_xmlDoc.CreateElement( "PatientEducationReport" );
			// Count is read before the loop, so a null list throws here instead of producing an
			// empty element.
			patEdReport.SetAttribute( "RecCount" , m_patientEducationArray.Count.ToString() );
			foreach( PatientEducation patEd in m_patientEducationArray )
			{
				this.AddPatientEducation( patEdReport , patEd );
			}
			parentElement.AppendChild( patEdReport );
		}

		// add the signed consent node...
		private void AddSignedConsentReport( XmlElement parentElement )
		{
			// The variable name is reused from the education section; the element written is
			// SignedConsentReport, with one SignedConsent child per list entry.
			XmlElement patEdReport = m_xmlDoc.CreateElement( "SignedConsentReport" );
			patEdReport.SetAttribute( "RecCount" , m_signedConsentArray.Count.ToString() );
			foreach( SignedConsent consent in m_signedConsentArray )
			{
				this.AddSignedConsent( patEdReport , consent );
			}
			parentElement.AppendChild( patEdReport );
		}

		// add the snapshot image report....
		private void AddSnapshotReport( XmlElement parentElement )
		{
			// A null snapshot array removes the whole section, whereas an empty array still writes
			// SnapshotReport with RecCount 0 and no children.
			if( this.m_snapshotArray != null )
			{
				XmlElement snapShotReport = m_xmlDoc.CreateElement( "SnapshotReport" );
				snapShotReport.SetAttribute( "RecCount" , m_snapshotArray.Length.ToString() );
				foreach( Snapshot image in m_snapshotArray )
				{
					this.AddSnapshot( snapShotReport , image );
				}
				parentElement.AppendChild( snapShotReport );
			}
		}

		/// <summary>
		/// Writes one SnapshotImage element holding only the image path, passed through as given.
		/// </summary>
		private void AddSnapshot( XmlElement parentElement , Snapshot snapshotImage )
		{
			XmlElement snapshotReport = m_xmlDoc.CreateElement( "SnapshotImage" );
			AddNode( snapshotReport , "SnapshotPath" , snapshotImage.snapshotPath );
			parentElement.AppendChild( snapshotReport );
		}

		/// <summary>
		/// Both dates are formatted by Utilities.GetDateString; names and signature paths are
		/// written as given.
		/// </summary>
		private void AddSignedConsent( XmlElement parentElement , SignedConsent consent )
		{
			XmlElement patEdReport = m_xmlDoc.CreateElement( "SignedConsent" );
			AddParagraphNode( patEdReport , "consentText" , consent.consentText , false );
			AddNode( patEdReport , "patDate" , Utilities.GetDateString(consent.patDate));
			AddNode( patEdReport , "patientName" , consent.patientName );
			AddNode( patEdReport , "patSignaturePath" , consent.patSignaturePath );
			AddNode( patEdReport , "provDate" , Utilities.GetDateString(consent.provDate));
			AddNode( patEdReport , "provName" , consent.provName );
			AddNode( patEdReport , "provSignaturePath" , consent.provSignaturePath );
			AddNode( patEdReport , "reportTitle" , consent.reportTitle );
			parentElement.AppendChild( patEdReport );
		}
		
		// add the patient education node...
		private void AddPatientEducation( XmlElement parentElement , PatientEducation patEd )
		{
			// The element is named PatEducationData; the text itself goes through AddParagraphNode
			// with true as its last argument, while the image and text paths are written as given.
			XmlElement patient = m_xmlDoc.CreateElement( "PatEducationData" );
			string s;
			s = patEd.patEdImagePath;
			AddNode( patient , "PatEdImagePath" , s );
			AddParagraphNode( patient , "PatEdText" , patEd.patEdText , true );
			s = patEd.patEdTextPath;
			AddNode( patient , "PatEdTextPath" , s );
			AddNode( patient , "PatEdTopicTitle" , patEd.patEdTopicTitle );
			parentElement.AppendChild( patient );
		}

		// add the dental insurance element to the supplied root node...
		private void AddDentalInsurance( XmlElement parentElement )
		{
			// Primary benefits come before secondary in the output; each gets the same set of
			// child elements from AddInsBenefits.
			XmlElement dentInsurance = m_xmlDoc.CreateElement( "DentalInsurance" );
			this.AddInsBenefits( "PrimaryBenefits" , dentInsurance , this.m_primInsuranceBenefits );
			this.AddInsBenefits( "SecondaryBenefits" , dentInsurance , this.m_secInsuranceBenefits );
			parentElement.AppendChild( dentInsurance );
		}

		// add a single data point to the supplied ins benefit node....
		private void AddInsBenefits( string NodeName , XmlElement parentElement , InsuranceBenefits insBenefits )
		{
			// The same field list is written for primary and secondary coverage, distinguished
			// only by the element name passed in. Money values go through GetMoneyString, and the
			// expiry date is formatted and then also passed through FlashString.
			XmlElement patient = m_xmlDoc.CreateElement( NodeName );
			AddNode( patient , "AnnualPlanBenefits" , Utilities.GetMoneyString(insBenefits.annualPlanBenefits));
			AddNode( patient , "BenefitsExpire" , Utilities.FlashString(Utilities.GetDateString(insBenefits.benefitsExpire)));
			AddNode( patient , "EstBenefitsRemaining" , Utilities.GetMoneyString(insBenefits.estBenefitsRemaining));
			AddNode( patient , "FamAnnualBenefits" , Utilities.GetMoneyString(insBenefits.famAnnualBenefits));
			AddNode( patient , "FamEstBenefitsRemaining" , Utilities.GetMoneyString(insBenefits.famEstBenefitsRemaining));
			AddNode( patient , "FamOwedYTD_Other" , Utilities.GetMoneyString(insBenefits.famOwedYTD_Other));
			AddNode( patient , "FamOwedYTD_Preventive" , Utilities.GetMoneyString(insBenefits.famOwedYTD_Preventive));
			AddNode( patient , "FamOwedYTD_Standard" , Utilities.GetMoneyString(insBenefits.famOwedYTD_Standard));
			AddNode( patient , "FamPaidBenefitsYTD" , Utilities.GetMoneyString(insBenefits.famPaidBenefitsYTD));
			AddNode( patient , "FamPendingInsEstYTD" , Utilities.GetMoneyString(insBenefits.famPendingInsEstYTD));
			AddNode( patient , "InsuranceName" , insBenefits.insuranceName );
			AddNode( patient , "OwedYTD_Other" , Utilities.GetMoneyString(insBenefits.owedYTD_Other));
			AddNode( patient , "OwedYTD_Preventive" , Utilities.GetMoneyString(insBenefits.owedYTD_Preventive));
			AddNode( patient , "OwedYTD_Standard" , Utilities.GetMoneyString(insBenefits.owedYTD_Standard));
			AddNode( patient , "PaidBenefitsYTD" , Utilities.GetMoneyString(insBenefits.paidBenefitsYTD));
			AddNode( patient , "PendingInsEstYTD" , Utilities.GetMoneyString(insBenefits.pendingInsEstYTD));
			parentElement.AppendChild( patient );
		}

		// add the case totals node to the parent supplied....
		private void AddCaseTotals( XmlElement parentElement )
		{
			// All money values are formatted with GetMoneyString; FinanceStatus is written as
			// given and FeeExpirationDate is formatted as a date.
			XmlElement caseTotals = m_xmlDoc.CreateElement( "CaseTotals" );
			AddNode( caseTotals , "TreatmentPlanTotal" , Utilities.GetMoneyString(m_txCaseTotals.treatmentPlanTotal));
			AddNode( caseTotals , "EstDeductApplied" , Utilities.GetMoneyString(m_txCaseTotals.estDeductApplied));
			AddNode( caseTotals , "EstInsPayment" , Utilities.GetMoneyString(m_txCaseTotals.estInsPayment));
			AddNode( caseTotals , "EstPatPortion" , Utilities.GetMoneyString(m_txCaseTotals.estPatPortion));
			AddNode( caseTotals , "FinanceStatus" , m_txCaseTotals.financeStatus );
			AddNode( caseTotals , "PatBalance" , Utilities.GetMoneyString(m_txCaseTotals.patBalance));
			AddNode( caseTotals , "FamilyBalance" , Utilities.GetMoneyString(m_txCaseTotals.familyBalance));
			AddNode( caseTotals , "FeeExpirationDate" , Utilities.GetDateString(m_txCaseTotals.feeExpirationDate));
			parentElement.AppendChild( caseTotals );
		}

		// add all of the visits / procedures
		private void AddAllProcedures( XmlElement parentElement )
		{
			// Decides for each procedure whether its visit subtotal should appear after it: true
			// when the next procedure belongs to a different visit or when this is the last
			// procedure. For visits 1,1,2 the flags are false, true, true, so each visit's
			// subtotal follows its last row.
			bool addVisitInfo = false;
			XmlElement procedures = m_xmlDoc.CreateElement( "Procedures" );
			// An empty array gives RecCount 0 and no ProcRec children, and
			// m_allProceduresAreCompleted stays true, so the totals that follow are blank.
			procedures.SetAttribute( "RecCount" , m_procedureDataArray.Length.ToString() );

			ProcedureData procedure = null;

			for( int i = 0 ; i < m_procedureDataArray.Length ; i++ )
			{
				procedure = m_procedureDataArray[i];
				// Only adjacent entries are compared, so visits 1,2,1 produce three subtotal rows
				// and not two.
				if ( i + 1 < m_procedureDataArray.Length )
				{
					if ( procedure.visit != m_procedureDataArray[ i +1 ].visit )
					{
						addVisitInfo = true;
					}
					else
					{
						addVisitInfo = false;
					}
				}
				else
				{
					// The last procedure always closes its visit group.
					addVisitInfo = true;
				}

				AddProcedure( procedures , procedure , addVisitInfo );
			}

			parentElement.AppendChild( procedures );
		}

		// add all of the procedure totals to the root node specified....
		private void AddProcedureTotals( XmlElement parentElement )
		{
			XmlElement procedureTotals = m_xmlDoc.CreateElement( "ProcedureTotals" );

			// if all procedures are completed, then there are no procedure totals...
			if( m_allProceduresAreCompleted )
			{
				// Plain empty strings are written here, while the per-procedure blanks in
				// AddProcedure go through Utilities.FlashString("").
				AddNode( procedureTotals , "ProcAmount" , "" );
				AddNode( procedureTotals , "PatPortion" , "" );
				AddNode( procedureTotals , "PrimIns" , "" );
				AddNode( procedureTotals , "SecIns" , "" );
				AddNode( procedureTotals , "FeeSched" , "" );
			}
			else
			{
				// Written only when at least one non-deleted procedure exists; m_procedureTotals
				// is not read in the other branch, so it may be null there.
				AddNode( procedureTotals , "ProcAmount" , Utilities.GetMoneyString(m_procedureTotals.ProcAmount));
				AddNode( procedureTotals , "PatPortion" , Utilities.GetMoneyString(m_procedureTotals.PatPortion));
				AddNode( procedureTotals , "PrimIns" , Utilities.GetMoneyString(m_procedureTotals.PrimIns));
				AddNode( procedureTotals , "SecIns" , Utilities.GetMoneyString(m_procedureTotals.SecIns));
				AddNode( procedureTotals , "FeeSched" , Utilities.GetMoneyString(m_procedureTotals.FeeSched));
			}

			parentElement.AppendChild( procedureTotals );
		}
		
		// add the individual procedure to the node supplied...
		private void AddProcedure( XmlElement parentElement , ProcedureData procedure , bool addVisitInfo )
		{
			// Child order of each ProcRec: date, visit, tooth, surface, code, provider,
			// description, five amounts, note, VisitTotal, CompletedProc.
			XmlElement procedureNode = m_xmlDoc.CreateElement( "ProcRec" );

			AddNode( procedureNode , "ProcDate" , Utilities.GetDateString(procedure.procDate));
			AddNode( procedureNode , "Visit" , procedure.visit.ToString() );
			AddNode( procedureNode , "Tooth" , procedure.tooth );
			AddNode( procedureNode , "Surface" , procedure.surface );
			AddNode( procedureNode , "ProcCode" , procedure.procCode );
			AddNode( procedureNode , "Provider" , procedure.provider );

			// if this procedure is completed, then we need to indent the
			// description text...
			if( procedure.completed )
			{
				// Five leading spaces offset completed procedures; the same completed flag later
				// sets CompletedProc to "*".
				AddNode( procedureNode , "Description" , "     " + procedure.description );
			}
			else
			{
				AddNode( procedureNode , "Description" , procedure.description );
			}

			// for this chart status, don't show the procedure values
			if( procedure.chartStatus == EChartStatus.ECTStatus_Deleted )
			{
				AddNode( procedureNode , "ProcAmount" , Utilities.FlashString("") );
				AddNode( procedureNode , "PatPortion" , Utilities.FlashString("") );
				AddNode( procedureNode , "PrimIns" , Utilities.FlashString("") );
				AddNode( procedureNode , "SecIns" , Utilities.FlashString("") );
				AddNode( procedureNode , "FeeSched" , Utilities.FlashString("") );
			}
			else
			{
				m_allProceduresAreCompleted = false;
				AddNode( procedureNode , "ProcAmount" , Utilities.GetMoneyString(procedure.procAmount));
				AddNode( procedureNode , "PatPortion" , Utilities.GetMoneyString(procedure.patPortion));
				AddNode( procedureNode , "PrimIns" , Utilities.GetMoneyString(procedure.primIns));
				AddNode( procedureNode , "SecIns" , Utilities.GetMoneyString(procedure.secIns));
				AddNode( procedureNode , "FeeSched" , Utilities.GetMoneyString(procedure.feeSched));
			}
			AddNode( procedureNode , "Note" , procedure.note );

			// Need to determine if we need to show the visit data
			// After all of the peer procedures, we need to show the
			// visit data based upon the report options.
			bool showData = false;

			// A subtotal is shown only at the end of a visit group and only when subtotals by
			// visit are enabled; otherwise the VisitTotal element is still written, just marked
			// not visible.
			if( addVisitInfo && m_reportOptions.printSubtotals )
			{
				showData = true;
			}

			AddVisitData( procedureNode , procedure.visitTotals , showData );

			// set our flag to indicate to Flash whether or not 
			// this row needs to have the "*" indicating this procedure is complete
			if( procedure.completed )
			{
				// A single space, not an empty value, is written for incomplete procedures.
				AddNode( procedureNode , "CompletedProc" , "*" );
			}
			else
			{
				AddNode( procedureNode , "CompletedProc" , " " );
			}

			// add this child procedure to it's parent...
			parentElement.AppendChild( procedureNode );
		}

		// add a new visit totals node for each procedure
		private void AddVisitData( XmlElement parentElement , VisitTotals visitTotals , bool addVisitInfo )
		{
			// Always emits a VisitTotal element so that every ProcRec has the same shape; the
			// visible attribute tells the consumer whether to draw it.
			XmlElement node = m_xmlDoc.CreateElement( "VisitTotal" );
			node.SetAttribute( "visible" , GetTrueFalseString( addVisitInfo ) );

			// visitTotals is read only when the subtotal is shown, so it may be null for rows that
			// are not the end of a shown visit group.
			if( addVisitInfo )
			{
				// add all of the data totals....
				AddNode( node , "ProcAmount" , Utilities.GetMoneyString(visitTotals.ProcAmount));
				AddNode( node , "PatPortion" , Utilities.GetMoneyString(visitTotals.PatPortion));
				AddNode( node , "PrimIns" , Utilities.GetMoneyString(visitTotals.PrimIns));
				AddNode( node , "SecIns" , Utilities.GetMoneyString(visitTotals.SecIns));
				AddNode( node , "FeeSched" , Utilities.GetMoneyString(visitTotals.FeeSchedule));
			}

			parentElement.AppendChild( node );
		}

		/// <summary>
		/// The subtotal option written here is the same flag that AddProcedure checks when deciding
		/// which visit subtotals are visible.
		/// </summary>
		private void AddCaseProcedureOptions( XmlElement parentElement )
		{
			XmlElement procedureOptions = m_xmlDoc.CreateElement( "CaseProcedureOptions" );
			AddNode( procedureOptions , "PrintSubtotalsByVisit" , GetTrueFalseString(m_reportOptions.printSubtotals));
			AddNode( procedureOptions , "ShowProcNotes" , GetTrueFalseString(m_reportOptions.showProcNotes));
			AddNode( procedureOptions , "FeeScheduleName" , m_procedureDisplayOptions.feeScheduleName );
			this.AddVisibleColumns( procedureOptions );
			parentElement.AppendChild( procedureOptions );
		}

		/// <summary>
		/// One true/false node per column. The element names do not all match the option names: Fee
		/// comes from showProcAmount, PrimInsPortion and SecInsPortion from the insurance portion
		/// flags.
		/// </summary>
		private void AddVisibleColumns( XmlElement parentElement )
		{ 
			XmlElement visibleColumns = m_xmlDoc.CreateElement( "VisibleColumns" );
			AddNode( visibleColumns , "Date" , GetTrueFalseString( m_procedureDisplayOptions.showDate ) );
			AddNode( visibleColumns , "Visit" , GetTrueFalseString( m_procedureDisplayOptions.showVisit ) );
			AddNode( visibleColumns , "Tooth" , GetTrueFalseString( m_procedureDisplayOptions.showTooth ) );
			AddNode( visibleColumns , "Surface" , GetTrueFalseString( m_procedureDisplayOptions.showSurface ) );			
			AddNode( visibleColumns , "ProcCode" , GetTrueFalseString( m_procedureDisplayOptions.showProcCode ) );			
			AddNode( visibleColumns , "Provider" , GetTrueFalseString( m_procedureDisplayOptions.showProvider ) );									
			AddNode( visibleColumns , "Description" , GetTrueFalseString( m_procedureDisplayOptions.showDescription ) );						
			AddNode( visibleColumns , "Fee" , GetTrueFalseString( m_procedureDisplayOptions.showProcAmount ) );						
			AddNode( visibleColumns , "PatPortion" , GetTrueFalseString( m_procedureDisplayOptions.showPatPortion ) );						
			AddNode( visibleColumns , "PrimInsPortion" , GetTrueFalseString( m_procedureDisplayOptions.showPrimInsPortion ) );									
			AddNode( visibleColumns , "SecInsPortion" , GetTrueFalseString( m_procedureDisplayOptions.showSecInsPortion ) );									
			AddNode( visibleColumns , "FeeSchedule" , GetTrueFalseString( m_procedureDisplayOptions.showFeeSchedule ) );
			parentElement.AppendChild( visibleColumns );
		}

		/// <summary>
		/// These flags are written here only; the patient's SSN, chart number and birthdate are
		/// still written in full under ReportInfo, each with a Show attribute of "True".
		/// </summary>
		private void AddPatientPrivacy( XmlElement parentElement )
		{
			XmlElement patientPrivacy = m_xmlDoc.CreateElement( "PatientPrivacy" );
			AddNode( patientPrivacy , "ShowSSNum" , GetTrueFalseString(m_reportOptions.showSSNum));
			AddNode( patientPrivacy , "ShowChartNum" , GetTrueFalseString(m_reportOptions.showChartNum));
			AddNode( patientPrivacy , "ShowBirthday" , GetTrueFalseString(m_reportOptions.showBirthday));
			parentElement.AppendChild( patientPrivacy );
		}

		/// <summary>
		/// AppearanceOptions is nested inside PrintOptions between ShowSnapshots and
		/// ShowDentInsBenefits, so its position in the output depends on this call order.
		/// </summary>
		private void AddPrintOptions( XmlElement parentElement )
		{
			XmlElement printOptions = m_xmlDoc.CreateElement( "PrintOptions" );
			AddNode( printOptions , "ShowFinanceStatus" , GetTrueFalseString(m_reportOptions.showFinanceStatus));
			AddNode( printOptions , "ShowPatientBalance" , GetTrueFalseString(m_reportOptions.showPatBalance));
			AddNode( printOptions , "ShowFamilyBalance" , GetTrueFalseString(m_reportOptions.showFamilyBalance));
			AddNode( printOptions , "ShowFamInsBenefits" , GetTrueFalseString(m_reportOptions.showFamilyBenefits));
			AddNode( printOptions , "ShowTreatmentCaseNote" , GetTrueFalseString(m_reportOptions.showCaseNote));
			AddNode( printOptions , "ShowPatEducation" , GetTrueFalseString(m_reportOptions.showPatEd));
			AddNode( printOptions , "ShowSignedConsent" , GetTrueFalseString(m_reportOptions.showSignedConsent));
			AddNode( printOptions , "ShowSnapshots" , GetTrueFalseString(m_reportOptions.showSnapshots));
			AddAppearanceOptions( printOptions );
			AddNode( printOptions , "ShowDentInsBenefits" , GetTrueFalseString(m_reportOptions.showDentalInsBenefits));
			AddNode( printOptions , "ShowInsEstimates" , GetTrueFalseString(m_reportOptions.showInsEstimates));
			AddNode( printOptions , "ShowGraphicChart" , GetTrueFalseString(m_reportOptions.showGraphicChart));
			AddNode( printOptions , "ShowTxPlanTotal" , GetTrueFalseString(m_reportOptions.ShowTxPlanTotal));
			AddNode( printOptions , "ShowFeeExpirationDate" , GetTrueFalseString(m_reportOptions.ShowFeeExpirationDate));
			parentElement.AppendChild( printOptions );
		}

		// add the appearance options to the parent node specified...
		private void AddAppearanceOptions( XmlElement parentElement )
		{
			// create the appearance options node...
			XmlElement appearOptions = m_xmlDoc.CreateElement( "AppearanceOptions" );
			// Margins are written with ToString and use no special formatting.
			AddNode( appearOptions , "TopMargin" , m_appearanceOptions.topMargin.ToString() );
			AddNode( appearOptions , "BottomMargin" , m_appearanceOptions.bottomMargin.ToString() );
			AddNode( appearOptions , "UseCoverPage" , GetTrueFalseString(m_appearanceOptions.useCoverPage));
			
			Color headerColor;
			Color headerFontColor;
			Color subHeaderColor;
			Color subHeaderFontColor;
			Color columnHeaderColor;
			Color columnHeaderFontColor;

			// Out arguments bind by position, so the local columnHeaderColor receives the method's
			// subHeaderColor parameter and the local subHeaderColor receives its columnHeaderColor
			// parameter. For Classic, HeaderColor2 is therefore (161,161,161) and SubHeaderColor
			// is (195,131,131).
			this.GetReportColors( m_appearanceOptions.ReportStyle , out headerColor , 
												out headerFontColor , 
												out columnHeaderColor , 
												out subHeaderFontColor , 
												out subHeaderColor ,
												out columnHeaderFontColor );
			// Header and column header font colors come out under their own names below, while
			// FontColor carries the sub-header font color.
			AddNode( appearOptions , "HeaderColor1" , GetColorXMLString( headerColor ) );
			AddNode( appearOptions , "HeaderColor2" , GetColorXMLString( columnHeaderColor ) );
			AddNode( appearOptions , "SubHeaderColor" , GetColorXMLString( subHeaderColor ) );
			AddNode( appearOptions , "FontColor" , GetColorXMLString( subHeaderFontColor ) );
			AddNode( appearOptions , "HeaderFontColor" , GetColorXMLString( headerFontColor ) );
			AddNode( appearOptions , "LogoImageFileName" , m_appearanceOptions.logoImageFileName );

			// now copy any images needed by TxCase to our tmp directory....
			string sourcePath = RegFuncs.GetDocPath();
			// All four images are copied on every run regardless of the chosen style or whether a
			// cover page is used.
			Utilities.CopyFileToFlashTempPath (sourcePath + "TxCaseCover.png" , "TxCaseCover.png" );
			Utilities.CopyFileToFlashTempPath (sourcePath + "TxCaseHeader1.png" , "TxCaseHeader1.png" );
			Utilities.CopyFileToFlashTempPath (sourcePath + "TxCaseHeader2.png" , "TxCaseHeader2.png" );
			Utilities.CopyFileToFlashTempPath (sourcePath + "TxCaseHeader3.png" , "TxCaseHeader3.png" );

			// The XML gets full temp-directory paths built here, not the paths returned by any
			// copy call, so these paths are written even if a copy did not produce the file.
			string	destPath = Utilities.GetTmpPath() + "\\";

			string sFile = destPath + "TxCaseCover.png";
			AddNode( appearOptions , "ReportCover" , sFile );

			sFile = destPath + "TxCaseHeader1.png";
			AddNode( appearOptions , "ReportHeaderImage1" , sFile );

			sFile = destPath + "TxCaseHeader2.png";
			AddNode( appearOptions , "ReportHeaderImage2" , sFile );

			sFile = destPath + "TxCaseHeader3.png";
			AddNode( appearOptions , "ReportHeaderImage3" , sFile );

			// The style enum is written by name via ToString, next to the colors derived from it.
			AddNode( appearOptions , "ReportStyle" , m_appearanceOptions.ReportStyle.ToString() );

			AddNode( appearOptions , "ColumnHeaderFontColor" , GetColorXMLString( columnHeaderFontColor ) );
			
			parentElement.AppendChild( appearOptions );
		}

		// set the various colors based upon the report style from appearance options....
		// NOTE: I really don't need both background colors, but for future releases that may
		// make sense.  Also, some of the font's for report styles won't vary except for the Simple
		// report style, which are all black, so that could be overriden later.
		private void GetReportColors( ETxReportStyle reportStyle ,out  Color headerColor , 
													out Color headerFontColor , 
													out Color subHeaderColor , 
													out Color subHeaderFontColor , 
													out Color columnHeaderColor , out Color columnHeaderFontColor )
		{
			// These defaults remain when reportStyle matches none of the cases below.
			headerColor				= Color.White;
			headerFontColor			= Color.Black;
			subHeaderColor			= Color.White;
			subHeaderFontColor		= Color.Black;
			columnHeaderColor		= Color.DarkGray;
			columnHeaderFontColor	= Color.White;
			switch( reportStyle )
			{
				case ETxReportStyle.Classic:
				{
					// Color.FromArgb over ToArgb keeps the same ARGB value, and Color.FromArgb(r,
					// g, b) sets alpha to 255; the result is never a named color, even for the
					// Black and White cases.
					headerColor				= Color.FromArgb( System.Drawing.Color.FromArgb( 171 , 73 , 72 ).ToArgb() );
					headerFontColor			= Color.FromArgb( System.Drawing.Color.Black.ToArgb() );
					subHeaderColor			= Color.FromArgb( System.Drawing.Color.FromArgb( 161 , 161 , 161 ).ToArgb() );
					subHeaderFontColor		= Color.FromArgb( System.Drawing.Color.Black.ToArgb() );
					columnHeaderColor		= Color.FromArgb( System.Drawing.Color.FromArgb( 195 , 131 , 131 ).ToArgb() );
					columnHeaderFontColor	= Color.FromArgb( System.Drawing.Color.White.ToArgb() );
					break;
				}

				// Contemporary, Elegant and Modern all use (41,188,232) for the column header;
				// they differ in header and sub-header colors and in font colors.
				case ETxReportStyle.Contemporary:
				{
					headerColor				= Color.FromArgb( System.Drawing.Color.FromArgb( 25 , 66 , 96  ).ToArgb() );
					headerFontColor			= Color.FromArgb( System.Drawing.Color.White.ToArgb() );
					subHeaderColor			= Color.FromArgb( System.Drawing.Color.FromArgb( 153 , 153 , 153 ).ToArgb() );
					subHeaderFontColor		= Color.FromArgb( System.Drawing.Color.White.ToArgb() );
					columnHeaderColor		= Color.FromArgb( System.Drawing.Color.FromArgb( 41 , 188 , 232 ).ToArgb() );
					columnHeaderFontColor	= Color.FromArgb( System.Drawing.Color.White.ToArgb() );
					break;
				}

				case ETxReportStyle.Elegant:
				{
					headerColor				= Color.FromArgb( System.Drawing.Color.FromArgb( 178 , 208 , 180 ).ToArgb() );
					headerFontColor			= Color.FromArgb( System.Drawing.Color.Black.ToArgb() );
					subHeaderColor			= Color.FromArgb( System.Drawing.Color.FromArgb( 209 , 226 , 234 ).ToArgb() );
					subHeaderFontColor		= Color.FromArgb( System.Drawing.Color.Black.ToArgb() );
					columnHeaderColor		= Color.FromArgb( System.Drawing.Color.FromArgb( 41 , 188 , 232 ).ToArgb() );
					columnHeaderFontColor	= Color.FromArgb( System.Drawing.Color.White.ToArgb() );
					break;
				}

				case ETxReportStyle.Modern:
				{
					headerColor				= Color.FromArgb( System.Drawing.Color.FromArgb( 243 , 248 , 251 ).ToArgb() );
					headerFontColor			= Color.FromArgb( System.Drawing.Color.Black.ToArgb() );
					subHeaderColor			= Color.FromArgb( System.Drawing.Color.FromArgb( 245 , 224 , 71  ).ToArgb() );
					subHeaderFontColor		= Color.FromArgb( System.Drawing.Color.Black.ToArgb() );
					columnHeaderColor       = Color.FromArgb( System.Drawing.Color.FromArgb( 41 , 188 , 232 ).ToArgb() );
					columnHeaderFontColor	= Color.FromArgb( System.Drawing.Color.White.ToArgb() );
					break;
				}
				
				case ETxReportStyle.Retro:
				{
					headerColor				= Color.FromArgb( System.Drawing.Color.FromArgb( 242 , 166 , 31 ).ToArgb() );
					headerFontColor			= Color.FromArgb( System.Drawing.Color.Black.ToArgb() );
					subHeaderColor			= Color.FromArgb( System.Drawing.Color.FromArgb( 239 , 126 , 34 ).ToArgb() );
					subHeaderFontColor		= Color.FromArgb( System.Drawing.Color.White.ToArgb() );
					columnHeaderColor		= Color.FromArgb( System.Drawing.Color.FromArgb( 24 , 153 , 208 ).ToArgb() );
					columnHeaderFontColor	= Color.FromArgb( System.Drawing.Color.White.ToArgb() );
					break;
				}
				// Simple has white backgrounds and black text everywhere, including the column
				// header, unlike the default branch, which uses dark gray with white text there.
				case ETxReportStyle.Simple:
				{
					headerColor				= Color.FromArgb( System.Drawing.Color.White.ToArgb() );
					headerFontColor			= Color.FromArgb( System.Drawing.Color.Black.ToArgb() );
					subHeaderColor			= Color.FromArgb( System.Drawing.Color.White.ToArgb() );
					subHeaderFontColor		= Color.FromArgb( System.Drawing.Color.Black.ToArgb() );
					columnHeaderColor		= Color.FromArgb( System.Drawing.Color.White.ToArgb() );
					columnHeaderFontColor	= Color.FromArgb( System.Drawing.Color.Black.ToArgb() );
					break;
				}
			}
		}

		// add the provider information node to the given parent...
		private void AddProviderInfo( XmlElement parentElement )
		{
			// create the provider element & add the children...
			XmlElement provider = m_xmlDoc.CreateElement( "Provider" );
			// Child order: Name, Phone, the nested address element, EMailAddress, WebAddress.
			AddNode( provider , "Name" , m_reportInfo.provName );
			AddNode( provider , "Phone" , m_reportInfo.provPhone );
			// The address goes into an element that is also named Provider, nested inside this
			// Provider element.
			AddAddress( provider ,  m_reportInfo.provAddress1 , 
									m_reportInfo.provAddress2 , 
									m_reportInfo.provCity , 
									m_reportInfo.provState ,
									m_reportInfo.provZip );
			AddNode( provider , "EMailAddress" , m_reportInfo.provEMailAddress );
			AddNode( provider , "WebAddress" , m_reportInfo.provWebAddress );

			parentElement.AppendChild( provider );
		}

		// add the address information node to the parent specified....
		private void AddAddress( XmlElement parentElement , string line1 , string line2 , string city , string state , string zip )
		{
			// create the provider address element & add the children...
			XmlElement provider = m_xmlDoc.CreateElement( "Provider" );
			AddNode( provider , "Line1" , line1 );
			AddNode( provider , "Line2" , line2 );
			AddNode( provider , "City" , city );
			AddNode( provider , "State" , state );
			AddNode( provider , "Zip" , zip );

			parentElement.AppendChild( provider );
		}

		// add the patient information node to the given parent...
		private void AddPatientInfo( XmlElement parentElement )
		{
			// create the patient element & add the children...
			XmlElement patient = m_xmlDoc.CreateElement( "Patient" );
			AddNode( patient , "Name" , m_reportInfo.patName );
			// The Show attribute is always the literal "True" here; the privacy choices are
			// written separately under ReportOptions/PatientPrivacy and are not applied to these
			// values.
			AddNodeAndAttribute( patient , "Birthdate" , Utilities.FlashString(m_reportInfo.patBirthdate) , "Show" , "True" );
			AddNodeAndAttribute( patient , "ChartNum" , Utilities.FlashString(m_reportInfo.patChartNum) , "Show" , "True" );
			AddNodeAndAttribute( patient , "SSN" , Utilities.FlashString(m_reportInfo.patSSN) , "Show" , "True" );
			parentElement.AppendChild( patient );
		}
	}
}
