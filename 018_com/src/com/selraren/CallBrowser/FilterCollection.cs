/*
 * Keeps filters keyed by name, each with the statistics columns that use it, and keeps each
 * column's FilterName matching its link. Replace and Remove rewrite FilterName on every owning
 * column; Unuse and Clear only drop links.
 */
using System.Collections.Generic;

namespace com.selraren.CallBrowser
{
	public class FilterCollection
	{
		/// <summary>
		/// Builds a new list on each read; changing it leaves the collection alone.
		/// </summary>
		public List<Filter> Filters
		{
			get
			{
				List<Filter> filters = new List<Filter>();
				foreach (FilterNode filterNode in filterNodes.Values)
				{
					filters.Add(filterNode.filter);
				}
				return filters;
			}
		}

		private readonly Dictionary<string, FilterNode> filterNodes = new Dictionary<string, FilterNode>();

		private class FilterNode
		{
			public Filter filter;
			public List<StatisticsDefinition.Column> owners;

			public FilterNode(Filter filter)
			{
				this.filter = filter;
				this.owners = new List<StatisticsDefinition.Column>();
			}

			public FilterNode(Filter filter, StatisticsDefinition.Column owner)
			{
				this.filter = filter;
				this.owners = new List<StatisticsDefinition.Column> { owner };
			}

			public FilterNode(Filter filter, List<StatisticsDefinition.Column> owners)
			{
				this.filter = filter;
				this.owners = owners;
			}
		}

		public void Add(Filter filter)
		{
			if (!filterNodes.ContainsKey(filter.Name))
			{
				filterNodes.Add(filter.Name, new FilterNode(filter));
			}
		}

		/// <summary>
		/// A taken name makes this a no-op: the column is neither linked nor renamed.
		/// </summary>
		public void Add(Filter filter, StatisticsDefinition.Column column)
		{
			if (!filterNodes.ContainsKey(filter.Name))
			{
				column.FilterName = filter.Name;
				filterNodes.Add(filter.Name, new FilterNode(filter, column));
			}
		}

		public void Replace(Filter oldFilter, Filter newFilter)
		{
			FilterNode filterNode;
			if (filterNodes.TryGetValue(oldFilter.Name, out filterNode))
			{
				// Proceeds when the name is unchanged or the new one is free; renaming onto an
				// existing filter is ignored. Removing first lets an unchanged name be re-added.
				if ((newFilter.Name != oldFilter.Name && !filterNodes.ContainsKey(newFilter.Name)) ||
					newFilter.Name == oldFilter.Name)
				{
					List<StatisticsDefinition.Column> owners = filterNode.owners;
					filterNodes.Remove(oldFilter.Name);
					foreach(StatisticsDefinition.Column column in owners)
					{
						column.FilterName = newFilter.Name;
					}
					filterNodes.Add(newFilter.Name, new FilterNode(newFilter, owners));
				}
			}
		}

		public void Remove(Filter filter)
		{
			FilterNode filterNode;
			if (filterNodes.TryGetValue(filter.Name, out filterNode))
			{
				List<StatisticsDefinition.Column> owners = filterNode.owners;
				filterNodes.Remove(filter.Name);
				foreach (StatisticsDefinition.Column column in owners)
				{
					// An empty FilterName marks an owner as unlinked.
					column.FilterName = "";
				}
			}
		}

		public void Use(string filterName, StatisticsDefinition.Column column)
		{
			FilterNode filterNode;
			// A null or unknown name leaves the column untouched.
			if (filterName != null && filterNodes.TryGetValue(filterName, out filterNode))
			{
				column.FilterName = filterName;
				if (!filterNode.owners.Contains(column))
				{
					filterNode.owners.Add(column);
				}
			}
		}

		public void Unuse(StatisticsDefinition.Column column)
		{
			foreach (FilterNode filterNode in filterNodes.Values)
			{
				foreach (StatisticsDefinition.Column owner in filterNode.owners)
				{
					if (column == owner)
					{
						filterNode.owners.Remove(column);
						// Returning at once stops the loop before the changed list is enumerated
						// again; only the first node holding the column is affected.
						return;
					}
				}
			}
		}

		/// <summary>
		/// Columns keep their FilterName; only the links go.
		/// </summary>
		public void Clear()
		{
			filterNodes.Clear();
		}
	}
}
