/*
 * Product record with a key Id, a Name, an integer SKU and a decimal Price. All four properties
 * are marked Searchable and Persistable, and Id is the key.
 */
using System;

namespace InMemoryDal.Entities
{
    public class Product
    {
        private decimal price;
        private Guid id;
        private int sku;
        private string name;

        [Searchable, Persistable, EntityKey]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }
        [Searchable, Persistable]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        [Persistable, Searchable]
        public int SKU
        {
            get { return sku; }
            set { sku = value; }
        }
        /// <summary>
        /// Price is decimal, so the multiplication in OrderItem.Total stays in base-10 arithmetic
        /// without binary rounding.
        /// </summary>
        [Searchable, Persistable]
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }
    }
}
