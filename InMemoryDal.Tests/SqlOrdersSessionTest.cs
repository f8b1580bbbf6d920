/*
 * Checks the order DAL of the SQL Server session against a live database. It covers saving, saving
 * again to update, searching by each filter, deleting, searching inside a transaction, undoing on
 * dispose, and the error raised when no server answers. The helpers open a new session on each
 * call, and Write commits only when asked, so an uncommitted write is undone when its session is
 * disposed. The order and its customer Id are new Guids, so the asserts don't depend on other
 * rows.
 */
namespace InMemoryDal.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using Entities;
    using Helpers;
    using Interfaces;
    using SqlData;

    /// <summary>
    ///Not marked [InMemoryDAL], so GetSession gives it the SQL Server session on SALESDB_CONNECTION
    ///(the stand-in, when run through the README's test command)
    ///</summary>
    [TestClass()]
    public class SqlOrdersSessionTest
    {
        /// <summary>
        /// Adapter for Search: the Customer carries only its Id, which is all the adapter receives
        /// from the row.
        /// </summary>
        private static Order ReadOrder(Guid id, Guid idCustomer, DateTime orderDate)
        {
            return new Order { Id = id, Customer = new Customer { Id = idCustomer }, OrderDate = orderDate };
        }

        private static List<Order> Search(Guid id, Guid idCustomer, DateTime? orderDate)
        {
            using (IOrdersSession session = GBDipendencyInjection.GetSession())
            {
                Assert.IsInstanceOfType(session, typeof(SqlOrdersSession));
                return session.DbOrders.Search(id, idCustomer, orderDate, ReadOrder);
            }
        }

        private static void Write(Action<IOrdersSession> write, bool commit)
        {
            using (IOrdersSession session = GBDipendencyInjection.GetSession())
            {
                var tran = session.BeginTransaction();
                write(session);
                // Without Commit the transaction stays open; UncommittedSaveIsRolledBackTest
                // relies on disposal at the end of the using block dropping the write.
                if (commit)
                    tran.Commit();
            }
        }

        [TestMethod()]
        public void SaveSearchAndDeleteOrderTest()
        {
            Order order = ReadOrder(Guid.NewGuid(), Guid.NewGuid(), new DateTime(2024, 5, 6, 7, 8, 9));
            Write(session => session.Save(order), true);
            // Guid.Empty and a null date leave those filters off, so this searches by Id alone.
            Assert.AreEqual(order.OrderDate, Search(order.Id, Guid.Empty, null).Single().OrderDate);

            // Saved again: the row is updated, not added.
            order.OrderDate = new DateTime(2024, 5, 7, 10, 11, 12);
            Write(session => session.Save(order), true);
            // Searching by customer alone still gives one row, so the second Save must have
            // replaced the date on the same row rather than added another.
            Order found = Search(Guid.Empty, order.Customer.Id, null).Single();
            Assert.AreEqual(order.Id, found.Id);
            Assert.AreEqual(order.OrderDate, found.OrderDate);
            List<Order> sameDate = Search(Guid.Empty, Guid.Empty, order.OrderDate);
            Assert.IsTrue(sameDate.Exists(o => o.Id == order.Id));
            // Other orders with the same date may exist in the database, so the test only checks
            // that this order is among the matches and that every match has that date.
            Assert.IsTrue(sameDate.TrueForAll(o => o.OrderDate == order.OrderDate));
            Assert.IsTrue(Search(Guid.Empty, Guid.Empty, null).Exists(o => o.Id == order.Id));

            Write(session => session.Delete(order), true);
            Assert.AreEqual(0, Search(order.Id, Guid.Empty, null).Count);
        }

        [TestMethod()]
        public void SearchThenSaveInOneSessionTest()
        {
            Order order = ReadOrder(Guid.NewGuid(), Guid.NewGuid(), new DateTime(2024, 3, 4));
            using (IOrdersSession session = GBDipendencyInjection.GetSession())
            {
                Assert.AreEqual(0, session.DbOrders.Search(order.Id, Guid.Empty, null, ReadOrder).Count);
                var tran = session.BeginTransaction();
                session.Save(order);
                // Inside the transaction the search sees the uncommitted row.
                Assert.AreEqual(1, session.DbOrders.Search(order.Id, Guid.Empty, null, ReadOrder).Count);
                session.Delete(order);
                tran.Commit();
            }
            Assert.AreEqual(0, Search(order.Id, Guid.Empty, null).Count);
        }

        [TestMethod()]
        public void UncommittedSaveIsRolledBackTest()
        {
            Order order = ReadOrder(Guid.NewGuid(), Guid.NewGuid(), new DateTime(2024, 1, 2));
            Write(session => session.Save(order), false);
            Assert.AreEqual(0, Search(order.Id, Guid.Empty, null).Count);
        }

        [TestMethod()]
        public void OpenWithNoServerFailsTest()
        {
            ApplicationException e = Assert.ThrowsException<ApplicationException>(
                () => new SqlOrdersSession("Data Source=127.0.0.1,1;Database=SalesDB;User ID=sa;Password=any;Connect Timeout=2"));
            Assert.AreEqual("Db connection error.", e.Message);
        }
    }
}
