using System;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.Persist.Common;
using Rallato.Persist.Common.DbConnectionParams;

namespace Rallato.POAssist.Progress.Items
{
    //This class should never be used directly, as it is only a base interface
    internal enum EContainerType : byte
    {
        Undefined	= 0x0,
        Perio		= 0x1,
        Procedure	= 0x2,
        Referral	= 0x3,
        ClinicalNote = 0x4
    }

    // All classes that are interested in being contained in ProgressFilter should implement this interface; the basic
    // propertly (as well as implementation that is required to retreive the content from underlying class
    public interface IProgressItemContainer : IPatientRelatedDBAware
    {
        long UniqueIdentifier { get; }
        string Note { get; }
        DateTime Date { get; }
        string ProviderId { get; }
    }
}
