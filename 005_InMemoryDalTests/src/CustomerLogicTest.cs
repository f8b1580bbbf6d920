namespace InMemoryDal.Tests
{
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
            // An empty connection string is passed here, while the order tests use the
            // parameterless constructor; this test relies on the logic accepting an empty value.
            string ConnectionString = string.Empty;
            CustomerLogic target = new CustomerLogic(ConnectionString);
            string Name = "John";
            string Surname = "Doe";
            string Address = "23 Fifth Av., New York, USA";
            Customer actual = target.AddCustomer(Name, Surname, Address);
            Assert.IsNotNull(actual);
            Assert.AreEqual("Doe", actual.Lastname);
            // Deleting the customer after the asserts keeps the shared store free of leftovers,
            // but a failed assert skips this cleanup.
            target.DeleteCustomer(actual.Id);
        }
    }
}
