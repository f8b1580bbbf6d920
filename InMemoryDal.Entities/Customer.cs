/*
 * Plain customer record with four field-backed properties. Every property is marked Persistable
 * and Searchable. Setters store values as given, with no checks, so the names and the address may
 * be null.
 */
using System;

namespace InMemoryDal.Entities
{
    public class Customer
    {
        private string firstname;

        [Persistable, Searchable]
        public string Firstname
        {
            get { return firstname; }
            set { firstname = value; }
        }
        private Guid id;
        /// <summary>
        /// Id is the only Customer property tagged EntityKey. Nothing here generates a value, so
        /// callers must assign one.
        /// </summary>
        [EntityKey, Searchable, Persistable]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        private string lastname;

        [Searchable, Persistable]
        public string Lastname
        {
            get { return lastname; }
            set { lastname = value; }
        }

        private string address;
        [Persistable, Searchable]
        public string Address
        {
            get { return address; }
            set { address = value; }
        }
    }
}
