/*
 * Walks through the library in order. It adds a customer, two products and an order with two items
 * through the logic classes, prints the order total and shows a refused item. It then writes the
 * order through a session of its own, reads it back through a second session, and deletes the
 * order and customer.
 */
using System;
using InMemoryDal.Entities;
using InMemoryDal.Helpers;
using InMemoryDal.Interfaces;
using InMemoryDal.Logic;

namespace InMemoryDal.Example
{
    /// <summary>
    /// How a caller uses the library: the logic classes keep their data in the in-memory store;
    /// this class is not marked [InMemoryDAL], so its own sessions are on SQL Server
    /// (SALESDB_CONNECTION).
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            CustomerLogic customerLogic = new CustomerLogic();
            ProductLogic productLogic = new ProductLogic();
            OrderLogic orderLogic = new OrderLogic();
            OrderItemLogic orderItemLogic = new OrderItemLogic();

            Customer customer = customerLogic.AddCustomer("Mike", "Smith", "First street 23, Boston, MA");
            Product book = productLogic.AddProduct("Wizard of Oz", 1, 10.00m);
            Product pen = productLogic.AddProduct("Pen", 2, 1.50m);
            Order order = orderLogic.AddOrder(customer.Id);
            orderItemLogic.AddOrderItem(book.Id, order.Id, 12);
            orderItemLogic.AddOrderItem(pen.Id, order.Id, 2);
            // At price times quantity, as the item tests expect of each Total, the items come to
            // 12 × 10.00 = 120.00 and 2 × 1.50 = 3.00.
            Console.WriteLine("Order total: " + orderLogic.OrderTotal(order.Id));

            try
            {
                // A quantity of 0 is refused with an ArgumentException, so no item is added and
                // only the message is printed.
                orderItemLogic.AddOrderItem(pen.Id, order.Id, 0);
            }
            catch (ArgumentException ex)
            {
                Console.WriteLine("Refused: " + ex.Message);
            }

            using (IOrdersSession session = GBDipendencyInjection.GetSession())
            {
                var tran = session.BeginTransaction();
                session.Save(order);
                // Commit is needed here, because disposing the session without it would drop the
                // save.
                tran.Commit();
            }
            using (IOrdersSession session = GBDipendencyInjection.GetSession())
            {
                // Index 0 relies on the committed row being found; an empty result throws here.
                Order stored = session.DbOrders.Search(order.Id, Guid.Empty, null, orderLogic.CreateOrder)[0];
                Console.WriteLine("Read back from SQL Server: order " + stored.Id + " of " + stored.Customer.Firstname + " " + stored.Customer.Lastname + ", " + stored.OrderDate);
            }

            orderLogic.DeleteOrder(order.Id);
            customerLogic.DeleteCustomer(customer.Id);
        }
    }
}
