/*
 * Static entry points that run procedure operations against the database: completing, creating,
 * updating and deleting procedures, marking treatment complete, and completing procedures recorded
 * on an appointment. Most of them build a new ProcedureLogicView and UIPOAssistDao and pass them,
 * with a connection, to ProcedureUILogicVeiwModel, which does the work. The overloads that take an
 * IConnection open it and begin a transaction only when neither is already in place, and later
 * commit, roll back or close only what they started themselves. The other methods get a new
 * connection from Manager and own its transaction. Exceptions are caught, written to the console
 * and returned as false.
 */
using Rallato.Common.Referral;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rallato.Shared.UIPOAssist
{

    /// <summary>
    /// Entry points that create a view, dao and connection for each operation and own the
    /// transaction when the caller has not opened one.
    /// </summary>
    public static class ProcedureUILogicUnitOfWork
    {
        /// <summary>
        /// The new connection reaches the overload closed and with no transaction, so the overload
        /// opens it, begins a transaction, commits or rolls back, and closes it. The using block
        /// then disposes it.
        /// </summary>
        public static bool CompleteProcedures(object[] items, Patient pat)
        {
            // This using block disposes the connection after the overload has closed it.
            using (var connection = Manager.GetNewConnection())
            {
                return CompleteProcedures(items, pat, connection);
            }
        }


        public static bool CompleteProcedures(object[] items, Patient pat, IConnection connection)
        {
            var result = true;

            // A connection created here is not open yet, so both flags below come out true and
            // this call manages its whole life except disposal.
            if (connection == null)
            {
                connection = Manager.GetNewConnection();
            }

            // These flags record what this call started, so that the finally block undoes only
            // that. For example, if a caller passes a connection that is already open with a
            // transaction running, both flags are false. Nothing is committed or closed here, and
            // the caller's transaction decides the outcome from the returned bool.
            var manageConnection = !connection.IsConnectionOpen();
            if (manageConnection)
            {
                connection.Open();
            }

            var manageTransaction = !connection.IsTransactionOpened();
            if (manageTransaction)
            {
                connection.BeginTransaction();
            }
            try
            {
                var view = new ProcedureLogicView();

                var dao = new UIPOAssistDao();

                var vm = new ProcedureUILogicVeiwModel(view, dao, connection);

                // A false return from the view model rolls the work back; an exception is caught
                // here and also treated as failure.
                result = vm.CompleteProcedures(items, pat, false);
            }
            catch (Exception Err)
            {
                // The exception is not rethrown. Callers only see false, and the message goes to
                // the console.
                Console.WriteLine($"[E] An error occured completing the procedure(s): {Err.Message}");
                result = false;
            }
            finally
            {
                // The transaction ends before the connection closes. Closing first would leave no
                // open connection to commit or roll back on.
                if (manageTransaction)
                {
                    if (!result)
                    {
                        connection.Rollback();
                    }
                    else
                    {
                        connection.Commit();
                    }
                }
                if (manageConnection)
                {
                    connection.Close();
                }
            }

            return result;
        }


        /// <summary>
        /// This follows the same pattern as CompleteProcedures: a new, closed connection makes the
        /// overload own the open, the transaction and the close. The using block disposes it.
        /// </summary>
        public static bool CreateProcedures(List<ProcedureContainer> itemsToAdd, int referralIdNumType, string szReferralIdNumber)
        {
            using (var connection = Manager.GetNewConnection())
            {
                return CreateProcedures(itemsToAdd, referralIdNumType, szReferralIdNumber, connection);
            }
        }



        public static bool UpdateProcedure(ProcedureContainer procedure)
        {

            // Passes false for overrideProcFlag.
            return UpdateProcedure(procedure, false);
        }


        public static bool UpdateProcedure(ProcedureContainer procedure, bool overrideProcFlag)
        {

            // No explicit Open or transaction is made here. The patient is loaded on this
            // connection by the procedure's PatientId. If that patient is not valid, DbUpdate is
            // never called and the method returns false.
            using (var connection = Manager.GetNewConnection())
            {
                var patient = new Patient(connection, procedure.PatientId);
                if (patient.IsValid)
                {

                    var result = procedure.DbUpdate(patient, overrideProcFlag);
                    return result.OperationSuccessful;
                }

                return false;
            }
        }


        /// <summary>
        /// The finally block commits any transaction begun here on success and rolls it back
        /// on failure or exception.
        /// </summary>
        public static bool CreateProcedures(List<ProcedureContainer> itemsToAdd, int referralIdNumType, string szReferralIdNumber, IConnection connection)
        {
            var result = true;
            // manageConnection only controls disposal at the end. manageConnectionState and
            // beginTransaction track the open and the transaction. A null argument sets all three,
            // so the connection is opened, committed or rolled back, closed, and then disposed.
            var manageConnection = false;

            if (connection == null)
            {
                connection = Manager.GetNewConnection();
                manageConnection = true;
            }

            var view = new ProcedureLogicView();

            var dao = new UIPOAssistDao();

            var manageConnectionState = !connection.IsConnectionOpen();
            if (manageConnectionState)
            {
                connection.Open();
            }

            var beginTransaction = !connection.IsTransactionOpened();
            if (beginTransaction)
            {
                connection.BeginTransaction();
            }

            var vm = new ProcedureUILogicVeiwModel(view, dao, connection);

            //gets a patient object but since we are just adding not updating just set the referral type we are using
            var patient = new Patient(itemsToAdd.First().PatientId);
            try
            {
                // -1 stands for no referral. Any other value is stored as a patient referral with
                // this number type, narrowed to a byte.
                if (referralIdNumType == -1) //None
                {
                    patient.Progress.ReferralInfo.ProviderReferralType = EProviderReferralType.NONE;
                }
                else
                //can only have either Provider or Patient but user selects Via instead
                {
                    patient.Progress.ReferralInfo.ProviderReferralType = EProviderReferralType.PATIENT;
                    patient.Progress.ReferralInfo.ReferralNumberType = (EReferralIdNumberType)(byte)referralIdNumType;
                    patient.Progress.ReferralInfo.ReferralIdNumber = szReferralIdNumber;
                }
                // The patient comes from the first item's PatientId, so itemsToAdd must be
                // non-empty, since First throws on an empty list. All items are created against
                // that single patient and its referral settings.
                result = vm.CreateProcedures(itemsToAdd, patient);
            }
            catch (Exception Err)
            {
                Console.WriteLine($"[E] An error occured creating procedures: {Err.Message}");
                result = false;
            }
            finally
            {
                if (beginTransaction)
                {
                    if (!result)
                    {
                        connection.Rollback();
                    }
                    else
                    {
                        connection.Commit();
                    }
                }

                if (manageConnectionState)
                {
                    connection.Close();
                }
            }
            // Disposal comes after the finally block, so the connection is already closed. It is
            // disposed only when this call created it; a caller's connection is left alone.
            if (manageConnection)
            {
                connection.Dispose();
            }

            return result;
        }

        /// <summary>
        /// The transaction always belongs to this method because it always uses a fresh connection,
        /// so callers cannot fold this work into an outer transaction. The using declaration
        /// disposes the connection when the method returns, after the finally block has closed it.
        /// </summary>
        public static bool CompleteApptRecProcedures(int appointmentId, string json)
        {
            var result = true;
            var view = new ProcedureLogicView();
            var dao = new UIPOAssistDao();
            // Open(true) also begins a transaction, which the finally block commits or rolls back.
            using var connection = Manager.GetNewConnection();
            try
            {
                connection.Open(true);
                var vm = new ProcedureUILogicVeiwModel(view, dao, connection);

                // Whatever the view model returns decides between commit and rollback in the
                // finally block.
                result = vm.CompleteApptRecProcedures(appointmentId, json);
            }
            catch (Exception Err)
            {
                Console.WriteLine($"[E] An error occured completing appointment procedures: {Err.Message}");
                result = false;
            }
            finally
            {
                if (!result)
                {
                    connection.Rollback();
                }
                else
                {
                    connection.Commit();
                }
                connection.Close();
            }

            return result;
        }

        public static bool DeleteProcedure(int procedureId, bool byQuery)
        {
            // result starts false, so an exception thrown before the view model returns gives
            // false to the caller.
            var result = false;

            using (var connection = Manager.GetNewConnection())
            {
                // Committed even when the user cancels, because a cancelled delete returns false
                // without throwing.
                connection.Open(true);
                try
                {
                    var view = new ProcedureLogicView();
                    var dao = new UIPOAssistDao();
                    var vm = new ProcedureUILogicVeiwModel(view, dao, connection);

                    result = vm.DeleteProcedure(procedureId, byQuery);
                    // Commit runs on every normal return from DeleteProcedure, whether it returned
                    // true or false. Only an exception leads to the rollback below.
                    connection.Commit();
                }
                catch (Exception Err)
                {
                    Console.WriteLine("[E]Error deleting the procedure : " + Err.Message);
                    connection.Rollback();
                }

                // Close runs after either the commit or the rollback, and the using block then
                // disposes the connection.
                connection.Close();
            }

            return result;
        }

        public static bool SetTxComplete(ProcedureContainer procWithUpdates)
        {
            // result starts true but is always overwritten, either by the view model or by the
            // catch block.
            var result = true;

            var view = new ProcedureLogicView();
            var dao = new UIPOAssistDao();
            using var connection = Manager.GetNewConnection();
            try
            {
                connection.Open(true);

                var vm = new ProcedureUILogicVeiwModel(view, dao, connection);

                // If SetTxComplete throws, result is set to false and the transaction is rolled back.
                result = vm.SetTxComplete(procWithUpdates);


            }
            catch (Exception Err)
            {
                Console.WriteLine($"[E] An error occured setting procedure complete: {Err.Message}");
                result = false;
            }
            finally
            {
                // A true result commits and anything else rolls back, the same rule as
                // CompleteApptRecProcedures. The connection is then closed, and the using
                // declaration disposes it when the method returns.
                if (result)
                {
                    connection.Commit();
                }
                else
                {
                    connection.Rollback();
                }
                connection.Close();
            }

            return result;
        }
    }
}
