// Stand-in for the media-centre host program: loads an add-in, starts its entry point, prints each page it is
// sent to (its address, which must name a resource of the add-in, and the items of its model), and takes typed
// commands in place of the remote control. Playback and the resume dialog are simulated on the console.
// Usage: mono MediaCenter.exe <add-in assembly>
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using Microsoft.MediaCenter.Hosting;
using Microsoft.MediaCenter.UI;

namespace Microsoft.MediaCenter
{
    static class Host
    {
        static HistoryOrientedPageSession session;
        static Assembly addIn;
        static int focus;

        static void Main(string[] args)
        {
            addIn = Assembly.LoadFrom(args[0]);
            Type entry = addIn.GetTypes().First(t => typeof(IAddInModule).IsAssignableFrom(t) && typeof(IAddInEntryPoint).IsAssignableFrom(t));
            object instance = Activator.CreateInstance(entry);
            AddInHost host = new AddInHost();
            MediaCenterEnvironment environment = host.MediaCenterEnvironment;
            // Media Center shows its dialogs on screen and waits for the remote. Here the answer
            // is read from the console instead: choice N gives the Nth custom button, and any
            // other input gives Cancel.
            environment.DialogAnswer = (text, buttons) =>
            {
                Console.WriteLine("Dialog: " + text);
                for (int i = 0; i < buttons.Length; i++) Console.WriteLine("  {0}. {1}", i + 1, buttons[i]);
                Console.Write("choose> ");
                int choice;
                return int.TryParse(Console.ReadLine(), out choice) && choice > 0 ? DialogResult.CustomButton1 + choice - 1 : DialogResult.Cancel;
            };
            MediaTransport transport = environment.MediaExperience.Transport;
            transport.PropertyChanged += (sender, property) =>
            {
                if (property == "PlayState")
                    Console.WriteLine("  {0} '{1}' at {2}", transport.PlayState, environment.MediaExperience.MediaMetadata["Title"], transport.Position);
            };
            HistoryOrientedPageSession.Navigated += s => { session = s; focus = 0; Print(); };

            ((IAddInModule)instance).Initialize(new Dictionary<string, object>(), new Dictionary<string, object>());
            ((IAddInEntryPoint)instance).Launch(host);

            Console.WriteLine("Commands: N (invoke item N), filter N, type LETTERS, back, play N [seconds], trailers K, watched, quit");
            string line;
            while ((line = Prompt()) != null && line != "quit")
            {
                try
                {
                    Run(line.Trim().Split(new[] { ' ' }, 2), environment);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
                }
            }
            ((IAddInModule)instance).Uninitialize();
        }

        static string Prompt()
        {
            Console.Write("> ");
            return Console.ReadLine();
        }

        static void Run(string[] command, MediaCenterEnvironment environment)
        {
            object page = session.CurrentProperties.Values.FirstOrDefault(v => Get(v, "Content") is IList);
            object movie;
            session.CurrentProperties.TryGetValue("Movie", out movie);
            int number;
            string argument = command.Length > 1 ? command[1] : "";
            int seconds = 5;
            switch (command[0])
            {
                case "back":
                    session.BackPage();
                    break;
                case "filter":
                    Choice filters = (Choice)Get(page, "Filters");
                    filters.Chosen = filters.Options[int.Parse(argument)];
                    Print();
                    break;
                case "type":
                    // What the page's markup does with typed letters: it hands the focused index and the text to
                    // the page and moves the focus by the page's answer.
                    page.GetType().GetProperty("Index").SetValue(page, new IntRangedValue() { Value = focus }, null);
                    PropertyInfo jump = Internal(page, "JILindex");
                    jump.SetValue(page, 0, null);
                    Internal(page, "JILDisplayValue").SetValue(page, argument, null);
                    focus += (int)jump.GetValue(page, null);
                    Console.WriteLine("focus: {0}. {1}", focus, ((ModelItem)((IList)Get(page, "Content"))[focus]).Description);
                    Internal(page, "JILDisplayValue").SetValue(page, "", null);
                    break;
                case "watched":
                    BooleanChoice box = (BooleanChoice)Get(movie, "CheckBoxItem");
                    box.Value = !box.Value;
                    Console.WriteLine("watched: " + box.Value);
                    break;
                case "trailers":
                    ((BooleanChoice)Get(movie, "WatchTrailersCheckBoxItem")).Value = true;
                    movie.GetType().GetProperty("NumberOfTrailersToPlay").SetValue(movie, int.Parse(argument), null);
                    Play(movie, 0);
                    break;
                case "play":
                    string[] parts = argument.Split(' ');
                    if (parts.Length > 1) seconds = int.Parse(parts[1]);
                    Play(movie, int.Parse(parts[0]));
                    break;
                default:
                    if (!int.TryParse(command[0], out number)) { Console.WriteLine("unknown command"); break; }
                    focus = number;
                    ((Command)((IList)Get(page, "Content"))[number]).Invoke();
                    break;
            }
            if (environment.MediaExperience.Loaded)
            {
                Console.WriteLine("Playing {0} for {1} s each", string.Join(", ", environment.MediaExperience.Items), seconds);
                // Media Center plays the media itself. Here playback is only simulated, for the
                // given number of seconds per item.
                environment.MediaExperience.Simulate(seconds);
            }
        }

        /// <summary>What the details page's play button does: Application.PlayMedia(file, movie).</summary>
        static void Play(object movie, int file)
        {
            object mediaFile = ((IList)Get(movie, "Files"))[file];
            object application = session.CurrentProperties["Application"];
            application.GetType().GetMethod("PlayMedia", new[] { mediaFile.GetType(), movie.GetType() }).Invoke(application, new[] { mediaFile, movie });
        }

        static void Print()
        {
            string source = session.CurrentSource;
            string[] parts = source.Substring("resx://".Length).Split('/');
            bool found = parts.Length == 3 && new ResourceManager(parts[1], addIn).GetObject(parts[2]) != null;
            Console.WriteLine();
            Console.WriteLine("=== {0}{1}", source, found ? "" : "  (NO SUCH RESOURCE IN THE ADD-IN)");
            foreach (KeyValuePair<string, object> property in session.CurrentProperties)
            {
                object value = property.Value;
                IList content = Get(value, "Content") as IList;
                if (content != null)
                {
                    Console.WriteLine("{0}: {1}", property.Key, Get(value, "Description"));
                    Choice filters = Get(value, "Filters") as Choice;
                    if (filters != null)
                        Console.WriteLine("  filters: " + string.Join(", ", filters.Options.Cast<ModelItem>().Select((f, i) => (f == filters.Chosen ? "*" : "") + i + ". " + f.Description)));
                    VirtualList list = content as VirtualList;
                    for (int i = 0; i < content.Count; i++)
                    {
                        if (list != null && list.EnableSlowDataRequests && list.RequestSlowDataHandler != null)
                            list.RequestSlowDataHandler(list, i);
                        object item = content[i];
                        if (true.Equals(Get(item, "ShowHeading"))) Console.WriteLine("  -- {0}", Get(item, "Metadata"));
                        Console.WriteLine("  {0}. {1}{2}", i, Get(item, "Description"), Get(item, "Image") != null ? "  [" + Get(item, "Image") + "]" : "");
                    }
                }
                else if (property.Key == "Movie")
                {
                    Console.WriteLine("{0} [{1}] watched: {2}", Get(value, "Title"), Get(value, "Image"), ((BooleanChoice)Get(value, "CheckBoxItem")).Value);
                    IList files = (IList)Get(value, "Files");
                    for (int i = 0; i < files.Count; i++)
                        Console.WriteLine("  {0}. {1}", i, Get(files[i], "FileName"));
                }
            }
        }

        static object Get(object target, string name)
        {
            PropertyInfo property = target == null ? null : target.GetType().GetProperty(name);
            return property == null ? null : property.GetValue(target, null);
        }

        static PropertyInfo Internal(object target, string name)
        {
            return target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }
    }
}
