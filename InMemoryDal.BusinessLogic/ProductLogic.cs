/*
 * Validates, stores, reads and deletes Product entities. CreateProduct holds the validation and is
 * used both for new products and as the delegate handed to Search on reads. Add and update save in
 * their own committed transaction and return the product as read back by GetById, each call
 * opening a fresh session.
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
    public class ProductLogic
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public ProductLogic()
        {
            
        }
        
        /// <summary>
        /// A price of 0 is allowed and negatives throw. The price is checked before the name, so a
        /// call where both are bad reports the price. Only the exact empty string is refused as a
        /// name, so null passes, and the SKU is not checked.
        /// </summary>
        public Product CreateProduct(Guid id, string name, int sKU, decimal price)
        {
            if (price < 0)
                throw new ArgumentException("Price should be equal to or greater then zero.");
            if (name == string.Empty)
                throw new ArgumentException("Name can't be empty string.");
            Product product = new Product();
            product.Id = id;
            product.Name = name;
            product.Price = price;
            product.SKU = sKU;

            return product;
        }

        /// <summary>
        /// Each call draws a new random Guid; nothing is stored until Save.
        /// </summary>
        public Product NewProduct(string name, int sKU, decimal price)
        {
            return CreateProduct(Guid.NewGuid(), name, sKU, price);
        }

        public Product AddProduct(string name, int sKU, decimal price)
        {
            Product product = NewProduct(name, sKU, price);
            Save(product);
            logger.Trace(product.ToString());
            // The product returned is the one read back from the store, not the instance just
            // built.
            return GetById(product.Id);
        }

        public Product UpdateProduct(Guid id, string name, int sKU, decimal price, byte[] versione)
        {
            // Applies the same validation as creation; the product is rebuilt under the caller's
            // id from the arguments alone and saved.
            Product product = CreateProduct(id, name, sKU, price);
            Save(product);
            logger.Trace(product.ToString());
            return GetById(id);
        }

        public void DeleteProduct(Guid id, byte[] versione)
        {
            // A missing id throws before any session is opened for the delete.
            Product product = GetById(id);
            if (product == null)
                throw new ArgumentException("Product not found.");
            Delete(product);
            logger.Trace(product.ToString());
        }

        public Product GetById(Guid id)
        {
            List<Product> rows;
            using (var session = GBDipendencyInjection.GetSession())
            {
                rows = session.DbProducts.Search(id, string.Empty, 0, null, CreateProduct);
            }
            // One row is returned, none gives null, and more than one raises ApplicationException.
            if (rows.Count == 1)
                return rows[0];
            else if (rows.Count == 0)
                return null;
            else 
                throw new ApplicationException("DB error");
        }

        public List<Product> GetAll()
        {
            List<Product> rows;
            using (var session = GBDipendencyInjection.GetSession())
            {
                // Calls Search the same way as GetById but with Guid.Empty in place of an id.
                rows = session.DbProducts.Search(Guid.Empty, string.Empty, 0, null, CreateProduct);
            }
            return rows;
        }

        private void Save(Product product)
        {
            using (var session = GBDipendencyInjection.GetSession())
            {
                var tran = session.BeginTransaction();
                session.Save(product);
                tran.Commit();
            }
        }

        private void Delete(Product product)
        {
            using (var session = GBDipendencyInjection.GetSession())
            {
                // Delete and Commit share one transaction in a session that is disposed right
                // after.
                var tran = session.BeginTransaction();
                session.Delete(product);
                tran.Commit();
            }
        }
    }
}
