/*
 * Converts a stored perio record into an IPerioExam: scalar header fields are copied directly, and
 * a packed byte array holds the per-tooth and per-site measurements. DecodePerioRecord copies the
 * header fields, picks a provider and then calls DecodeAllTeeth. DecodeAllTeeth runs DecodeTooth
 * for teeth 1 to 32, and each tooth reads fixed byte offsets found through ToothOffset and
 * ToothSideOffset. Values that fail validation are reset to blank or zero, and a message is added
 * to the static ErrorsToEnterInMiscNotes list. DecodeAllTeeth appends those messages to the exam's
 * miscellaneous notes and then empties the list.
 */
using System;
using System.Collections;

using Rallato.Common.Mouth;
using Rallato.Perio.Common;
using Rallato.Controls;
using Rallato.POAssist;

namespace Rallato.Perio.Database
{
	/// <summary>
	/// ToothOffset and ToothSideOffset are called unqualified and are not defined here, so they
	/// resolve through the LegacyExamDataPerioRecordInfo base type; every member below is static.
	/// </summary>
	public class RecordToExam: LegacyExamDataPerioRecordInfo
	{

		/// <summary>
		/// Fills the passed exam in place and returns that same instance; outStr is set to the exam
		/// date as a short date string when any tooth value had to be reset, and to an empty string
		/// otherwise, so a non-empty outStr signals conversion errors.
		/// </summary>
		public static IPerioExam DecodePerioRecord(IPerioRecord record, IPerioExam exam, ref string outStr)
		{
			// An exam that already has a patient id keeps it; only an id of 0 is replaced by the
			// record's.
			if (exam.PatientId == 0)	
              exam.PatientId = record.PatientId;

			exam.CaseType = record.CaseType;
			exam.History = record.History;
			exam.DateOfExam = record.Date;

            Provider prov = RallatoSysCache.Users.FindById(record.ProviderId);
			bool bInvalidProvider =  (prov == null || prov.Inactive == true);
            // The primary-provider fallback needs both conditions: the provider is unknown or
            // inactive, and the exam date is DateTime.MinValue; an inactive provider on a dated
            // exam keeps record.ProviderId.
            if (bInvalidProvider && exam.DateOfExam == DateTime.MinValue)
            {
                // Uses exam.PatientId, which was filled from the record above if it was 0.
                Patient patient = new Patient(exam.PatientId);
                // Fill up with primary provider on the patient
                exam.DentalProviderId = new ProviderID(patient.PrimaryProviderId);
			}
			else
              exam.DentalProviderId = new ProviderID(record.ProviderId);
			exam.PatientStatus.Bits = record.PatientStatus;
			exam.PerioStatus.Bits = record.PerioStatus;
			// Must be assigned before DecodeAllTeeth, which appends error lines to
			// MiscellaneousNotes; doing it afterwards would overwrite those lines.
			exam.MiscellaneousNotes = record.MiscNotes;

			bool convErrors = DecodeAllTeeth(exam, record);
			// UnpackNotes assigns PatientStatus, PerioStatus and CaseType again from the same
			// record fields, so those values are unchanged.
			UnpackNotes(exam, record);

			CopyPeriodontitisFieldsToExam (exam, record);

			// Cleared after every property assignment above, so the freshly decoded exam starts
			// out unmodified.
			exam.Dirty = false;

            if (convErrors)
				outStr = exam.DateOfExam.ToShortDateString();
			else
				outStr = string.Empty;

			return exam;

		}

		/// <summary>
		/// Packed encoding: 0 means blank, and 1 to 30 store the depth plus one, so packed 5 gives
		/// depth 4 and packed 30 gives 29; any other value is logged and treated as blank.
		/// </summary>
		private static void UnpackBlankPocketDepth(int packed, ISite site)
		{
			if(packed == 0)
			{
				site.PocketDepth = 0;
				site.PocketDepthBlank = true;
				return;
			}
			else if(packed < 1 || packed > 30)
			{
                ErrorsToEnterInMiscNotes.Add("Invalid Pocket Depth value of " + packed.ToString()
					+ " on tooth #" + GetToothNumberString((EToothPosition)(short)site.ToothPosition)
					+ ". Restored to default value of 'None'");
				site.PocketDepth = 0;
				site.PocketDepthBlank = true;
				return;
			}

			site.PocketDepth = packed - 1;
			site.PocketDepthBlank = false;
		}

		/// <summary>
		/// Packed 0 is blank and 1 to 15 map to 0 to 14. Packed 16 to 30 map to 21 minus packed, so
		/// 16 gives 5, 21 gives 0 and 30 gives -9. Negative packed values from -29 to -1 take the
		/// packed-minus-one branch, giving -30 to -2. Anything else is logged and set blank.
		/// </summary>
		private static void UnpackBlankGingivalMargin(sbyte packed, ISite site)
		{
			if(packed == 0)
			{
				site.GingivalMargin = 0;
				site.GingivalMarginBlank = true;
				return;
			}
			else if (packed < -29 || packed > 30)
			{
                ErrorsToEnterInMiscNotes.Add("Invalid Gingival Margin value of " + packed.ToString()
					+ " on tooth #" + GetToothNumberString((EToothPosition)(short)site.ToothPosition)
					+ ". Restored to default value of 'None'");
				site.GingivalMargin = 0;
				site.GingivalMarginBlank = true;
				return;
			}

			// Example: packed 25 is above 15, so (25 - 21) * -1 gives -4.
			if(packed > 15)
				site.GingivalMargin = (packed - 21) * -1;
			else
				site.GingivalMargin = packed - 1;
			site.GingivalMarginBlank = false;
		}

		/// <summary>
		/// Same encoding as pocket depth: 0 is blank, and 1 to 30 become 0 to 29 by subtracting
		/// one.
		/// </summary>
		private static void UnpackBlankClinicalAttachmentLevel(int packed, ISite site)
		{
			if (packed == 0)
			{
				site.ClinicalAttachmentLevel = 0;
				site.ClinicalAttachmentLevelBlank = true;
				return;
			}
			else if(packed < 1 || packed > 30)
			{
                ErrorsToEnterInMiscNotes.Add("Invalid Clinical Attachment Level value of " + packed.ToString() + " on tooth #"
					+ GetToothNumberString((EToothPosition)(short)site.ToothPosition)
					+ ". Restored to default value of 'None'");
				site.ClinicalAttachmentLevel = 0;
				site.ClinicalAttachmentLevelBlank = true;
				return;
			}

			site.ClinicalAttachmentLevel = packed - 1;
			site.ClinicalAttachmentLevelBlank = false;

		}

		/// <summary>
		/// Same encoding as pocket depth: 0 is blank, and 1 to 30 become 0 to 29.
		/// </summary>
		private static void UnpackBlankMucogingivalJunction(int packed, ISite site)
		{
			if (packed == 0)
			{
				site.MucogingivalJunction = 0;
				site.MucogingivalJunctionBlank = true;
				return;
			}
			else if(packed < 1 || packed > 30)
			{
                ErrorsToEnterInMiscNotes.Add("Invalid Mucogingival Junction Level value of " + packed.ToString()
					+ " on tooth #" + GetToothNumberString((EToothPosition)(short)site.ToothPosition)
					+ ". Restored to default value of 'None'");
				site.MucogingivalJunction = 0;
				site.MucogingivalJunctionBlank = true;
				return;
			}

			site.MucogingivalJunction = packed - 1;
			site.MucogingivalJunctionBlank = false;
		}

		/// <summary>
		/// Reads 18 consecutive bytes starting at ToothSideOffset. They form six triples in mesial,
		/// center, distal order: pocket depth, bleeding, suppuration, gingival margin, attachment
		/// level and mucogingival junction.
		/// </summary>
		private static void UnpackToothSide(byte[] examData, byte toothNumber, ToothSide side, IPerioTooth tooth)
		{
			int index = ToothSideOffset(toothNumber, side);
			ISite mesial = tooth.GetSite(side, Rallato.Perio.Common.Laterality.LATERAL_MESIAL);
			ISite center = tooth.GetSite(side, Rallato.Perio.Common.Laterality.LATERAL_CENTER);
			ISite distal = tooth.GetSite(side, Rallato.Perio.Common.Laterality.LATERAL_DISTAL);

			// Pocket Depths.
			UnpackBlankPocketDepth(examData[index], mesial);
			// Each triple uses index, index+1 and index+2 for mesial, center and distal, matching
			// the site order fetched above.
			UnpackBlankPocketDepth(examData[index+1], center);
			UnpackBlankPocketDepth(examData[index+2], distal);

			// Bleeding
			mesial.Bleeding		= (examData[index+3] == 0?false:true);
			// Any non-zero byte counts as bleeding; only 0 means false.
			center.Bleeding		= (examData[index+4] == 0?false:true);
			distal.Bleeding		= (examData[index+5] == 0?false:true);

			// Suppuration
			mesial.Suppuration	= (examData[index+6] == 0?false:true);
			// Same rule as bleeding: only 0 is false.
			center.Suppuration	= (examData[index+7] == 0?false:true);
			distal.Suppuration	= (examData[index+8] == 0?false:true);

			// Gingival Margins
			UnpackBlankGingivalMargin((sbyte)examData[index+9], mesial);
			// Casting to sbyte lets bytes above 127 arrive as negatives, for example 255 becomes
			// -1, which the gingival margin decoder accepts.
			UnpackBlankGingivalMargin((sbyte)examData[index+10], center);
			UnpackBlankGingivalMargin((sbyte)examData[index+11], distal);

			// Clinical Attachment Levels
			UnpackBlankClinicalAttachmentLevel(examData[index+12], mesial);
			UnpackBlankClinicalAttachmentLevel(examData[index+13], center);
			UnpackBlankClinicalAttachmentLevel(examData[index+14], distal);

			// Mucogingival Junction Levels
			UnpackBlankMucogingivalJunction(examData[index+15], mesial);
			UnpackBlankMucogingivalJunction(examData[index+16], center);
			UnpackBlankMucogingivalJunction(examData[index+17], distal);
		}

		private static void UnpackToothType(byte[] examData, byte toothNumber, IPerioTooth tooth)
		{
			// Byte 1 of the tooth block: 0 selects FDI numbering, and any other value selects
			// Standard.
			if(examData[ToothOffset(toothNumber) + 1] == 0)
				tooth.ToothType = ToothNumberingType.FDI;
			else
				tooth.ToothType = ToothNumberingType.Standard;
		}

		private static void UnpackBoneLoss(byte[] examData, byte toothNumber, IPerioTooth tooth)
		{
			// Byte 12 of the tooth block; only values equal to one of the four BoneLossEnum
			// members are kept.
			byte boneLoss = examData[ToothOffset(toothNumber) + 12];
			switch (boneLoss)
			{
				case (int) Rallato.Perio.Common.BoneLossEnum.Blank:
					tooth.BoneLoss = BoneLossEnum.Blank;
					break;
				case (int) BoneLossEnum.Horizontal:
					tooth.BoneLoss = BoneLossEnum.Horizontal;
					break;
				case (int) BoneLossEnum.Vertical:
					tooth.BoneLoss = BoneLossEnum.Vertical;
					break;
				case (int) BoneLossEnum.Layered:
					tooth.BoneLoss = BoneLossEnum.Layered;
					break;

				default:
                    // The cast from toothNumber assumes tooth numbers 1 to 32 line up with
                    // EToothPosition values.
                    ErrorsToEnterInMiscNotes.Add("Invalid Bone Loss value of " + boneLoss.ToString() + " on tooth #" + GetToothNumberString((EToothPosition)toothNumber)
						+ ". Restored to default value of 'None'");
					tooth.BoneLoss = Rallato.Perio.Common.BoneLossEnum.Blank;
					break;
			}
		}

		private static void UnpackMobility(byte[] examData, byte toothNumber, IPerioTooth tooth)
		{
			// Byte 6 of the tooth block; since it is a byte, only values above 4 can fail, and
			// those become 0.
			byte mobility = examData[ToothOffset(toothNumber) + 6];

			if (mobility > 4)
			{
                ErrorsToEnterInMiscNotes.Add("Invalid Mobility value of " + mobility.ToString() + " on tooth #" + GetToothNumberString((EToothPosition)toothNumber)
					+ ". Restored to default value of '0'");
				tooth.Mobility = 0;
			}
			else
			{
				tooth.Mobility = mobility;
			}
		}

		private static void UnpackFurcationGrades(byte[] examData, byte toothNumber, IPerioTooth tooth)
		{
			// Four grades at bytes 7 to 10 of the tooth block; because they are read from bytes
			// they are never negative.
			int furcation1 = examData[ToothOffset(toothNumber) + 7];
			int furcation2 = examData[ToothOffset(toothNumber) + 7 + 1];
			int furcation3 = examData[ToothOffset(toothNumber) + 7 + 2];
			int furcation4 = examData[ToothOffset(toothNumber) + 7 + 3];

			// Each grade is checked and logged for every tooth, even a tooth the switch below
			// writes nothing for, so a bad byte on tooth 8 is still reported.
			if (furcation1 < 0 || furcation1 > 4)
			{
                ErrorsToEnterInMiscNotes.Add("Invalid Furcation Grade of " + furcation1.ToString() + " on tooth #" + GetToothNumberString((EToothPosition)toothNumber)
					+ ". Restored to a default value of 'Blank'.");
				furcation1 = 0;
			}

			if (furcation2 < 0 || furcation2 > 4)
			{
                ErrorsToEnterInMiscNotes.Add("Invalid Furcation Grade of " + furcation2.ToString() + " on tooth #" + GetToothNumberString((EToothPosition)toothNumber)
					+ ". Restored to a default value of 'Blank'.");
				furcation2 = 0;
			}

			if (furcation3 < 0 || furcation3 > 4)
			{
                ErrorsToEnterInMiscNotes.Add("Invalid Furcation Grade of " + furcation3.ToString() + " on tooth #" + GetToothNumberString((EToothPosition)toothNumber)
					+ ". Restored to a default value of 'Blank'.");
				furcation3 = 0;
			}

			if (furcation4 < 0 || furcation4 > 4)
			{
                ErrorsToEnterInMiscNotes.Add("Invalid Furcation Grade of " + furcation4.ToString() + " on tooth #" + GetToothNumberString((EToothPosition)toothNumber)
					+ ". Restored to a default value of 'Blank'.");
				furcation4 = 0;
			}

			// Tooth number picks which sites get grades. Teeth 1 to 3 and 14 to 16 use three
			// grades, with lingual mesial and distal in swapped order between the two groups.
			// Teeth 5 and 12 use four. Teeth 17 to 19 and 30 to 32 use the first two on the center
			// sites. Any other tooth gets none.
			switch ( toothNumber )
			{
                case 1:
                case 2:
                case 3:
				{
					tooth.GetSite(ToothSide.Buccal, DentalLaterality.LATERAL_CENTER).FurcationGrade = (byte) furcation1;
					tooth.GetSite(ToothSide.Lingual, DentalLaterality.LATERAL_MESIAL).FurcationGrade = (byte) furcation2;
					tooth.GetSite(ToothSide.Lingual, DentalLaterality.LATERAL_DISTAL).FurcationGrade = (byte) furcation3;
					break;
				}
                case 14:
                case 15:
                case 16:
				{
					tooth.GetSite(ToothSide.Buccal, DentalLaterality.LATERAL_CENTER).FurcationGrade = (byte) furcation1;
					tooth.GetSite(ToothSide.Lingual, DentalLaterality.LATERAL_DISTAL).FurcationGrade = (byte) furcation2;
					tooth.GetSite(ToothSide.Lingual, DentalLaterality.LATERAL_MESIAL).FurcationGrade = (byte) furcation3;
					break;
				}
				case 5:
				{
					tooth.GetSite(ToothSide.Buccal, DentalLaterality.LATERAL_MESIAL).FurcationGrade = (byte) furcation1;
					tooth.GetSite(ToothSide.Buccal, DentalLaterality.LATERAL_DISTAL).FurcationGrade = (byte) furcation2;
					tooth.GetSite(ToothSide.Lingual, DentalLaterality.LATERAL_MESIAL).FurcationGrade = (byte) furcation3;
					tooth.GetSite(ToothSide.Lingual, DentalLaterality.LATERAL_DISTAL).FurcationGrade = (byte) furcation4;
					break;
				}
				case 12:
				{
					// On tooth 12 the buccal grades are read distal first, the reverse of tooth 5.
					tooth.GetSite(ToothSide.Buccal, DentalLaterality.LATERAL_DISTAL).FurcationGrade = (byte) furcation1;
					tooth.GetSite(ToothSide.Buccal, DentalLaterality.LATERAL_MESIAL).FurcationGrade = (byte) furcation2;
					tooth.GetSite(ToothSide.Lingual, DentalLaterality.LATERAL_DISTAL).FurcationGrade = (byte) furcation3;
					tooth.GetSite(ToothSide.Lingual, DentalLaterality.LATERAL_MESIAL).FurcationGrade = (byte) furcation4;
					break;
				}
				case 17:
				case 18:
				case 19:
                case 30:
                case 31:
                case 32:
				{
					tooth.GetSite(ToothSide.Buccal, DentalLaterality.LATERAL_CENTER).FurcationGrade = (byte) furcation1;
					tooth.GetSite(ToothSide.Lingual, DentalLaterality.LATERAL_CENTER).FurcationGrade = (byte) furcation2;
					break;
				}
			}
		}

		/// <summary>
		/// Builds the tooth label used in error messages, treating the position as permanent
		/// dentition and formatting it in the practice's numbering system.
		/// </summary>
		private static string GetToothNumberString(EToothPosition ePos)
		{
			return MouthEnumExtensionHelper.StringValue(MouthEnumExtensionHelper.RallatoToothNumber(ePos, EDentitionState.Permanent), RallatoSysCache.Practice.ToothNumberingSystem);
		}

		private static void UnpackPlaque(byte[] examData, byte toothNumber, IPerioTooth tooth)
		{
			// Byte 11 of the tooth block; only values equal to a PlaqueEnum member are kept, and
			// anything else is logged and set to Blank.
			byte plaque = examData[ToothOffset(toothNumber) + 11];

			switch (plaque)
			{
				case (int) PlaqueEnum.Blank:
					tooth.Plaque = PlaqueEnum.Blank;
					break;
				case (int) PlaqueEnum.Light:
					tooth.Plaque = PlaqueEnum.Light;
					break;
				case (int) PlaqueEnum.Medium:
					tooth.Plaque = PlaqueEnum.Medium;
					break;
				case (int) PlaqueEnum.Heavy:
					tooth.Plaque = PlaqueEnum.Heavy;
					break;

				default:
                    ErrorsToEnterInMiscNotes.Add("Invalid Plaque value of " + plaque.ToString() + " on tooth #" + GetToothNumberString((EToothPosition)toothNumber)
					 + ". Restored to default value of 'Blank'.");
					tooth.Plaque = Rallato.Perio.Common.PlaqueEnum.Blank;
					break;
			}
		}

		/// <summary>
		/// Fails hard with an exception if the exam has no tooth object at this number; the tooth
		/// argument is what actually gets filled.
		/// </summary>
		static private void DecodeTooth(IPerioExam exam, byte[] examData, byte toothNumber, IPerioTooth tooth)
		{
			if(exam[toothNumber] == null)
				throw new Exception("tooth not initialized");

			/*	Unpack teeth data using unpacking functions above.	*/
			try
			{
				// If one of these three throws a caught exception type, the calls after it in this
				// block are skipped and a message box is shown; decoding then continues with tooth
				// type.
				UnpackBoneLoss (examData, toothNumber, tooth);
				UnpackMobility (examData, toothNumber, tooth);
				UnpackPlaque (examData, toothNumber, tooth);
			}
			catch(MobilityOutOfRange mobs)
			{
				RallatoMessageBox.Show("Mobility value of " + mobs.Amount + " for tooth " + GetToothNumberString((EToothPosition)toothNumber)
					+ " on exam with date: " + exam.DateOfExam.ToShortDateString() + " out of range.");
			}
			catch(PlaqueOutOfRange plaqs)
			{
				RallatoMessageBox.Show("Plaque value of " + plaqs.Amount + " for tooth " + GetToothNumberString((EToothPosition)toothNumber)
					+ " on exam with date: " + exam.DateOfExam.ToShortDateString() + " out of range.");
			}
			catch(BoneLossOutOfRange blos)
			{
				RallatoMessageBox.Show("Bone Loss value of " + blos.Amount + " for tooth " + GetToothNumberString((EToothPosition)toothNumber)
					+ " on exam with date: " + exam.DateOfExam.ToShortDateString() + " out of range.");
			}

			// Called outside any try block, so nothing here catches an exception from it.
			UnpackToothType (examData, toothNumber, tooth);

			try
			{
				// A FurcationOutOfRange exception shows a message box and leaves any grades not
				// yet assigned unchanged; both tooth sides are still decoded afterwards.
				UnpackFurcationGrades (examData, toothNumber, tooth);
			}
			catch(FurcationOutOfRange fur)
			{
                RallatoMessageBox.Show("Furcation value of " + fur.Amount + " for tooth " + GetToothNumberString((EToothPosition)toothNumber)
					+ " on exam with date: " + exam.DateOfExam.ToShortDateString() + " out of range.");
			}

			// Unpack the Buccal tooth side
			UnpackToothSide (examData, toothNumber, ToothSide.Buccal, tooth);

			// Unpack the Lingual tooth side
			UnpackToothSide (examData, toothNumber, ToothSide.Lingual, tooth);
		}

		/// <summary>
		/// Teeth are numbered 1 to 32 and the exam indexer is 1-based, so loop index i maps to
		/// tooth i + 1. Messages from all 32 teeth are gathered first, then each is appended to the
		/// notes followed by CRLF. Returns true when at least one message was added.
		/// </summary>
		static private bool DecodeAllTeeth(IPerioExam exam, IPerioRecord record)
		{

			bool convErrors = false;
			for (byte i = 0; i < 32; i++)
			{
				DecodeTooth(exam, record.ExamData, (byte) (i + 1), exam[i + 1]);
			}

			if(ErrorsToEnterInMiscNotes.Count>0)
			{
				convErrors = true;

				foreach(string err in ErrorsToEnterInMiscNotes)
				{
					exam.MiscellaneousNotes = exam.MiscellaneousNotes +  err + "\r\n";
				}

				// Emptying the shared list keeps these messages out of the next record's decode.
				ErrorsToEnterInMiscNotes.Clear();
			}

			return convErrors;
		}


		static private void UnpackNotes(IPerioExam exam, IPerioRecord record)
		{
			INotes notes = exam.GetNotesList();

			// Copies 14 note strings. Index i is cast straight to NoteType, so record.Notes needs
			// at least 14 entries in NoteType order.
			for (int i = 0; i < 14; i++)
			{
				notes[(NoteType) i].Value = record.Notes[i];
			}

			exam.PatientStatus.Bits = record.PatientStatus;
			exam.PerioStatus.Bits = record.PerioStatus;
			exam.CaseType = record.CaseType;
		}

		/// <summary>
		/// Copies the periodontitis classification fields one to one. RiskFactors and HealthFactors
		/// are cast to int and stored as bit sets.
		/// </summary>
		static private void CopyPeriodontitisFieldsToExam(IPerioExam exam, IPerioRecord record)
		{
			exam.DiseaseOrCondition = record.DiseaseOrCondition;
			exam.GingivalHealth = record.GingivalHealth;
			exam.GingivitisCause = record.GingivitisCause;
			exam.GingivalDisease = record.GingivalDisease;
			exam.DiseaseArea = record.DiseaseArea;
			exam.DiseaseAreaDetails = record.DiseaseAreaDetails;
			exam.PeriodontitisType = record.PeriodontitisType;
			exam.PeriodontitisStage = record.PeriodontitisStage;
			exam.PeriodontitisGrade = record.PeriodontitisGrade;
			exam.PeriodontitisArea = record.PeriodontitisArea;
			exam.PeriodontitisAreaDetails = record.PeriodontitisAreaDetails;
			exam.OtherCondition = record.OtherCondition;
			exam.MucogingivalConditions = record.MucogingivalConditions;
			exam.OcclusalForce = record.OcclusalForce;
			exam.ToothOrProsthesisFactors = record.ToothOrProsthesisFactors;
			exam.ImplantDiseases = record.ImplantDiseases;
			exam.AffectedImplants = record.AffectedImplants;
			exam.RiskFactors.Bits = (int)record.RiskFactors;
			exam.HealthFactors.Bits = (int)record.HealthFactors;
		}

		/// <summary>
		/// Static and shared by every call: the unpack helpers add to it, and DecodeAllTeeth
		/// empties it after copying the messages into the exam notes.
		/// </summary>
		public static ArrayList ErrorsToEnterInMiscNotes = new ArrayList();
	}
}
