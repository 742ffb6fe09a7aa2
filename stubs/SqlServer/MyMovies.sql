-- Stand-in schema of the MyMovies catalog (the movie-collection database the add-in reads; not this
-- project's): only the tables and columns that MyMoviesBrowserLibrary.MyMovies maps.
CREATE TABLE tblTitles (
    intId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    nvcName nvarchar(250) NULL,
    SortTitle nvarchar(250) NULL,
    nvcStudio nvarchar(250) NULL,
    nvcFolder nvarchar(500) NULL,
    intCertification int NULL,
    intRating int NULL,
    datAdded datetime NULL,
    datReleaseDate datetime NULL,
    Watched bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblGenres (
    intId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    nvcName nvarchar(250) NULL
)
GO
CREATE TABLE tblCategories (
    intId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    nvcName nvarchar(250) NULL
)
GO
CREATE TABLE tblTitleGenres (
    intId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    intTitle int NOT NULL,
    intGenre int NOT NULL
)
GO
CREATE TABLE tblTitleCategories (
    intId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    intTitle int NOT NULL,
    intCategory int NOT NULL
)
GO
CREATE TABLE tblTitleSeries (
    intId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    intTitle int NOT NULL,
    intTitleSerie int NOT NULL
)
GO
