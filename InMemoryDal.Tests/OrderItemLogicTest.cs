/*
 * Exercises OrderItemLogic in two tests. One adds, updates, reads and deletes an item. The other
 * checks that a zero quantity, an unknown product or order, and a delete of an unknown item are
 * all refused. Each test creates its own customer, order and product first and deletes them at the
 * end, because the stored rows outlive each test.
 */
namespace InMemoryDal.Tests
{
    using System;
    using System.Linq;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using Logic;
    using Entities;

    [TestClass()]
    public class OrderItemLogicTest
    {
        private OrderLogic orderLogic = new OrderLogic();
        private OrderItemLogic orderItemLogic = new OrderItemLogic();
        private CustomerLogic customerLogic = new CustomerLogic();
        private ProductLogic productLogic = new ProductLogic();

        [TestMethod()]
        public void AddUpdateGetAndDeleteOrderItemTest()
        {
            Customer customer = customerLogic.AddCustomer("Mike", "Smith", "First street 23, Boston, MA");
            Order order = orderLogic.AddOrder(customer.Id);
            Product product = productLogic.AddProduct("Pen", 3, 2.50m);

            OrderItem orderItem = orderItemLogic.AddOrderItem(product.Id, order.Id, 3);
            // The item's Total is price times quantity: 2.50 × 3 = 7.50.
            Assert.AreEqual(7.50m, orderItem.Total);
            Assert.AreEqual(order.Id, orderItem.ContainingOrder.Id);

            OrderItem updated = orderItemLogic.UpdateOrderItem(orderItem.Id, product.Id, order.Id, 4, null);
            // After the update to 4 pens: 2.50 × 4 = 10.00.
            Assert.AreEqual(10.00m, updated.Total);
            Assert.AreEqual(4, orderItemLogic.GetById(orderItem.Id).Quantity);
            // Single also checks that the order holds only this one item.
            Assert.AreEqual(orderItem.Id, orderItemLogic.GetByOrderId(order.Id).Single().Id);
            Assert.IsTrue(orderItemLogic.GetAll().Exists(i => i.Id == orderItem.Id));

            orderItemLogic.DeleteOrderItem(orderItem.Id, null);
            Assert.IsNull(orderItemLogic.GetById(orderItem.Id));

            orderLogic.DeleteOrder(order.Id);
            customerLogic.DeleteCustomer(customer.Id);
            productLogic.DeleteProduct(product.Id, null);
        }

        [TestMethod()]
        public void OrderItemRulesTest()
        {
            Customer customer = customerLogic.AddCustomer("Mike", "Smith", "First street 23, Boston, MA");
            Order order = orderLogic.AddOrder(customer.Id);
            Product product = productLogic.AddProduct("Pen", 3, 2.50m);

            // The test compares the message text itself, so changing its wording breaks these
            // asserts.
            ArgumentException quantity = Assert.ThrowsException<ArgumentException>(() => orderItemLogic.AddOrderItem(product.Id, order.Id, 0));
            Assert.AreEqual("Quantity should be a number greater then zero.", quantity.Message);
            ArgumentException noProduct = Assert.ThrowsException<ArgumentException>(() => orderItemLogic.AddOrderItem(Guid.NewGuid(), order.Id, 1));
            Assert.AreEqual("Product not found.", noProduct.Message);
            ArgumentException noOrder = Assert.ThrowsException<ArgumentException>(() => orderItemLogic.AddOrderItem(product.Id, Guid.NewGuid(), 1));
            Assert.AreEqual("Order not found.", noOrder.Message);
            // None of the refused adds left an item behind on the order.
            Assert.AreEqual(0, orderItemLogic.GetByOrderId(order.Id).Count);
            // Deleting an Id that was never stored is refused, not ignored.
            Assert.ThrowsException<ArgumentException>(() => orderItemLogic.DeleteOrderItem(Guid.NewGuid(), null));

            orderLogic.DeleteOrder(order.Id);
            customerLogic.DeleteCustomer(customer.Id);
            productLogic.DeleteProduct(product.Id, null);
        }
    }
}
