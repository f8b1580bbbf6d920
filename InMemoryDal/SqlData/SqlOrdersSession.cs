/*
 * Owns one SQL Server connection, opened in the constructor, plus an optional transaction, and
 * hands out an order DAL bound to both. Callers call BeginTransaction, work through DbOrders or
 * the Save and Delete overloads for orders, commit through the returned transaction, and then
 * dispose the session. Disposing rolls back anything left uncommitted and closes the connection.
 * Without BeginTransaction, the DAL runs with a null transaction, so each command commits on its
 * own.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using InMemoryDal.Interfaces;
using InMemoryDal.Entities;

namespace InMemoryDal.SqlData
{
    public class SqlOrdersSession : IOrdersSession, IDisposable
    {
        private SqlConnection  _sqlConnection;
        private SqlTransaction _sqlTransaction;

        private IOrderDAL _dbOrders;

        public SqlOrdersSession(string connectionString)
        {
          OpenConnection(connectionString);
        }

        private void OpenConnection(string connectionString)
        {
          _sqlConnection = new SqlConnection(connectionString);

          try
          {
            _sqlConnection.Open();
          }
          catch (Exception ex)
          {
            // Failures from Open, such as an unreachable server, are wrapped here, so the
            // constructor throws and no session is returned.
            throw new ApplicationException("Db connection error.", ex);
          }
        }

        /// <summary>
        /// The order DAL copies the transaction when it is created, so the next DbOrders access
        /// creates it again with this one.
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
          // SqlConnection allows only one pending local transaction, so calling this again before
          // the previous one commits or rolls back throws.
          _sqlTransaction = _sqlConnection.BeginTransaction();
          _dbOrders = null;

          return _sqlTransaction;
        }

        #region DbCustomers

        public ICustomerDAL DbCustomers
        {
            get { throw new NotImplementedException(); }
        }

        public void Save(Customer customer)
        {
            throw new NotImplementedException();
        }

        public void Delete(Customer customer)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region DbOrders

        public IOrderDAL DbOrders
        {
            get
            {
                // Created lazily and reused until the next BeginTransaction, so it keeps the
                // transaction that was current at first access.
                if (_dbOrders == null) _dbOrders = new SqlOrderDAL(_sqlConnection, _sqlTransaction);
                return _dbOrders;
            }
            private set { _dbOrders = value; }
        }

        /// <summary>
        /// Goes through DbOrders so the DAL is created with the current transaction, because while
        /// a transaction is pending every command on the connection must carry it.
        /// </summary>
        public void Save(Order order)
        {
            (DbOrders as SqlOrderDAL).Save(order);
        }

        public void Delete(Order order)
        {
            (DbOrders as SqlOrderDAL).Delete(order);
        }

        #endregion

        #region DbOrderItems

        public IOrderItemDAL DbOrderItems
        {
            get { throw new NotImplementedException(); }
        }

        public void Save(OrderItem orderItem)
        {
            throw new NotImplementedException();
        }

        public void Delete(OrderItem orderItem)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region DbProducts

        public IProductDAL DbProducts
        {
            get { throw new NotImplementedException(); }
        }

        public void Save(Product product)
        {
            throw new NotImplementedException();
        }

        public void Delete(Product product)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region IDisposable

        public void Dispose()
        {
          // A committed or rolled-back SqlTransaction has a null Connection, so only a
          // still-pending transaction is rolled back; this also makes a second Dispose call do
          // nothing.
          if (_sqlTransaction != null && _sqlTransaction.Connection != null)
          {
            _sqlTransaction.Rollback();
          }

          if (_sqlConnection != null && _sqlConnection.State == ConnectionState.Open)
          {
            _sqlConnection.Close();
          }
        }

        #endregion
    }
}
