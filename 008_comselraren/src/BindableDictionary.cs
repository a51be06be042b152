/*
 * Presents a dictionary to Windows Forms data binding as a list of its values, in an order the
 * binding can sort. Values live in an inner Dictionary, and a BindingList of keys holds the row
 * order: row i shows the value stored under the i-th key. Binding notifications come from that key
 * list. Changes through Add, the indexers or the remove methods update both collections, and most
 * of them re-sort while a sort property is set. Sorting runs a per-property comparer over the
 * keys, which reads each key's value through a PropertyDescriptor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace com.selraren {
    public class BindableDictionary<TKey, TValue>
        : IDictionary<TKey, TValue>, IBindingList
                            {
        #region BindableDictionary<TKey, TValue>.PropertyComparer
        /// <summary>
        /// Orders keys by a property of the values they map to, reading both values from the shared
        /// dictionary on each comparison.
        /// </summary>
        private class PropertyComparer<T>
            : IComparer<T> {
            private readonly Dictionary<T, TValue> dictionary;
            private readonly IComparer comparer;

            private PropertyDescriptor propertyDescriptor;
            private int reverse;

            public PropertyComparer(PropertyDescriptor property, ListSortDirection direction, Dictionary<T, TValue> dictionary) {
                this.dictionary = dictionary;
                propertyDescriptor = property;

                Type propertyType = property.PropertyType;
                // The property type is known only at run time, so the matching Comparer<T>.Default
                // is built and fetched by reflection, giving an IComparer that compares two boxed
                // property values.
                Type comparerForPropertyType = typeof(Comparer<>).MakeGenericType(propertyType);

                comparer = (IComparer)comparerForPropertyType.InvokeMember("Default",
                  BindingFlags.Static | BindingFlags.Public | BindingFlags.GetProperty,
                  null, null, null);

                SetListSortDirection(direction);
            }

            #region IComparer<string>  Members

            /// <summary>
            /// The sign of the inner result is flipped for descending order. For example, with
            /// values 3 and 5 the inner result is negative: ascending (reverse 1) keeps 3 first,
            /// and descending (reverse -1) puts 5 first.
            /// </summary>
            public int Compare(T x, T y) {
                return reverse * comparer.Compare(propertyDescriptor.GetValue(dictionary[x]), propertyDescriptor.GetValue(dictionary[y]));
            }

            #endregion

            private void SetPropertyDescriptor(PropertyDescriptor descriptor) {
                propertyDescriptor = descriptor;
            }

            private void SetListSortDirection(ListSortDirection direction) {
                reverse = (direction == ListSortDirection.Ascending) ? 1 : -1;
            }

            /// <summary>
            /// A cached comparer can be reused for a different property of the same type or another
            /// direction, so ApplySort calls this before every sort.
            /// </summary>
            public void SetPropertyAndDirection(PropertyDescriptor descriptor, ListSortDirection direction) {
                SetPropertyDescriptor(descriptor);
                SetListSortDirection(direction);
            }
        }
        #endregion

        #region MEMBERS
        /// <summary>
        /// Holds the values; it is the source of truth for lookups, Count and the generic
        /// enumerator.
        /// </summary>
        private Dictionary<TKey, TValue> dictionary;
        /// <summary>
        /// Row order of the bound list: each key appears once, and its position is the row index
        /// used by the IList members.
        /// </summary>
        private BindingList<TKey> sortedKeyList;
        /// <summary>
        /// Comparers are cached by property type, not by property, so two properties of one type
        /// share an instance.
        /// </summary>
        private readonly Dictionary<Type, PropertyComparer<TKey>> comparers;
        private bool isSorted;
        private PropertyDescriptor propertyDescriptor;
        private ListSortDirection listSortDirection;

        public BindableDictionary() {
            dictionary = new Dictionary<TKey, TValue>();
            sortedKeyList = new BindingList<TKey>();
            comparers = new Dictionary<Type, PropertyComparer<TKey>>();

            Initialize();
        }
        #endregion

        #region IBindingList Members

        bool IBindingList.AllowNew => false;
        bool IBindingList.AllowEdit => true;
        bool IBindingList.AllowRemove => true;
        bool IBindingList.SupportsChangeNotification => true;
        bool IBindingList.SupportsSearching => false;
        bool IBindingList.SupportsSorting => true;
        bool IBindingList.IsSorted => isSorted;
        PropertyDescriptor IBindingList.SortProperty => propertyDescriptor;
        ListSortDirection IBindingList.SortDirection => listSortDirection;

        /// <summary>
        /// Subscribers receive the key list's own notifications, whose positions match the row
        /// indexes of the IList indexer.
        /// </summary>
        event ListChangedEventHandler IBindingList.ListChanged {
            add => sortedKeyList.ListChanged += value;
            remove => sortedKeyList.ListChanged -= value;
        }

        void IBindingList.AddIndex(PropertyDescriptor property) { }

        object IBindingList.AddNew() { return null; }

        /// <summary>
        /// Does nothing when property is null, which is the case when Add or the indexer call it
        /// before any sort was applied. The keys then stay in insertion order.
        /// </summary>
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction) {
            if (property != null) {
                Type propertyType = property.PropertyType;

                if (!comparers.TryGetValue(propertyType, out var comparer)) {
                    comparer = new PropertyComparer<TKey>(property, direction, dictionary);
                    comparers.Add(propertyType, comparer);
                }

                // The cached comparer may still hold another property or direction, so both are
                // set before sorting.
                comparer.SetPropertyAndDirection(property, direction);

                List<TKey> itemsList = new List<TKey>();
                foreach (TKey item in sortedKeyList)
                    itemsList.Add(item);

                itemsList.Sort(comparer);

                // Events are turned off during the refill so Clear and each Add do not raise a
                // notification of their own. The finally block restores the earlier setting and
                // then raises one Reset.
                bool raiseEventSetting = sortedKeyList.RaiseListChangedEvents;
                sortedKeyList.RaiseListChangedEvents = false;

                try {
                    sortedKeyList.Clear();
                    itemsList.ForEach(item => sortedKeyList.Add(item));
                }
                finally {
                    sortedKeyList.RaiseListChangedEvents = raiseEventSetting;
                    propertyDescriptor = property;
                    listSortDirection = direction;
                    isSorted = true;

                    sortedKeyList.ResetBindings();
                }
            }
        }

        /// <summary>
        /// Clears the sort state but leaves the keys in their current order. Later additions are
        /// appended at the end.
        /// </summary>
        public void RemoveSort() {
            isSorted = false;
            propertyDescriptor = null;
            listSortDirection = ListSortDirection.Ascending;
        }

        int IBindingList.Find(PropertyDescriptor property, object key) => throw new NotSupportedException();

        void IBindingList.RemoveIndex(PropertyDescriptor property) { }

        #endregion


        #region IList Members

        bool IList.IsReadOnly => true;
        bool IList.IsFixedSize => false;

        /// <summary>
        /// The row index selects a key from the sorted key list, and the value comes from the
        /// dictionary.
        /// </summary>
        object IList.this[int index] {
            get {
                TKey key = sortedKeyList[index];
                return dictionary[key];
            }
            set {
                TKey key = sortedKeyList[index];
                dictionary[key] = (TValue)value;
                // A changed value can move its row under the active sort, so the whole list is
                // re-sorted. Without a sort only that row is reported as changed.
                if (propertyDescriptor != null)
                    ApplySort(propertyDescriptor, listSortDirection);
                else
                    sortedKeyList.ResetItem(index);
            }
        }

        int IList.Add(object value) => throw new NotSupportedException();

        /// <summary>
        /// A key argument is matched against the keys. Any other value of type TValue is matched
        /// against the values.
        /// </summary>
        bool IList.Contains(object value) {
            return value is TKey key
                ? dictionary.ContainsKey(key)
                : (value is TValue && dictionary.ContainsValue((TValue)value));
        }

        int IList.IndexOf(object value) {
            if (value is TKey key)
                return sortedKeyList.IndexOf(key);
            // Finds the first key, in dictionary order, whose value equals the argument, then
            // returns that key's row. The result is -1 when no value matches.
            if (value is TValue) {
                foreach (TKey k in dictionary.Keys) {
                    if (dictionary[k].Equals((TValue)value))
                        return sortedKeyList.IndexOf(k);
                }
            }
            return -1;
        }

        void IList.Insert(int index, object value) => throw new NotSupportedException();

        void IList.Remove(object value) {
            if (value is TKey key)
                Remove(key);
        }

        /// <summary>
        /// The key is read before the row is removed, because the dictionary entry can only be
        /// found through it.
        /// </summary>
        void IList.RemoveAt(int index) {
            var key = sortedKeyList[index];

            sortedKeyList.RemoveAt(index);
            dictionary.Remove(key);
            sortedKeyList.ResetBindings();
        }
        #endregion

        #region ICollection Members
        /// <summary>
        /// Copies the dictionary's key/value pairs, not the values in row order that the indexer
        /// returns.
        /// </summary>
        void ICollection.CopyTo(Array array, int arrayIndex) => ((ICollection)dictionary).CopyTo(array, arrayIndex);
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => null;
        #endregion

        #region IDictionary<TKey,TValue> Members
        /// <summary>
        /// A pair whose key is already present is ignored, with no exception.
        /// </summary>
        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item) {
            if (!dictionary.ContainsKey(item.Key)) {
                ((ICollection<KeyValuePair<TKey, TValue>>)dictionary).Add(item);
                sortedKeyList.Add(item.Key);
                isSorted = false;
                ApplySort(propertyDescriptor, listSortDirection);
            }
        }

        /// <summary>
        /// Duplicate keys are skipped silently. A new key is appended and then moved into place if
        /// a sort property is set.
        /// </summary>
        public void Add(TKey key, TValue value) {
            if (!dictionary.ContainsKey(key)) {
                dictionary.Add(key, value);
                sortedKeyList.Add(key);
                isSorted = false;
                ApplySort(propertyDescriptor, listSortDirection);
            }
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
            => ((ICollection<KeyValuePair<TKey, TValue>>)dictionary).Contains(item);

        public bool ContainsKey(TKey key) => dictionary.ContainsKey(key);

        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
            => ((ICollection<KeyValuePair<TKey, TValue>>)dictionary).CopyTo(array, arrayIndex);

        public int Count => dictionary.Count;
        bool ICollection<KeyValuePair<TKey, TValue>>.IsReadOnly => ((ICollection<KeyValuePair<TKey, TValue>>)dictionary).IsReadOnly;

        /// <summary>
        /// Yields key/value pairs in dictionary order, unlike the non-generic enumerator used by
        /// binding.
        /// </summary>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => dictionary.GetEnumerator();
        /// <summary>
        /// As a list, it yields the values in row order, the items the IList indexer returns: Mono
        /// takes the bound item type from the first item enumerated.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() {
            foreach (TKey key in sortedKeyList)
                yield return dictionary[key];
        }

        public TValue this[TKey key] {
            get => dictionary[key];
            set {
                bool isValueAdded = false;
                if (!dictionary.ContainsKey(key)) {
                    isValueAdded = true;
                }
                dictionary[key] = value;
                if (isValueAdded) // Only add key to list if it is a new key because the value only is being changed
                {
                    sortedKeyList.Add(key);
                }
                // Runs for new and replaced values alike, so a changed value is moved to its
                // sorted row.
                ApplySort(propertyDescriptor, listSortDirection);
            }
        }

        /// <summary>
        /// Both views follow dictionary order, not the row order of the bound list.
        /// </summary>
        public ICollection<TKey> Keys => dictionary.Keys;
        public ICollection<TValue> Values => dictionary.Values;
        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item) {
            var removed = dictionary.Remove(item.Key);
            if (removed) {
                sortedKeyList.Remove(item.Key);
                sortedKeyList.ResetBindings();
            }
            return removed;
        }

        /// <summary>
        /// Removes from the dictionary first, and touches the key list only if the key was found.
        /// The Reset then tells bound controls to refresh.
        /// </summary>
        public bool Remove(TKey key) {
            var removed = dictionary.Remove(key);
            if (removed) {
                sortedKeyList.Remove(key);
                sortedKeyList.ResetBindings();
            }
            return removed;
        }

        public bool TryGetValue(TKey key, out TValue value) => dictionary.TryGetValue(key, out value);
        #endregion

        /// <summary>
        /// Empties both collections so rows and values stay in step, then raises a single Reset.
        /// </summary>
        public void Clear() {
            dictionary.Clear();
            sortedKeyList.Clear();
            sortedKeyList.ResetBindings();
        }

        #region Private members
        private void Initialize() {
            Type valueType = typeof(TValue);
#pragma warning disable 168, 219
            bool implementsPropertyChanged = typeof(INotifyPropertyChanged).IsAssignableFrom(valueType);
#pragma warning restore 168, 219
        }
        #endregion

        public void ResetBindings() {
            sortedKeyList.ResetBindings();
        }

        /// <summary>
        /// Lets callers suspend notifications during a batch of changes and call ResetBindings
        /// afterwards.
        /// </summary>
        public bool RaiseListChangedEvents {
            get => sortedKeyList.RaiseListChangedEvents;
            set => sortedKeyList.RaiseListChangedEvents = value;
        }
    }
}
