using Rallato.POAssist.Account;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Rallato.POAssist.TaxDiscount
{
    public class LedgerDll
    {
        /// <summary>
        /// Must match the native record byte for byte: it is packed to 1 and DELFLD has to stay the
        /// first field.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi )]
        private struct DEF_REC
        {
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 5 )]

            //CHAR DELFLD[5]; /* This must remain at the beginning of the struct */
            public char[] DELFLD;

            public double AutoModifiedTimeStamp;

            //BYTE Type; /* PSR SMR only */
            public Byte Type;

            //BYTE DefID; /* record number */
            public Byte DefID;

            //LONG percent; /* 12.345 MUST be passed as 12345 */
            public Int32 percent; // This is a fixed point with 3 decimal places.

            //BYTE bFlagRound; /* TRUE = Round money */
            public byte bFlagRound;

            //BYTE bFlagProc_Adj; /* TRUE = Proc, FALSE = Adj */
            public byte bFlagProc_Adj;

            //LONG Proc_Adj_ID; /* Proc_Code table */
            public Int32 Proc_Adj_ID;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 27 )]
            //CHAR TaxDiscDescription[27]; /* Up to 27 chars + NULL terminator */
            public char[] TaxDiscDescription;

            //BYTE FeeScheduleType ; /* 255=user defined, other = fee schedule AR_NET_FEE_SCHEDULE_ID + 1 */
            public byte FeeScheduleType;

            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 14 )]
            //CHAR EmptySpace[14];
            public char[] EmptySpace;
        }

        /// <summary>
        /// The native call fills exactly 72 records; the size has to match what the library writes.
        /// </summary>
        private struct DEF_RECS
        {
            [MarshalAs( UnmanagedType.ByValArray, SizeConst = 72 )]
            public DEF_REC[] taxdiscrecs;
        }

        [DllImport( "Ledger.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi )]
        [return: MarshalAs( UnmanagedType.I4 )]
        private static extern int LEDGER_LoadTaxDiscWrapper(
            IntPtr hWnd,
            ref DEF_RECS def_recs );

        public static IEnumerable<TaxDiscountDefinition> LoadTaxDiscountDefinitions()
        {
            DEF_RECS recs = default( DEF_RECS );

            // The return code is not checked. Slots with a DefID of 0 are treated as empty and
            // skipped.
            LEDGER_LoadTaxDiscWrapper( IntPtr.Zero, ref recs );
            foreach ( var aRec in recs.taxdiscrecs.Where( p => p.DefID != 0 ) )
            {
                yield return BuildtaxdiscountDefinition( aRec );
            }
        }

        private static TaxDiscountDefinition BuildtaxdiscountDefinition( DEF_REC rec )
        {
            TaxDiscountDefinition d;

            // Values 1 and 3 mean a procedure-based definition; every other value is read as an
            // adjustment, whose id is cut to one byte.
            if ( ( rec.bFlagProc_Adj == 1 ) || ( rec.bFlagProc_Adj == 3 ) )
            {
                //  Procedure
                d =
                    new TaxDiscountDefinition(
                        new Rallato.PORep.ProcedureCodeRecord( rec.Proc_Adj_ID ) );
            }
            else
            {
                // Adjustments
                d =
                    new TaxDiscountDefinition( new Rallato.PORep.Misc.DefAdjustmentRecord( (byte) rec.Proc_Adj_ID, (Rallato.Persist.Common.IConnection) null ) );
            }

            d.AutoModifiedTimeStamp = rec.AutoModifiedTimeStamp;
            // The text is cut at the first null terminator from the fixed 27-character buffer.
            d.Description = new string( rec.TaxDiscDescription.ToArray() ).Split( new char[] { '\0' } ).FirstOrDefault();
            d.Percent = 0.001M * rec.percent;
            d.IsRounded = rec.bFlagRound == 1;
            d.Type = ( TaxDiscountType )rec.bFlagProc_Adj;
            d.FeeScheduleType = rec.FeeScheduleType;
            return d;
        }
    }
}
