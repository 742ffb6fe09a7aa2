// Stand-in for the media-centre host's UI model API (Microsoft.MediaCenter.UI): only the members the add-in calls.
// Nothing is rendered; the console host (Host.cs) reads these models and prints them.
using System;
using System.Collections;

namespace Microsoft.MediaCenter.UI
{
    public delegate void PropertyChangedEventHandler(IPropertyObject sender, string property);
    public delegate void RequestSlowDataHandler(VirtualList list, int index);
    public delegate int ItemCountHandler(VirtualList list);

    public interface IPropertyObject
    {
        event PropertyChangedEventHandler PropertyChanged;
    }

    public interface IModelItemOwner
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public class MarkupVisibleAttribute : Attribute
    {
    }

    public class ModelItem : IModelItemOwner, IPropertyObject
    {
        private string description;

        public ModelItem() { }
        public ModelItem(IModelItemOwner owner) { Owner = owner; }
        public ModelItem(IModelItemOwner owner, string description) : this(owner) { this.description = description; }

        public event PropertyChangedEventHandler PropertyChanged;
        public IModelItemOwner Owner { get; set; }

        public string Description
        {
            get { return description; }
            set
            {
                if (description != value)
                {
                    description = value;
                    FirePropertyChanged("Description");
                }
            }
        }

        protected void FirePropertyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, property);
        }
    }

    public class Command : ModelItem
    {
        public Command() { }
        public Command(IModelItemOwner owner) : base(owner) { }

        public event EventHandler Invoked;

        /// <summary>What the host does when the user selects the command.</summary>
        public void Invoke()
        {
            if (Invoked != null)
                Invoked(this, EventArgs.Empty);
        }
    }

    public class EditableText : ModelItem
    {
        private string value;

        public EditableText(IModelItemOwner owner, string description) : base(owner, description) { }

        public event EventHandler Submitted;

        public string Value
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    FirePropertyChanged("Value");
                }
            }
        }
    }

    public class IntRangedValue : ModelItem
    {
        /// <summary>
        /// Value is a plain property here, so it raises no change and keeps no range; the host's
        /// IntRangedValue notifies bound markup when Value changes and holds it between its minimum
        /// and maximum.
        /// </summary>
        public int Value { get; set; }
    }

    public class BooleanChoice : ModelItem
    {
        private bool value;

        public bool Value
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    FirePropertyChanged("Value");
                }
            }
        }
    }

    public class Choice : ModelItem
    {
        private object chosen;

        public Choice(IModelItemOwner owner, string description, IList options) : base(owner, description)
        {
            Options = options;
        }

        public event EventHandler ChosenChanged;
        public IList Options { get; private set; }

        public object Chosen
        {
            get { return chosen; }
            set
            {
                if (chosen != value)
                {
                    chosen = value;
                    if (ChosenChanged != null)
                        ChosenChanged(this, EventArgs.Empty);
                    FirePropertyChanged("Chosen");
                }
            }
        }
    }

    public class Image
    {
        public Image(string source) { Source = source; }
        public string Source { get; private set; }
        public override string ToString() { return Source; }
    }

    /// <summary>A list the markup binds to.</summary>
    public class ListDataSet : ModelItem, IList
    {
        private readonly ArrayList items = new ArrayList();

        public ListDataSet(IModelItemOwner owner) : base(owner) { }

        public object this[int index] { get { return items[index]; } set { items[index] = value; } }
        public int Count { get { return items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public bool IsFixedSize { get { return false; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return items.SyncRoot; } }
        public int Add(object value) { return items.Add(value); }
        public void Clear() { items.Clear(); }
        public bool Contains(object value) { return items.Contains(value); }
        public int IndexOf(object value) { return items.IndexOf(value); }
        public void Insert(int index, object value) { items.Insert(index, value); }
        public void Remove(object value) { items.Remove(value); }
        public void RemoveAt(int index) { items.RemoveAt(index); }
        public void CopyTo(Array array, int index) { items.CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ArrayListDataSet : ListDataSet
    {
        public ArrayListDataSet(IModelItemOwner owner) : base(owner) { }
    }

    /// <summary>A list whose items' slow data (such as images) is asked for as they come into view.</summary>
    public class VirtualList : ListDataSet
    {
        /// <summary>
        /// This stub ignores the count handler and never calls RequestSlowDataHandler, so Count is
        /// just the number of items added; the host's VirtualList takes its count from the handler
        /// and asks for slow data itself.
        /// </summary>
        public VirtualList(IModelItemOwner owner, ItemCountHandler countHandler) : base(owner) { }

        public bool EnableSlowDataRequests { get; set; }
        public RequestSlowDataHandler RequestSlowDataHandler { get; set; }
    }
}
