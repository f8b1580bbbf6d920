/*
 * Keeps customer rows in one static dictionary keyed by Id, so every session and instance in the
 * process reads the same data. Search filters those rows and builds each customer through the
 * caller's adapter. Save and Delete hand their change to the owning session, which applies it at
 * once or holds it until Commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using InMemoryDal.Interfaces;
using InMemoryDal.Entities;

namespace InMemoryDal.InMemoryData
{
    /// <summary>
    /// The Customers rows, by Id, shared by every session; writes go through the session.
    /// </summary>
    public class InMemoryCustomerDAL : ICustomerDAL
    {
        private static readonly Dictionary<Guid, (string Firstname, string Lastname, string Address)> _rows = new Dictionary<Guid, (string Firstname, string Lastname, string Address)>();

        private InMemoryOrderSession _session;

        internal InMemoryCustomerDAL(InMemoryOrderSession session)
        {
            _session = session;
        }

        public List<Customer> Search(Guid id, string firstname, string lastname, string address, CustomerDataAdapterHandler customerDataAdapter)
        {
            // A null or empty name or address skips that filter; other strings must match exactly,
            // case included, so "smith" does not find "Smith".
            return _rows.Where(row => (id == Guid.Empty || row.Key == id)
                    && (string.IsNullOrEmpty(firstname) || row.Value.Firstname == firstname)
                    && (string.IsNullOrEmpty(lastname) || row.Value.Lastname == lastname)
                    && (string.IsNullOrEmpty(address) || row.Value.Address == address))
                .ToList()
                .ConvertAll(row => customerDataAdapter(row.Key, row.Value.Firstname, row.Value.Lastname, row.Value.Address));
        }

        internal void Save(Customer customer)
        {
            Guid id = customer.Id;
            // The row is copied now, so changes made to the customer after Save and before Commit
            // are not stored.
            var row = (customer.Firstname, customer.Lastname, customer.Address);
            _session.Write(() => _rows[id] = row);
        }

        internal void Delete(Customer customer)
        {
            Guid id = customer.Id;
            // Removing an Id that is not stored does nothing and raises no error.
            _session.Write(() => _rows.Remove(id));
        }
    }
}
