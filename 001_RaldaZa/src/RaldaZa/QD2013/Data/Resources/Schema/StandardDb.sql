-- Tables of the standard library database (清单/目录), with the columns the data access classes
-- in Data/Core name. SqLiteDbHelper.CreateTables() runs this script (embedded in the program).

CREATE TABLE IF NOT EXISTS Catalog (
    ID INTEGER PRIMARY KEY,
    ParentID INTEGER,
    Sort INTEGER,
    Code TEXT,
    Name TEXT,
    Remark TEXT,
    Type TEXT,
    Unit TEXT,
    Content TEXT,
    Alias TEXT,
    Param TEXT,
    Factor TEXT,
    Attachment TEXT,
    Idx INTEGER,
    Height TEXT,
    Align TEXT
);

CREATE TABLE IF NOT EXISTS Listing (
    ID INTEGER PRIMARY KEY,
    idx INTEGER,
    BH TEXT,
    MC TEXT,
    DW TEXT,
    JSGZ TEXT,
    PYM TEXT,
    CatalogID INTEGER,
    ZYID INTEGER,
    Dq TEXT,
    Notes TEXT,
    BZ TEXT
);

CREATE TABLE IF NOT EXISTS ListingProperties (
    ID INTEGER,
    Number TEXT,
    ListingID INTEGER,
    PropertiesID TEXT,
    PropertiesName TEXT,
    PropertiesValue TEXT,
    Unit TEXT,
    idx INTEGER,
    remark1 TEXT,
    remark2 TEXT,
    remark3 TEXT,
    remark4 TEXT,
    remark5 TEXT
);

CREATE TABLE IF NOT EXISTS ListingWorkContents (
    ID INTEGER,
    Number TEXT,
    ListingID INTEGER,
    WorkType TEXT,
    idx INTEGER,
    Content TEXT,
    Finished TEXT
);
