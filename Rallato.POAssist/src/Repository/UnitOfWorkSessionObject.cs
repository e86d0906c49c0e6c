using Rallato.Common.Repository;
using System;

namespace Rallato.POAssist.Repository
{
    /// <summary>
    /// Disposable handle for a unit-of-work session; disposing it commits any open transaction and
    /// closes the connection.
    /// </summary>
    public class UnitOfWorkSessionObject : IUnitOfWorkSession
    {
        private bool _isDisposed;
        #region Ctor-s

        internal UnitOfWorkSessionObject(IUnitOfWork unitOfWork)
        {
            UnitOfWork = unitOfWork;
        }

        #endregion

        #region IUnitOfWorkSession members

        public IUnitOfWork UnitOfWork { get; private set; }

        public void EndSession()
        {
            UnitOfWork.EndSession();
        }

        public void Rollback()
        {
            UnitOfWork.Rollback();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose runs EndSession once, so the session commits on dispose unless Rollback was
        /// called first; repeated Dispose calls do nothing.
        /// </summary>
        protected void Dispose(bool isDisposing)
        {
            // Check to see if Dispose has already been called.
            if (!_isDisposed)
            {
                if (isDisposing)
                {
                    // Dispose of managed layer.
                    // Note: Do nothing but call the IUnitOfWork EndSession method
                    this.EndSession();
                }

                // Note disposing has been done.
                _isDisposed = true;
            }
        }
        #endregion
    }
}
