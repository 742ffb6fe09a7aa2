/*
 * Adds a filter Choice to a content page and re-raises its ChosenChanged as ActiveFilterChanged,
 * with the page as sender, so listeners subscribe once to the page instead of to each Choice.
 */
using System;
using Microsoft.MediaCenter.UI;

namespace MyMoviesBrowser
{
    public abstract class FilteredContentPage : ContentPage
    {
        protected virtual void OnActiveFilterChanged(object sender, EventArgs args)
        {
            if (this.ActiveFilterChanged != null)
                this.ActiveFilterChanged(this, EventArgs.Empty);
        }

        public event EventHandler ActiveFilterChanged;
       
        Choice filters;
        /// <summary>
        /// Gets or sets the filter choices.
        /// </summary>
        /// <value>The filter choices.</value>
        public virtual Choice Filters
        {
            get { return filters; }
            set
            {
                if (this.filters != value)
                {
                    // Unhooking the old Choice first stops it from raising ActiveFilterChanged
                    // after it has been replaced.
                    if (this.filters != null) { this.filters.ChosenChanged -= this.OnActiveFilterChanged; }
                    this.filters = value;
                    if (this.filters != null) { this.filters.ChosenChanged += this.OnActiveFilterChanged; }
                    // Raised even when the new value is null, because swapping the Choice changes
                    // the active filter.
                    this.OnActiveFilterChanged(this.filters, EventArgs.Empty);
                    this.FirePropertyChanged("Filters");
                }
            }
        }
    }
}
