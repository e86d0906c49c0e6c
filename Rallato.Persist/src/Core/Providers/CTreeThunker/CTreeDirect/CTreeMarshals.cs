using System;
using System.Runtime.InteropServices;

namespace Rallato.Persist.Core.Providers.CTreeThunker.CTreeDirect
{
	internal enum ECNoteSupportType
	{
		NoteTemplate = 1,
		NotePrompt = 2,
	}

	/// <summary>
	/// Byte-sized so values fit the one-byte type field of Marshal_NoteRecordKey.
	/// </summary>
	internal enum ENoteTypes : byte
	{
		Procedure = 1,
		InsurancePlan = 5,
		TimeClock = 51,
		TabletAnnotation = 52,
		LabcaseManagerURL = 54,
		TxPresenterCase = 55,
		TxPresenterTemplate = 56,
		SignedConsentAddInfo = 57,
	};

	/// <summary>
	/// Used as the Primary Key and defines how to index a query
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct Marshal_ClinicalNotePatientKey
	{
		internal int PatientId;
	}

	/// <summary>
	/// Used as the Primary Key and defines how to index a query
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct Marshal_ClinicalNoteIdKey
	{
		internal int ClinicalNoteId;
	}

	/// <summary>
	/// used as the Primary Key
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct Marshal_ConsentFormIdKey
	{
		internal int ConsentFormId;
	}

	/// <summary>
	/// used as the Primary key with a false/active flag and a like match name
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct Marshal_ConsentFormActiveKey
	{
		internal byte Active;
		/// <summary>
		/// Fixed 30 characters; longer names are cut off and shorter ones padded when marshalled.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=30)]	// CHARACTER(30)
		internal string Name;
	}

	/// <summary>
	/// Used as the primary key
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct Marshal_ConsentFormNameVersionKey
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=30)]	// CHARACTER(30)
		internal string Name;
		/// <summary>
		/// With Pack=1 this int starts right after the 30-character name, with no alignment gap.
		/// </summary>
		internal int Version;
	}

	/// <summary>
	/// Used as the primary key and defines how to index a query
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct Marshal_ClinicalSupportRecordPrimaryKey
	{
		internal int KeyId;
	}

	/// <summary>
	/// Used as the primary key and defines how to index a query
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct Marshal_ClinicalSupportRecordTypeKey
	{
		internal int RecordType;
	}

	/// <summary>
	/// Used for the noteRecord data
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct Marshal_NoteRecordKey
	{
		/// <summary>
		/// Holds an ENoteTypes value as a raw byte.
		/// </summary>
		internal byte type;	// ENoteTypes
		internal int NoteId;
		/// <summary>
		/// Stored as an integer in YYYYMMDD form, so a date like 20240315 sorts in date order.
		/// </summary>
		internal int Date;	// YYYYMMDD
	}

	/// <summary>
	/// Used as the primary key for the paint data
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct Marshal_PaintXPrimaryKey
	{
		internal short ToothImageId;
		internal short PaintCategoryId;
		internal short SurfaceBitMask;
	}

	/// <summary>
	/// Used for the signature data
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct Marshal_SignatureKey
	{
		internal int SignatureId;
	}

	/// <summary>
	/// Used for the procedure code data
	/// </summary>
	internal struct Marshal_ProcedureKey
	{
		/// <summary>
		/// Has no StructLayout attribute, so it takes the default layout instead of Pack=1.
		/// </summary>
		internal int lCodeId;
	}

	/// <summary>
	/// Used as the Primary key to find the proc log data
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct Marshal_ProcLogIdKey
	{
		internal int ProcedureId;
	}

	/// <summary>
	/// Used as the Primary key to find the proc log data
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct Marshal_ProcLogPatIdStatusHistoryKey
	{
		internal int PatId;
		/// <summary>
		/// Holds a ChartStatusTypes value as a raw byte.
		/// </summary>
		internal byte ChartStatus;
		internal byte History;
	}

	internal enum ChartStatusTypes : byte	// Nat Column ChartStatus flags
	{
		Ledger = 90,				// have 90 set if chart status is in ledger
		PreAuthorization = 95,
		Existing = 100,
		ExistingThisProv = 101,
		WorkDuringVisit = 102,
		TxPlan1 = 105,
		TxPlan2 = 106,
		TxPlan3 = 107,
		PerioCharting = 108,
		Condition = 109,
		PrimPerm = 110,
		Diagnostic = 111,
		TxPlan4 = 112,
	}

	/// <summary>
	/// Numbers used to identify each supported table; zero stands for a table that is not
	/// supported.
	/// </summary>
	public enum ERallatoTableNumber
	{
		Unsupported = 0,

		ProcedureCode			= 1,
		Note					= 44,
		Definition				= 47,
		ProcedureLog			= 55,
		PaintX					= 81,
		ClinicalNote			= 306,
		Signature				= 312,
		ConsentForms			= 320,
		CNoteSupport			= 328,
	};
}
