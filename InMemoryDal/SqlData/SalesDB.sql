-- The SalesDB schema that SqlOrderDAL reads and writes.
CREATE TABLE Orders (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    IdCustomer uniqueidentifier NOT NULL,
    OrderDate datetime NOT NULL
);
