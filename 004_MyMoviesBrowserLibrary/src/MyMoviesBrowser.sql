-- Schema of the MyMoviesBrowser catalog, for the tables the library's mapping uses.
CREATE TABLE MovieTrailers (
    MovieTrailerId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MovieInfoId int NULL,
    Title nvarchar(150) NULL,
    SortTitle nvarchar(150) NULL,
    Runtime nvarchar(50) NULL,
    RatingId int NULL,
    StudioId int NULL,
    PostDate datetime NULL,
    ReleaseDate datetime NULL,
    DirectorPersonId int NULL,
    Description text NULL,
    PosterLocation nvarchar(300) NULL,
    MovieFolder nvarchar(300) NULL,
    DateUpdated datetime NULL,
    Watched bit NOT NULL DEFAULT 0,
    ModifiedTime rowversion NOT NULL
)
GO
CREATE TABLE Persons (
    PersonId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PersonName nvarchar(200) NULL
)
GO
CREATE TABLE Ratings (
    RatingId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    RatingDesc nvarchar(50) NULL
)
GO
CREATE TABLE Studios (
    StudioId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    StudioName nvarchar(150) NULL
)
GO
CREATE TABLE Genres (
    GenreId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    GenreDesc nvarchar(100) NULL
)
GO
CREATE TABLE MovieTrailer_Genres (
    MovieTrailerGenreId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MovieTrailerId int NOT NULL,
    GenreId int NOT NULL
)
GO
CREATE TABLE MovieTrailer_Persons (
    MovieTrailerPersonId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MovieTrailerId int NOT NULL,
    PersonId int NOT NULL
)
GO
CREATE TABLE MediaPlaybacks (
    MediaPlaybackId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MediaUrl nvarchar(500) NULL,
    PlaybackTime int NOT NULL,
    Played bit NOT NULL
)
GO
CREATE TABLE Colors (
    ColorId int IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE Banner_Color (
    BannerColorId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    BannerId int NOT NULL,
    ColorId int NOT NULL,
    ModifiedTime rowversion NOT NULL
)
GO
CREATE TABLE Series (
    SeriesId int NOT NULL PRIMARY KEY,
    SeriesName nvarchar(200) NULL,
    FolderLocation nvarchar(500) NULL,
    FirstAired datetime NULL,
    Runtime int NULL
)
GO
CREATE TABLE Series_Genres (
    SeriesGenreId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SeriesId int NOT NULL,
    GenreId int NOT NULL
)
GO
CREATE TABLE Series_Persons (
    SeriesPersonId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SeriesId int NOT NULL,
    PersonId int NOT NULL,
    Role nvarchar(200) NULL,
    SortOrder int NULL
)
GO
CREATE TABLE Seasons (
    SeasonId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SeriesId int NOT NULL,
    SeasonNumber int NOT NULL,
    ImageLocation nvarchar(500) NULL,
    Watched bit NOT NULL
)
GO
CREATE TABLE Episodes (
    EpisodeId int NOT NULL PRIMARY KEY,
    SeriesId int NOT NULL,
    SeasonId int NOT NULL,
    EpisodeName nvarchar(300) NULL,
    EpisodeNumber int NULL,
    SeasonNumber int NULL,
    Rating float NULL,
    FirstAired datetime NULL,
    Overview nvarchar(4000) NULL,
    FileLocation nvarchar(500) NULL
)
GO
CREATE TABLE Banners (
    BannerId int NOT NULL PRIMARY KEY,
    SeriesId int NOT NULL,
    BannerPath nvarchar(500) NULL,
    BannerType nvarchar(50) NULL,
    Season int NULL
)
GO
