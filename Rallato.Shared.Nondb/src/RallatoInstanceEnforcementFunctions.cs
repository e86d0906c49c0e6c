using System;
using System.Threading;
using Microsoft.Win32;
using Rallato.Common;

namespace Rallato.Shared.Nondb
{
    /// <summary>
    /// Functions to help determine if only one instance of a particular
    /// Pelnero module is running
    /// </summary>
    public class RallatoInstanceEnforcementFunctions
    {
        #region Constants

        /// <summary>
        /// Any limit below 1 skips all probing, giving a count of 0.
        /// </summary>
        public const int NO_RESTRICTION_COUNT = -1;

        private const int DEFAULT_MAX_PRESENTER_COUNT = 4;

        #endregion

        #region Helper methods

        /// <summary>
        /// Returns a base Mutex name with a specific naming convention
        /// </summary>
        /// <param name="PelneroModuleType">Type of Pelnero module</param>
        /// <returns></returns>
        public static string GenerateMutexBaseName(EPelneroModule PelneroModuleType)
        {
            // Slot numbers 1 to the limit are appended to this base, so Chart slot 1 is
            // "BRIVINO-Chart1". Whatever creates these mutexes must build names the same way or it
            // will not be found.
            return "BRIVINO-" + PelneroModuleType.ToString();
        }

        /// <summary>
        /// Returns the maximum allowed count for the specified module type.
        /// </summary>
        /// <param name="PelneroModuleType">Module to test</param>
        public static int GetMaxAllowedInstanceCount(EPelneroModule PelneroModuleType)
        {
            int nMaxCount = NO_RESTRICTION_COUNT;

            switch (PelneroModuleType)
            {
                case EPelneroModule.Appointments:
                case EPelneroModule.Chart:
                case EPelneroModule.PaymentPlans:
                case EPelneroModule.TreatmentPlan:
                case EPelneroModule.Append:
                    {
                        nMaxCount = 1;
                        break;
                    }
                // The number of Presenter slots probed comes from the PRESENTER/MaxCount setting,
                // with 4 as the default.
                case EPelneroModule.Presenter:
                    {
                        // read max pres count from reg if it exists
                        nMaxCount = (int)RegFuncs.GetAppSettingsInt("PRESENTER", "MaxCount", DEFAULT_MAX_PRESENTER_COUNT);
                        break;
                    }
            }

            return nMaxCount;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Checks to see if the particular module is running
        /// </summary>
        /// <param name="PelneroModuleType">Pelnero module type for module to test</param>
        /// <returns></returns>
        public static bool IsModuleRunning(EPelneroModule PelneroModuleType)
        {
            int nMaxInstances = GetMaxAllowedInstanceCount(PelneroModuleType);

            // With NO_RESTRICTION_COUNT (-1) the loop never runs, so modules without a limit
            // always report not running.
            for (int i = 1; i <= nMaxInstances; i++)
            {
                try
                {
                    // A mutex held under another account may raise UnauthorizedAccessException
                    // below; it still exists, so the slot counts as taken.
                    Mutex.OpenExisting(GenerateMutexBaseName(PelneroModuleType) + i.ToString());
                    return true;
                }
                catch (WaitHandleCannotBeOpenedException)
                {
                    // continue the loop... no instance has a mutex under this number yet
                    continue;
                }
                catch (UnauthorizedAccessException)
                {
                    // permission problem
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the number of mutex instances running
        /// </summary>
        /// <param name="PelneroModuleType">Type of Rallato Module</param>
        /// <returns></returns>
        public static int ModuleRunningCount(EPelneroModule PelneroModuleType)
        {
            int iCount = 0;

            int nMaxInstances = GetMaxAllowedInstanceCount(PelneroModuleType);

            // Every slot is probed, so gaps are counted correctly: with a limit of 4 and only
            // slots 1 and 3 held, the result is 2.
            for (int i = 1; i <= nMaxInstances; i++)
            {
                try
                {
                    Mutex.OpenExisting(GenerateMutexBaseName(PelneroModuleType) + i.ToString());
                    iCount++;
                }
                catch (WaitHandleCannotBeOpenedException)
                {
                    // continue the loop... no instance has a mutex under this number yet
                }
                catch (UnauthorizedAccessException)
                {
                    // permission problem
                    iCount++;
                }
            }

            return iCount;
        }

        #endregion
    }
}
