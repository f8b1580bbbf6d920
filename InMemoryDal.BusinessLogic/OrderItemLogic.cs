/*
 * Manages OrderItem entities, each tied to an existing Product and Order. CreateOrderItem checks
 * the quantity and loads both referenced entities through lazily created ProductLogic and
 * OrderLogic instances. It is also handed to Search as a delegate on every read. Add and update
 * build an item, save it in its own committed transaction and read it back by id. Each read opens
 * a session that is closed before the result is returned, and GetByOrderId supplies the lines that
 * OrderLogic attaches to an order.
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
    public class OrderItemLogic
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// Both caches are filled on first use by the properties below and reused for the life of
        /// this instance.
        /// </summary>
        private ProductLogic productLogicCache;
        private OrderLogic orderLogicCache;

        /// <summary>
        /// The first access creates an OrderLogic and later accesses return the same one.
        /// </summary>
        private OrderLogic orderLogic
        {
            get
            {
                if (orderLogicCache == null)
                    orderLogicCache = new OrderLogic();
                return orderLogicCache;
            }
        }
        private ProductLogic productLogic
        {
            get
            {
                if (productLogicCache == null)
                    productLogicCache = new ProductLogic();
                return productLogicCache;
            }
        }
        
        public OrderItemLogic()
        {
            
        }
        
        /// <summary>
        /// Quantity must be at least 1, so 0 or -3 throw before any lookup is made; a missing
        /// product is reported before a missing order.
        /// </summary>
        public OrderItem CreateOrderItem(Guid id, Guid idProduct, Guid idContainingOrder, int quantity)
        {
            // controllo logico, applicativo
            if (quantity <= 0)
                throw new ArgumentException("Quantity should be a number greater then zero.");
            // Each lookup opens its own session, so building one item costs a product read and an
            // order read; the order comes from OrderLogic.GetById, which does not load its lines.
            Product product = productLogic.GetById(idProduct);
            if (product == null)
                throw new ArgumentException("Product not found.");
            Order order = orderLogic.GetById(idContainingOrder);
            if (order == null)
                throw new ArgumentException("Order not found.");
            
            // Only the id and quantity are scalar values here; product and order are attached as
            // the full entities just read.
            OrderItem orderItem = new OrderItem();
            orderItem.Id = id;
            orderItem.Quantity = quantity;
            orderItem.ContainingOrder = order;
            orderItem.Product = product;
            
            return orderItem;
        }

        public OrderItem NewOrderItem(Guid idProduct, Guid idContainingOrder, int quantity)
        {
            // A new random Guid is drawn per call; the item is not stored until Save.
            return CreateOrderItem(Guid.NewGuid(), idProduct, idContainingOrder, quantity);
        }

        public OrderItem AddOrderItem(Guid idProduct, Guid idContainingOrder, int quantity)
        {
            OrderItem orderItem = NewOrderItem(idProduct, idContainingOrder, quantity);
            Save(orderItem);
            logger.Trace(orderItem.ToString());
            // The item is returned as read back from the store, which runs the product and order
            // lookups again.
            return GetById(orderItem.Id);
        }

        public OrderItem UpdateOrderItem(Guid id, Guid idProduct, Guid idContainingOrder, int quantity, byte[] versione)
        {
            // Update rebuilds the item under the given id, so the same quantity, product and order
            // checks as creation apply.
            OrderItem orderItem = CreateOrderItem(id, idProduct, idContainingOrder, quantity);
            Save(orderItem);
            logger.Trace(orderItem.ToString());
            return GetById(id);
        }

        public void DeleteOrderItem(Guid id, byte[] versione)
        {
            // Existence is checked first, so an unknown id throws instead of reaching Delete.
            OrderItem orderItem = GetById(id);
            if (orderItem == null)
                throw new ArgumentException("Order item not found.");
            Delete(orderItem);
            // Only the id is traced here, whereas the add and update paths trace the whole entity.
            logger.Trace(id.ToString());
        }
        
        public OrderItem GetById(Guid id)
        {
            List<OrderItem> rows;
            using (var session = GBDipendencyInjection.GetSession())
            {
                rows = session.DbOrderItems.Search(id, Guid.Empty, Guid.Empty, 0, CreateOrderItem);
            }
            // One row is returned, none gives null, and more than one raises ApplicationException.
            if (rows.Count == 1)
                return rows[0];
            else if (rows.Count == 0)
                return null;
            else 
                throw new ApplicationException("Db read error");
        }

        public List<OrderItem> GetAll()
        {
            List<OrderItem> rows;
            using (var session = GBDipendencyInjection.GetSession())
            {
                rows = session.DbOrderItems.Search(Guid.Empty, Guid.Empty, Guid.Empty, 0, CreateOrderItem);
            }
            return rows;
        }
        public List<OrderItem> GetByOrderId(Guid orderId)
        {

            List<OrderItem> rows;
            using (var session = GBDipendencyInjection.GetSession())
            {
                // The order id goes in the third position of Search with the other filters left
                // empty; this list is what OrderLogic.LoadOrderItems assigns to an order.
                rows = session.DbOrderItems.Search(Guid.Empty, Guid.Empty, orderId, 0, CreateOrderItem);
            }
            return rows;
        }

        private void Save(OrderItem orderItem)
        {
            using (var session = GBDipendencyInjection.GetSession())
            {
                // Save and Commit share one transaction in a session that is disposed right after.
                var tran = session.BeginTransaction();
                session.Save(orderItem);
                tran.Commit();
            }
        }

        private void Delete(OrderItem orderItem)
        {
            using (var session = GBDipendencyInjection.GetSession())
            {
                var tran = session.BeginTransaction();
                session.Delete(orderItem);
                tran.Commit();
            }
        }
    }
}
