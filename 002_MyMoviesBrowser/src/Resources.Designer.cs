namespace MyMoviesBrowser {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MyMoviesBrowser.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string Dialog_Resume {
            get {
                return ResourceManager.GetString("Dialog_Resume", resourceCulture);
            }
        }

        internal static string Dialog_Restart {
            get {
                return ResourceManager.GetString("Dialog_Restart", resourceCulture);
            }
        }

        internal static string GroupBy_Title {
            get {
                return ResourceManager.GetString("GroupBy_Title", resourceCulture);
            }
        }

        internal static string GroupBy_LastAdded {
            get {
                return ResourceManager.GetString("GroupBy_LastAdded", resourceCulture);
            }
        }

        internal static string FilterBy_NotWatched {
            get {
                return ResourceManager.GetString("FilterBy_NotWatched", resourceCulture);
            }
        }

        internal static string FilterBy_Rating {
            get {
                return ResourceManager.GetString("FilterBy_Rating", resourceCulture);
            }
        }

        internal static string GroupBy_MPAARating {
            get {
                return ResourceManager.GetString("GroupBy_MPAARating", resourceCulture);
            }
        }

        internal static string GroupBy_Genre {
            get {
                return ResourceManager.GetString("GroupBy_Genre", resourceCulture);
            }
        }

        internal static string GroupBy_Release_Date {
            get {
                return ResourceManager.GetString("GroupBy_Release_Date", resourceCulture);
            }
        }
    }
}
