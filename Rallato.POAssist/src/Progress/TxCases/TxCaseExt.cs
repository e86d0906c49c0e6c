/*
 * Delegate that builds a descriptive string from a TxCase.
 */
using System;

namespace Rallato.POAssist.Progress.TxCases
{
    public delegate string GenerateCaseInfoString(TxCase txCase);
}
