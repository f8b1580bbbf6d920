/*
 * Maps Order entities to the Orders table of SQL Server through parameterised commands. Every
 * command runs on the connection and transaction given to the constructor, so all reads and writes
 * of one instance share that transaction. Search builds a filtered SELECT and turns each row into
 * an Order through a delegate the caller supplies. Save first counts rows with the order's Id and
 * then inserts or updates, and Delete removes the row by Id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;

using InMemoryDal.Interfaces;
using InMemoryDal.Entities;

namespace InMemoryDal.SqlData
{
    public class SqlOrderDAL : IOrderDAL
    {
        private const string _insertSqlString = "INSERT INTO Orders (Id, IdCustomer, OrderDate) VALUES (@Id, @IdCustomer, @OrderDate)";
        private const string _updateSqlString = "UPDATE Orders SET IdCustomer = @IdCustomer, OrderDate = @OrderDate WHERE (Id  = @Id)";
        private const string _deleteSqlString = "DELETE FROM Orders WHERE (Id = @Id )";
        private const string _selectSqlString = "SELECT Id, IdCustomer, OrderDate FROM Orders WHERE 1 = 1 ";
        private const string _checkExistenceSqlString = "SELECT count(*) FROM Orders WHERE (Id = @Id)";

        private SqlConnection _sqlConnection;
        private SqlTransaction _sqlTransaction;

        internal SqlOrderDAL(SqlConnection sqlConnection, SqlTransaction sqlTransaction)
        {
          _sqlConnection = sqlConnection;
          _sqlTransaction = sqlTransaction;
        }

        static void parametersCommand(SqlConnection connection, SqlTransaction transaction, Order order, SqlCommand sqlComm)
        {
          sqlComm.Connection = connection;
          sqlComm.Transaction = transaction;

          sqlComm.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = order.Id;
          sqlComm.Parameters.Add("@IdCustomer", SqlDbType.UniqueIdentifier).Value = order.Customer.Id;
          sqlComm.Parameters.Add("@OrderDate", SqlDbType.DateTime).Value = order.OrderDate;
        }

        /// <summary>
        /// Guid.Empty and a null date mean "no filter" for that column; with all three unset, every
        /// order is returned.
        /// </summary>
        public List<Order> Search(Guid id, Guid idCustomer, DateTime? orderDate, OrderDataAdapterHandler orderDataAdapter)
        {
            List<Order> orders = new List<Order>();

            // The base query ends in WHERE 1 = 1 so that each optional clause can start with AND;
            // for example, setting only idCustomer gives "... WHERE 1 = 1  AND (IdCustomer =
            // @IdCustomer)".
            StringBuilder query = new StringBuilder(_selectSqlString);

            if (id != Guid.Empty) { query.Append(" AND (Id = @Id)"); }
            if (idCustomer != Guid.Empty) { query.Append(" AND (IdCustomer = @IdCustomer)"); }
            if (orderDate.HasValue) { query.Append(" AND (OrderDate = @OrderDate)"); }

            SqlCommand sqlComm = new SqlCommand(query.ToString(), _sqlConnection, _sqlTransaction);

            try
            {
                // These conditions must match the ones that appended the clauses above, so that
                // each placeholder in the text gets exactly one parameter.
                if (id != Guid.Empty) { sqlComm.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = id; }
                if (idCustomer != Guid.Empty) { sqlComm.Parameters.Add("@IdCustomer", SqlDbType.UniqueIdentifier).Value = idCustomer; }
                if (orderDate.HasValue) { sqlComm.Parameters.Add("@OrderDate", SqlDbType.DateTime).Value = orderDate; }

                using (SqlDataReader dr = sqlComm.ExecuteReader())
                {
                    while (dr.Read())
                    {
                      // NULL columns reach the delegate as Guid.Empty or DateTime.MinValue through
                      // DBGet, and the delegate decides how to build the Order from them.
                      Order order = orderDataAdapter(DBGet.Guid(dr, "Id"), DBGet.Guid(dr, "IdCustomer"), DBGet.DateTime(dr, "OrderDate"));
                      orders.Add(order);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while adding parameters, executing the query or adapting rows is
                // wrapped with the original as inner exception, and orders read up to that point
                // are discarded.
                throw new ApplicationException("An error occurred performing the search query on Orders", ex);
            }

            return orders;
        }

        public void Save(Order order)
        {
            // Existence is checked inside the same transaction, so a row inserted earlier in it
            // counts as existing; a count of 0 inserts, and anything else updates.
            SqlCommand sqlComm = CheckExistenceCommand(_sqlConnection, _sqlTransaction, order.Id);
            int count = (int)sqlComm.ExecuteScalar();

            if (count == 0)
            {
                sqlComm = InsertCommand(_sqlConnection, _sqlTransaction, order);
                sqlComm.ExecuteNonQuery();
            }
            else
            {
                sqlComm = UpdateCommand(_sqlConnection, _sqlTransaction, order);
                sqlComm.ExecuteNonQuery();
            }
        }

        public void Delete(Order order)
        {
            SqlCommand sqlComm = DeleteCommand(_sqlConnection, _sqlTransaction, order);
            sqlComm.ExecuteNonQuery();
        }

        /// <summary>
        /// Uses the connection and transaction passed in rather than the instance's fields, and the
        /// caller executes the command it returns.
        /// </summary>
        public SqlCommand CheckExistenceCommand(SqlConnection connection, SqlTransaction transaction, Guid guid)
        {
            SqlCommand sqlComm = new SqlCommand(_checkExistenceSqlString);

            sqlComm.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = guid;
            sqlComm.Connection = connection;
            sqlComm.Transaction = transaction;

            return sqlComm;
        }

        private SqlCommand InsertCommand(SqlConnection connection, SqlTransaction transaction, Order entity)
        {
            SqlCommand sqlComm = new SqlCommand(_insertSqlString);

            parametersCommand(connection, transaction, entity, sqlComm);

            return sqlComm;
        }

        private SqlCommand UpdateCommand(SqlConnection connection, SqlTransaction transaction, Order entity)
        {
            SqlCommand sqlComm = new SqlCommand(_updateSqlString);

            parametersCommand(connection, transaction, entity, sqlComm);

            return sqlComm;
        }

        private SqlCommand DeleteCommand(SqlConnection connection, SqlTransaction transaction, Order entity)
        {
            SqlCommand sqlComm = new SqlCommand(_deleteSqlString);

            sqlComm.Connection = connection;
            sqlComm.Transaction = transaction;

            sqlComm.Parameters.Add("@Id ", SqlDbType.UniqueIdentifier).Value = entity.Id;

            return sqlComm;
        }
    }
}
