/*
 * Defines how a chart shows invalid conditions, a flags mask choosing which kinds of progress
 * items a filter includes, and the delegate raised when a ProgressFilter changes.
 */
using System;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Mouth;
using Rallato.Persist.Common;
using Rallato.Persist.Common.DbConnectionParams;

namespace Rallato.POAssist.Progress
{

    public enum EViewInvalidCondition
    {
        DoNotView,
        ViewWithExistingWork,
      	ViewWithConditions,

        // The names the chart's menus use for the same three options.
        None = DoNotView,
        DoNotViewControversial = DoNotView,
        ExistingRestorative = ViewWithExistingWork,
        ExistingWork = ViewWithExistingWork,
        CompletedRestorative = ViewWithConditions,
        MixedWithConditions = ViewWithConditions
    }

    [FlagsAttribute()]
    public enum EProgressFilterMask
    {
        None           = 0x0000,
        /// <summary>
        /// Every bit except the sign bit is set, so All contains each flag below; masks are
        /// combined with | and tested with &amp;.
        /// </summary>
        All            = 0x7FFFFFFF,

        Conditions     = 0x0001,
        PerioExams     = 0x0002,
        ProgressNotes  = 0x0004,
        ClinicalNotes  = 0x0008,
        Completed      = 0x0010,
        Existing       = 0x0020,
        ExistingOther  = 0x0040,
		PreAuth        = 0x0100,
		TreatmentPlan  = 0x0200,
		/// <summary>
		/// Leaves out PerioExams, ProgressNotes and ClinicalNotes; the value is
		/// 0x0001|0x0010|0x0020|0x0040|0x0100|0x0200 = 0x0371.
		/// </summary>
		AllProcedureBased    = (Conditions|Completed|Existing|ExistingOther|PreAuth|TreatmentPlan),
		// The chart's name for the procedures of every status (surface-restoration editing).
		Allie_Clinician_Completed = AllProcedureBased,
    }

    public delegate void FilterModified(ProgressFilter filter, POAEventArgs e);

}
