/*
 * Tracks named filters together with the statistics columns that use them, keyed by filter name so
 * each name maps to at most one filter. Each entry keeps an owner list of columns, and Add,
 * Replace, Remove and Use keep each owner's FilterName in step with the entry it belongs to. Unuse
 * only drops a column from an owner list. Replace and Remove find entries by the name of the
 * filter passed in, so the filter objects need not be the same instances.
 */
using System;
using System.Collections.Generic;

namespace com.selraren
{
    public class FilterCollection
    {
        /// <summary>
        /// Pairs a filter with the columns registered as using it.
        /// </summary>
        private class FilterNode
        {
            public FilterNode(Filter filter)
            {
                this.filter = filter;
                owners = new List<StatisticsDefinition.Column>();
            }

            public FilterNode(Filter filter, StatisticsDefinition.Column owner)
            {
                this.filter = filter;
                owners = new List<StatisticsDefinition.Column>();
                owners.Add(owner);
            }

            /// <summary>
            /// Adopts the given list rather than copying it, so Replace can carry the existing
            /// owner list over to the new node.
            /// </summary>
            public FilterNode(Filter filter, List<StatisticsDefinition.Column> owners)
            {
                this.filter = filter;
                this.owners = owners;
            }
            public Filter filter;
            public List<StatisticsDefinition.Column> owners;
        }
        private Dictionary<String, FilterNode> filterNodes = new Dictionary<string, FilterNode>();

        public void Add(Filter filter)
        {
            // The first filter added under a name wins; a later filter with the same name is
            // silently ignored.
            if (!filterNodes.ContainsKey(filter.Name))
            {
                filterNodes.Add(filter.Name, new FilterNode(filter));
            }
        }

        public void Add(Filter filter, StatisticsDefinition.Column column)
        {
            // When the name is already taken, neither the map nor the column's FilterName changes.
            if (!filterNodes.ContainsKey(filter.Name))
            {
                column.FilterName = filter.Name;
                filterNodes.Add(filter.Name, new FilterNode(filter, column));
            }
        }

        public void Replace(Filter oldFilter, Filter newFilter)
        {
            FilterNode fn;
            if (filterNodes.TryGetValue(oldFilter.Name, out fn))
            {
                // Proceeds when the new name is free or equals the old one. For example, renaming
                // "A" to "B" is skipped if "B" is already stored, while replacing "A" with another
                // filter named "A" succeeds.
                if (((newFilter.Name != oldFilter.Name) && !filterNodes.ContainsKey(newFilter.Name)) ||
                    newFilter.Name == oldFilter.Name)
                {
                    List<StatisticsDefinition.Column> owners = fn.owners;
                    // Removing before adding lets the same-name case reuse the key without a
                    // duplicate-key exception.
                    filterNodes.Remove(oldFilter.Name);
                    foreach (StatisticsDefinition.Column col in owners)
                    {
                        col.FilterName = newFilter.Name;
                    }
                    filterNodes.Add(newFilter.Name, new FilterNode(newFilter, owners));
                }
            }
        }

        /// <summary>
        /// Builds a fresh list on each read, so adding to or removing from the returned list does
        /// not change the collection.
        /// </summary>
        public List<Filter> Filters
        {
            get
            {
                List<Filter> retval = new List<Filter>();
                foreach (FilterNode fn in filterNodes.Values)
                {
                    retval.Add(fn.filter);
                }
                return retval;
            }
        }

        public void Remove(Filter filter)
        {
            FilterNode fn;
            if (filterNodes.TryGetValue(filter.Name, out fn))
            {
                List<StatisticsDefinition.Column> owners = fn.owners;
                filterNodes.Remove(filter.Name);
                foreach (StatisticsDefinition.Column col in owners)
                {
                    // Owners are detached by setting their FilterName to an empty string.
                    col.FilterName = "";
                }
            }
        }

        public void Use(String filterName, StatisticsDefinition.Column column)
        {
            FilterNode fn;
            // A null or unknown name is ignored and leaves the column untouched.
            if (filterName != null && filterNodes.TryGetValue(filterName, out fn))
            {
                column.FilterName = filterName;
                // Keeps a column from being listed twice when Use is called repeatedly with the
                // same filter.
                if (!fn.owners.Contains(column))
                {
                    fn.owners.Add(column);
                }
            }
        }

        public void Unuse(StatisticsDefinition.Column column)
        {
            foreach (FilterNode fn in filterNodes.Values)
            {
                foreach (StatisticsDefinition.Column col in fn.owners)
                {
                    if (column == col)
                    {
                        fn.owners.Remove(column);
                        // Returning right after Remove stops enumerating the list that was just
                        // modified, and means only the first match found is dropped.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Owner columns keep whatever FilterName they had before the clear.
        /// </summary>
        public void Clear()
        {
            filterNodes.Clear();
        }

    }
}
