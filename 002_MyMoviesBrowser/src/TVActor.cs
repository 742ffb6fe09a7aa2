/*
 * Wraps a series cast entry for display, exposing the person's name and a combined name and role
 * line.
 */
using System;
using Microsoft.MediaCenter.UI;
using MyMoviesBrowserLibrary;

namespace MyMoviesBrowser
{
    public class TVActor : ModelItem
    {
        private Series_Person seriesPerson;
        public Series_Person SeriesPerson
        {
            get { return seriesPerson; }
            set { seriesPerson = value; }
        }

        public string ActorName
        {
            get
            {
                return SeriesPerson.Person.PersonName;
            }
        }

        public string ActorDescription
        {
            get
            {
                // Returns just the name when Role is null or empty, otherwise reads as Name as
                // Role. SeriesPerson must be set first.
                if (String.IsNullOrEmpty(SeriesPerson.Role))
                    return ActorName;
                else
                    return String.Format("{0} as {1}", SeriesPerson.Person.PersonName, SeriesPerson.Role);
            }
        }

        public TVActor()
        {
        }

        public TVActor(Series_Person seriesPerson)
        {
            this.SeriesPerson = seriesPerson;
        }
    }
}
