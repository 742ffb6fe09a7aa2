// Stand-in for the media-centre host's environment API (Microsoft.MediaCenter): dialogs, playback and the
// transport. Nothing is played; Simulate plays the loaded media on the clock's behalf, raising the transport's
// property changes as the real player would, so the add-in can save positions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.MediaCenter.UI;

namespace Microsoft.MediaCenter
{
    public delegate void DialogClosedCallback(DialogResult result);

    public enum DialogResult { None, Cancel, OK, Yes, No, Retry, CustomButton1 = 100, CustomButton2, CustomButton3 }

    public enum MediaType { Audio, Video, Dvd, TV, Radio }

    public enum PlayState { Undefined, Stopped, Paused, Playing, Finished, Buffering, FastForwarding, Rewinding }

    public class MediaCenterEnvironment
    {
        private readonly MediaExperience experience = new MediaExperience();

        public MediaExperience MediaExperience { get { return experience; } }

        /// <summary>The host's answer to a dialog (text, buttons); the console host asks the user.</summary>
        public Func<string, object[], DialogResult> DialogAnswer { get; set; }

        public void Dialog(string text, string caption, object[] buttons, int timeout, bool isModal, string imagePath, DialogClosedCallback callback)
        {
            DialogResult result = DialogAnswer == null ? DialogResult.None : DialogAnswer(caption + ": " + text, buttons);
            if (callback != null)
                callback(result);
        }

        public bool PlayMedia(MediaType mediaType, object media, bool addToQueue)
        {
            experience.Load(mediaType, (string)media);
            return true;
        }
    }

    public class MediaExperience
    {
        private readonly MediaTransport transport = new MediaTransport();
        private readonly Dictionary<string, object> metadata = new Dictionary<string, object>();
        private List<string> items = new List<string>();
        private bool playlist;

        public MediaTransport Transport { get { return transport; } }
        public IDictionary<string, object> MediaMetadata { get { return metadata; } }

        /// <summary>Set when media was loaded and has not been played through yet.</summary>
        public bool Loaded { get; private set; }

        /// <summary>The files loaded by the last PlayMedia, a playlist's entries in order.</summary>
        public IList<string> Items { get { return items; } }

        public void GoToFullScreen()
        {
        }

        internal void Load(MediaType mediaType, string media)
        {
            playlist = media.EndsWith(".wpl", StringComparison.OrdinalIgnoreCase);
            items = playlist ? XDocument.Load(media).Descendants("media").Select(m => (string)m.Attribute("src")).ToList() : new List<string> { media };
            transport.Rewind();
            Loaded = true;
        }

        private void Start(int index)
        {
            metadata["Title"] = Path.GetFileNameWithoutExtension(items[index]) + (playlist ? " (playlist)" : "");
            transport.Set(PlayState.Playing);
        }

        /// <summary>
        /// Plays the loaded items: each starts, then runs for the given seconds from where the transport stands (the
        /// first may have been moved to a resume point), in steps of one second; the last one finishes.
        /// </summary>
        public void Simulate(int seconds)
        {
            Loaded = false;
            for (int i = 0; i < items.Count; i++)
            {
                if (i > 0)
                    transport.Rewind();
                Start(i);
                for (int s = 0; s < seconds; s++)
                    transport.Position = transport.Position.Add(TimeSpan.FromSeconds(1));
            }
            transport.Set(PlayState.Finished);
        }
    }

    public class MediaTransport : IPropertyObject
    {
        private TimeSpan position;

        public event PropertyChangedEventHandler PropertyChanged;
        public PlayState PlayState { get; private set; }

        public TimeSpan Position
        {
            get { return position; }
            set
            {
                position = value;
                Raise("Position");
            }
        }

        internal void Rewind()
        {
            position = TimeSpan.Zero;
        }

        internal void Set(PlayState state)
        {
            PlayState = state;
            Raise("PlayState");
        }

        private void Raise(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, property);
        }
    }
}
