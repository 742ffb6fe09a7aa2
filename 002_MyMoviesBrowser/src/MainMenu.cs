/*
 * Builds the root menu as a list of three commands sharing one Invoked handler, which switches on
 * the command's Description to open the movie, trailer or TV submenu through Application.Current.
 * The submenus are created once here, and the same instances are passed on every visit.
 */
using System;
using System.Collections.Generic;
using Microsoft.MediaCenter.UI;
using Microsoft.MediaCenter.Hosting;
using Microsoft.MediaCenter.Store;
using System.Linq;
using Microsoft.MediaCenter.Extensibility;

namespace MyMoviesBrowser
{
    public class MainMenu : ContentPage
    {
        MovieMenu movieMenu;
        TrailerMenu trailerMenu;
        TVMenu tVMenu;

        public MainMenu()
        {
            Content = new VirtualList(this, null);
            AddCommand("Movies", null);
            AddCommand("Trailers", null);
            AddCommand("TV Shows", null);

            movieMenu = new MovieMenu();
            trailerMenu = new TrailerMenu();
            tVMenu = new TVMenu();
        }

        /// <summary>
        /// The case labels must match the descriptions given to AddCommand exactly; a command with
        /// any other description does nothing when invoked.
        /// </summary>
        void command_Invoked(object sender, EventArgs e)
        {
            MenuCommand mi = sender as MenuCommand;
            switch (mi.Description)
            {
                case "Movies":
                    Application.Current.GoToMovieMenu(movieMenu);
                    break;
                case "Trailers":
                    Application.Current.GoToTrailerMenu(trailerMenu);
                    break;
                case "TV Shows":
                    Application.Current.GoToTVMenu(tVMenu);
                    break;
            }
        }

        /// <summary>
        /// Adds a menu item to the interface
        /// </summary>
        /// <param name="desc">item name</param>
        private void AddCommand(string desc, object data)
        {
            MenuCommand command = new MenuCommand()
            {
                Description = desc,
                Owner = this,
                Data = data
            };

            // Every command shares this handler, which tells them apart only by Description.
            command.Invoked += new EventHandler(command_Invoked);
            Content.Add(command);
        }

        /// <summary>
        /// Returns the index of the first item whose description starts with the typed text,
        /// ignoring case. Without a match it drops the last character and retries until the text is
        /// empty. For example, tv matches TV Shows at index 2, x finds nothing and gives -1, and
        /// empty input matches index 0.
        /// </summary>
        public override int JumpTo(string displayValue)
        {
            displayValue = displayValue.ToLower();
            List<string> items = Content.Cast<MenuCommand>().Select(c => c.Description).ToList();

            int itemToJumpTo = -1;

            do
            {
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].ToLower().StartsWith(displayValue))
                    {
                        itemToJumpTo = i;
                        break;
                    }
                }

                if (displayValue.Length > 0)
                    displayValue = displayValue.Substring(0, displayValue.Length - 1);

            }
            while (itemToJumpTo < 0 && displayValue.Length > 0);

            if (itemToJumpTo >= 0)
                return itemToJumpTo;
            else
                return -1;
        }
    }
}
