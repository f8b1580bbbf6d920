using System;
using System.Collections.Generic;
using System.Data;

namespace InMemoryDal.InMemoryData
{
    /// <summary>
    /// Keeps the changes of one InMemoryOrderSession until Commit applies them in order; Rollback
    /// drops them. Either one completes the transaction.
    /// </summary>
    public class InMemoryTransaction : IDbTransaction
    {
        private List<Action> _changes = new List<Action>();

        public IDbConnection Connection
        {
            get { return null; }
        }

        public IsolationLevel IsolationLevel
        {
            get { return IsolationLevel.Unspecified; }
        }

        /// <summary>
        /// False once the transaction has completed, so the change is not held.
        /// </summary>
        internal bool Enlist(Action change)
        {
            if (_changes == null)
                return false;
            _changes.Add(change);
            return true;
        }

        public void Commit()
        {
            foreach (Action change in _changes)
                change();
            _changes = null;
        }

        public void Rollback()
        {
            _changes = null;
        }

        public void Dispose()
        {
            Rollback();
        }
    }
}
