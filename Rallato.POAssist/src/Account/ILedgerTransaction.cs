using Rallato.PORep.Finance;

namespace Rallato.POAssist.Account
{
    /// <summary>
    /// Defines methods which are required for relaion between an instance of
    /// IFinanceData and underlying business objects to delete records from DB.
    /// 
    /// This method provides encapsulation of a business object that returns
    /// IFinanceData interface needed in AccountManager.ViewFaniceByResponsibility
    /// method.
    /// </summary>
    public interface ILedgerTransaction : IFinanceData
    {
        //returns the ProcedureId
        int ProcedureId { get; set; }

        #region [Methods]

        /// <summary>
        /// Deletes the underlying procedure record
        /// </summary>
        /// <returns>true if sucessful</returns>
        bool DeleteProcedure(Persist.Common.IConnection connection);

        #endregion [Methods]
    }
}
