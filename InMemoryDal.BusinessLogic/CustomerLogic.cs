/*
 * Builds, validates, stores, reads and deletes Customer entities through sessions obtained from
 * GBDipendencyInjection.GetSession. CreateCustomer is where names are checked and an entity is
 * filled in. It serves new customers and is also handed to Search as a delegate on reads. Each
 * write opens its own session, wraps Save or Delete in a transaction and commits, and the add and
 * update paths then read the customer back with GetById in a new session. Deletion first asks
 * OrderLogic for the customer's orders and refuses while any exist.
 */
using System;
using System.Collections.Generic;
using NLog;
using InMemoryDal.Entities;
using InMemoryDal.Interfaces;
using InMemoryDal.Helpers;

namespace InMemoryDal.Logic
{
    [InMemoryDALAttribute]
    public class CustomerLogic
    {
        /// <summary>
        /// Shared by all instances; each write operation traces the affected customer's ToString
        /// text.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        
        private string _connectionString;

        public CustomerLogic(string connectionString)
        {
            _connectionString = connectionString;
        }
        
        public CustomerLogic()
        {
            
        }

        /// <summary>
        /// Only an exact empty string is rejected for either name, so null or whitespace names
        /// pass, and the address is not checked at all, null included. The id is taken as given, so
        /// the same method serves both new and existing customers.
        /// </summary>
        public Customer CreateCustomer(Guid id, string firstname, string lastname, string address)
        {
            Customer customer = new Customer();
            customer.Id = id;
            if (firstname == string.Empty)
                throw new ArgumentException("Firstname empty.");
            if (lastname == string.Empty)
                throw new ArgumentException("Lastname empty.");
            customer.Firstname = firstname;
            customer.Lastname = lastname;
            customer.Address = address;

            return customer;
        }

        /// <summary>
        /// A fresh random Guid gives each call a distinct id; nothing is stored until Save.
        /// </summary>
        public Customer NewCustomer(string firstname, string lastname, string address)
        {
            return CreateCustomer(Guid.NewGuid(), firstname, lastname, address);
        }

        public Customer AddCustomer(string firstname, string lastname, string address)
        {
            Customer customer = NewCustomer(firstname, lastname, address);
            Save(customer);
            logger.Trace(customer.ToString());
            // Returns the copy read back from the store rather than the instance just built, so
            // the caller sees what a later read would give.
            return GetById(customer.Id);
        }

        public Customer UpdateCustomer(Guid id, string firstname, string lastname, string address, byte[] versione)
        {
            Customer old = GetById(id);

            // The customer is rebuilt under the same id from the arguments alone, so every field
            // is replaced by what the caller passes.
            Customer customer = CreateCustomer(id, firstname, lastname, address);
            Save(customer);
            logger.Trace(customer.ToString());
            return GetById(id);
        }

        public void DeleteCustomer(Guid id)
        {
            // The order check runs before the existence check, so any id that still has orders
            // fails with the orders message even if the customer lookup would also fail.
            OrderLogic orderLogic = new OrderLogic();
            List<Order> orders = orderLogic.GetByCustomerId(id);
            if (orders.Count > 0)
                throw new ArgumentException("Can't delete customer, it has orders.");
            Customer customer = GetById(id);
            if (customer == null)
                throw new ArgumentException("Customer not found.");
            Delete(customer);
            logger.Trace(customer.ToString());
        }

        public Customer GetById(Guid id)
        {
            List<Customer> rows;
            using (var session = GBDipendencyInjection.GetSession())
            {
                rows = session.DbCustomers.Search(id, string.Empty, string.Empty, string.Empty, CreateCustomer);
            }
            // Exactly one match is returned, none gives null, and more than one is treated as a
            // read error.
            if (rows.Count == 1)
                return rows[0];
            else if (rows.Count == 0)
                return null;
            else 
                throw new ArgumentException("DB read error");
        }

        public List<Customer> GetAll()
        {
            List<Customer> rows;
            using (var session = GBDipendencyInjection.GetSession())
            {
                rows = session.DbCustomers.Search(Guid.Empty, string.Empty, string.Empty, string.Empty, CreateCustomer);
            }
            return rows;
        }

        private void Save(Customer customer)
        {
            using (var session = GBDipendencyInjection.GetSession())
            {
                // Commit follows Save inside the using block, so the transaction ends before the
                // session is disposed.
                var tran = session.BeginTransaction();
                session.Save(customer);
                tran.Commit();
            }
        }

        private void Delete(Customer customer)
        {
            using (var session = GBDipendencyInjection.GetSession())
            {
                var tran = session.BeginTransaction();
                session.Delete(customer);
                tran.Commit();
            }
        }
    }
}
