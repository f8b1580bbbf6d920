namespace InMemoryDal.Helpers
{
    using System;

    /// <summary>
    /// This attribute is used to decorate fields or properties of objects.
    /// </summary>
    public class MockAttribute : Attribute
    {
        /// <summary>
        /// Create an instance of the MockAttribute class.
        /// </summary>
        public MockAttribute()
        {
        }
    }
}
