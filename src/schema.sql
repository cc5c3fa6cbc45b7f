CREATE TABLE Players (
    ID INTEGER PRIMARY KEY,
    FirstName TEXT,
    LastName TEXT
);

-- BlindsDoubleTime is in minutes. The option columns hold 0 or 1.
CREATE TABLE Games (
    ID INTEGER PRIMARY KEY,
    BlindsDoubleTime INTEGER,
    StartingBigBlind REAL,
    MaxBlind REAL,
    BlindsDoubleOnKO INTEGER DEFAULT 0,
    RecordKOs INTEGER DEFAULT 0,
    ResetClockOnKO INTEGER DEFAULT 0
);

-- KnockedOutTime is text in the form yyyy-MM-dd HH:mm:ss; KnockedOutBy is the knocking player's ID.
CREATE TABLE PlayerGameDetails (
    GameID INTEGER,
    PlayerID INTEGER,
    KnockedOutTime TEXT,
    KnockedOutBy INTEGER,
    MoneyWonLost INTEGER,
    FinishPosition INTEGER,
    PRIMARY KEY (GameID, PlayerID)
);

CREATE VIEW InGameDetailsView AS
SELECT d.GameID, d.PlayerID, p.FirstName, p.LastName,
    k.FirstName AS KnockedOutByFirstName, k.LastName AS KnockedOutByLastName,
    d.KnockedOutTime, d.MoneyWonLost
FROM PlayerGameDetails d
JOIN Players p ON p.ID = d.PlayerID
LEFT JOIN Players k ON k.ID = d.KnockedOutBy;
