/*
 * Runs one product through three in-memory sessions to see when writes reach the shared store, and
 * deletes it at the end. That cleanup matters because the in-memory rows are static and outlive
 * the test.
 */
namespace InMemoryDal.Tests
{
    using System.Data;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using Logic;
    using Entities;
    using Helpers;
    using Interfaces;
    using InMemoryData;

    /// <summary>
    ///Marked like the logic classes, so GetSession gives its methods the in-memory session
    ///</summary>
    [TestClass()]
    [InMemoryDALAttribute]
    public class InMemoryOrderSessionTest
    {
        private ProductLogic productLogic = new ProductLogic();

        [TestMethod()]
        public void CommitLandsAndUncommittedIsDroppedTest()
        {
            // The product is not yet in the store: the search by its Id below finds nothing, even
            // after Save.
            Product product = productLogic.NewProduct("Lamp", 7, 3m);
            using (IOrdersSession session = GBDipendencyInjection.GetSession())
            {
                Assert.IsInstanceOfType(session, typeof(InMemoryOrderSession));
                IDbTransaction tran = session.BeginTransaction();
                session.Save(product);
                // Inside the open transaction Save is only held by the session, so the shared rows
                // don't have it yet and the search finds 0.
                Assert.AreEqual(0, session.DbProducts.Search(product.Id, string.Empty, 0, null, productLogic.CreateProduct).Count);
                tran.Commit();
            }
            Assert.IsNotNull(productLogic.GetById(product.Id));

            // Disposed before Commit: the delete is dropped.
            using (IOrdersSession session = GBDipendencyInjection.GetSession())
            {
                session.BeginTransaction();
                session.Delete(product);
            }
            Assert.IsNotNull(productLogic.GetById(product.Id));

            // Rolled back: the delete is dropped too.
            using (IOrdersSession session = GBDipendencyInjection.GetSession())
            {
                IDbTransaction tran = session.BeginTransaction();
                session.Delete(product);
                tran.Rollback();
            }
            Assert.IsNotNull(productLogic.GetById(product.Id));

            productLogic.DeleteProduct(product.Id, null);
            Assert.IsNull(productLogic.GetById(product.Id));
        }
    }
}
