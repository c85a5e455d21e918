-- The catalog's tables and a few sample rows; Program.cs runs this when it makes the database file.
CREATE TABLE Artist
(
    ArtistId INTEGER PRIMARY KEY NOT NULL,
    Name NVARCHAR(120)
);

CREATE TABLE Album
(
    AlbumId INTEGER PRIMARY KEY NOT NULL,
    Title NVARCHAR(160) NOT NULL,
    ArtistId INTEGER NOT NULL REFERENCES Artist (ArtistId)
);

CREATE TABLE Track
(
    TrackId INTEGER PRIMARY KEY NOT NULL,
    Name NVARCHAR(200) NOT NULL,
    AlbumId INTEGER REFERENCES Album (AlbumId),
    Composer NVARCHAR(220),
    Milliseconds INTEGER NOT NULL
);

INSERT INTO Artist (ArtistId, Name) VALUES
    (1, 'AC/DC'),
    (2, 'Accept');

INSERT INTO Album (AlbumId, Title, ArtistId) VALUES
    (1, 'For Those About To Rock We Salute You', 1),
    (2, 'Balls to the Wall', 2),
    (3, 'Restless and Wild', 2),
    (4, 'Let There Be Rock', 1);

INSERT INTO Track (TrackId, Name, AlbumId, Composer, Milliseconds) VALUES
    (1, 'For Those About To Rock (We Salute You)', 1, 'Angus Young, Malcolm Young, Brian Johnson', 343719),
    (2, 'Put The Finger On You', 1, 'Angus Young, Malcolm Young, Brian Johnson', 205662),
    (3, 'Let''s Get It Up', 1, 'Angus Young, Malcolm Young, Brian Johnson', 233926),
    (4, 'Balls to the Wall', 2, NULL, 342562),
    (5, 'Fast As a Shark', 3, 'F. Baltes, S. Kaufman, U. Dirkscneider & W. Hoffman', 230619);
