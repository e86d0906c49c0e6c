/*
 * Levels of medical billing information: none, medical insurance, an existing X code, or an
 * existing medical claim.
 */
using System;
using Rallato.POAssist;
using Rallato.Persist.Common;
using Rallato.Persist.Common.DbConnectionParams;

namespace Rallato.POAssist.Progress
{
    public enum EMedicalXCode
    {
        None = 0,
        MedicalInsurance = 1,
        XCodeExists = 2,        //lgcategory = 4
        MedicalClaimExists = 3    //explanation of benefits exists (lgcategory=5)
    }
}
