/*
 * Empty marker attribute carried by exactly the same properties that are marked Persistable.
 */
using System;

namespace InMemoryDal.Entities
{
    public class SearchableAttribute : Attribute
    {
    }
}
