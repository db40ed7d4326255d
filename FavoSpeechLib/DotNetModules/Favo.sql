-- The favourites list database (Favo.db) as FavoSpeechDBHelper reads and writes it: categories in
-- FavoInfo and their sentence pairs in RegInfo, joined by FavoName. SortID counts from 1 in list
-- order (over all categories, and within each category for the pairs). The installer makes the
-- template <InstallFolder>/DotNetModules/Favo.db from this file; the applet copies it to the user
-- folder on first run.
CREATE TABLE FavoInfo (
    FavoInfoID INTEGER PRIMARY KEY AUTOINCREMENT,
    SortID INTEGER NOT NULL,
    FavoName TEXT NOT NULL
);
CREATE TABLE RegInfo (
    RegInfoID INTEGER PRIMARY KEY AUTOINCREMENT,
    SortID INTEGER NOT NULL,
    Pair TEXT DEFAULT '',
    PairJP TEXT DEFAULT '',
    FavoName TEXT NOT NULL,
    Source TEXT DEFAULT '',
    SourceJP TEXT DEFAULT '',
    Target TEXT DEFAULT '',
    TargetJP TEXT DEFAULT '',
    Speech_Cnt INTEGER DEFAULT 0,
    RegDate TEXT DEFAULT '',
    Speech_Date TEXT DEFAULT ''
);
INSERT INTO FavoInfo (SortID, FavoName) VALUES (1, 'お気に入り');
