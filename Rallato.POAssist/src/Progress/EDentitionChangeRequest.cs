using System;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Mouth;

namespace Rallato.POAssist.Progress
{
    /// <summary>
    /// Applied to all teeth through DentitionForAllTeeth; Toggle ignores the treatment settings the
    /// other two respect.
    /// </summary>
    public enum EDentitionChangeRequest
    {
        /// <summary>
        /// Empty
        /// </summary>
        Undefined,

        /// <summary>
        /// Will set tooth that are in Mixed state
        /// don't need to be eextracted.
        /// 
        /// Will work on unerupted teeth
        /// </summary>
        SetToPrimary,

        /// <summary>
        /// Moves teeth to Permanent which don't need to
        /// fall out, or are missing.
        /// 
        /// Will work on Teeth that are erupted 
        /// </summary>
        SetToPermanent,

        /// <summary>
        /// Toggles between Primary and Permanent irrespective of the
        /// treatment settings.
        /// </summary>
        Toggle,

        // The names the chart programs use for the same requests.
        ToPrimary = SetToPrimary,
        Primary = SetToPrimary,
        ToPermanent = SetToPermanent,
        Permanet = SetToPermanent,
        ToMix = Toggle,
        // A dentition-change code (RemoveTooth 2): the primary tooth is gone, the place holds the permanent one.
        Removed = SetToPermanent
    }

    public delegate void DentitionForAllTeeth(EDentitionChangeRequest eRequest);
}
