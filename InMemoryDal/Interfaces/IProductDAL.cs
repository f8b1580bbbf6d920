using System;
using System.Collections.Generic;

using InMemoryDal.Entities;

namespace InMemoryDal.Interfaces
{
    /// <summary>
    /// Builds a Product from the columns of one stored row.
    /// </summary>
    public delegate Product ProductDataAdapterHandler(Guid id, string name, int sKU, decimal price);

    public interface IProductDAL
    {
        /// <summary>
        /// Guid.Empty, string.Empty, an SKU of 0 and a null price mean "no filter"; every other
        /// value must match exactly.
        /// </summary>
        List<Product> Search(Guid id, string name, int sKU, decimal? price, ProductDataAdapterHandler productDataAdapter);
    }
}
