using System;
using System.Runtime.InteropServices;

namespace Rallato.PORep.Misc
{
    /// <summary>
    /// The options block of a standard report as the legacy report engine reads it from the
    /// reports record: the byte layout of Rallato.POAssist's AuditReport_DODA (Pack = 1, same sizes and offsets), with
    /// the standard reports' fields under their own names and the blocks the audit report gives
    /// its own meaning kept as filler.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct StandardReport_DODA
    {
        public Int32 Report_Date;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 120)]
        public byte[] Patient_Start_Patient_End;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Provider_Start_Provider_End;
        public byte Bill_Code_Start;
        public byte Bill_Code_End;
        public Int32 Date_Start;
        public Int32 Date_End;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 120)]
        public byte[] Guar_Start_Guar_End;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 120)]
        public byte[] HeadStart_HeadEnd_Bytes;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] Proc_Start_Proc_End;
        public Int32 Min_Past_Due_Bal;
        public Int32 Min_Fin_Charge;
        public Int32 Min_Past_Due_Date;
        public byte Fin_Charge_Percent;
        public byte AttachRpt;
        public Int32 Last_Pay_Start;
        public Int32 Last_Pay_End;
        public Int32 Last_Visit_Start;
        public Int32 Last_Visit_End;
        public Int32 Birthday_Start;
        public Int32 Birthday_End;
        public Int32 First_Visit_Start;
        public Int32 First_Visit_End;
        public Int32 Trans_Start;
        public Int32 Trans_End;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Operatory_Start_Operatory_End;
        public byte ASAP_Appointment;
        public byte Recall_Appointment;
        public byte Missed_Appointment;
        public byte Output_Option;
        public byte Test_Pattern;
        public byte unused1;
        public Int32 Recall_Start;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 364)]
        public byte[] unused2;
        public Int32 Transactions_Start;
        public Int32 Transactions_End;
        public Int32 Balance_Due_Start;
        public Int32 Balance_Due_End;
        public byte Gender;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 85)]
        public byte[] unused3;
        public Int16 CovTabStart;
        public Int16 CovTabEnd;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 208)]
        public byte[] Doda_Rec_Unused;
    }
}
