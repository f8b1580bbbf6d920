/*
 * Checks that the DBGet methods turn a DBNull column into a default (0, an empty string,
 * Guid.Empty, false, DateTime.MinValue, or null for the nullable date) and pass stored values
 * through unchanged. The columns come from a three-row DataTable read through its own IDataReader.
 * That reader returns rows in the order they were added, so each block of asserts after a Read
 * applies to the first, second and third row in turn.
 */
namespace InMemoryDal.Tests
{
    using System;
    using System.Data;
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    [TestClass()]
    public class DBGetTest
    {
        [TestMethod()]
        public void ReadersMapNullToDefaultTest()
        {
            Guid guid = Guid.NewGuid();
            DateTime date = new DateTime(2024, 5, 6);
            DataTable table = new DataTable();
            table.Columns.Add("I", typeof(int));
            table.Columns.Add("S", typeof(string));
            table.Columns.Add("G", typeof(Guid));
            table.Columns.Add("B", typeof(bool));
            table.Columns.Add("F", typeof(string));
            table.Columns.Add("D", typeof(DateTime));
            // The first row is all DBNull, the second holds values the readers should return as
            // they are, and the third differs only in the lowercase "s" of column F.
            table.Rows.Add(DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value);
            table.Rows.Add(5, "x", guid, true, "S", date);
            table.Rows.Add(5, "x", guid, true, "s", date);

            using (IDataReader reader = table.CreateDataReader())
            {
                reader.Read();
                Assert.AreEqual(0, DBGet.Int32(reader, "I"));
                Assert.AreEqual(string.Empty, DBGet.String(reader, "S"));
                Assert.AreEqual(Guid.Empty, DBGet.Guid(reader, "G"));
                Assert.IsFalse(DBGet.Bool(reader, "B"));
                Assert.IsFalse(DBGet.BoolSN(reader, "F"));
                Assert.AreEqual(DateTime.MinValue, DBGet.DateTime(reader, "D"));
                Assert.IsNull(DBGet.DateTimeNullable(reader, "D"));

                reader.Read();
                Assert.AreEqual(5, DBGet.Int32(reader, "I"));
                Assert.AreEqual("x", DBGet.String(reader, "S"));
                Assert.AreEqual(guid, DBGet.Guid(reader, "G"));
                Assert.IsTrue(DBGet.Bool(reader, "B"));
                Assert.IsTrue(DBGet.BoolSN(reader, "F"));
                Assert.AreEqual(date, DBGet.DateTime(reader, "D"));
                Assert.AreEqual(date, DBGet.DateTimeNullable(reader, "D"));

                // Only the exact "S" is true.
                reader.Read();
                Assert.IsFalse(DBGet.BoolSN(reader, "F"));
            }
        }
    }
}
