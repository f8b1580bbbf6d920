/*
 * Keeps order item rows, holding the product Id, order Id and quantity, in a static dictionary
 * keyed by item Id and shared by every session. Search filters them and builds items through the
 * caller's adapter. Save and Delete pass their change to the session, which holds it inside a
 * transaction until Commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using InMemoryDal.Interfaces;
using InMemoryDal.Entities;

namespace InMemoryDal.InMemoryData
{
    /// <summary>
    /// The OrderItems rows, by Id, shared by every session; writes go through the session.
    /// </summary>
    public class InMemoryOrderItemDAL : IOrderItemDAL
    {
        private static readonly Dictionary<Guid, (Guid IdProduct, Guid IdContainingOrder, int Quantity)> _rows = new Dictionary<Guid, (Guid IdProduct, Guid IdContainingOrder, int Quantity)>();

        private InMemoryOrderSession _session;

        internal InMemoryOrderItemDAL(InMemoryOrderSession session)
        {
            _session = session;
        }

        public List<OrderItem> Search(Guid id, Guid idProduct, Guid idContainingOrder, int quantity, OrderItemDataAdapterHandler orderItemDataAdapter)
        {
            return _rows.Where(row => (id == Guid.Empty || row.Key == id)
                    && (idProduct == Guid.Empty || row.Value.IdProduct == idProduct)
                    && (idContainingOrder == Guid.Empty || row.Value.IdContainingOrder == idContainingOrder)
                    && (quantity == 0 || row.Value.Quantity == quantity))
                .ToList()
                .ConvertAll(row => orderItemDataAdapter(row.Key, row.Value.IdProduct, row.Value.IdContainingOrder, row.Value.Quantity));
        }

        internal void Save(OrderItem orderItem)
        {
            Guid id = orderItem.Id;
            // Product and ContainingOrder must both be set; only their Ids are kept, copied at
            // Save time.
            var row = (orderItem.Product.Id, orderItem.ContainingOrder.Id, orderItem.Quantity);
            _session.Write(() => _rows[id] = row);
        }

        internal void Delete(OrderItem orderItem)
        {
            Guid id = orderItem.Id;
            _session.Write(() => _rows.Remove(id));
        }
    }
}
