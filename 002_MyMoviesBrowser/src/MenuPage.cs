using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.MediaCenter.UI;

namespace MyMoviesBrowser
{
    /// <summary>
    /// A page of menu commands; typed letters jump as in the main menu.
    /// </summary>
    public abstract class MenuPage : ContentPage
    {
        public MenuPage()
        {
            Content = new VirtualList(this, null);
        }

        public void AddCommand(string desc, object data)
        {
            MenuCommand command = new MenuCommand(this) { Description = desc, Data = data };
            command.Invoked += (sender, e) => CommandInvoked((MenuCommand)sender);
            Content.Add(command);
        }

        protected abstract void CommandInvoked(MenuCommand command);

        public override int JumpTo(string displayValue)
        {
            return JumpToDescription(Content, displayValue);
        }

        /// <summary>
        /// Shortens the typed text from the end until an item's caption starts with it; -1 when none does.
        /// </summary>
        internal static int JumpToDescription(IList content, string displayValue)
        {
            List<string> items = content.Cast<ModelItem>().Select(c => c.Description.ToLower()).ToList();
            displayValue = displayValue.ToLower();
            do
            {
                int index = items.FindIndex(i => i.StartsWith(displayValue));
                if (index >= 0)
                    return index;
                displayValue = displayValue.Substring(0, Math.Max(0, displayValue.Length - 1));
            }
            while (displayValue.Length > 0);
            return -1;
        }
    }
}
