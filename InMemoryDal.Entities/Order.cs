/*
 * Order record that links a Customer, an order date and a list of OrderItem objects. Id, Customer
 * and OrderDate carry the marker attributes, with Id as the key. OrderItems carries none. The list
 * field starts null until it is set, and setting it keeps the given list as it is.
 */
using System;
using System.Collections.Generic;

namespace InMemoryDal.Entities
{
    public class Order
    {
        List<OrderItem> orderItems;
        Guid id;
        DateTime orderDate;
        Customer customer;

        [EntityKey, Persistable, Searchable]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        [Persistable, Searchable]
        public Customer Customer
        {
            get { return customer; }
            set { customer = value; }
        }

        [Persistable, Searchable]
        public DateTime OrderDate
        {
            get { return orderDate; }
            set { orderDate = value; }
        }

        /// <summary>
        /// Setting this list does not set each item's ContainingOrder, so both links must be
        /// assigned separately.
        /// </summary>
        public List<OrderItem> OrderItems
        {
            get { return orderItems; }
            set { orderItems = value; }
        }
    }
}
