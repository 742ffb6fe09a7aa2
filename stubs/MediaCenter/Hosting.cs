// Stand-in for the media-centre host's hosting API (Microsoft.MediaCenter.Hosting, .Extensibility, .Store):
// the entry-point interfaces the host calls, the host object and the page session. GoToPage records the page
// and tells the console host (Host.cs), which prints it.
using System;
using System.Collections.Generic;

namespace Microsoft.MediaCenter.Hosting
{
    public interface IAddInModule
    {
        void Initialize(Dictionary<string, object> appInfo, Dictionary<string, object> entryPointInfo);
        void Uninitialize();
    }

    public interface IAddInEntryPoint
    {
        void Launch(AddInHost host);
    }

    public class AddInHost
    {
        private readonly MediaCenterEnvironment environment = new MediaCenterEnvironment();
        public MediaCenterEnvironment MediaCenterEnvironment { get { return environment; } }
    }

    public class HistoryOrientedPageSession
    {
        private readonly Stack<KeyValuePair<string, IDictionary<string, object>>> history = new Stack<KeyValuePair<string, IDictionary<string, object>>>();

        /// <summary>Raised for the host whenever the session shows another page.</summary>
        public static event Action<HistoryOrientedPageSession> Navigated;

        public string CurrentSource { get { return history.Peek().Key; } }
        public IDictionary<string, object> CurrentProperties { get { return history.Peek().Value; } }

        public void GoToPage(string source, IDictionary<string, object> uiProperties)
        {
            history.Push(new KeyValuePair<string, IDictionary<string, object>>(source, uiProperties));
            if (Navigated != null)
                Navigated(this);
        }

        public void BackPage()
        {
            if (history.Count < 2) return;
            history.Pop();
            if (Navigated != null)
                Navigated(this);
        }
    }
}

namespace Microsoft.MediaCenter.Extensibility
{
    internal class Placeholder { }
}

namespace Microsoft.MediaCenter.Store
{
    internal class Placeholder { }
}
