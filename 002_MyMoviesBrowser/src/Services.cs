/*
 * Holds plain data only: a media file's name, path and played flag, and a movie gallery entry that
 * pairs movie data with a description and a heading flag.
 */
using System.IO;
using Microsoft.MediaCenter;
using MyMoviesBrowserLibrary;
using System.Data.Linq;

namespace MyMoviesBrowser
{
    public class MediaFile
    {
        public string FileName { get; set; }
        public string Path { get; set; }
        public bool Played { get; set; }
    }

    public class MovieGalleryItem
    {
        public MyMovie MovieData { get; set; }
        public string Description { get; set; }
        public bool IsHeading { get; set; }
    }
}
