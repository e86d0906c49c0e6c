using System;

using Rallato.POAssist;
using Rallato.POAssist.Documents;
using Rallato.POAssist.Finance;
using Rallato.Persist.Common;
using Rallato.Persist.Common.DbConnectionParams;

namespace Rallato.POAssist.Appointments
{
    // Enum for the type of fill list that we are currently looking at.
    public enum FillListType
    {
        ASAP = 0,           //REMEMBER -- UPDATE THE CATCH STATEMENT IN ReasonFilter.GetReasons 
        BROKEN = 1,         //if you make any changes to this enum!!!!
        CC = 2,
        PINBOARD = 3,
        WILLCALL = 4
    }
}
