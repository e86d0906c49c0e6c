/*
 * Builds one fixed-width text line describing a procedure and writes it to the connection's audit
 * log as a procedure change. CreateUpdateProcedureAudit stores the container in a field so the
 * private builders can read it without taking it as a parameter. The field is cleared in a finally
 * block, so the builders only work during that call. The line is laid out as date, truncated
 * patient name, a tooth/ADA/description block, the amount, and then the provider id.
 */
using System;
using Rallato.Common.Progress;
using Rallato.Persist.Common;
using Rallato.PORep.FamilyFile;
using Rallato.PORep;

namespace Rallato.POAssist.Progress.Items
{
    /// <summary>
    /// ProcedureAudit class write an audit record after a procedure has been updated
    /// </summary>
    [Obsolete( "should not need after iron-man phase is done." )]
    public class ProcedureAudit
    {
        /// <summary>
        /// Holds a value only during one CreateUpdateProcedureAudit call and is null otherwise; two
        /// concurrent calls on one instance would overwrite each other's container.
        /// </summary>
        private ProcedureContainer _procedureContainer;

        #region ctors

        /// <summary>
        /// default constructor
        /// </summary>
        public ProcedureAudit()
        {
            _procedureContainer = null;
        }

        #endregion

        #region methods

        /// <summary>
        ///     This method creates an audit record to log an event on a procedure during a progress update
        /// </summary>
        public bool CreateUpdateProcedureAudit( IConnection con, ProcedureContainer procContainer )
        {
            // Stays false for a null container or any exception, so true means the audit log write
            // returned.
            var bRetVal = false;

            if ( procContainer != null )
            {
                try
                {
                    _procedureContainer = procContainer;
                    var StrProcRec = string.Empty;
                    var sAuditOrigDate = string.Empty;
                    BuildProcedureAuditLine( ref StrProcRec, con );

                    // Flags a newly entered procedure, one whose id is still 0, whose procedure
                    // date differs from its creation date.
                    if ( ( _procedureContainer.CreateDate != _procedureContainer.Date ) &&
                         ( _procedureContainer.ProcedureId == 0 ) )
                    {
                        sAuditOrigDate = "-<INITIAL ENTRY, CHANGED DATE>-";
                    }

                    con.WriteAuditLog( EAuditType.ProcedureChange, StrProcRec, sAuditOrigDate, true );
                    bRetVal = true;
                }
                catch ( Exception e )
                {
                    // The exception is swallowed, only its message reaches the console, and the
                    // method returns false.
                    Console.WriteLine( e.Message );
                }
                finally
                {
                    // Runs on both success and failure, so no container is kept after the call.
                    _procedureContainer = null;
                }
            }
            return bRetVal;
        }

        private void BuildProcedureAuditLine( ref string StrOut, IConnection con )
        {
            var StrName = string.Empty;
            var StrProcDate = string.Empty;
            var StrProcDesc = string.Empty;
            var StrProcAmt = string.Empty;
            // Patient names longer than 19 characters are cut, so the name column stays 19 wide.
            var nMaxLength = 19;
            // Loads the patient by the container's PatientId only to get the last-first-middle
            // name.
            var patientRec = new SmallPatientRecord( _procedureContainer.PatientId, con );

            StrName = patientRec.Name_LFM;
            if ( StrName.Length > nMaxLength )
            {
                StrName = patientRec.Name_LFM.Substring( 0, nMaxLength );
            }

            //Build procedure line
            StrProcDate = _procedureContainer.Date.ToShortDateString();
            StrProcDesc = GetAuditProcedureDescription();
            StrProcAmt = string.Format( "{0:0.00}", _procedureContainer.Amount );

            // Pads the date to 11, the name to 19 and the description to 30, and left-pads the
            // amount to 8. For example, an amount of 85.5 becomes "85.50" and then "   85.50".
            // PadRight never truncates, so a description block longer than 30 (up to 5+7+29+2
            // characters) pushes the amount and provider to the right.
            StrOut = string.Format( "{0}{1}{2}{3} {4}", StrProcDate.PadRight( 11 ), StrName.PadRight( nMaxLength ),
                                    StrProcDesc.PadRight( 30 ), StrProcAmt.PadLeft( 8 ),
                                    _procedureContainer.ProviderId );
        }

        private string GetAuditProcedureDescription()
        {
            //This function builds the procedure description to be written to the audit trail

            //Examples: 
            //          Tooth(5) + Ada(7)     + ProcDesc(~22)   + E= user entered | C= combined | T=total proc
            //          "     ", "D1000", "Long Description  E",
            //          " 22  ", "D1000", "Long Description  E"
            //          "8-10 ", "D1000", "Long Description  E",
            var StrAuditProcedureDescription = string.Empty;

            // The tooth string is normally 5 characters wide, but a surface or radiology procedure
            // uses SurfaceActualData, which may be any width.
            var sTooth = GetToothAuditString();
            var StrProcDesc = _procedureContainer.Description;

            // Keeps at most 29 description characters.
            if ( StrProcDesc.Length > 29 )
            {
                StrProcDesc = _procedureContainer.Description.Substring( 0, 29 );
            }

            // Pads the ADA code to 7 characters; a longer code is kept whole.
            var StrAdaCode = _procedureContainer.AdaCode.PadRight( 7 );
            StrAuditProcedureDescription = sTooth + StrAdaCode + StrProcDesc;

            //Add [C, E, T]
            if ( ( _procedureContainer.ChartStatus == EChartStatus.TokenStatus ) )
            {
                // Adds a two-character marker: " T" for TokenStatus, " C" for a combined
                // procedure, " E" for changed-scratch or entry records, or two spaces otherwise so
                // the width stays the same.
                StrAuditProcedureDescription += " T";
            }
            else if ( _procedureContainer.ChartStatus == EChartStatus.TokenCombinedProcedure )
            {
                StrAuditProcedureDescription += " C";
            }
            else if ( ( _procedureContainer.ChartStatus == EChartStatus.TokenChangedScratch ) ||
                      ( _procedureContainer.ChartStatus == EChartStatus.TokenEntryRecord ) )
            {
                StrAuditProcedureDescription += " E";
            }
            else
            {
                StrAuditProcedureDescription += "  ";
            }

            return StrAuditProcedureDescription;
        }

        private string GetToothAuditString()
        {
            var StrToothAuditString = "     ";
            // The casts through short keep only the low 16 bits before widening to int.
            int nRangeStart = ( short ) _procedureContainer.RangeStart;
            int nRangeEnd = ( short ) _procedureContainer.RangeEnd;

            // A range start of 0 means no tooth and leaves five spaces.
            if ( ( short ) _procedureContainer.RangeStart == 0 )
            {
                StrToothAuditString = "     ";
            }
            else if ( _procedureContainer.RangeStart == _procedureContainer.RangeEnd )
            {
                // For a single tooth up to 32, the number is printed: 8 gives " 8  " and 22 gives
                // " 22  ". From 33 to 112, the value becomes the Unicode character at that code
                // point, so 65 gives " A  ". Above 112, the five spaces stay.
                if ( ( short ) _procedureContainer.RangeStart <= 32 )
                {
                    StrToothAuditString = " ";
                    StrToothAuditString += nRangeStart.ToString();
                    StrToothAuditString += "  ";
                }
                else if ( ( ( short ) _procedureContainer.RangeStart >= 33 ) &&
                          ( ( short ) _procedureContainer.RangeStart <= 112 ) )
                {
                    StrToothAuditString = " ";
                    StrToothAuditString += char.ConvertFromUtf32( nRangeStart );
                    StrToothAuditString += "  ";
                }
            }
            else
            {
                // For a range, only the start decides the format: start 8 and end 10 give "8-10",
                // and a start above 32 converts both ends to characters.
                if ( ( short ) _procedureContainer.RangeStart <= 32 )
                {
                    StrToothAuditString = nRangeStart.ToString();
                    StrToothAuditString += "-";
                    StrToothAuditString += nRangeEnd.ToString();
                }
                else
                {
                    StrToothAuditString = char.ConvertFromUtf32( nRangeStart );
                    StrToothAuditString += "-";
                    StrToothAuditString += char.ConvertFromUtf32( nRangeEnd );
                }
            }

            // For surface or radiology treatment areas, the tooth text is replaced entirely by
            // SurfaceActualData.
            if ( ( _procedureContainer.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Surface ) ||
                 ( _procedureContainer.GetProcedureCode().TreatmentArea == EProcedureTreatmentArea.Radiology ) )
            {
                StrToothAuditString = " ";
                StrToothAuditString = _procedureContainer.SurfaceActualData;
            }

            return StrToothAuditString;
        }

        #endregion
    }
}
