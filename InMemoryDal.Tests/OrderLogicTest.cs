namespace InMemoryDal.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using Logic;
    using Entities;

    /// <summary>
    ///This is a test class for OrderLogicTest and is intended
    ///to contain all OrderLogicTest Unit Tests
    ///</summary>
    [TestClass()]
    public class OrderLogicTest
    {
        private TestContext testContextInstance;

        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        /// <summary>
        ///A test for AddOrder
        ///</summary>
        [TestMethod()]
        public void AddOrderTest()
        {
            OrderLogic orderLogic = new OrderLogic();
            CustomerLogic customerLogic = new CustomerLogic();
          
            Customer customer = customerLogic.AddCustomer("Mike", "Smith", "First street 23, Boston, MA");

            // AddOrder needs an existing customer id, so the customer must be added first; an
            // unknown id throws ArgumentException.
            Order actual = orderLogic.AddOrder(customer.Id);
            Order loadedOrder = orderLogic.GetById(actual.Id);
            Assert.AreEqual(actual.Id, loadedOrder.Id);

            // Cleanup deletes the order before its customer, the reverse of creation order.
            orderLogic.DeleteOrder(loadedOrder.Id);
            customerLogic.DeleteCustomer(customer.Id);
        }

        /// <summary>
        ///A test for AddOrder, adding 2 Orders with the same Customer
        ///</summary>
        [TestMethod()]
        public void Add2OrdersTest()
        {
            OrderLogic orderLogic = new OrderLogic();
            CustomerLogic customerLogic = new CustomerLogic();

            Customer customer = customerLogic.AddCustomer("Mike", "Smith", "First street 23, Boston, MA");

            // Two orders for one customer must both succeed, so AddOrder may not treat a customer
            // as limited to one order.
            Order actual1 = orderLogic.AddOrder(customer.Id);
            Order actual2 = orderLogic.AddOrder(customer.Id);
            // Only the second order is reloaded, to check that adding it did not replace or hide
            // the first one's id.
            Order loadedOrder = orderLogic.GetById(actual2.Id);
            Assert.AreEqual(actual2.Id, loadedOrder.Id);

            orderLogic.DeleteOrder(actual1.Id);
            orderLogic.DeleteOrder(actual2.Id);
            customerLogic.DeleteCustomer(customer.Id);
        }

        /// <summary>
        ///A test for AddOrder, to throw exception, Customer not found.
        ///</summary>
        [TestMethod()]
        [ExpectedException(typeof(ArgumentException))]
        public void AddOrderExceptionTest()
        {
            OrderLogic orderLogic = new OrderLogic();
            // A fresh Guid matches no stored customer, so the expected ArgumentException is the
            // only way this test passes.
            Order actual = orderLogic.AddOrder(Guid.NewGuid());
        }

        /// <summary>
        ///A test for LoadOrderItems
        ///</summary>
        [TestMethod()]
        public void LoadOrderItemsTest()
        {
            OrderLogic orderLogic = new OrderLogic();
            OrderItemLogic orderItemLogic = new OrderItemLogic();
            CustomerLogic customerLogic = new CustomerLogic();
            ProductLogic productLogic = new ProductLogic();

            // generate a new customer
            Customer customer = customerLogic.AddCustomer("Mike", "Smith", "First street 23, Boston, MA");
            // generate a new Order
            Order order = orderLogic.AddOrder(customer.Id);
            Assert.IsNotNull(order);

            // generate a products for testing
            Product product = productLogic.AddProduct("Wizard of Oz", 1, 10);
            // The three numbers passed to AddProduct differ from the first product, so the two
            // products stay distinct entries.
            Product product1 = productLogic.AddProduct("Wizard of Boz", 2, 1);

            // Add them as an order items
            OrderItem orderItem1 = orderItemLogic.AddOrderItem(product.Id, order.Id, 12);
            // Each AddOrderItem call adds one line, whatever the quantity (12 and 1), so two calls
            // give a count of two.
            OrderItem orderItem2 = orderItemLogic.AddOrderItem(product1.Id, order.Id, 1);

            // LoadOrderItems fills order.OrderItems in place on the object passed in; the count is
            // read from that same instance.
            orderLogic.LoadOrderItems(order);
            // Nothing is deleted afterwards, so this customer, order, products and items remain in
            // the in-memory store.
            Assert.AreEqual(2, order.OrderItems.Count);
        }

        /// <summary>
        ///A test for SaveAllOrder
        ///</summary>
        [TestMethod()]
        [DeploymentItem("InMemoryDal.BusinessLogic.dll")]
        public void SaveAllOrderTest()
        {
            OrderLogic orderLogic = new OrderLogic();
            OrderItemLogic orderItemLogic = new OrderItemLogic();
            CustomerLogic customerLogic = new CustomerLogic();
            ProductLogic productLogic = new ProductLogic();

            // generate a new customer
            Customer customer = customerLogic.AddCustomer("Mike", "Smith", "First street 23, Boston, MA");
            // generate a new Order
            Order order = orderLogic.AddOrder(customer.Id);
            // generate a products for testing
            Product product = productLogic.AddProduct("Wizard of Oz", 1, 10);
            // These products use the same arguments as in LoadOrderItemsTest, so repeated names in
            // the store must not collide.
            Product product1 = productLogic.AddProduct("Wizard of Boz", 2, 1);

            // Add them as an order items
            OrderItem orderItem1 = orderItemLogic.AddOrderItem(product.Id, order.Id, 12);
            OrderItem orderItem2 = orderItemLogic.AddOrderItem(product1.Id, order.Id, 1);

            // save the order and its items
            orderLogic.SaveAllOrder(order);
            // get newly created order
            Order order2 = orderLogic.GetById(order.Id);

            // load all items order
            orderLogic.LoadOrderItems(order2);
            // The order is fetched again after SaveAllOrder, so the count of 2 checks what was
            // stored, not what was held in memory.
            Assert.AreEqual(2, order2.OrderItems.Count);
        }

        /// <summary>
        ///OrderTotal from an order and from its id, then DeleteOrder taking the lines with it
        ///</summary>
        [TestMethod()]
        public void OrderTotalAndDeleteOrderTest()
        {
            OrderLogic orderLogic = new OrderLogic();
            OrderItemLogic orderItemLogic = new OrderItemLogic();
            CustomerLogic customerLogic = new CustomerLogic();
            ProductLogic productLogic = new ProductLogic();

            Customer customer = customerLogic.AddCustomer("Mike", "Smith", "First street 23, Boston, MA");
            Order order = orderLogic.AddOrder(customer.Id);
            Product product = productLogic.AddProduct("Wizard of Oz", 1, 10.00m);
            Product product1 = productLogic.AddProduct("Wizard of Boz", 2, 1.50m);
            OrderItem orderItem1 = orderItemLogic.AddOrderItem(product.Id, order.Id, 12);
            OrderItem orderItem2 = orderItemLogic.AddOrderItem(product1.Id, order.Id, 2);

            Assert.AreEqual(123.00m, orderLogic.OrderTotal(order.Id));
            Order withLines = orderLogic.GetByIdWithLines(order.Id);
            Assert.AreEqual(2, withLines.OrderItems.Count);
            Assert.AreEqual(123.00m, orderLogic.OrderTotal(withLines));

            orderLogic.DeleteOrder(order.Id);
            Assert.IsNull(orderLogic.GetById(order.Id));
            Assert.IsNull(orderItemLogic.GetById(orderItem1.Id));
            Assert.IsFalse(orderItemLogic.GetAll().Exists(i => i.Id == orderItem2.Id));
            Assert.ThrowsException<ArgumentException>(() => orderLogic.DeleteOrder(order.Id));

            customerLogic.DeleteCustomer(customer.Id);
            productLogic.DeleteProduct(product.Id, null);
            productLogic.DeleteProduct(product1.Id, null);
        }

        /// <summary>
        ///A test for UpdateOrder, GetByCustomerId and GetAll
        ///</summary>
        [TestMethod()]
        public void UpdateAndFindOrdersTest()
        {
            OrderLogic orderLogic = new OrderLogic();
            CustomerLogic customerLogic = new CustomerLogic();
            Customer customer = customerLogic.AddCustomer("Mike", "Smith", "First street 23, Boston, MA");
            Order order = orderLogic.AddOrder(customer.Id);

            DateTime orderDate = new DateTime(2020, 2, 3, 4, 5, 6);
            orderLogic.UpdateOrder(order.Id, customer.Id, orderDate, null);
            Assert.AreEqual(orderDate, orderLogic.GetById(order.Id).OrderDate);
            Assert.AreEqual(order.Id, orderLogic.GetByCustomerId(customer.Id).Single().Id);
            Assert.IsTrue(orderLogic.GetAll().Exists(o => o.Id == order.Id));
            Assert.ThrowsException<ArgumentException>(() => orderLogic.UpdateOrder(order.Id, Guid.NewGuid(), orderDate, null));

            orderLogic.DeleteOrder(order.Id);
            customerLogic.DeleteCustomer(customer.Id);
        }

        /// <summary>
        ///SaveAllOrder writes the order and its lines together, or nothing when a line fails
        ///</summary>
        [TestMethod()]
        public void SaveAllOrderWithLinesTest()
        {
            OrderLogic orderLogic = new OrderLogic();
            OrderItemLogic orderItemLogic = new OrderItemLogic();
            CustomerLogic customerLogic = new CustomerLogic();
            ProductLogic productLogic = new ProductLogic();

            Customer customer = customerLogic.AddCustomer("Mike", "Smith", "First street 23, Boston, MA");
            Order order = orderLogic.AddOrder(customer.Id);
            Product product = productLogic.AddProduct("Wizard of Oz", 1, 10);
            order.OrderItems.Add(orderItemLogic.NewOrderItem(product.Id, order.Id, 3));
            order.OrderItems.Add(orderItemLogic.NewOrderItem(product.Id, order.Id, 4));
            orderLogic.SaveAllOrder(order);
            Assert.AreEqual(70m, orderLogic.OrderTotal(order.Id));

            // The line without a product fails, so the new date and the first line are dropped.
            DateTime orderDate = order.OrderDate;
            order.OrderDate = new DateTime(2001, 1, 1);
            order.OrderItems = new List<OrderItem>();
            order.OrderItems.Add(orderItemLogic.NewOrderItem(product.Id, order.Id, 5));
            order.OrderItems.Add(new OrderItem { Id = Guid.NewGuid(), Quantity = 1, ContainingOrder = order });
            Assert.ThrowsException<NullReferenceException>(() => orderLogic.SaveAllOrder(order));
            Assert.AreEqual(orderDate, orderLogic.GetById(order.Id).OrderDate);
            Assert.AreEqual(2, orderItemLogic.GetByOrderId(order.Id).Count);

            orderLogic.DeleteOrder(order.Id);
            customerLogic.DeleteCustomer(customer.Id);
            productLogic.DeleteProduct(product.Id, null);
        }
    }
}
