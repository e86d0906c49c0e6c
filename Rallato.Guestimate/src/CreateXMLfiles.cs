/*
 * Writes the inputs of a benefit check to XML files. Each entity collection becomes a DataTable,
 * which is merged into one shared DataSet, written to a file named after its record type, and
 * cleared before the next. All the work happens in the constructor, so creating the object
 * performs every write in a fixed order. The insured and carrier records are single records, so
 * each is passed through the patient collection to get a DataTable.
 */
using System;
using Rallato.Persist;
using Rallato.PORep.Misc.Guestimate;
using System.Data;


namespace Rallato.Guestimate
{
	/// <summary>
	/// CreateXMLfiles writes the EntityCollections used to check benefits to XML files
	/// </summary>
	public class CreateXMLfiles
	{

		public CreateXMLfiles(
			EntityCollection a_patientCollection,
			EntityCollection a_CoverageTableCollection,
			EntityCollection a_familyClaimAndProcedureCollection,
			EntityCollection a_todaysFamilyProcedureCollection,
			EntityCollection a_gues_da2Collection,
			EntityCollection a_TxProcedureCollection,
			EntityCollection a_guesProcedureCollection,
			InsuredRecord a_insuredRec,
			InsCarrierRecord a_insuranceCarrierRec
			)
		{
			// Paths are relative to the process's current directory, so the files land in its
			// parent. The TodaysProcedures and TxProcedures subfolders must already exist there,
			// because WriteXml does not create directories.
			string xmlPath = @"..\";
			string xmlFile = "";

			Type t;

			DataSet dsXML = new DataSet("patientDS");
			dsXML.Clear();

			// Write PatRecord XML.
			DataTable patientCollection_DT = a_patientCollection.CloneToDataTable();
			dsXML.Merge(patientCollection_DT);
			t = typeof(PatRecord);
			// Type.ToString gives the namespace-qualified name, so the file name is that full name
			// plus .XML.
			xmlFile = xmlPath + t.ToString() + ".XML";
			dsXML.WriteXml(xmlFile);
			// Clear drops the rows but keeps the table, so the next file holds only its own rows.
			dsXML.Clear();

			// Write InsTab2Record XML.
			DataTable a_CoverageTableCollection_DT = a_CoverageTableCollection.CloneToDataTable();
			if (a_CoverageTableCollection_DT != null)
			{
				dsXML.Merge(a_CoverageTableCollection_DT);
				t = typeof(InsTab2Record);
				xmlFile = xmlPath + t.ToString() + ".XML";
				dsXML.WriteXml(xmlFile);
				dsXML.Clear();
			}


			//Write GuesClaimAndProcedures XML.
			DataTable familyClaimAndProcedureCollection_DT = a_familyClaimAndProcedureCollection.CloneToDataTable();
			if (familyClaimAndProcedureCollection_DT != null)
			{
				dsXML.Merge(familyClaimAndProcedureCollection_DT);
				t = typeof(GuesClaimAndProcedures);
				xmlFile = xmlPath + t.ToString() + ".XML";
				dsXML.WriteXml(xmlFile);
				dsXML.Clear();
			}

			//Write todaysProcedureCollection XML.
			DataTable todaysFamilyProcedureCollection_DT = a_todaysFamilyProcedureCollection.CloneToDataTable();
			if (todaysFamilyProcedureCollection_DT != null)
			{
				dsXML.Merge(todaysFamilyProcedureCollection_DT);
				t = typeof(GuesProcedureRecord);
				// Three collections hold GuesProcedureRecord rows. This subfolder and the
				// TxProcedures one keep their files from overwriting each other.
				xmlFile = xmlPath + "TodaysProcedures\\" + t.ToString() + ".XML";
				dsXML.WriteXml(xmlFile);
				dsXML.Clear();
			}


			//Write Gues_da2Collection XML.
			DataTable gues_da2Collection_DT = a_gues_da2Collection.CloneToDataTable();
			if (gues_da2Collection_DT != null)
			{
				dsXML.Merge(gues_da2Collection_DT);
				t = typeof(Gues_da2Record);
				xmlFile = xmlPath + t.ToString() + ".XML";
				dsXML.WriteXml(xmlFile);
				dsXML.Clear();
			}


			//Write a_TxProcedureCollection XML.
			if (a_TxProcedureCollection != null)
			{
				// Only the treatment and estimate procedure collections are checked for null. The
				// other collections are used without a check.
				DataTable txProcedureCollection_DT = a_TxProcedureCollection.CloneToDataTable();
				if (txProcedureCollection_DT != null)
				{
					dsXML.Merge(txProcedureCollection_DT);
					t = typeof(GuesProcedureRecord);
					xmlFile = xmlPath + "TxProcedures\\" + t.ToString() + ".XML";
					dsXML.WriteXml(xmlFile);
					dsXML.Clear();
				}
			}


			//Write guesProcedureCollection XML.
			if (a_guesProcedureCollection != null)
			{
				DataTable guesProcedureCollection_DT = a_guesProcedureCollection.CloneToDataTable();
				if (guesProcedureCollection_DT != null)
				{
					dsXML.Merge(guesProcedureCollection_DT);
					t = typeof(GuesProcedureRecord);
					xmlFile = xmlPath + t.ToString() + ".XML";
					dsXML.WriteXml(xmlFile);
					dsXML.Clear();
				}
			}

			// Empties the caller's patient collection and reuses it as a one-record holder, so
			// after construction it no longer holds the patients.
			a_patientCollection.Clear();
			a_patientCollection.Add(a_insuredRec);

			DataTable insuredRec_DT = a_patientCollection.CloneToDataTable();
			if (insuredRec_DT != null)
			{
				dsXML.Merge(insuredRec_DT);
				// GetType names the file by the runtime type of the record passed in, not by a
				// fixed type.
				t = a_insuredRec.GetType();
				xmlFile = xmlPath + t.ToString() + ".XML";
				dsXML.WriteXml(xmlFile);
				dsXML.Clear();
			}

			a_patientCollection.Clear();
			a_patientCollection.Add(a_insuranceCarrierRec);

			DataTable insuranceCarrierRec_DT = a_patientCollection.CloneToDataTable();
			if (insuranceCarrierRec_DT != null)
			{
				dsXML.Merge(insuranceCarrierRec_DT);
				t = a_insuranceCarrierRec.GetType();
				xmlFile = xmlPath + t.ToString() + ".XML";
				dsXML.WriteXml(xmlFile);
				dsXML.Clear();
			}



		}
	}
}
