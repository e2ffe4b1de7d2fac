-- Template database of the tile library. The first start copies maindb0.db to
-- <UserAppDataPath>/database/maindb2.db (MainForm.testConfigurationFolders_FirstStart).
-- Columns follow the SQL of both DataModel_Local1 files. Global ids (the *_Global columns) are
-- Guids kept as text, since ReadGUIDOfRow casts the value to string. Flags (opened, Mirror, L90,
-- R90, R180, Excluded) are 0 or 1. AUTOINCREMENT keeps the ids of deleted folders from coming back,
-- since DeleteFolder_FirstStep leaves the folder's other rows in place.

CREATE TABLE Folders (
    IdFolders INTEGER PRIMARY KEY AUTOINCREMENT,
    IdFolders_Global TEXT,
    IdUpperFolders INTEGER,
    RealName TEXT,
    FullPath TEXT,
    VirtualName TEXT,
    CreatedDate DATETIME,
    Type TEXT,
    npp INTEGER,
    opened INTEGER
);
CREATE INDEX IX_Folders_IdFolders_Global ON Folders (IdFolders_Global);
CREATE INDEX IX_Folders_RealName ON Folders (RealName);

CREATE TABLE Originals (
    IdOriginals INTEGER PRIMARY KEY AUTOINCREMENT,
    IdOriginalFiles_Global TEXT,
    FullName TEXT,
    MD5 TEXT,
    Excluded INTEGER,
    IdFolders INTEGER
);
CREATE INDEX IX_Originals_MD5 ON Originals (MD5);
CREATE INDEX IX_Originals_IdFolders ON Originals (IdFolders);

-- Emptied by CleanAllImagesFromDB; no other statement reads or writes it.
CREATE TABLE OriginalFiles (
    IdOriginalFiles INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE CARCI (
    IdCARCI INTEGER PRIMARY KEY AUTOINCREMENT,
    IdCARCI_Global TEXT,
    IdFolders INTEGER,
    MD5 TEXT,
    OrientationCurrent INTEGER,
    OrientationOrig INTEGER,
    Mirror INTEGER,
    L90 INTEGER,
    R90 INTEGER,
    R180 INTEGER,
    LabData TEXT,
    Excluded INTEGER
);
CREATE INDEX IX_CARCI_IdFolders ON CARCI (IdFolders);

CREATE TABLE Queue (
    IdQueue INTEGER PRIMARY KEY AUTOINCREMENT,
    IdQueue_Global TEXT,
    IdFolders INTEGER,
    FullName TEXT
);
CREATE INDEX IX_Queue_IdFolders ON Queue (IdFolders);
