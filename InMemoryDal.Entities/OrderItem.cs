/*
 * Order line that holds a quantity, a Product and a back-reference to its Order. Its four settable
 * properties carry Persistable and Searchable, with Id as the key. Total has no attributes and is
 * computed from Quantity and Product.Price each time it is read.
 */
using System;


namespace InMemoryDal.Entities
{
    public class OrderItem
    {
        int quantity;

        [Persistable, Searchable]
        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }
        Guid id;
        [EntityKey, Persistable, Searchable]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }
        Product product;

        [Searchable, Persistable]
        public Product Product
        {
            get { return product; }
            set { product = value; }
        }
        /// <summary>
        /// This back-reference, together with Order.OrderItems, forms a cycle between the two
        /// objects.
        /// </summary>
        Order containingOrder;

        [Searchable(), Persistable]
        public Order ContainingOrder
        {
            get { return containingOrder; }
            set { containingOrder = value; }
        }
        /// <summary>
        /// The int quantity is promoted to decimal before multiplying, so 3 units at Price 2.50
        /// give 7.50. Product must be set first, or reading this throws on the null product.
        /// </summary>
        public decimal Total
        {
            get { return quantity * product.Price; }
        }
    }
}
