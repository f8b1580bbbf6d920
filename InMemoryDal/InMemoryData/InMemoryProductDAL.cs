/*
 * Keeps product rows, holding name, SKU and price, in a static dictionary keyed by Id and shared
 * by every session. Search filters them and builds products through the caller's adapter. Save and
 * Delete go through the session's Write, so a transaction holds them until Commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using InMemoryDal.Interfaces;
using InMemoryDal.Entities;

namespace InMemoryDal.InMemoryData
{
    /// <summary>
    /// The Products rows, by Id, shared by every session; writes go through the session.
    /// </summary>
    public class InMemoryProductDAL : IProductDAL
    {
        private static readonly Dictionary<Guid, (string Name, int SKU, decimal Price)> _rows = new Dictionary<Guid, (string Name, int SKU, decimal Price)>();

        private InMemoryOrderSession _session;

        internal InMemoryProductDAL(InMemoryOrderSession session)
        {
            _session = session;
        }

        public List<Product> Search(Guid id, string name, int sKU, decimal? price, ProductDataAdapterHandler productDataAdapter)
        {
            return _rows.Where(row => (id == Guid.Empty || row.Key == id)
                    && (string.IsNullOrEmpty(name) || row.Value.Name == name)
                    && (sKU == 0 || row.Value.SKU == sKU)
                    && (!price.HasValue || row.Value.Price == price.Value))
                .ToList()
                .ConvertAll(row => productDataAdapter(row.Key, row.Value.Name, row.Value.SKU, row.Value.Price));
        }

        internal void Save(Product product)
        {
            Guid id = product.Id;
            // The row is copied now, so later changes to the product don't reach a held write.
            var row = (product.Name, product.SKU, product.Price);
            _session.Write(() => _rows[id] = row);
        }

        internal void Delete(Product product)
        {
            Guid id = product.Id;
            _session.Write(() => _rows.Remove(id));
        }
    }
}
