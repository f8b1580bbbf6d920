/*
 * Chooses an orders session from whoever calls GetSession: a calling class marked with
 * InMemoryDALAttribute gets an in-memory session, and any other class gets a SQL one.
 */
using InMemoryDal.Interfaces;
using InMemoryDal.InMemoryData;
using InMemoryDal.SqlData;
using System;
using System.Diagnostics;

namespace InMemoryDal.Helpers
{
    public class GBDipendencyInjection
    {
        public static IOrdersSession GetSession()
        {
            StackTrace stackTrace = new StackTrace();
            // Frame 1 is the method that called GetSession, and its declaring class decides the
            // session.
            Type callingType = stackTrace.GetFrame(1).GetMethod().DeclaringType;
            // Passing false ignores the attribute when only a base class carries it.
            object[] customAttributes = callingType.GetCustomAttributes(typeof(InMemoryDALAttribute), false);
            if (customAttributes.Length == 1)
            {
                return new InMemoryOrderSession();
            }
            else
            {
                // The SALESDB_CONNECTION environment variable overrides the built-in connection
                // string.
                return new SqlOrdersSession(Environment.GetEnvironmentVariable("SALESDB_CONNECTION") ?? "Server=dbhost.example\\SQLEXPRESS;Database=SalesDB; Trusted_Connection=yes;");
            }
        }
    }
    public class InMemoryDALAttribute : Attribute
    {
    }
}
