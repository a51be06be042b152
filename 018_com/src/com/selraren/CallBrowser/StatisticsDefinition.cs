/*
 * Holds a statistics setup: a name, a time range, a sample interval, two display flags, and lists
 * of columns and filters. XmlIgnore keeps Modified and FileName out of XML serialization. Each
 * property setter raises Modified so callers can tell the definition changed, but editing a list's
 * contents in place does not. The static ToString overloads turn the enums into localized labels,
 * which Column uses to build its display text. Equals and GetHashCode compare definitions by
 * value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace com.selraren.CallBrowser
{
    public class StatisticsDefinition
    {
		/// <summary>
		/// Starts false and is set by every setter below. Nothing in this class clears it, so
		/// resetting it is up to the caller.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool Modified { get; set; } = false;
		[System.Xml.Serialization.XmlIgnore]
		public string FileName { get; set; }
		private string name = "";
        public string Name
        {
			get => name;
			set
			{
				name = value;
				Modified = true;
			}
        }

        private Range<System.DateTime> timeRange = new Range<System.DateTime>();

        public Range<System.DateTime> TimeRange
        {
            get => timeRange;
            set
            {
                timeRange = value;
                Modified = true;
            }
        }

        StatisticsDefinition.IntervalType sampleInterval;

        public StatisticsDefinition.IntervalType SampleInterval
        {
            get => sampleInterval;
            set
            {
                sampleInterval = value;
                Modified = true;
            }
        }

        private bool hideEmptyRows = false;
        public bool HideEmptyRows
        {
            get => hideEmptyRows;
            set
            {
                hideEmptyRows = value;
                Modified = true;
            }
        }

        private bool showFilterNames = false;
        public bool ShowFilterNames
        {
            get => showFilterNames;
            set
            {
                showFilterNames = value;
                Modified = true;
            }
        }

        /// <summary>
        /// Only replacing the whole list through the setter flags Modified. Calling Add or Remove
        /// on the returned list leaves Modified unchanged.
        /// </summary>
        private List<Column> columns = new List<Column>();
        
        public List<Column> Columns
        {
            get => columns;
            
            set
            {
                columns = value;
                Modified = true;
            }
        }

		private List<Filter> filters = new List<Filter>();

		public List<Filter> Filters
		{
			get => filters;

			set
			{
				filters = value;
				Modified = true;
			}
		}

		public StatisticsDefinition()
		{
			// Both ends are set to the same instant. They are written through the field, not the
			// TimeRange setter, so a new instance starts with Modified false.
			timeRange.Minimum = new System.DateTime(2000, 1, 1);
			timeRange.Maximum = new System.DateTime(2000, 1, 1);
		}

        /// <summary>
        /// A single shared instance built by the default constructor. It is a mutable object, so
        /// any change made through Empty is seen by every user of it.
        /// </summary>
        public static StatisticsDefinition Empty = new StatisticsDefinition();

        public enum Field
        {
            None,
            RingTime,
            ConnectTime
        }

        /// <summary>
        /// Invalid, and any value not listed here, yields an empty string rather than a localized
        /// label.
        /// </summary>
        public static string ToString(IntervalType interval)
        {
            switch (interval)
            {
                case IntervalType.Daily: return Localization.SOf("daily");
                case IntervalType.Quarterly: return Localization.SOf("quarterly");
                case IntervalType.Monthly: return Localization.SOf("monthly");
                case IntervalType.Weekly: return Localization.SOf("weekly");
                case IntervalType.Hourly: return Localization.SOf("hourly");
                case IntervalType.Yearly: return Localization.SOf("yearly");
                default: return "";
            }
        }

        public static string ToString(Operation operation)
        {
            switch (operation)
            {
                case Operation.Count: return Localization.SOf("count");
                case Operation.Minimum: return Localization.SOf("minimum");
                case Operation.Maximum: return Localization.SOf("maximum");
                case Operation.Mean: return Localization.SOf("mean");
                case Operation.Sum: return Localization.SOf("sum");
                default: return "";
            }
        }

        public static string ToString(Field field)
        {
            switch (field)
            {
                case Field.RingTime: return Localization.SOf("ring duration");
                case Field.ConnectTime: return Localization.SOf("call duration");
                default: return "";
            }
        }

        public class Column
        {
            public string Name { get; set; } = string.Empty;
            /// <summary>
            /// Defaults to Invalid, so ToSqlString returns null for a new column until an operation
            /// is chosen.
            /// </summary>
            public Operation Operation { get; set; } = Operation.Invalid;

            /// <summary>
            /// Computed from FilterName and never serialized. It is true only when FilterName is
            /// neither null nor empty.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public bool FilterDefined { get => !string.IsNullOrEmpty(FilterName); }
            public string FilterName { get; set; } = string.Empty;
            public Field Field { get; set; }

            /// <summary>
            /// Returns the SQL expression an aggregate runs over. It returns null for Count, which
            /// needs no column, for Invalid, and for Field.None. For example, Sum with ConnectTime
            /// yields "disconnectTimeMs - connectTimeMs", built from the enum member names.
            /// </summary>
            public string ToSqlString()
            {
                string column = null;
                switch (Operation)
                {
                    case Operation.Count: break;
                    case Operation.Invalid: break;
                    default:
                        switch (Field)
                        {
                            case Field.RingTime: column = ColumnDefinition.ColumnNames.connectTimeMs.ToString(); break;
                            case Field.ConnectTime:
                                column = ColumnDefinition.ColumnNames.disconnectTimeMs.ToString() + " - " + ColumnDefinition.ColumnNames.connectTimeMs.ToString();
                                break;
                        }
                        break;
                }
                    
                return column;
            }

            /// <summary>
            /// Count has no field, so only its label is returned. For example, Mean with RingTime
            /// gives the localized "mean", a space, then the localized "ring duration".
            /// </summary>
            public string ToFieldOperationString()
            {
                if(Operation != Operation.Count)
                {
                    return StatisticsDefinition.ToString(Operation) + " " + StatisticsDefinition.ToString(Field);
                }

                return StatisticsDefinition.ToString(Operation);
            }
            /// <summary>
            /// Reported as int whatever the operation or field.
            /// </summary>
            public System.Type Type { get => typeof(int); }
        }

        public enum IntervalType
        {
            /// <summary>
            /// Listed first, so default(IntervalType) is Invalid. The unset sampleInterval field
            /// therefore starts as Invalid and renders as "".
            /// </summary>
            Invalid,
            Hourly,
            Daily,
            Weekly,
            Monthly,
            Quarterly,
            Yearly,
        }

        public enum Operation
        {
            /// <summary>
            /// Count is pinned to 0, which makes default(Operation) Count, not Invalid. This is why
            /// Column sets Invalid explicitly.
            /// </summary>
            Count = 0,
            Minimum,
            Maximum,
            Mean,
            Sum,
            Invalid
        }

		/// <summary>
		/// Compares name, time range, interval, the hideEmptyRows flag, and the filter and column
		/// lists. The lists must have equal counts and match element by element in the same order.
		/// </summary>
		public override bool Equals(object obj)
		{
            bool equals = false;
            var other = obj as StatisticsDefinition;

            if (other != null)
                if(name == other.name
                    && this.timeRange.Equals(other.timeRange)
                    && this.sampleInterval == other.sampleInterval
                    && this.hideEmptyRows == other.hideEmptyRows
                    && this.filters.Count == other.filters.Count
                    && this.columns.Count == other.columns.Count)
                {
                    //all filters must match
                    equals = true;
                    // The counts were checked above, so indexing other.filters stays in range. The
                    // loop stops at the first position whose elements differ under !=.
                    for(int i = 0; i < filters.Count; i++)
                        if (filters[i] != other.filters[i])
                        {
                            equals = false;
                            break;
                        }

                    //all columns must match
                    if(equals)
                        for (int i = 0; i < columns.Count; i++)
                            if (columns[i] != other.columns[i])
                            {
                                equals = false;
                                break;
                            }
                }
            
            return equals;
		}

		/// <summary>
		/// Combines the fields hashed in order with multiplier 23; the lists contribute their
		/// lengths, not their contents.
		/// </summary>
		public override int GetHashCode()
		{
            // Null and empty names both hash as "", so no call is made on a null name. unchecked
            // lets the multiplications wrap instead of throwing when overflow checking is on.
            var hc = unchecked(17 * 23 + (string.IsNullOrEmpty(name)?"".GetHashCode():name.GetHashCode()));
            hc = unchecked(hc * 23 + this.timeRange.GetHashCode());
            hc = unchecked(hc * 23 + this.sampleInterval.GetHashCode());
            hc = unchecked(hc * 23 + this.hideEmptyRows.GetHashCode());
            // Only the counts are hashed. Definitions whose lists hold different items can share a
            // hash, but Equals still tells them apart.
            hc = unchecked(hc * 23 + filters.Count);
            hc = unchecked(hc * 23 + columns.Count);
            return hc;
		}
	}
}
