using System.Collections.Generic;
using Microsoft.MediaCenter.Hosting;

namespace MyMoviesBrowser
{
    /// <summary>
    /// The class the host loads and starts: it opens a page session, creates the Application and shows the menu.
    /// </summary>
    public class AddIn : IAddInModule, IAddInEntryPoint
    {
        public void Initialize(Dictionary<string, object> appInfo, Dictionary<string, object> entryPointInfo)
        {
        }

        public void Uninitialize()
        {
        }

        public void Launch(AddInHost host)
        {
            HistoryOrientedPageSession session = new HistoryOrientedPageSession();
            Application application = new Application(session, host);
            application.GoToMenu();
        }
    }
}
