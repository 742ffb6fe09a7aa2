/*
 * Base model for a browsable page holding a content list, a ranged cursor and a jump-in-list text
 * box. Text that reaches JILDisplayValue is matched by the subclass's JumpTo. The page listens to
 * its own property changes, so a non-empty value is turned into a jump relative to Index.Value and
 * published as JILindex. Submitting the text box clears its text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using Microsoft.MediaCenter;
using Microsoft.MediaCenter.UI;
using Microsoft.MediaCenter.Hosting;

namespace MyMoviesBrowser
{
    public abstract class ContentPage : ModelItem
    {
        /// <summary>
        /// Created in the constructor, so JILtext is non-null from construction unless the setter
        /// later assigns null.
        /// </summary>
        private EditableText _JILtext;

        [MarkupVisible]
        internal EditableText JILtext
        {
            get { return _JILtext; }
            set
            {
                if (_JILtext != value)
                {
                    _JILtext = value;
                    FirePropertyChanged("JILtext");
                }
            }
        }
        
        /// <summary>
        /// Holds a relative jump, not an absolute position; Application_PropertyChanged writes the
        /// field directly and skips this setter's equality check.
        /// </summary>
        [MarkupVisible]
        internal int JILindex
        {
            get { return _JILindex; }
            set
            {
                if (_JILindex != value)
                {
                    _JILindex = value;
                    FirePropertyChanged("JILindex");
                }
            }
        }

        private int _JILindex = 0;

        private string _JILDisplayValue;

        /// <summary>
        /// A non-empty value starts the jump calculation through the page's PropertyChanged event;
        /// an empty or null value still fires the change but computes nothing.
        /// </summary>
        [MarkupVisible]
        internal string JILDisplayValue
        {
            get { return _JILDisplayValue; }
            set
            {
                if (_JILDisplayValue != value)
                {
                    _JILDisplayValue = value;
                    FirePropertyChanged("JILDisplayValue");
                }
            }
        }

        public ContentPage()
        {
            // The text box is owned by the page's Owner and starts empty; its Submitted handler
            // clears it after each entry.
            this._JILtext = new EditableText(base.Owner, "JIL");
            this.JILtext.Value = "";
            this.JILtext.Submitted += new EventHandler(JILtext_Activity);

            this._JILDisplayValue = "";

            // Subscribing to the page's own PropertyChanged links JILDisplayValue to JILindex;
            // without it, typed text would never produce a jump.
            base.PropertyChanged += Application_PropertyChanged;
        }

        /// <summary>
        /// Turns the typed display value into a relative jump. Example: a match at 12 with
        /// Index.Value 5 sets JILindex to 7. No match (negative) or a zero offset leaves JILindex
        /// unchanged; any other offset is announced, even one equal to the last.
        /// </summary>
        private void Application_PropertyChanged(IPropertyObject sender, string property)
        {
            if ((property == "JILDisplayValue") && (!string.IsNullOrEmpty(this.JILDisplayValue)))
            {
                int index = this.JumpTo(this.JILDisplayValue);
                if (index < 0) { return; }
                // Index must be assigned before a non-empty JILDisplayValue is set, since its
                // Value is read here.
                index -= this.Index.Value;
                if (index != 0) { this._JILindex = index; FirePropertyChanged("JILindex"); }
            }
        }

        /// <summary>
        /// Maps a display value to an absolute position; a negative result means no match and
        /// cancels the jump.
        /// </summary>
        public abstract int JumpTo(string displayValue);

        private IntRangedValue index;

        public IntRangedValue Index { get { return index; } set { index = value; } }

        
        private IList content;

        /// <summary>
        /// Only assigning a different list reference notifies bindings; changes made inside the
        /// same list raise nothing here.
        /// </summary>
        public IList Content
        {
            get
            {
                return content;
            }
            set
            {
                if (content != value)
                {
                    content = value;
                    FirePropertyChanged("Content");
                }
            }
        }

        /// <summary>
        /// Clears only the text box on submit; JILDisplayValue keeps its last value.
        /// </summary>
        private void JILtext_Activity(object sender, EventArgs e)
        {
            this.JILtext.Value = "";
        }

        
    }
}
