/*
 * Declares the byte layouts of native c-tree records so they can be marshaled into managed structs
 * field by field. Every struct uses sequential layout with Pack=1, so fields sit back to back with
 * no padding, and each field's order and size must match the native record exactly. Fixed-length
 * text is inline ByValTStr, variable text is an LPStr pointer, and blobs are fixed ByValArray
 * buffers. The structs do not depend on each other.
 */
using System;
using System.Runtime.InteropServices;

namespace Rallato.Persist.Core.Providers.CTreeThunker.CTreeDirect
{
	// Record layouts read through the c-tree direct API (see CTreeLen for the string lengths, which
	// must match CTREE_len.H). Dates are ints in YYYYMMDD form, times milliseconds after midnight,
	// money in cents.

	[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Ansi)]
	internal struct Marshal_ProcedureCodeRecord
	{
		/// <summary>
		/// Moving, adding or resizing any field shifts the offset of every field after it.
		/// </summary>
		internal int lCodeID;
		/// <summary>
		/// ByValTStr reserves CODELEN inline characters, one byte each under CharSet.Ansi. The text
		/// is null-terminated inside them, so at most CODELEN - 1 characters come through.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CODELEN)] internal string ADAcode;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CODELEN)] internal string Alt1;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CODELEN)] internal string Alt2;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CODELEN)] internal string Alt3;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CODELEN)] internal string Alt4;
		internal int Catagory;
		internal short bMultiCodeEnable;
		internal short bPermanent;
		internal short MultiCodeType;
		internal short PassValue;
		internal short NestFlag;
		internal short CurCode;
		/// <summary>
		/// By default a decimal marshals as a 16-byte DECIMAL, so these two fields take 32 bytes.
		/// </summary>
		internal decimal Lab_Expense;
		internal decimal Mat_Expense;
		internal int NoteKey;
		internal int PaintCode;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.DESCRIPLEN)] internal string Description;
		internal short FollowUp;
		internal short Condition;
		internal short MTS_flag;
		internal short Replace_Tooth;
		internal short Note_to_Clin;
		internal short RangeStart;
		internal short RangeEnd;
		internal short ChartShow;
		internal short MapSurfaces;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CODELEN)] internal string MapCode1;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CODELEN)] internal string MapCode2;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CODELEN)] internal string MapCode3;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CODELEN)] internal string MapCode4;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CODELEN)] internal string MapCode5;
		internal short NotInsRelated;
		internal short MinLen;
		internal short Pattern1;
		internal short Pattern2;
		internal short Pattern3;
		internal short Pattern4;
		internal short Pattern5;
		internal short Pattern6;
		internal short ApptType;
		internal short PrintNoteOnWalkOut;
		internal short AutoRecall;
		internal short RVU;
		internal short ValidTooth1;
		internal short ValidTooth2;
		internal short ValidTooth3;
		internal short ValidTooth4;
		internal short ValidTooth5;
		internal short ValidTooth6;
		internal short ValidTooth7;
		internal short ValidTooth8;
		internal short MedCrossCodeFlag;
		/// <summary>
		/// Marked U1 so the bool takes one byte, not the four of the default Win32 BOOL.
		/// </summary>
		[MarshalAs(UnmanagedType.U1)] internal bool DBI_flag;
		internal short DiagnosticFlag;
		internal short DiagCode;
		internal short TreatFlag;
		internal short Note_Diag_Append;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CODELEN)] internal string AntCode;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CODELEN)] internal string PostCode;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CODELEN)] internal string PrimCode;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CODELEN)] internal string PermCode;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.LAYMAN_DESCRIPT_LEN)] internal string LaymanDescript;
	}

	[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Ansi)]
	internal struct Marshal_NoteRecord
	{
		/// <summary>
		/// With Pack=1, type is at offset 0, noteId at 1, Date at 5 and the Text pointer at 9.
		/// </summary>
		internal byte type;	// ENoteTypes
		internal int noteId;
		internal int Date;	// YYYYMMDD
		/// <summary>
		/// LPStr stores only a pointer to a null-terminated ANSI string, so the marshaled size of
		/// the struct differs between 32-bit and 64-bit processes.
		/// </summary>
		[MarshalAs(UnmanagedType.LPStr)] internal string Text;	// variable length part
	}

	[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Ansi)]
	internal struct Marshal_ClinicalNoteRecord
	{
		internal int ClinicalNoteId;
		internal int PatientId;
		/// <summary>
		/// Four single bytes, one per character, take the same space as the four char fields in
		/// Marshal_ProcedureRecord.
		/// </summary>
		internal byte p1;	// provider id, RSCIDLEN characters
		internal byte p2;
		internal byte p3;
		internal byte p4;
		internal int CreateDate;
		/// <summary>
		/// Under the millisecond rule, for example, 48600000 is 13:30.
		/// </summary>
		internal int CreateTime;
		internal int ModifiedDate;
		internal int ModifiedTime;
		internal int ClosedDate;
		internal int ClosedTime;
		internal int SignatureId;
		[MarshalAs(UnmanagedType.LPStr)] internal string Text;	// variable length part
	}

	[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Ansi)]
	internal struct Marshal_ClinicalSupportRecord
	{
		internal int KeyId;
		internal int RecordType;	// ECNoteSupportType
		internal short ImageIndex;
		internal short CategoryId;
		internal short Position;
		/// <summary>
		/// The description is inline and fixed-length, ahead of the XMLText pointer.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CNS_DESCRIPTION_LENGTH)] internal string Description;
		[MarshalAs(UnmanagedType.LPStr)] internal string XMLText;	// variable length part
	}

	[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Ansi)]
	internal struct Marshal_SignatureRecord
	{
		internal int SignatureId;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.SIGNATURE_NAME_LENGTH)] internal string SignerName;
		internal int SignDate;
		internal int SignTime;
		internal int Width;
		internal int Height;
		internal int DataType;
		internal int DataSize;
		/// <summary>
		/// The marshaled struct always carries the whole 65536-byte buffer, whatever DataSize is.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=65536)] internal byte[] Data;	// variable length part, DataSize bytes used
	}

	[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Ansi)]
	internal struct Marshal_ConsentFormRecord
	{
		internal int ConsentFormId;
		internal byte Active;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.CONSENT_FORM_NAME_LENGTH)] internal string Name;
		internal int Version;
		[MarshalAs(UnmanagedType.LPStr)] internal string Text;	// variable length part
	}

	[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Ansi)]
	internal struct Marshal_ProcedureRecord
	{
		internal int PatId;
		internal short Chart_Status;	// ChartStatusTypes
		internal byte History;
		/// <summary>
		/// Pack=1 leaves lKey unaligned: PatId is at offset 0, Chart_Status at 4, History at 6 and
		/// lKey at 7.
		/// </summary>
		internal int lKey;
		internal int GuarID;
		internal short Auth_Status;
		internal int Date;
		internal int Procedure_No;
		internal int Pre_AuthID;
		internal int ClaimID;
		internal short Order;
		/// <summary>
		/// Under CharSet.Ansi a char field marshals as one byte, so the four take four bytes.
		/// </summary>
		internal char ProvId1;	// RSCIDLEN characters
		internal char ProvId2;
		internal char ProvId3;
		internal char ProvId4;
		internal short Auth_Status2;
		internal int Amount;	// cents
		internal int AmtPInsPaid;
		internal int AmtSInsPaid;
		internal int AmtPreauth;
		internal int dCreateDate;
		internal short AmtSPreauth;	// dollars
		internal short bPaintFlag;
		internal short AmtSPreauthCents;
		internal int Material;
		internal int Lab;
		internal short cCDAReason;
		internal short cCDALabCode;
		internal short Tooth_Range_Start;
		internal short Tooth_Range_End;
		/// <summary>
		/// The inline surface string is followed directly by the single-character fields.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=CTreeLen.SURFSTRLEN)] internal string Surf_String;
		internal short Surf_M;
		internal byte Surf_O;
		internal byte Surf_D;
		internal byte Surf_L;
		internal byte Surf_F;
		internal byte Surf_5;
		internal int TpDate;
		internal byte MedProcType;
		internal short SR_flag;
		internal byte DBI_flag;
		internal byte Diagnostic;
		internal int ReferralID;
		internal short ReferralType;
		internal int SR_flagEx;
		internal int TxCaseId;
		internal short TxCaseIndex;
	}

	/// <summary>
	/// No CharSet is given because this record has no string fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct Marshal_PaintXRecord
	{
		internal short ToothImageId;
		internal short PaintCategoryId;
		internal short SurfacesBitMask;
		internal short CmdCount;
		internal short DataSize;
		/// <summary>
		/// 32767 is short.MaxValue, so the buffer holds the largest size the short DataSize can
		/// state.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=32767)] internal byte[] Data;	// variable length part, DataSize bytes used
	}
}
