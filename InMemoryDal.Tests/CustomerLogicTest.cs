/*
 * Tests for CustomerLogic that add customers, check the returned and stored values, and delete
 * what they added. Customers added through one instance stay visible to later instances, including
 * OrderLogic, so each test deletes its own data. CustomerRulesTest also checks that a customer
 * with an order cannot be deleted until the order is gone.
 */
namespace InMemoryDal.Tests
{
    using System;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using Logic;
    using Entities;
    /// <summary>
    ///This is a test class for CustomerLogicTest and is intended
    ///to contain all CustomerLogicTest Unit Tests
    ///</summary>
    [TestClass()]
    public class CustomerLogicTest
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
        ///A test for AddCustomer
        ///</summary>
        [TestMethod()]
        public void AddCustomerTest()
        {
            // Only this test passes an empty connection string; the others use the parameterless
            // constructor.
            string ConnectionString = string.Empty;
            CustomerLogic target = new CustomerLogic(ConnectionString);
            string Name = "John";
            string Surname = "Doe";
            string Address = "23 Fifth Av., New York, USA";
            Customer actual = target.AddCustomer(Name, Surname, Address);
            Assert.IsNotNull(actual);
            // The Surname argument comes back in Lastname.
            Assert.AreEqual("Doe", actual.Lastname);
            target.DeleteCustomer(actual.Id);
        }

        [TestMethod()]
        public void UpdateGetAndDeleteCustomerTest()
        {
            CustomerLogic target = new CustomerLogic();
            Customer customer = target.AddCustomer("Ann", "Lee", "1 Main St");

            Customer updated = target.UpdateCustomer(customer.Id, "Ann", "Ray", "2 Main St", null);
            Assert.AreEqual("Ray", updated.Lastname);
            // Reads back through GetById, so the check covers the stored customer and not only the
            // returned object.
            Assert.AreEqual("2 Main St", target.GetById(customer.Id).Address);
            Assert.IsTrue(target.GetAll().Exists(c => c.Id == customer.Id));

            target.DeleteCustomer(customer.Id);
            // After deletion GetById returns null rather than throwing.
            Assert.IsNull(target.GetById(customer.Id));
        }

        [TestMethod()]
        public void CustomerRulesTest()
        {
            CustomerLogic target = new CustomerLogic();
            // An empty first name or an empty last name is rejected with ArgumentException.
            Assert.ThrowsException<ArgumentException>(() => target.AddCustomer(string.Empty, "Lee", "x"));
            Assert.ThrowsException<ArgumentException>(() => target.AddCustomer("Ann", string.Empty, "x"));

            // A customer with an order is kept.
            OrderLogic orderLogic = new OrderLogic();
            Customer customer = target.AddCustomer("Ann", "Lee", "x");
            Order order = orderLogic.AddOrder(customer.Id);
            // The delete fails and the customer is still there.
            Assert.ThrowsException<ArgumentException>(() => target.DeleteCustomer(customer.Id));
            Assert.IsNotNull(target.GetById(customer.Id));

            // The order has to be deleted first, or the customer delete would throw again.
            orderLogic.DeleteOrder(order.Id);
            target.DeleteCustomer(customer.Id);
        }
    }
}
