/*
 * Manages Order entities and their lines. CreateOrder checks the customer through a new
 * CustomerLogic and returns an order with an empty OrderItems list. GetById keeps that empty list,
 * while GetByIdWithLines fills it from OrderItemLogic.GetByOrderId. OrderTotal, SaveAllOrder and
 * Delete walk only the lines already attached, so DeleteOrder and OrderTotal(Guid) load the lines
 * first. Each write runs in one transaction on a fresh session.
 */
using System;
using System.Collections.Generic;
using NLog;
using InMemoryDal.Entities;
using InMemoryDal.Interfaces;
using InMemoryDal.Helpers;

namespace InMemoryDal.Logic
{
    [InMemoryDALAttribute]
    public class OrderLogic
    {
        /// <summary>
        /// Backing field for the lazy orderItemLogic property; it is created on first use and kept
        /// for this instance.
        /// </summary>
        private OrderItemLogic orderItemLogicCache;
        private OrderItemLogic orderItemLogic
        {
            get
            {
                if (orderItemLogicCache == null)
                    orderItemLogicCache = new OrderItemLogic();
                return orderItemLogicCache;
            }
        }


        public OrderLogic()
        {

        }
        
        /// <summary>
        /// The customer must exist, otherwise ArgumentException is thrown. The order starts with an
        /// empty, non-null OrderItems list, so callers can enumerate it before any lines are
        /// loaded.
        /// </summary>
        public Order CreateOrder(Guid id, Guid idCustomer, DateTime orderDate)
        {
            Order order = new Order();
            CustomerLogic customerLogic = new CustomerLogic();
            Customer customer = customerLogic.GetById(idCustomer);
            if (customer == null)
            {
                throw new ArgumentException("Customer not found.");
            }
            order.Id = id;
            order.Customer = customer;
            order.OrderDate = orderDate;
            order.OrderItems = new List<OrderItem>();

            return order;
        }

        public Order NewOrder(Guid idCustomer, DateTime orderDate)
        {
            return CreateOrder(Guid.NewGuid(), idCustomer, orderDate);
        }

        public Order AddOrder(Guid idCustomer)
        {
            // The order date is the local time at the moment of the call.
            Order order = NewOrder(idCustomer, DateTime.Now);
            Save(order);
            return GetById(order.Id);
        }

        public Order UpdateOrder(Guid id, Guid idCustomer, DateTime orderDate, byte[] versione)
        {
            Order old = GetById(id);

            // The order is rebuilt under the given id with an empty line list, and only the order
            // itself is passed to Save.
            Order order = CreateOrder(id, idCustomer, orderDate);
            Save(order);
            return GetById(id);
        }

        public void DeleteOrder(Guid id)
        {
            // Lines are loaded so that Delete can remove each of them before the order; with
            // GetById the list would be empty and no line would be deleted.
            Order order = GetByIdWithLines(id);
            if (order == null)
                throw new ArgumentException("Order not found.");
            Delete(order);
        }

        /// <summary>
        /// Sums item.Total over the lines currently attached. For lines with totals 10.50 and 4.25
        /// the result is 14.75, and an order with no loaded lines gives 0.
        /// </summary>
        public decimal OrderTotal(Order order)
        {
            decimal result = 0;
            foreach (OrderItem item in order.OrderItems)
                result += item.Total;
            return result;
        }

        public decimal OrderTotal(Guid orderId)
        {
            // Lines are loaded first, since an order from GetById alone would always total 0.
            Order order = this.GetByIdWithLines(orderId);
            if (order == null)
                throw new ArgumentException("Order not found.");
            return OrderTotal(order);
        }
        
        public Order GetById(Guid id)
        {
            List<Order> rows;
            using (var session = GBDipendencyInjection.GetSession())
            {
                rows = session.DbOrders.Search(id, Guid.Empty, null, CreateOrder);
            }
            // One row is returned, none gives null, and more than one raises ApplicationException.
            if (rows.Count == 1)
                return rows[0];
            else if (rows.Count == 0)
                return null;
            else 
                throw new ApplicationException("Db read error");
        }

        /// <summary>
        /// Performs the same read as GetById, then attaches the lines with a second lookup in a
        /// separate session.
        /// </summary>
        public Order GetByIdWithLines(Guid id)
        {
            List<Order> rows;
            using (var session = GBDipendencyInjection.GetSession())
            {
                rows = session.DbOrders.Search(id, Guid.Empty, null, CreateOrder);
            }
            if (rows.Count == 1)
            {
                Order row = rows[0];
                LoadOrderItems(row);
                return row;
            }
            else if (rows.Count == 0)
                return null;
            else 
                throw new ApplicationException("Db read error");
        }
        public void LoadOrderItems(Order order)
        {
            // The list is replaced wholesale, so any lines previously held on the order object are
            // dropped from it.
            List<OrderItem> items = orderItemLogic.GetByOrderId(order.Id);
            order.OrderItems = items;
        }


        public List<Order> GetByCustomerId(Guid customerId)
        {
            List<Order> rows;
            using (var session = GBDipendencyInjection.GetSession())
            {
                // The orders returned here carry no loaded lines.
                rows = session.DbOrders.Search(Guid.Empty, customerId, null, CreateOrder);
            }
            return rows;
        }

        public List<Order> GetAll()
        {
            List<Order> rows;
            using (var session = GBDipendencyInjection.GetSession())
            {
                rows = session.DbOrders.Search(Guid.Empty, Guid.Empty, null, CreateOrder);
            }
            return rows;
        }

        private void Save(Order order)
        {
            using (var session = GBDipendencyInjection.GetSession())
            {
                var tran = session.BeginTransaction();
                session.Save(order);
                tran.Commit();
            }
        }
        /// <summary>
        /// The order and every attached line are saved in one transaction and committed together.
        /// </summary>
        public void SaveAllOrder(Order order)
        {
            using (var session = GBDipendencyInjection.GetSession())
            {
                var tran = session.BeginTransaction();
                session.Save(order);
                foreach (OrderItem item in order.OrderItems)
                {
                    session.Save(item);
                }
                
                tran.Commit();
            }
        }

        private void Delete(Order order)
        {
            using (var session = GBDipendencyInjection.GetSession())
            {
                var tran = session.BeginTransaction();
                // Lines are deleted before the order in the same transaction, and only the lines
                // present in OrderItems are removed.
                foreach (OrderItem item in order.OrderItems)
                {
                    session.Delete(item);
                }
                session.Delete(order);
                tran.Commit();
            }
        }
    }
}
