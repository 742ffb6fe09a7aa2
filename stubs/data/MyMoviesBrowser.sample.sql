-- Sample rows of the MyMoviesBrowser catalog for the start command only (folders relative to the project root).
INSERT INTO Genres (GenreId, GenreDesc) VALUES (1, 'Drama')
GO
INSERT INTO Genres (GenreId, GenreDesc) VALUES (2, 'Thriller')
GO
INSERT INTO Ratings (RatingId, RatingDesc) VALUES (1, 'PG')
GO
INSERT INTO Ratings (RatingId, RatingDesc) VALUES (2, 'PG-13')
GO
INSERT INTO MovieTrailers (MovieTrailerId, MovieInfoId, Title, SortTitle, RatingId, Description, PosterLocation, MovieFolder, Watched) VALUES (1, 1002, 'Quiet Hills', 'Quiet Hills', 1, 'A sample film, Quiet Hills', 'stubs/data/trailers/Quiet Hills/folder.jpg', 'stubs/data/trailers/Quiet Hills', 0)
GO
INSERT INTO MovieTrailer_Genres (MovieTrailerId, GenreId) VALUES (1, 1)
GO
INSERT INTO MovieTrailers (MovieTrailerId, MovieInfoId, Title, SortTitle, RatingId, Description, PosterLocation, MovieFolder, Watched) VALUES (2, 1005, 'Night Watch', 'Night Watch', 2, 'A sample film, Night Watch', 'stubs/data/trailers/Night Watch/folder.jpg', 'stubs/data/trailers/Night Watch', 0)
GO
INSERT INTO MovieTrailer_Genres (MovieTrailerId, GenreId) VALUES (2, 2)
GO
INSERT INTO MovieTrailer_Genres (MovieTrailerId, GenreId) VALUES (2, 1)
GO
INSERT INTO Series (SeriesId, SeriesName, FolderLocation, Runtime) VALUES (70001, 'Harbor Lights', 'stubs/data/tv/Harbor Lights', 60)
GO
INSERT INTO Persons (PersonId, PersonName) VALUES (1, 'Ana Costa')
GO
INSERT INTO Series_Persons (SeriesId, PersonId, Role, SortOrder) VALUES (70001, 1, 'Mara Quinn', 0)
GO
INSERT INTO Persons (PersonId, PersonName) VALUES (2, 'Luis Ferro')
GO
INSERT INTO Series_Persons (SeriesId, PersonId, Role, SortOrder) VALUES (70001, 2, 'Tom Quinn', 1)
GO
