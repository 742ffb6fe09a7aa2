using System;
using System.IO;
using System.Windows;
using MyMoviesBrowserLibrary;

namespace TrailersDownloader
{
    /// <summary>
    /// Trailer Class
    /// </summary>
    class Trailer
    {
        #region Constructor

        /// <summary>
        /// Parameterless constructor sets nothing, so every property starts null until assigned;
        /// callers must fill FileName, FilePath, Url and TempPath before use.
        /// </summary>
        public Trailer()
        {
        }
        #endregion // Constructor

        #region Properties
        /// <summary>
        /// File Movie Name
        /// </summary>
        public String FileName { get; set; }

        /// <summary>
        /// File Movie Path
        /// </summary>
        public String FilePath { get; set; }

        /// <summary>
        /// Trailer Url
        /// </summary>
        public String Url { get; set; }
        /// <summary>
        /// Temp File Path to Download
        /// </summary>
        public String TempPath { get; set; }

        #endregion // Properties    
    }
}
