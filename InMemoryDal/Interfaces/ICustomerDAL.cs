using System;
using System.Collections.Generic;

using InMemoryDal.Entities;

namespace InMemoryDal.Interfaces
{
    /// <summary>
    /// Builds a Customer from the columns of one stored row.
    /// </summary>
    public delegate Customer CustomerDataAdapterHandler(Guid id, string firstname, string lastname, string address);

    public interface ICustomerDAL
    {
        /// <summary>
        /// Guid.Empty and string.Empty mean "no filter"; every other value must match exactly.
        /// </summary>
        List<Customer> Search(Guid id, string firstname, string lastname, string address, CustomerDataAdapterHandler customerDataAdapter);
    }
}
