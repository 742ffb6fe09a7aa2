-- Sample rows of the MyMovies catalog for the add-in (folders relative to the project root).
INSERT INTO tblTitles (intId, nvcName, SortTitle, nvcStudio, nvcFolder, intCertification, intRating, datAdded, datReleaseDate, Watched) VALUES (1, 'The Harbor', 'Harbor, The', 'Coast Films', 'stubs/data/movies/The Harbor', 4, 8, '2009-01-05 20:00:00.000', '2008-05-01 00:00:00.000', 0)
GO
INSERT INTO tblTitles (intId, nvcName, SortTitle, nvcStudio, nvcFolder, intCertification, intRating, datAdded, datReleaseDate, Watched) VALUES (2, 'Apples and Oranges', 'Apples and Oranges', 'Fruit Pictures', 'stubs/data/movies/Apples and Oranges', 2, 6, '2009-01-05 21:30:00.000', '2007-11-20 00:00:00.000', 1)
GO
INSERT INTO tblTitles (intId, nvcName, SortTitle, nvcStudio, nvcFolder, intCertification, intRating, datAdded, datReleaseDate, Watched) VALUES (3, 'The Harbor II', 'Harbor II, The', 'Coast Films', 'stubs/data/movies/The Harbor II', 4, 7, '2009-02-10 19:00:00.000', NULL, 0)
GO
INSERT INTO tblTitles (intId, nvcName, SortTitle, nvcStudio, nvcFolder, intCertification, intRating, datAdded, datReleaseDate, Watched) VALUES (4, 'Zebra Crossing', 'Zebra Crossing', 'Stripe Studio', 'stubs/data/movies/Zebra Crossing', 6, NULL, '2008-12-24 10:00:00.000', '2008-05-01 00:00:00.000', 0)
GO
INSERT INTO tblGenres (intId, nvcName) VALUES (1, 'Drama')
GO
INSERT INTO tblGenres (intId, nvcName) VALUES (2, 'Suspense/Thriller')
GO
INSERT INTO tblGenres (intId, nvcName) VALUES (3, 'Comedy')
GO
INSERT INTO tblGenres (intId, nvcName) VALUES (4, 'Science-Fiction')
GO
INSERT INTO tblCategories (intId, nvcName) VALUES (1, 'Blu-ray')
GO
INSERT INTO tblCategories (intId, nvcName) VALUES (2, 'DVD')
GO
INSERT INTO tblTitleGenres (intTitle, intGenre) VALUES (1, 1)
GO
INSERT INTO tblTitleGenres (intTitle, intGenre) VALUES (1, 2)
GO
INSERT INTO tblTitleCategories (intTitle, intCategory) VALUES (1, 1)
GO
INSERT INTO tblTitleGenres (intTitle, intGenre) VALUES (2, 3)
GO
INSERT INTO tblTitleCategories (intTitle, intCategory) VALUES (2, 2)
GO
INSERT INTO tblTitleGenres (intTitle, intGenre) VALUES (3, 1)
GO
INSERT INTO tblTitleGenres (intTitle, intGenre) VALUES (3, 2)
GO
INSERT INTO tblTitleCategories (intTitle, intCategory) VALUES (3, 1)
GO
INSERT INTO tblTitleGenres (intTitle, intGenre) VALUES (4, 4)
GO
INSERT INTO tblTitleCategories (intTitle, intCategory) VALUES (4, 2)
GO
INSERT INTO tblTitleSeries (intTitle, intTitleSerie) VALUES (1, 3)
GO
