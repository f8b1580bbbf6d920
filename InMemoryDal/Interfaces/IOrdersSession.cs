using System;
using System.Data;

using InMemoryDal.Entities;

namespace InMemoryDal.Interfaces
{
    /// <summary>
    /// One unit of work on the data store: the entity DALs to search with, and the writes that
    /// BeginTransaction groups until Commit. Disposing it drops what was not committed.
    /// </summary>
    public interface IOrdersSession : IDisposable
    {
        IDbTransaction BeginTransaction();

        ICustomerDAL DbCustomers { get; }
        void Save(Customer customer);
        void Delete(Customer customer);

        IOrderDAL DbOrders { get; }
        void Save(Order order);
        void Delete(Order order);

        IOrderItemDAL DbOrderItems { get; }
        void Save(OrderItem orderItem);
        void Delete(OrderItem orderItem);

        IProductDAL DbProducts { get; }
        void Save(Product product);
        void Delete(Product product);
    }
}
