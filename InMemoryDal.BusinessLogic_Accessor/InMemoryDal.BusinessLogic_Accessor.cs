/*
 * Gives test code reflective access to the non-public members of four business-logic classes:
 * ProductLogic, CustomerLogic, OrderLogic and OrderItemLogic. Each accessor resolves its target
 * type by name once, in a static constructor, and keeps it in a static PrivateType. It then wraps
 * one live target instance in a PrivateObject passed to its constructor or built by AttachShadow.
 * Every method packs its arguments into a parallel pair of type and value arrays and forwards them
 * by member name through Invoke, casting the result back. Fields go through GetField/SetField, and
 * statics through the shared PrivateType.
 */
namespace InMemoryDal.Logic
{
    using InMemoryDal.Entities;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using NLog;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The Shadowing attribute pairs this class with the target type named in its string.
    /// </summary>
    [Shadowing("InMemoryDal.Logic.ProductLogic")]
    public class ProductLogic_Accessor : BaseShadow
    {
        /// <summary>
        /// Shared by every ProductLogic_Accessor instance and set exactly once by the static
        /// constructor, so AttachShadow and the static logger property can rely on it being
        /// non-null.
        /// </summary>
        protected static PrivateType m_privateType;

        static ProductLogic_Accessor()
        {
            // The target is found by assembly display name plus full type name, not by a
            // compile-time reference. If that assembly or type cannot be resolved, the exception
            // escapes the static constructor and appears as a TypeInitializationException on first
            // use of this accessor.
            m_privateType = new PrivateType("InMemoryDal.BusinessLogic, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "InMemoryDal.Logic.ProductLogic");
        }

        /// <summary>
        /// The PrivateObject must already wrap a ProductLogic instance, because every call below is
        /// looked up on whatever object it holds.
        /// </summary>
        public ProductLogic_Accessor(PrivateObject privateObject) : base(privateObject)
        {
        }

        /// <summary>
        /// Lets tests reach static members of the target through the same resolved type this
        /// accessor uses.
        /// </summary>
        public static PrivateType ShadowedType
        {
            get { return m_privateType; }
        }

        public static ProductLogic_Accessor AttachShadow(object target)
        {
            // Binds an existing target object to the resolved type, so member lookups run against
            // ProductLogic and no new target is constructed.
            return new ProductLogic_Accessor(new PrivateObject(target, m_privateType));
        }

        /// <summary>
        /// The text after @ equals the number of parameters in every shown case, here four.
        /// </summary>
        [Shadowing("CreateProduct@4")]
        public Product CreateProduct(Guid id, string name, int sKU, decimal price)
        {
            // The explicit type array selects the overload by exact signature. This also lets null
            // reference arguments such as name be passed, since a type cannot be inferred from a
            // null value.
            Type[] paramTypes = new Type[] { typeof(Guid), typeof(string), typeof(int), typeof(decimal) };
            // Values must stay in the same order as paramTypes, position by position; a mismatch
            // binds to the wrong overload or fails the call.
            object[] paramValues = new object[] { id, name, sKU, price };
            // A null return passes through the reference cast unchanged; a non-Product return
            // throws InvalidCastException here.
            return (Product)this.m_privateObject.Invoke("CreateProduct", paramTypes, paramValues);
        }

        /// <summary>
        /// Same shape as CreateProduct but without the Guid, so the three-entry type array picks
        /// the three-argument member.
        /// </summary>
        [Shadowing("NewProduct@3")]
        public Product NewProduct(string name, int sKU, decimal price)
        {
            Type[] paramTypes = new Type[] { typeof(string), typeof(int), typeof(decimal) };
            object[] paramValues = new object[] { name, sKU, price };
            return (Product)this.m_privateObject.Invoke("NewProduct", paramTypes, paramValues);
        }

        /// <summary>
        /// AddProduct has the same parameter list as NewProduct; only the member name string
        /// distinguishes the two calls.
        /// </summary>
        [Shadowing("AddProduct@3")]
        public Product AddProduct(string name, int sKU, decimal price)
        {
            Type[] paramTypes = new Type[] { typeof(string), typeof(int), typeof(decimal) };
            object[] paramValues = new object[] { name, sKU, price };
            return (Product)this.m_privateObject.Invoke("AddProduct", paramTypes, paramValues);
        }

        [Shadowing("UpdateProduct@5")]
        public Product UpdateProduct(Guid id, string name, int sKU, decimal price, byte[] versione)
        {
            Type[] paramTypes = new Type[] { typeof(Guid), typeof(string), typeof(int), typeof(decimal), typeof(byte[]) };
            object[] paramValues = new object[] { id, name, sKU, price, versione };
            return (Product)this.m_privateObject.Invoke("UpdateProduct", paramTypes, paramValues);
        }

        [Shadowing("DeleteProduct@2")]
        public void DeleteProduct(Guid id, byte[] versione)
        {
            // No result is read, so any return value of the target member is discarded.
            Type[] paramTypes = new Type[] { typeof(Guid), typeof(byte[]) };
            System.Object[] paramValues = new object[] { id, versione };
            this.m_privateObject.Invoke("DeleteProduct", paramTypes, paramValues);
        }

        /// <summary>
        /// A one-entry Guid signature; the lookup uses the type array, not the runtime type of id.
        /// </summary>
        [Shadowing("GetById@1")]
        public Product GetById(Guid id)
        {
            Type[] paramTypes = new Type[] { typeof(Guid) };
            object[] paramValues = new object[] { id };
            return (Product)this.m_privateObject.Invoke("GetById", paramTypes, paramValues);
        }

        [Shadowing("GetAll@0")]
        public List<Product> GetAll()
        {
            // Empty type and value arrays select the parameterless GetAll overload specifically.
            Type[] paramTypes = new Type[] { };
            object[] paramValues = new object[] { };
            // The returned object must be a List<Product> or derived from it; any other collection
            // type fails this cast.
            return (List<Product>)this.m_privateObject.Invoke("GetAll", paramTypes, paramValues);
        }

        [Shadowing("Save@1")]
        public void Save(Product product)
        {
            // The declared type is Product even if a derived instance or null is passed, so the
            // Product-typed Save is always chosen.
            Type[] paramTypes = new Type[] { typeof(Product) };
            object[] paramValues = new object[] { product };
            this.m_privateObject.Invoke("Save", paramTypes, paramValues);
        }

        [Shadowing("Delete@1")]
        public void Delete(Product product)
        {
            // Mirrors Save with a different member name; the wrapped instance is the one attached
            // at construction.
            Type[] paramTypes = new Type[] { typeof(Product) };
            object[] paramValues = new object[] { product };
            this.m_privateObject.Invoke("Delete", paramTypes, paramValues);
        }

        [Shadowing("logger")]
        public static Logger logger
        {
            // A static field read through the type, so no target instance is needed and the value
            // is the one every ProductLogic instance shares.
            get { return (Logger)m_privateType.GetStaticField("logger"); }
            // Assigning here replaces the logger for all ProductLogic instances in the test
            // process, not just the wrapped one.
            set { m_privateType.SetStaticField("logger", value); }
        }
    }
}

namespace InMemoryDal.Logic
{
    using InMemoryDal.Entities;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using NLog;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Second accessor in the set, built the same way as ProductLogic_Accessor but aimed at
    /// CustomerLogic.
    /// </summary>
    [Shadowing("InMemoryDal.Logic.CustomerLogic")]
    public class CustomerLogic_Accessor : BaseShadow
    {
        /// <summary>
        /// Separate from the ProductLogic accessor's field of the same name, because each class
        /// declares its own static.
        /// </summary>
        protected static PrivateType m_privateType;

        static CustomerLogic_Accessor()
        {
            // Resolved from the same assembly as the other accessors, so a load failure there
            // breaks all four in the same way.
            m_privateType = new PrivateType("InMemoryDal.BusinessLogic, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "InMemoryDal.Logic.CustomerLogic");
        }

        public CustomerLogic_Accessor(PrivateObject privateObject) : base(privateObject)
        {
        }

        public static PrivateType ShadowedType
        {
            get { return m_privateType; }
        }

        /// <summary>
        /// Use this when a test already holds a CustomerLogic instance and needs its private
        /// members.
        /// </summary>
        public static CustomerLogic_Accessor AttachShadow(object target)
        {
            return new CustomerLogic_Accessor(new PrivateObject(target, m_privateType));
        }

        /// <summary>
        /// Four parameters: one Guid followed by three strings; the type array fixes that exact
        /// order.
        /// </summary>
        [Shadowing("CreateCustomer@4")]
        public Customer CreateCustomer(Guid id, string firstname, string lastname, string address)
        {
            Type[] paramTypes = new Type[] { typeof(Guid), typeof(string), typeof(string), typeof(string) };
            object[] paramValues = new object[] { id, firstname, lastname, address };
            return (Customer)this.m_privateObject.Invoke("CreateCustomer", paramTypes, paramValues);
        }

        /// <summary>
        /// Three string parameters; null strings are still typed as string by the array, so they
        /// can be passed.
        /// </summary>
        [Shadowing("NewCustomer@3")]
        public Customer NewCustomer(string firstname, string lastname, string address)
        {
            Type[] paramTypes = new Type[] { typeof(string), typeof(string), typeof(string) };
            object[] paramValues = new object[] { firstname, lastname, address };
            return (Customer)this.m_privateObject.Invoke("NewCustomer", paramTypes, paramValues);
        }

        /// <summary>
        /// The same signature as NewCustomer, dispatched only by member name.
        /// </summary>
        [Shadowing("AddCustomer@3")]
        public Customer AddCustomer(string firstname, string lastname, string address)
        {
            Type[] paramTypes = new Type[] { typeof(string), typeof(string), typeof(string) };
            object[] paramValues = new object[] { firstname, lastname, address };
            return (Customer)this.m_privateObject.Invoke("AddCustomer", paramTypes, paramValues);
        }

        /// <summary>
        /// The byte[] sits last in both arrays; reordering either one alone would mismatch types
        /// and values.
        /// </summary>
        [Shadowing("UpdateCustomer@5")]
        public Customer UpdateCustomer(Guid id, string firstname, string lastname, string address, byte[] versione)
        {
            Type[] paramTypes = new Type[] { typeof(Guid), typeof(string), typeof(string), typeof(string), typeof(byte[]) };
            object[] paramValues = new object[] { id, firstname, lastname, address, versione };
            return (Customer)this.m_privateObject.Invoke("UpdateCustomer", paramTypes, paramValues);
        }

        [Shadowing("DeleteCustomer@1")]
        public void DeleteCustomer(Guid id)
        {
            Type[] paramTypes = new Type[] { typeof(Guid) };
            object[] paramValues = new object[] { id };
            this.m_privateObject.Invoke("DeleteCustomer", paramTypes, paramValues);
        }

        /// <summary>
        /// Customer GetById carries the same Shadowing key as the other accessors' GetById; each is
        /// resolved against its own target type.
        /// </summary>
        [Shadowing("GetById@1")]
        public Customer GetById(Guid id)
        {
            Type[] paramTypes = new Type[] { typeof(Guid) };
            object[] paramValues = new object[] { id };
            return (Customer)this.m_privateObject.Invoke("GetById", paramTypes, paramValues);
        }

        /// <summary>
        /// Zero arguments; the cast requires the target to return a List&lt;Customer&gt;.
        /// </summary>
        [Shadowing("GetAll@0")]
        public List<Customer> GetAll()
        {
            Type[] paramTypes = new Type[] { };
            object[] paramValues = new object[] { };
            return (List<Customer>)this.m_privateObject.Invoke("GetAll", paramTypes, paramValues);
        }

        /// <summary>
        /// The Customer type entry keeps overload selection stable even for a null argument.
        /// </summary>
        [Shadowing("Save@1")]
        public void Save(Customer customer)
        {
            Type[] paramTypes = new Type[] { typeof(Customer) };
            object[] paramValues = new object[] { customer };
            this.m_privateObject.Invoke("Save", paramTypes, paramValues);
        }

        /// <summary>
        /// Forwards the instance to the target's Delete; nothing is returned.
        /// </summary>
        [Shadowing("Delete@1")]
        public void Delete(Customer customer)
        {
            Type[] paramTypes = new Type[] { typeof(Customer) };
            object[] paramValues = new object[] { customer };
            this.m_privateObject.Invoke("Delete", paramTypes, paramValues);
        }

        [Shadowing("_connectionString")]
        public string _connectionString
        {
            // An instance field read from the wrapped object, so each CustomerLogic instance can
            // hold a different value.
            get { return (string)m_privateObject.GetField("_connectionString"); }
            // Writes directly into the target's field and bypasses any code in the target that
            // would normally set it.
            set { m_privateObject.SetField("_connectionString", value); }
        }

        [Shadowing("logger")]
        public static Logger logger
        {
            // Static, like the ProductLogic logger, so a test that swaps it should restore it to
            // avoid affecting later tests.
            get { return (Logger)m_privateType.GetStaticField("logger"); }
            set { m_privateType.SetStaticField("logger", value); }
        }
    }
}

namespace InMemoryDal.Logic
{
    using InMemoryDal.Entities;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Accessor for OrderLogic. Unlike the others it exposes no logger property, and its usings do
    /// not import NLog.
    /// </summary>
    [Shadowing("InMemoryDal.Logic.OrderLogic")]
    public class OrderLogic_Accessor : BaseShadow
    {
        protected static PrivateType m_privateType;

        static OrderLogic_Accessor()
        {
            // Resolved lazily on first use of OrderLogic_Accessor, independently of the other
            // accessors' static constructors.
            m_privateType = new PrivateType("InMemoryDal.BusinessLogic, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "InMemoryDal.Logic.OrderLogic");
        }

        public OrderLogic_Accessor(PrivateObject privateObject) : base(privateObject)
        {
        }

        public static PrivateType ShadowedType
        {
            get { return m_privateType; }
        }

        /// <summary>
        /// Builds a fresh accessor per call; two accessors attached to the same target share that
        /// target's state.
        /// </summary>
        public static OrderLogic_Accessor AttachShadow(object target)
        {
            return new OrderLogic_Accessor(new PrivateObject(target, m_privateType));
        }

        /// <summary>
        /// The target's property is reached through its compiled getter name, so this is read-only
        /// here.
        /// </summary>
        [Shadowing("orderItemLogic")]
        public OrderItemLogic orderItemLogic
        {
            [Shadowing("get_orderItemLogic@0")]
            get
            {
                Type[] paramTypes = new Type[] { };
                object[] paramValues = new object[] { };
                // Calling get_orderItemLogic runs the target's getter code, whatever it does.
                // Reading orderItemLogicCache below reads the field directly without running that
                // code.
                return (OrderItemLogic)this.m_privateObject.Invoke("get_orderItemLogic", paramTypes, paramValues);
            }
        }

        /// <summary>
        /// Guid, Guid, DateTime in that order; swapping the two Guid values would still bind but
        /// pass the wrong data.
        /// </summary>
        [Shadowing("CreateOrder@3")]
        public Order CreateOrder(Guid id, Guid idCustomer, DateTime orderDate)
        {
            Type[] paramTypes = new Type[] { typeof(Guid), typeof(Guid), typeof(DateTime) };
            object[] paramValues = new object[] { id, idCustomer, orderDate };
            return (Order)this.m_privateObject.Invoke("CreateOrder", paramTypes, paramValues);
        }

        /// <summary>
        /// DateTime is a value type and is boxed into the value array before the call.
        /// </summary>
        [Shadowing("NewOrder@2")]
        public Order NewOrder(Guid idCustomer, DateTime orderDate)
        {
            Type[] paramTypes = new Type[] { typeof(Guid), typeof(DateTime) };
            object[] paramValues = new object[] { idCustomer, orderDate };
            return (Order)this.m_privateObject.Invoke("NewOrder", paramTypes, paramValues);
        }

        /// <summary>
        /// Only the customer Guid is supplied; the single-entry signature selects the one-argument
        /// AddOrder.
        /// </summary>
        [Shadowing("AddOrder@1")]
        public Order AddOrder(Guid idCustomer)
        {
            Type[] paramTypes = new Type[] { typeof(Guid) };
            object[] paramValues = new object[] { idCustomer };
            return (Order)this.m_privateObject.Invoke("AddOrder", paramTypes, paramValues);
        }

        [Shadowing("UpdateOrder@4")]
        public Order UpdateOrder(Guid id, Guid idCustomer, DateTime orderDate, byte[] versione)
        {
            Type[] paramTypes = new Type[] { typeof(Guid), typeof(Guid), typeof(DateTime), typeof(byte[]) };
            object[] paramValues = new object[] { id, idCustomer, orderDate, versione };
            return (Order)this.m_privateObject.Invoke("UpdateOrder", paramTypes, paramValues);
        }

        /// <summary>
        /// Forwards only the id, as the Customer delete does.
        /// </summary>
        [Shadowing("DeleteOrder@1")]
        public void DeleteOrder(Guid id)
        {
            Type[] paramTypes = new Type[] { typeof(Guid) };
            object[] paramValues = new object[] { id };
            this.m_privateObject.Invoke("DeleteOrder", paramTypes, paramValues);
        }

        [Shadowing("OrderTotal@1")]
        public decimal OrderTotal(Order order)
        {
            // Both OrderTotal wrappers share the key OrderTotal@1. This Order-typed array chooses
            // the overload that takes an Order.
            Type[] paramTypes = new Type[] { typeof(Order) };
            object[] paramValues = new object[] { order };
            // The decimal result comes back boxed; unboxing a null return would throw
            // NullReferenceException.
            return (decimal)this.m_privateObject.Invoke("OrderTotal", paramTypes, paramValues);
        }

        [Shadowing("OrderTotal@1")]
        public decimal OrderTotal(Guid orderId)
        {
            // The Guid-typed array routes to the other OrderTotal overload, so the two wrappers
            // never reach the same target method.
            Type[] paramTypes = new Type[] { typeof(Guid) };
            object[] paramValues = new object[] { orderId };
            return (decimal)this.m_privateObject.Invoke("OrderTotal", paramTypes, paramValues);
        }

        /// <summary>
        /// Plain id lookup, kept separate from GetByIdWithLines below, which goes to a different
        /// target member.
        /// </summary>
        [Shadowing("GetById@1")]
        public Order GetById(Guid id)
        {
            Type[] paramTypes = new Type[] { typeof(Guid) };
            object[] paramValues = new object[] { id };
            return (Order)this.m_privateObject.Invoke("GetById", paramTypes, paramValues);
        }

        /// <summary>
        /// Same signature as GetById; only the member name string chooses between them.
        /// </summary>
        [Shadowing("GetByIdWithLines@1")]
        public Order GetByIdWithLines(Guid id)
        {
            Type[] paramTypes = new Type[] { typeof(Guid) };
            object[] paramValues = new object[] { id };
            return (Order)this.m_privateObject.Invoke("GetByIdWithLines", paramTypes, paramValues);
        }

        /// <summary>
        /// No return value, so any effect is visible only through the Order instance passed in or
        /// the target's state.
        /// </summary>
        [Shadowing("LoadOrderItems@1")]
        public void LoadOrderItems(Order order)
        {
            Type[] paramTypes = new Type[] { typeof(Order) };
            object[] paramValues = new object[] { order };
            this.m_privateObject.Invoke("LoadOrderItems", paramTypes, paramValues);
        }

        /// <summary>
        /// The target's result must be a List&lt;Order&gt; to survive this cast.
        /// </summary>
        [Shadowing("GetByCustomerId@1")]
        public List<Order> GetByCustomerId(Guid customerId)
        {
            Type[] paramTypes = new Type[] { typeof(Guid) };
            object[] paramValues = new object[] { customerId };
            return (List<Order>)this.m_privateObject.Invoke("GetByCustomerId", paramTypes, paramValues);
        }

        /// <summary>
        /// Parameterless overload chosen by the empty arrays.
        /// </summary>
        [Shadowing("GetAll@0")]
        public List<Order> GetAll()
        {
            Type[] paramTypes = new Type[] { };
            object[] paramValues = new object[] { };
            return (List<Order>)this.m_privateObject.Invoke("GetAll", paramTypes, paramValues);
        }

        /// <summary>
        /// Order-typed Save; SaveAllOrder below has the same signature and is chosen by name.
        /// </summary>
        [Shadowing("Save@1")]
        public void Save(Order order)
        {
            Type[] paramTypes = new Type[] { typeof(Order) };
            object[] paramValues = new object[] { order };
            this.m_privateObject.Invoke("Save", paramTypes, paramValues);
        }

        [Shadowing("SaveAllOrder@1")]
        public void SaveAllOrder(Order order)
        {
            Type[] paramTypes = new Type[] { typeof(Order) };
            object[] paramValues = new object[] { order };
            this.m_privateObject.Invoke("SaveAllOrder", paramTypes, paramValues);
        }

        /// <summary>
        /// Forwards to the target's Order-typed Delete on the attached instance.
        /// </summary>
        [Shadowing("Delete@1")]
        public void Delete(Order order)
        {
            Type[] paramTypes = new Type[] { typeof(Order) };
            object[] paramValues = new object[] { order };
            this.m_privateObject.Invoke("Delete", paramTypes, paramValues);
        }

        [Shadowing("orderItemLogicCache")]
        public OrderItemLogic orderItemLogicCache
        {
            // Direct field access: reading does not trigger the orderItemLogic getter, and setting
            // lets a test put its own OrderItemLogic in place before calling members that use it.
            get { return (OrderItemLogic)m_privateObject.GetField("orderItemLogicCache"); }
            set { m_privateObject.SetField("orderItemLogicCache", value); }
        }
    }
}

namespace InMemoryDal.Logic
{
    using InMemoryDal.Entities;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using NLog;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Accessor for OrderItemLogic. It exposes the OrderLogic and ProductLogic it references, both
    /// through getters and through raw fields.
    /// </summary>
    [Shadowing("InMemoryDal.Logic.OrderItemLogic")]
    public class OrderItemLogic_Accessor : BaseShadow
    {
        protected static PrivateType m_privateType;

        static OrderItemLogic_Accessor()
        {
            // Same assembly string as the other three accessors; only the type name differs.
            m_privateType = new PrivateType("InMemoryDal.BusinessLogic, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "InMemoryDal.Logic.OrderItemLogic");
        }

        public OrderItemLogic_Accessor(PrivateObject privateObject) : base(privateObject)
        {
        }

        public static PrivateType ShadowedType
        {
            get { return m_privateType; }
        }

        /// <summary>
        /// The target must be an OrderItemLogic, since lookups go through this accessor's resolved
        /// type.
        /// </summary>
        public static OrderItemLogic_Accessor AttachShadow(object target)
        {
            return new OrderItemLogic_Accessor(new PrivateObject(target, m_privateType));
        }

        [Shadowing("orderLogic")]
        public OrderLogic orderLogic
        {
            [Shadowing("get_orderLogic@0")]
            get
            {
                Type[] paramTypes = new Type[] { };
                object[] paramValues = new object[] { };
                // Runs the target's get_orderLogic method; compare orderLogicCache below, which
                // reads the field with no getter code.
                return (OrderLogic)this.m_privateObject.Invoke("get_orderLogic", paramTypes, paramValues);
            }
        }

        [Shadowing("productLogic")]
        public ProductLogic productLogic
        {
            [Shadowing("get_productLogic@0")]
            get
            {
                Type[] paramTypes = new Type[] { };
                object[] paramValues = new object[] { };
                // Invokes the target's getter for productLogic rather than reading
                // productLogicCache.
                return (ProductLogic)this.m_privateObject.Invoke("get_productLogic", paramTypes, paramValues);
            }
        }

        /// <summary>
        /// Three Guids then an int; because the Guids share a type, only their position tells id,
        /// idProduct and idContainingOrder apart.
        /// </summary>
        [Shadowing("CreateOrderItem@4")]
        public OrderItem CreateOrderItem(Guid id, Guid idProduct, Guid idContainingOrder, int quantity)
        {
            Type[] paramTypes = new Type[] { typeof(Guid), typeof(Guid), typeof(Guid), typeof(int) };
            object[] paramValues = new object[] { id, idProduct, idContainingOrder, quantity };
            return (OrderItem)this.m_privateObject.Invoke("CreateOrderItem", paramTypes, paramValues);
        }

        /// <summary>
        /// Same order as CreateOrderItem minus the leading id.
        /// </summary>
        [Shadowing("NewOrderItem@3")]
        public OrderItem NewOrderItem(Guid idProduct, Guid idContainingOrder, int quantity)
        {
            Type[] paramTypes = new Type[] { typeof(Guid), typeof(Guid), typeof(int) };
            object[] paramValues = new object[] { idProduct, idContainingOrder, quantity };
            return (OrderItem)this.m_privateObject.Invoke("NewOrderItem", paramTypes, paramValues);
        }

        /// <summary>
        /// Identical signature to NewOrderItem, told apart only by member name.
        /// </summary>
        [Shadowing("AddOrderItem@3")]
        public OrderItem AddOrderItem(Guid idProduct, Guid idContainingOrder, int quantity)
        {
            Type[] paramTypes = new Type[] { typeof(Guid), typeof(Guid), typeof(int) };
            object[] paramValues = new object[] { idProduct, idContainingOrder, quantity };
            return (OrderItem)this.m_privateObject.Invoke("AddOrderItem", paramTypes, paramValues);
        }

        [Shadowing("UpdateOrderItem@5")]
        public OrderItem UpdateOrderItem(Guid id, Guid idProduct, Guid idContainingOrder, int quantity, byte[] versione)
        {
            Type[] paramTypes = new Type[] { typeof(Guid), typeof(Guid), typeof(Guid), typeof(int), typeof(byte[]) };
            object[] paramValues = new object[] { id, idProduct, idContainingOrder, quantity, versione };
            return (OrderItem)this.m_privateObject.Invoke("UpdateOrderItem", paramTypes, paramValues);
        }

        /// <summary>
        /// Like DeleteProduct, this forwards a byte[] alongside the id, unlike the Order and
        /// Customer deletes.
        /// </summary>
        [Shadowing("DeleteOrderItem@2")]
        public void DeleteOrderItem(Guid id, byte[] versione)
        {
            Type[] paramTypes = new Type[] { typeof(Guid), typeof(byte[]) };
            object[] paramValues = new object[] { id, versione };
            this.m_privateObject.Invoke("DeleteOrderItem", paramTypes, paramValues);
        }

        /// <summary>
        /// Looks up GetById on OrderItemLogic through its Guid-only signature.
        /// </summary>
        [Shadowing("GetById@1")]
        public OrderItem GetById(Guid id)
        {
            Type[] paramTypes = new Type[] { typeof(Guid) };
            object[] paramValues = new object[] { id };
            return (OrderItem)this.m_privateObject.Invoke("GetById", paramTypes, paramValues);
        }

        /// <summary>
        /// Parameterless overload; the result must cast to List&lt;OrderItem&gt;.
        /// </summary>
        [Shadowing("GetAll@0")]
        public List<OrderItem> GetAll()
        {
            Type[] paramTypes = new Type[] { };
            object[] paramValues = new object[] { };
            return (List<OrderItem>)this.m_privateObject.Invoke("GetAll", paramTypes, paramValues);
        }

        /// <summary>
        /// Takes an order Guid and must return a List&lt;OrderItem&gt;.
        /// </summary>
        [Shadowing("GetByOrderId@1")]
        public List<OrderItem> GetByOrderId(Guid orderId)
        {
            Type[] paramTypes = new Type[] { typeof(Guid) };
            object[] paramValues = new object[] { orderId };
            return (List<OrderItem>)this.m_privateObject.Invoke("GetByOrderId", paramTypes, paramValues);
        }

        /// <summary>
        /// OrderItem-typed Save on the attached instance; the result is discarded.
        /// </summary>
        [Shadowing("Save@1")]
        public void Save(OrderItem orderItem)
        {
            Type[] paramTypes = new Type[] { typeof(OrderItem) };
            object[] paramValues = new object[] { orderItem };
            this.m_privateObject.Invoke("Save", paramTypes, paramValues);
        }

        /// <summary>
        /// Same dispatch as Save, but to Delete.
        /// </summary>
        [Shadowing("Delete@1")]
        public void Delete(OrderItem orderItem)
        {
            Type[] paramTypes = new Type[] { typeof(OrderItem) };
            object[] paramValues = new object[] { orderItem };
            this.m_privateObject.Invoke("Delete", paramTypes, paramValues);
        }

        /// <summary>
        /// Reads or replaces the target's productLogicCache field without going through the
        /// productLogic getter.
        /// </summary>
        [Shadowing("productLogicCache")]
        public ProductLogic productLogicCache
        {
            get { return (ProductLogic)m_privateObject.GetField("productLogicCache"); }
            set { m_privateObject.SetField("productLogicCache", value); }
        }

        /// <summary>
        /// Setting this lets a test choose the OrderLogic instance the target holds in that field
        /// before its members are called.
        /// </summary>
        [Shadowing("orderLogicCache")]
        public OrderLogic orderLogicCache
        {
            get { return (OrderLogic)m_privateObject.GetField("orderLogicCache"); }
            set { m_privateObject.SetField("orderLogicCache", value); }
        }

        /// <summary>
        /// Shared across every OrderItemLogic instance, as with the other logger properties, so
        /// replacing it is process-wide.
        /// </summary>
        [Shadowing("logger")]
        public static Logger logger
        {
            get { return (Logger)m_privateType.GetStaticField("logger"); }
            set { m_privateType.SetStaticField("logger", value); }
        }
    }
}
