-- The tables the data persistence accessors read. Run once on an empty SQLite database.
CREATE TABLE Sites (
    Id INTEGER PRIMARY KEY,
    Path TEXT NOT NULL
);

CREATE TABLE Systems (
    Id INTEGER PRIMARY KEY,
    Name TEXT NOT NULL,
    DescriptorsFileFullPath TEXT
);

-- A system may stand on several sites.
CREATE TABLE SiteSystems (
    SiteId INTEGER NOT NULL REFERENCES Sites (Id),
    SystemId INTEGER NOT NULL REFERENCES Systems (Id),
    PRIMARY KEY (SiteId, SystemId)
);

CREATE TABLE ExceptionLog (
    Id INTEGER PRIMARY KEY,
    Time TEXT NOT NULL,
    Type TEXT NOT NULL,
    Message TEXT,
    StackTrace TEXT
);

CREATE TABLE Roles (
    Id INTEGER PRIMARY KEY,
    RoleMask INTEGER NOT NULL,
    AccessLevel INTEGER NOT NULL
);

CREATE TABLE NavigationTrees (
    Id INTEGER PRIMARY KEY,
    SiteId INTEGER NOT NULL REFERENCES Sites (Id),
    LastModified TEXT NOT NULL,
    CachedJson TEXT
);

-- ParentId is null for a top-level item; SortOrder keeps the stored order.
CREATE TABLE NavigationTreeItems (
    TreeId INTEGER NOT NULL REFERENCES NavigationTrees (Id),
    Id TEXT NOT NULL,
    ParentId TEXT,
    Name TEXT NOT NULL,
    PointType TEXT,
    Widget TEXT,
    SortOrder INTEGER NOT NULL,
    PRIMARY KEY (TreeId, Id)
);

CREATE TABLE Users (
    Id INTEGER PRIMARY KEY,
    SiteId INTEGER NOT NULL REFERENCES Sites (Id),
    UserName TEXT NOT NULL,
    DisplayName TEXT,
    RoleId INTEGER REFERENCES Roles (Id),
    CustomHelpFile TEXT,
    NavigationTreeId INTEGER REFERENCES NavigationTrees (Id),
    LogOutTime INTEGER,
    RestrictedSystemAccess INTEGER NOT NULL DEFAULT 0
);

-- The systems a user with restricted system access may reach.
CREATE TABLE PermittedSystems (
    UserId INTEGER NOT NULL REFERENCES Users (Id),
    SystemId INTEGER NOT NULL REFERENCES Systems (Id),
    PRIMARY KEY (UserId, SystemId)
);

-- The schedules assigned to a user within an enterprise schedule.
CREATE TABLE UserSchedules (
    EnterpriseScheduleId INTEGER NOT NULL,
    UserId INTEGER NOT NULL REFERENCES Users (Id),
    ScheduleId INTEGER NOT NULL,
    PRIMARY KEY (EnterpriseScheduleId, UserId, ScheduleId)
);

CREATE TABLE BlockSchedules (
    EnterpriseScheduleId INTEGER NOT NULL,
    BlockId INTEGER NOT NULL,
    ScheduleId INTEGER NOT NULL,
    PRIMARY KEY (EnterpriseScheduleId, BlockId, ScheduleId)
);
