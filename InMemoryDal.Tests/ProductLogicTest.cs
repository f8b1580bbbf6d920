/*
 * Checks ProductLogic end to end: adding, updating, reading back and deleting a product. It also
 * checks that a negative price or an empty name is refused, that a refused update leaves the
 * stored product unchanged, and that deleting a product that is already gone throws.
 */
namespace InMemoryDal.Tests
{
    using System;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using Logic;
    using Entities;

    [TestClass()]
    public class ProductLogicTest
    {
        [TestMethod()]
        public void AddUpdateGetAndDeleteProductTest()
        {
            ProductLogic target = new ProductLogic();
            Product product = target.AddProduct("Lamp", 7, 3.25m);
            Assert.AreEqual(3.25m, product.Price);

            // A price of 0 is accepted here, while -0.01 below is refused, so the limit sits at
            // zero.
            Product updated = target.UpdateProduct(product.Id, "Desk lamp", 8, 0m, null);
            Assert.AreEqual("Desk lamp", updated.Name);
            Assert.AreEqual(8, target.GetById(product.Id).SKU);
            Assert.IsTrue(target.GetAll().Exists(p => p.Id == product.Id));

            target.DeleteProduct(product.Id, null);
            Assert.IsNull(target.GetById(product.Id));
        }

        [TestMethod()]
        public void ProductRulesTest()
        {
            ProductLogic target = new ProductLogic();
            Assert.ThrowsException<ArgumentException>(() => target.AddProduct("Lamp", 7, -0.01m));
            Assert.ThrowsException<ArgumentException>(() => target.AddProduct(string.Empty, 7, 1m));

            // A refused update leaves the stored product as it was.
            Product product = target.AddProduct("Lamp", 7, 1m);
            Assert.ThrowsException<ArgumentException>(() => target.UpdateProduct(product.Id, "Lamp", 7, -1m, null));
            Assert.AreEqual(1m, target.GetById(product.Id).Price);
            target.DeleteProduct(product.Id, null);
            Assert.ThrowsException<ArgumentException>(() => target.DeleteProduct(product.Id, null));
        }
    }
}
