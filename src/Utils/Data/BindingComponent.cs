/*
 * Wraps a BindingList<T> in a Component so it can act as a data source. Every IBindingList, IList
 * and ICollection member forwards to the inner list, and the list's ListChanged events are raised
 * again with the component as sender. ITypedList support describes the browsable properties of T
 * and caches that top-level set after the first request. The inner list is created in the
 * constructor, and Dispose removes the forwarding subscription.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
namespace Cybelio.Depends4Net.Data
{
    /// <summary>
    /// Sorting, searching and editing capabilities are whatever the inner BindingList&lt;T&gt;
    /// reports; this class adds none of its own.
    /// </summary>
    public class BindingComponent<T> : Component, IBindingList, IList, ICollection, IEnumerable, ITypedList
    {
        /// <summary>
        /// Assigned only in the constructor and never replaced, so the handler and the Items
        /// property always refer to the same list.
        /// </summary>
        BindingList<T> items;

        public event ListChangedEventHandler ListChanged;

        public BindingComponent()
        {
            items = new BindingList<T>();
            // This subscription lets consumers bound to the component see changes made directly
            // through Items as well as through this wrapper.
            items.ListChanged += items_ListChanged;
        }

        void items_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (ListChanged != null)
            {
                // Only the sender changes to this component; the event arguments, including
                // indexes, pass through unchanged.
                ListChanged(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches the forwarding handler so the inner list no longer calls back into a
            // disposed component.
            items.ListChanged -= items_ListChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Exposed so designers and code can bind to or edit the underlying list itself.
        /// </summary>
        [Browsable(true),Bindable(true),ListBindable(true)]
        public BindingList<T> Items
        {
            get { return items; }
        }

        public void AddIndex(PropertyDescriptor property)
        {
            ((IBindingList)Items).AddIndex(property);
        }

        public object AddNew()
        {
            return Items.AddNew();
        }

        public bool AllowEdit
        {
            get { return Items.AllowEdit; }
        }

        public bool AllowNew
        {
            get { return Items.AllowNew; }
        }

        public bool AllowRemove
        {
            get { return Items.AllowRemove; }
        }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            ((IBindingList)Items).ApplySort(property, direction);
        }

        public int Find(PropertyDescriptor property, object key)
        {
            return ((IBindingList)Items).Find(property, key);
        }

        public bool IsSorted
        {
            get { return ((IBindingList)Items).IsSorted; }
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
            ((IBindingList)Items).RemoveIndex(property);
        }

        public void RemoveSort()
        {
            ((IBindingList)Items).RemoveSort();
        }

        public ListSortDirection SortDirection
        {
            get { return ((IBindingList)Items).SortDirection; }
        }

        public PropertyDescriptor SortProperty
        {
            get { return ((IBindingList)Items).SortProperty; }
        }

        public bool SupportsChangeNotification
        {
            get { return ((IBindingList)Items).SupportsChangeNotification; }
        }

        public bool SupportsSearching
        {
            get { return ((IBindingList)Items).SupportsSearching; }
        }

        public bool SupportsSorting
        {
            get { return ((IBindingList)Items).SupportsSorting; }
        }

        public int Add(object value)
        {
            return ((IList)Items).Add(value);
        }

        public void Clear()
        {
            Items.Clear();
        }

        public bool Contains(object value)
        {
            return ((IList)Items).Contains(value);
        }

        public int IndexOf(object value)
        {
            return ((IList)Items).IndexOf(value);
        }

        public void Insert(int index, object value)
        {
            ((IList)Items).Insert(index, value);
        }

        public bool IsFixedSize
        {
            get { return ((IList)Items).IsFixedSize; }
        }

        public bool IsReadOnly
        {
            get { return ((IList)Items).IsReadOnly; }
        }

        public void Remove(object value)
        {
            ((IList)Items).Remove(value);
        }

        public void RemoveAt(int index)
        {
            Items.RemoveAt(index);
        }

        public object this[int index]
        {
            get
            {
                return Items[index];
            }
            set
            {
                // The cast throws when value is not a T, before the list ever sees the value.
                Items[index] = (T)value;
            }
        }

        public void CopyTo(Array array, int index)
        {
            ((IList)Items).CopyTo(array, index);
        }

        public int Count
        {
            get { return items.Count; }
        }

        public bool IsSynchronized
        {
            get { return ((IList)Items).IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return ((IList)Items).SyncRoot; }
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        /// <summary>
        /// Result for the case with no accessors, filled on the first request and reused on every
        /// later call.
        /// </summary>
        PropertyDescriptorCollection propertyDescriptorCollection;
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // A non-empty accessor chain asks for the properties of a nested list reached through
            // those descriptors, so ListBindingHelper resolves it against the inner list without
            // caching.
            if (listAccessors != null && listAccessors.Length > 0)
            {
                return ListBindingHelper.GetListItemProperties(items, listAccessors);
            }
            else
            {
                if (propertyDescriptorCollection == null)
                {
                    // The Browsable(true) filter keeps properties marked browsable and also those
                    // with no such attribute, since that is the default.
                    propertyDescriptorCollection = TypeDescriptor.GetProperties( typeof(T) , new Attribute[] { new BrowsableAttribute(true) } );
                }
            }
            return propertyDescriptorCollection;
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            if (listAccessors != null && listAccessors.Length > 0)
            {
                return ListBindingHelper.GetListName(items, listAccessors);
            }
            else
            {
                // Top-level lists are named after the item type, for example AssemblyData for a
                // list of AssemblyData.
                return typeof(T).Name;
            }
            
        }

    }
}
