using System;
using System.Collections.Generic;

using InMemoryDal.Entities;

namespace InMemoryDal.Interfaces
{
    /// <summary>
    /// Builds an Order from the columns of one stored row.
    /// </summary>
    public delegate Order OrderDataAdapterHandler(Guid id, Guid idCustomer, DateTime orderDate);

    public interface IOrderDAL
    {
        /// <summary>
        /// Guid.Empty and a null date mean "no filter"; every other value must match exactly.
        /// </summary>
        List<Order> Search(Guid id, Guid idCustomer, DateTime? orderDate, OrderDataAdapterHandler orderDataAdapter);
    }
}
