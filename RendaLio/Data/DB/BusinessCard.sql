-- The card table of BusinessCard.mdb (an SQLite file, read through stubs/OleDb).
-- EditDate is DATETIME: it holds the sortable ISO text "yyyy-MM-dd HH:mm:ss" and reads back as DateTime.
CREATE TABLE T_Card (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    CName TEXT,
    EName TEXT,
    Mobile TEXT,
    Tel TEXT,
    Fax TEXT,
    PostCode TEXT,
    Email TEXT,
    Position TEXT,
    Department TEXT,
    Company TEXT,
    WebSite TEXT,
    Address1 TEXT,
    Address2 TEXT,
    Comment TEXT,
    ImageName1 TEXT,
    ImageName2 TEXT,
    AllText TEXT,
    ABCIndex TEXT,
    EditDate DATETIME
);
