/*
 * Holds one statistics report definition: a name, a time range, a sample interval, two display
 * flags, and ordered lists of columns and filters. Every public setter on the outer definition
 * except Modified sets a modified flag, which callers read and reset through Modified. That flag
 * is left out of XML output, equality and hashing. Static ToString overloads turn the nested enums
 * into localized labels through L.sOf. The nested Column pairs an operation with a field, giving
 * both an SQL expression and a display label built from those labels.
 */
using System;
using System.Collections.Generic;

namespace com.selraren
{
    public class StatisticsDefinition
    {
        /// <summary>
        /// A single shared instance built by the default constructor; every reader of this static
        /// field gets the same object.
        /// </summary>
        public static StatisticsDefinition Empty = new StatisticsDefinition();

        #region Variables
        private string name = "";
        /// <summary>
        /// NonSerialized covers runtime serialization of the field, while XmlIgnore on the Modified
        /// property keeps the flag out of XML output.
        /// </summary>
        [NonSerialized]
        private bool modified;
        private Range<DateTime> timeRange = new Range<DateTime>();
        private IntervalType sampleInterval;
        private bool hideEmptyRows;
        private bool showFilterNames;
        private List<Column> columns = new List<Column>();
        private List<Filter> filters = new List<Filter>();
        #endregion
        #region Methods
        public StatisticsDefinition()
        {
            // Minimum and Maximum get the same date, so a fresh definition spans no time until
            // TimeRange is set.
            timeRange.Minimum = new DateTime(2000, 1, 1); // Initialize to something minimal
            timeRange.Maximum = new DateTime(2000, 1, 1);
        }

        /// <summary>
        /// Each overload returns an empty string for any value without a case, such as
        /// IntervalType.Invalid, so callers get blank text rather than an exception.
        /// </summary>
        public static string ToString(IntervalType interval)
        {
            switch (interval)
            {
                case IntervalType.Hourly:
                    return L.sOf("hourly");
                case IntervalType.Daily:
                    return L.sOf("daily");
                case IntervalType.Weekly:
                    return L.sOf("weekly");
                case IntervalType.Monthly:
                    return L.sOf("monthly");
                case IntervalType.Quarterly:
                    return L.sOf("quarterly");
                case IntervalType.Yearly:
                    return L.sOf("yearly");
                default: return "";
            }
        }

        public static string ToString(Operation operation)
        {
            switch (operation)
            {
                case Operation.Count:
                    return L.sOf("count");
                case Operation.Minimum:
                    return L.sOf("minimum");
                case Operation.Maximum:
                    return L.sOf("maximum");
                case Operation.Mean:
                    return L.sOf("mean");
                case Operation.Sum:
                    return L.sOf("sum");
                default: return "";
            }
        }

        public static string ToString(Field field)
        {
            switch (field)
            {
                case Field.RingTime:
                    return L.sOf("ring duration");
                case Field.ConnectTime:
                    return L.sOf("call duration");
                default: return "";
            }
        }

        /// <summary>
        /// The definitions must match on name, time range, interval and hideEmptyRows, then on
        /// filters and columns pairwise in list order; showFilterNames and modified are not
        /// compared.
        /// </summary>
        public override bool Equals(Object obj)
        {
            bool ret = false;
            StatisticsDefinition statsDef = obj as StatisticsDefinition;
            if ((statsDef != null) && (name == statsDef.name) &&
                (timeRange.Equals(statsDef.timeRange)) &&
                (sampleInterval == statsDef.sampleInterval) &&
                (hideEmptyRows == statsDef.hideEmptyRows) &&
                (filters.Count == statsDef.filters.Count) &&
                (columns.Count == statsDef.columns.Count))
            {
                ret = true;
                // Order matters: the same filters in a different order make the definitions
                // unequal.
                for (int i = 0; i < filters.Count; ++i)
                {
                    if (filters[i] != statsDef.filters[i])
                    {
                        ret = false;
                        break;
                    }
                }
                if (ret == true)
                {
                    for (int i = 0; i < columns.Count; ++i)
                    {
                        // Column defines no == operator, so != here compares references, and two
                        // distinct Column objects with identical settings count as different.
                        if (columns[i] != statsDef.columns[i])
                        {
                            ret = false;
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Combines fields as hash = hash * 23 + part, starting from 17. Lists add only their
        /// counts, so definitions that Equals treats as equal always hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;
            // A null name is hashed as an empty string, so GetHashCode is never called on null.
            hash = hash * 23 + (string.IsNullOrEmpty(name) ? "".GetHashCode() : name.GetHashCode());
            hash = hash * 23 + timeRange.GetHashCode();
            hash = hash * 23 + sampleInterval.GetHashCode();
            hash = hash * 23 + hideEmptyRows.GetHashCode();
            hash = hash * 23 + filters.Count;
            hash = hash * 23 + columns.Count;
            return hash;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Do not serialize, for internal book keeping only.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool Modified
        {
            // This is the only setter that can clear the flag; each other setter of the outer
            // class sets it to true.
            set
            {
                modified = value;
            }
            get
            {
                return modified;
            }
        }

        public string Name
        {
            set
            {
                name = value;
                modified = true;
            }
            get
            {
                return name;
            }
        }

        public Range<DateTime> TimeRange
        {
            set
            {
                // Only replacing the whole range marks the definition modified; changing Minimum
                // or Maximum on the returned object leaves the flag untouched.
                timeRange = value;
                modified = true;
            }
            get
            {
                return timeRange;
            }
        }

        public IntervalType SampleInterval
        {
            set
            {
                sampleInterval = value;
                modified = true;
            }
            get
            {
                return sampleInterval;
            }
        }

        public bool HideEmptyRows
        {
            set
            {
                hideEmptyRows = value;
                modified = true;
            }
            get
            {
                return hideEmptyRows;
            }
        }

        public bool ShowFilterNames
        {
            set
            {
                showFilterNames = value;
                modified = true;
            }
            get
            {
                return showFilterNames;
            }
        }

        /// <summary>
        /// Adding, removing or editing items in the returned list does not set modified; only
        /// assigning a new list does.
        /// </summary>
        public List<Column> Columns
        {
            set
            {
                columns = value;
                modified = true;
            }
            get
            {
                return columns;
            }
        }

        public List<Filter> Filters
        {
            set
            {
                filters = value;
                modified = true;
            }
            get
            {
                return filters;
            }
        }
        #endregion
        #region Enumerations
        /// <summary>
        /// The time column intervals
        /// </summary>
        public enum IntervalType
        {
            /// <summary>
            /// Invalid is the first member, so a new definition's sampleInterval starts as Invalid,
            /// whose label is empty.
            /// </summary>
            Invalid,
            Hourly,
            Daily,
            Weekly,
            Monthly,
            Quarterly,
            Yearly
        }

        /// <summary>
        /// Math operation performed on a column
        /// </summary>
        public enum Operation
        {
            /// <summary>
            /// Count is the first member and so the enum's default value, which is why Column sets
            /// its operation to Invalid explicitly.
            /// </summary>
            Count,
            Minimum,
            Maximum,
            Mean,
            Sum,
            Invalid
        }

        /// <summary>
        /// Fields that can be operated upon
        /// </summary>
        public enum Field
        {
            /// <summary>
            /// None is the default, so a new Column has no field, and Field.None gets an empty
            /// label from ToString.
            /// </summary>
            None,
            RingTime,
            ConnectTime
        }
        #endregion
        #region Classes
        /// <summary>
        /// The view definition holds a list of columns to display.
        /// </summary>
        public class Column
        {
            private string name = string.Empty;
            private string filter = string.Empty;
            /// <summary>
            /// Without this initializer the default would be Count, so a new column would count
            /// rows instead of doing nothing.
            /// </summary>
            private Operation operation = Operation.Invalid;
            private Field field;

            public string Name
            {
                set
                {
                    name = value;
                }
                get
                {
                    return name;
                }
            }
            public string FilterName
            {
                set
                {
                    filter = value;
                }
                get
                {
                    return filter;
                }
            }
            [System.Xml.Serialization.XmlIgnore]
            public bool FilterDefined
            {
                get
                {
                    // Null and empty filter names both mean no filter; the value is computed from
                    // FilterName, so it is excluded from XML.
                    return !string.IsNullOrEmpty(filter);
                }
            }
            public Operation Operation
            {
                set
                {
                    operation = value;
                }
                get
                {
                    return operation;
                }
            }
            public Field Field
            {
                set
                {
                    field = value;
                }
                get
                {
                    return field;
                }
            }

            /// <summary>
            /// Returns null for Count, Invalid and Field.None. For the other operations, RingTime
            /// gives the connectTimeMs column name alone and ConnectTime gives disconnectTimeMs and
            /// connectTimeMs joined by " - ".
            /// </summary>
            public string ToSqlString()
            {
                string fieldString = null;
                switch (operation)
                {
                    case Operation.Count:
                        // Since we filter only finished calls nothing else is necessary.
                        break;
                    case Operation.Invalid:
                        break;
                    default:
                        switch (field)
                        {
                            case Field.RingTime:
                                // The ring duration is read directly from the connectTimeMs value,
                                // with no subtraction.
                                fieldString = columnDefinition.columnNames.connectTimeMs.ToString();
                                break;
                            case Field.ConnectTime:
                                // The call duration is built as a subtraction expression of the
                                // two names rather than read from a single column.
                                fieldString = columnDefinition.columnNames.disconnectTimeMs.ToString() + " - "
                                            + columnDefinition.columnNames.connectTimeMs.ToString();
                                break;
                            case Field.None:
                            default:
                                break;
                        }
                        break;
                }
                return fieldString;
            }

            /// <summary>
            /// Get combined Field + Operation string.
            /// </summary>
            /// <returns></returns>
            public string ToFieldOperationString()
            {
                // Count takes no field, so only the operation label is returned; Mean with
                // RingTime gives the "mean" label, a space, then the "ring duration" label.
                if (operation == Operation.Count)
                {
                    return StatisticsDefinition.ToString(operation);
                }
                else
                {
                    // With Field.None the field label is empty, so the result ends with a trailing
                    // space after the operation label.
                    return StatisticsDefinition.ToString(operation) + " " + StatisticsDefinition.ToString(field);
                }
            }

            public Type Type
            {
                // Every column reports Int32, whatever its operation or field.
                get
                {
                    // Since we can add, subtract only integers are valid.
                    return typeof(System.Int32);
                }
            }
        }
        #endregion
    }
}
