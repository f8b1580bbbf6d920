using System;
using System.Collections.Generic;

using InMemoryDal.Entities;

namespace InMemoryDal.Interfaces
{
    /// <summary>
    /// Builds an OrderItem from the columns of one stored row.
    /// </summary>
    public delegate OrderItem OrderItemDataAdapterHandler(Guid id, Guid idProduct, Guid idContainingOrder, int quantity);

    public interface IOrderItemDAL
    {
        /// <summary>
        /// Guid.Empty and a quantity of 0 mean "no filter"; every other value must match exactly.
        /// </summary>
        List<OrderItem> Search(Guid id, Guid idProduct, Guid idContainingOrder, int quantity, OrderItemDataAdapterHandler orderItemDataAdapter);
    }
}
