using System;
using System.Data;

using InMemoryDal.Interfaces;
using InMemoryDal.Entities;

namespace InMemoryDal.InMemoryData
{
    /// <summary>
    /// Session on the in-memory store. The rows live in the DAL classes and are shared by every
    /// session; a session only holds its transaction. Writes made after BeginTransaction take
    /// effect on Commit, and disposal drops those still pending.
    /// </summary>
    public class InMemoryOrderSession : IOrdersSession
    {
        private InMemoryTransaction _transaction;

        private InMemoryCustomerDAL _dbCustomers;
        private InMemoryOrderDAL _dbOrders;
        private InMemoryOrderItemDAL _dbOrderItems;
        private InMemoryProductDAL _dbProducts;

        public InMemoryOrderSession()
        {
            _dbCustomers = new InMemoryCustomerDAL(this);
            _dbOrders = new InMemoryOrderDAL(this);
            _dbOrderItems = new InMemoryOrderItemDAL(this);
            _dbProducts = new InMemoryProductDAL(this);
        }

        public IDbTransaction BeginTransaction()
        {
            _transaction = new InMemoryTransaction();
            return _transaction;
        }

        /// <summary>
        /// Holds the change for the open transaction, or applies it at once when none is open.
        /// </summary>
        internal void Write(Action change)
        {
            if (_transaction == null || !_transaction.Enlist(change))
                change();
        }

        public ICustomerDAL DbCustomers
        {
            get { return _dbCustomers; }
        }

        public void Save(Customer customer)
        {
            _dbCustomers.Save(customer);
        }

        public void Delete(Customer customer)
        {
            _dbCustomers.Delete(customer);
        }

        public IOrderDAL DbOrders
        {
            get { return _dbOrders; }
        }

        public void Save(Order order)
        {
            _dbOrders.Save(order);
        }

        public void Delete(Order order)
        {
            _dbOrders.Delete(order);
        }

        public IOrderItemDAL DbOrderItems
        {
            get { return _dbOrderItems; }
        }

        public void Save(OrderItem orderItem)
        {
            _dbOrderItems.Save(orderItem);
        }

        public void Delete(OrderItem orderItem)
        {
            _dbOrderItems.Delete(orderItem);
        }

        public IProductDAL DbProducts
        {
            get { return _dbProducts; }
        }

        public void Save(Product product)
        {
            _dbProducts.Save(product);
        }

        public void Delete(Product product)
        {
            _dbProducts.Delete(product);
        }

        public void Dispose()
        {
            if (_transaction != null)
                _transaction.Rollback();
        }
    }
}
