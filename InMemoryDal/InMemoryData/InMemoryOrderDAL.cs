/*
 * Keeps order rows, holding the customer Id and order date, in a static dictionary keyed by order
 * Id and shared by every session. Searches read it directly, while Save and Delete go through the
 * session's Write, so inside a transaction they wait for Commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using InMemoryDal.Interfaces;
using InMemoryDal.Entities;

namespace InMemoryDal.InMemoryData
{
    /// <summary>
    /// The Orders rows, by Id, shared by every session; writes go through the session.
    /// </summary>
    public class InMemoryOrderDAL : IOrderDAL
    {
        private static readonly Dictionary<Guid, (Guid IdCustomer, DateTime OrderDate)> _rows = new Dictionary<Guid, (Guid IdCustomer, DateTime OrderDate)>();

        private InMemoryOrderSession _session;

        internal InMemoryOrderDAL(InMemoryOrderSession session)
        {
            _session = session;
        }

        public List<Order> Search(Guid id, Guid idCustomer, DateTime? orderDate, OrderDataAdapterHandler orderDataAdapter)
        {
            return _rows.Where(row => (id == Guid.Empty || row.Key == id)
                    && (idCustomer == Guid.Empty || row.Value.IdCustomer == idCustomer)
                    && (!orderDate.HasValue || row.Value.OrderDate == orderDate.Value))
                .ToList()
                .ConvertAll(row => orderDataAdapter(row.Key, row.Value.IdCustomer, row.Value.OrderDate));
        }

        internal void Save(Order order)
        {
            Guid id = order.Id;
            // Only the customer's Id is stored, so order.Customer must be set, and the Search
            // adapter gets just that Id back.
            var row = (order.Customer.Id, order.OrderDate);
            _session.Write(() => _rows[id] = row);
        }

        internal void Delete(Order order)
        {
            Guid id = order.Id;
            _session.Write(() => _rows.Remove(id));
        }
    }
}
