/*
 * Loads each WPF program's exe from the test output folder and reads the keys of its compiled
 * .g.resources to confirm the startup window is there.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        /// <summary>Each App's StartupUri "Window1.xaml" resolves to the resource window1.baml at the root of the exe's .g.resources.</summary>
        [Theory]
        [InlineData("TrailersDownloader")]
        [InlineData("MyMoviesBrowserConfiguration")]
        [InlineData("TVManager")]
        public void MainWindowIsAtTheResourcesRoot(string program)
        {
            var assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, program + ".exe"));
            // A missing resource stream makes the ResourceReader constructor throw on null, so the
            // test fails.
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream(program + ".g.resources")))
                Assert.Contains("window1.baml", reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key));
        }
    }
}
