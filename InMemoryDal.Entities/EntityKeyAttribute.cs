/*
 * Empty marker attribute that each entity class puts on its Guid Id property.
 */
namespace InMemoryDal.Entities {
    using System;
    
    
    public class EntityKeyAttribute : Attribute {
    }
}
