/*
 * Models a saved call-record filter and turns it into WHERE-clause text. A Filter holds an ordered
 * list of expressions. Each expression ANDs its own conditions into one fragment, and
 * Filter.getWhereClause ORs the non-empty fragments together, each in parentheses. Column text
 * comes from columnDefinition.buildWhereClause, and values on the four party-name columns are
 * widened through userDictionary.getNumbers into extra number conditions. Setters of persisted
 * values raise a modified flag; the Modified getters roll these flags up from restrictions to
 * expressions to the filter, and the Modified setters push one value back down through all levels.
 * Instances are saved with XmlSerializer, where colours and time spans travel as strings through
 * helper properties and Restriction writes its own XML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using com.selraren;
using System.Collections;
using System.Runtime.CompilerServices;


namespace com.selraren
{
    /// <summary>
    /// Top-level filter: a name, a display colour, an optional look-back period and the list of
    /// expressions whose WHERE fragments are ORed together.
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// Starts from the cleared state, so expressions is never null on a new instance and the
        /// filter counts as modified.
        /// </summary>
        public Filter( )
        {
            Clear();
        }

        /// <summary>
        /// Builds a deep copy through Copy. A null source gives the same state as the default
        /// constructor, because Copy then falls back to Clear.
        /// </summary>
        public Filter( Filter filter ) 
        {
            Copy(filter);
        }

        /// <summary>
        /// Returns the one shared instance created by the static initialiser, not a new filter per
        /// call, so a change made through it is seen by every caller of Empty.
        /// </summary>
        [XmlIgnore]
        public static Filter Empty
        {
            get
            {
                return empty;
            }
        }

        /// <summary>
        /// Overwrites this filter with a deep copy of another. Each Expression and SimpleExpression
        /// is recreated through its copy constructor, so later edits to either filter do not reach
        /// the other's expressions. Entries of any other ExpressionBase subtype are not carried
        /// over.
        /// </summary>
        public void Copy( Filter filter )
        {
            if (filter == null)
            {
                Clear();
                return;
            }

            // Reuses the existing list when there is one. It is null only when this runs from the
            // copy constructor, before any field has been set.
            if (expressions == null)
            {
                expressions = new List<ExpressionBase>();
            }
            else
            {
                expressions.Clear();
            }

            foreach (ExpressionBase exp in filter.expressions)
            {
                if (exp is Expression)
                    expressions.Add(new Expression(exp as Expression));
                else if (exp is SimpleExpression)
                    expressions.Add(new SimpleExpression(exp as SimpleExpression));
            }

            // The modified field is copied as is, but the freshly built expressions all start
            // modified, so the copy's Modified getter reports true whenever it holds at least one
            // expression.
            this.name = filter.name;
            this.color = filter.color;
            this.periodActive = filter.periodActive;
            this.selectPeriod = filter.selectPeriod;
            this.modified = filter.modified;
        }


        /// <summary>
        /// Equality is delegated to Compare, so two filters can be equal even when one has an empty
        /// name or colour and the other does not. A null or non-Filter argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool eq = false;
            Filter filter = obj as Filter;

            if (filter != null)
            {
                eq = Compare(filter);
            }

            return eq;
        }

        /// <summary>
        /// Hashes only the fields that Compare checks strictly, because name and colour may differ
        /// between filters that are equal and so must stay out of the hash. Example with no active
        /// period and two expressions: 17*23+0 = 391, 391*23+0 = 8993, 8993*23+2 = 206841.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;
            hash = hash * 23 + periodActive.GetHashCode();
            hash = hash * 23 + (periodActive ? selectPeriod.GetHashCode() : 0);
            hash = hash * 23 + expressions.Count;

            return hash;
        }

        /// <summary>
        /// Field-by-field comparison used by Equals. Expressions must match one by one in list
        /// order, so the same expressions in a different order compare unequal.
        /// </summary>
        public bool Compare(Filter filter)
        {
            bool eq;

            if (filter == null)
            {
                eq = false;
            }
            else
            {
                // An empty or null name on either side matches any name. For example, "" against
                // "Night" is equal, while "A" against "B" is not.
                eq = (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(filter.name) || name == filter.name);
                // Color.Empty on either side likewise acts as a wildcard for the colour.
                eq &= (color == Color.Empty || filter.color == Color.Empty || color == filter.color);
                eq &= (periodActive == filter.periodActive);
                // The period length only matters while the period is active; the line above has
                // already required both flags to agree.
                eq &= (!periodActive || selectPeriod == filter.selectPeriod);
                eq &= (expressions.Count == filter.expressions.Count);

                // Expressions are only visited when everything else, including the count, already
                // matched, so the index into filter.expressions cannot run past its end.
                if (eq)
                {
                    for (int i = 0; i < expressions.Count; i++)
                    {
                        if (!expressions[i].Compare(filter.expressions[i]))
                        {
                            eq = false;
                            break;
                        }
                    }
                }
            }

            return eq;
        }

        /// <summary>
        /// Resets to the default state and marks the filter modified. The expression list is
        /// replaced with a new one rather than cleared, so a list reference taken earlier from
        /// expressions keeps its old entries.
        /// </summary>
        public void Clear()
        {
            this.name = string.Empty;
            this.color = Color.Empty;
            this.expressions = new List<ExpressionBase>();
            this.periodActive = false;
            this.selectPeriod = TimeSpan.FromTicks(0);
            this.modified = true;
        }

        /// <summary>
        /// Overload that keeps the date conditions in the output.
        /// </summary>
        public string getWhereClause(columnDefinition colDef, userDictionary dict, ICollection<columnDefinition.columnNames> extensionFields)
        {
            return getWhereClause(colDef, dict, false, extensionFields);
        }

        /// <summary>
        /// Joins the fragment of each expression with OR, wrapping each fragment in parentheses so
        /// the ANDs inside an expression bind first. Expressions whose fragment is empty are
        /// skipped. For example, fragments "a AND b", "" and "c" give "(a AND b) OR (c)". With no
        /// expressions, or only empty ones, the result is an empty string.
        /// </summary>
        public string getWhereClause(columnDefinition colDef, userDictionary dict, bool ignoreDateFields,
                                        ICollection<columnDefinition.columnNames> extensionFields)
        {
            StringBuilder where = new StringBuilder();

            foreach (ExpressionBase exp in expressions)
            {
                StringBuilder part = exp.getWhereClause(colDef, dict, ignoreDateFields, extensionFields);

                if (part.Length > 0)
                {
                    if (where.Length > 0)
                    {
                        where.Append(" OR ");
                    }
                    where.Append("(").Append(part).Append(")");
                }
            }

            return where.ToString();
        }

        /// <summary>
        /// Returns the look-back span only while PeriodActive is set; otherwise TimeSpan.MinValue
        /// is returned as the marker for no period.
        /// </summary>
        public TimeSpan getPeriod()
        {
            return PeriodActive ? selectPeriod : TimeSpan.MinValue;
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
                // Assigning the same value again still counts as a change, since no comparison is
                // made before the flag is raised.
                this.modified = true;
            }
        }

        /// <summary>
        /// Not written to XML directly; ColorHtml carries the colour instead.
        /// </summary>
        [XmlIgnore]
        public Color Color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
                this.modified = true;
            }
        }

        /// <summary>
        /// Serialised form of the colour as an HTML colour string, converted with ColorTranslator.
        /// Its setter writes the field rather than the Color property, so reading XML through it
        /// does not raise the modified flag.
        /// </summary>
        [XmlElement("Color")]
        public string ColorHtml
        {
            get
            {
                return ColorTranslator.ToHtml(color);
            }
            set
            {
                color = ColorTranslator.FromHtml(value);
            }
        }

        /// <summary>
        /// Public so XmlSerializer can fill it. The two XmlArrayItem entries map element names to
        /// the concrete subtypes, so each entry is written as Expression or SimpleExpression and
        /// read back as that same type.
        /// </summary>
        [XmlArrayItem("Expression", typeof(Expression))]
        [XmlArrayItem("SimpleExpression", typeof(SimpleExpression))]
        public List<ExpressionBase> expressions;

        public bool PeriodActive
        {
            get
            {
                return this.periodActive;
            }
            set
            {
                this.periodActive = value;
                // Toggling the flag raises modified even though the period length itself is
                // unchanged.
                this.modified = true;
            }
        }

        /// <summary>
        /// Kept out of XML; SelectPeriodString carries the value as an xs:duration string.
        /// </summary>
        [XmlIgnore]
        public TimeSpan SelectPeriod
        {
            get
            {
                return this.selectPeriod;
            }
            set
            {
                this.selectPeriod = value;
                this.modified = true;
            }
        }

        /// <summary>
        /// Reports true if the filter's own flag or any expression's flag is set, so an edit deep
        /// inside a restriction makes the whole filter count as modified.
        /// </summary>
        [XmlIgnore]
        public bool Modified
        {
            get
            {
                bool modified = this.modified;
                
                if ( modified == false )
                {
                    // Only entered when the filter's own flag is false, and stops at the first
                    // modified expression.
                    foreach ( ExpressionBase exp in expressions )
                    {
                        if ( exp.Modified )
                            modified = true;
                        if ( modified )
                            break;
                    }
                }
                return modified;
            }
            // Assigning pushes the same value to every expression, and through Expression.Modified
            // to its restrictions, so setting false clears every level at once.
            set
            {
                this.modified = value;
                foreach ( ExpressionBase exp in expressions )
                {
                    exp.Modified = value;
                }
            }
        }

        /// <summary>
        /// XML duration form of the select period, converted with XmlConvert in both directions;
        /// for example, 90 minutes becomes "PT1H30M". The setter bypasses SelectPeriod and so
        /// leaves the modified flag alone. A malformed string makes XmlConvert.ToTimeSpan throw.
        /// </summary>
        [XmlElement(ElementName = "SelectPeriod", DataType="duration")]
        public string SelectPeriodString
        {
            get
            {
                return XmlConvert.ToString(selectPeriod);
            }
            set
            {
                selectPeriod = XmlConvert.ToTimeSpan(value);
            }
        }

        
        
        private bool periodActive;
        private TimeSpan selectPeriod;
        /// <summary>
        /// Shared instance returned by Empty, created once when the class is first used.
        /// </summary>
        private static Filter empty = new Filter();
        private string name;
        /// <summary>
        /// The filter's own change flag only; the Modified property also looks at the expressions.
        /// </summary>
        private bool modified;
        private Color color;

        /// <summary>
        /// Common part of both expression kinds: a name, a change flag and helpers that turn
        /// comma-separated numbers or names into ORed or ANDed column conditions. Subclasses supply
        /// getWhereClause and IsEmpty and extend Compare.
        /// </summary>
        public abstract class ExpressionBase 
        {
            /// <summary>
            /// Chains to the copy constructor with null, which gives the default name.
            /// </summary>
            public ExpressionBase() : this(null)
            {
            }

            /// <summary>
            /// Copies only the name; subclasses copy their own fields. Every new instance, copied
            /// or not, starts out modified.
            /// </summary>
            public ExpressionBase( ExpressionBase expression)
            {
                if (expression != null)
                {
                    this.name = expression.name;
                }
                else
                {
                    this.name = "Expression";
                }

                modified = true;
            }

            /// <summary>
            /// Base equality checks the name only, using an exact case-sensitive string comparison.
            /// The overrides call this first and then add their own fields.
            /// </summary>
            public virtual bool Compare(ExpressionBase expression)
            {
                bool eq;

                if (expression == null)
                {
                    eq = false;
                }
                else
                {
                    eq = (this.name == expression.name);
                }

                return eq;
            }

            public string Name
            {
                get
                {
                    return this.name;
                }
                set
                {
                    this.name = value;
                    this.modified = true;
                }
            }

            /// <summary>
            /// Both subclasses implement this by comparing with a static default instance, so an
            /// expression whose name differs from the default never counts as empty.
            /// </summary>
            [XmlIgnore]
            public abstract bool IsEmpty
            {
                get;
            }

            /// <summary>
            /// Virtual so that Expression can include its restrictions; this base version returns
            /// only the expression's own flag.
            /// </summary>
            [XmlIgnore]
            public virtual bool Modified
            {
                get
                {
                    return modified;
                }
                set
                {
                    this.modified = value;
                }
            }

            /// <summary>
            /// Looks up the phone numbers stored for a name in the user dictionary and returns one
            /// extra condition per number. Each condition is preceded by its connector, so the
            /// result can be appended directly after an existing clause. Equality joins them with
            /// OR, so the row may match any of the name's numbers; every other operation joins them
            /// with AND. For example, numbers 100 and 200 with "=" give " OR c=100 OR c=200", where
            /// c=... stands for buildWhereClause output. When the name has no numbers, the result
            /// is an empty string.
            /// </summary>
            protected string resolvePhonebookNumbers(columnDefinition colDef, userDictionary dict, string name, string operation, columnDefinition.columnNames numberField)
            {
                string[] numbers = dict.getNumbers(name);
                string newWherePart = "";

                if (numbers.Length > 0)
                {
                    foreach (string number in numbers)
                    {
                        // The branch is taken only when the operation equals "="; "!=" and every
                        // other operation fall to the AND branch, so an excluded name rules out
                        // each of its numbers.
                        if (operation.CompareTo("=") == 0)
                        {
                            newWherePart = newWherePart + " OR " +
                                            colDef.buildWhereClause(numberField, operation, number);
                        }
                        else
                        {
                            newWherePart = newWherePart + " AND " +
                                            colDef.buildWhereClause(numberField, operation, number);
                        }
                    }
 
                }

                return newWherePart;
            }

            /// <summary>
            /// Builds the clause for one column. For the four party-name columns, it widens that
            /// clause with the numbers stored under the name on the matching party-number column,
            /// all inside one pair of parentheses. For example, callingPartyName = "X" with stored
            /// numbers 11 and 12 gives "(name-clause OR callingParty=11 OR callingParty=12)".
            /// </summary>
            protected string resolveNameAndBuildWhereClause(columnDefinition colDef, userDictionary dict, columnDefinition.columnNames columnName, string operation, object value)
            {
             	// Built first so that the name clause itself always leads inside the parentheses.
             	string whereClause = colDef.buildWhereClause(columnName, operation, value);
                columnDefinition.columnNames numberField;

                switch (columnName)
                {
                    case columnDefinition.columnNames.callingPartyName:
                        numberField = columnDefinition.columnNames.callingParty;
                        break;
                    case columnDefinition.columnNames.calledPartyName:
                        numberField = columnDefinition.columnNames.calledParty;
                        break;
                    case columnDefinition.columnNames.redirectPartyName:
                        numberField = columnDefinition.columnNames.redirectParty;
                        break;
                    case columnDefinition.columnNames.connectedPartyName:
                        numberField = columnDefinition.columnNames.connectedParty;
                        break;
                    default:
                        // _max serves as the marker for no matching number column; such columns
                        // keep the plain clause.
                        numberField = columnDefinition.columnNames._max;
                        break;
                }

                if (numberField != columnDefinition.columnNames._max)
                {
                    // For these columns the value is cast to string, so it must be a string here;
                    // any other type makes the cast throw.
                    whereClause = "(" + whereClause + resolvePhonebookNumbers(colDef, dict, (string) value, operation, numberField) + ")";
                }

                return whereClause;
            }

            /// <summary>
            /// Splits a comma-separated list, trims each entry and drops empty ones. For example, "
            /// 12, ,34 " gives ["12", "34"]. Order and duplicates are kept.
            /// </summary>
            protected ICollection<string> splitNumberList(string numberListString )
            {

                List<string> numberList = new List<string>();
                string[] numbers = numberListString.Split(',');

                foreach (string _number in numbers)
                {
                    string number = _number.Trim();
                    if (!string.IsNullOrEmpty(number))
                    {
                        numberList.Add(_number.Trim());
                    }
                }

                return numberList;
            }

            /// <summary>
            /// Appends one parenthesised group to exp that tests every listed number or name
            /// against every given column, ANDed onto whatever exp already holds. Including joins
            /// the tests with OR and uses "="; excluding joins them with AND and uses "!=", so a
            /// row passes only if none of its columns equals any entry. Name columns go through
            /// resolveNameAndBuildWhereClause, so phonebook numbers are added too. Example: "1,2"
            /// with number column a and name column b, including, gives (a=1 OR b... OR a=2 OR
            /// b...). Either column collection may be null.
            /// </summary>
            protected void getNumberOrNameWhereClause(columnDefinition colDef, userDictionary dict, StringBuilder exp, bool isExcludingNumbersOrNames, string numbersOrNames, ICollection<columnDefinition.columnNames> numberFields, ICollection<columnDefinition.columnNames> nameFields)
            {
                if (exp.Length > 0)
                {
                    exp.Append(" AND ");
                }
                exp.Append("(");

                ICollection<string> numbers = splitNumberList(numbersOrNames);
                // first suppresses the connector only before the very first test across both loops
                // and all entries, not once per entry.
                bool first = true;
                string op = (isExcludingNumbersOrNames) ? "AND" : "OR";
                string relation = (isExcludingNumbersOrNames)? "!=" : "=";

                foreach (string number in numbers)
                {
                    if (numberFields != null)
                    {
                        foreach (columnDefinition.columnNames numberName in numberFields)
                        {
                            if (!first)
                            {
                                exp.Append(" " + op + " ");
                            }
                            else
                            {
                                first = false;
                            }
                            exp.Append(colDef.buildWhereClause(numberName, relation, number));
                        }
                    }

                    if (nameFields != null)
                    {
                        foreach (columnDefinition.columnNames name in nameFields)
                        {
                            if (!first)
                            {
                                exp.Append(" " + op + " ");
                            }
                            else
                            {
                                first = false;
                            }
                            exp.Append(resolveNameAndBuildWhereClause(colDef, dict, name, relation, number));
                        }
                    }
                }

                exp.Append(")");
            }

            /// <summary>
            /// Returns the ANDed conditions of this expression, or an empty builder when none
            /// apply, which Filter.getWhereClause then drops. ignoreDateFields removes the
            /// date-range conditions, and extensionFields names the columns that SimpleExpression
            /// matches extension lists against.
            /// </summary>
            public abstract StringBuilder getWhereClause(columnDefinition colDef, userDictionary dict, bool ignoreDateFields, 
                                                        ICollection<columnDefinition.columnNames> extensionFields);

            private string name;
            private bool modified;
        }

        /// <summary>
        /// Full expression kind: separate include and exclude lists for calling and called parties,
        /// date and time-of-day bounds, a device name, a direction and a list of free column
        /// restrictions, all ANDed together.
        /// </summary>
        public class Expression : ExpressionBase
        {
            public Expression() : this(null)
            {
            }

            /// <summary>
            /// Copies every field and clones each restriction, locking the source's restriction
            /// list so it is read in one pass. Without a source, the text filters are empty, both
            /// dates are set to the current moment but left inactive, the time window spans
            /// 00:00:00 to 23:59:59 and every direction is allowed.
            /// </summary>
            public Expression( Expression expression ) : base(expression)
            {
                restrictions = new List<Restriction>();

                if (expression != null)
                {
                    this.callsFromIncl = expression.callsFromIncl;
                    this.callsFromExcl = expression.callsFromExcl;
                    this.callsToIncl = expression.callsToIncl;
                    this.callsToExcl = expression.callsToExcl;
                    this.dateFrom = expression.dateFrom;
                    this.dateFromActive = expression.dateFromActive;
                    this.dateTo = expression.dateTo;
                    this.dateToActive = expression.dateToActive;
                    this.timeFrom = expression.timeFrom;
                    this.timeFromActive = expression.timeFromActive;
                    this.timeTo = expression.timeTo;
                    this.timeToActive = expression.timeToActive;
                    this.deviceName = expression.deviceName;
                    this.callDirection = expression.callDirection;

                    lock (expression.restrictions)
                    {
                        foreach (Restriction r in expression.restrictions)
                        {
                            restrictions.Add(new Restriction(r));
                        }
                    }
                }
                else
                {
                    DateTime now = DateTime.Now;
                    this.callsFromIncl = "";
                    this.callsFromExcl = "";
                    this.callsToIncl = "";
                    this.callsToExcl = "";
                    this.dateFrom = now;
                    this.dateFromActive = false;
                    this.dateTo = now;
                    this.dateToActive = false;
                    this.timeFrom = new TimeSpan(0, 0, 0);
                    this.timeFromActive = false;
                    this.timeTo = new TimeSpan(23, 59, 59);
                    this.timeToActive = false;
                    this.deviceName = "";
                    this.callDirection = origination.originationEnum.All;
                }
                base.Modified = true;
            }

            /// <summary>
            /// The name must match through the base class, the other object must also be an
            /// Expression, and then every field and every restriction must match. Both restriction
            /// lists are locked, the other's first, so neither changes during the check.
            /// </summary>
            public override bool Compare(ExpressionBase expressionBase)
            {
                bool eq = base.Compare(expressionBase);

                if (eq)
                {
                    Expression expression = expressionBase as Expression;

                    if (expression == null)
                    {
                        eq = false;
                    }
                    else
                    {
                        lock (expression.restrictions)
                        {
                            lock (restrictions)
                            {
                                eq = (this.callsFromIncl == expression.callsFromIncl);
                                eq &= (this.callsFromExcl == expression.callsFromExcl);
                                eq &= (this.callsToIncl == expression.callsToIncl);
                                eq &= (this.callsToExcl == expression.callsToExcl);
                                // The active flags must agree, but the dates themselves only count
                                // when the flag is on, so two inactive bounds holding different
                                // dates compare equal. This lets IsEmpty ignore the creation-time
                                // dates set by the default constructor.
                                eq &= (this.dateFromActive == expression.dateFromActive && (this.dateFrom == expression.dateFrom || expression.dateFromActive == false));
                                eq &= (this.dateToActive == expression.dateToActive && (this.dateTo == expression.dateTo || expression.dateToActive == false));
                                eq &= (this.timeFromActive == expression.timeFromActive && (this.timeFrom == expression.timeFrom || expression.timeFromActive == false));
                                eq &= (this.timeToActive == expression.timeToActive && (this.timeTo == expression.timeTo || expression.timeToActive == false));
                                eq &= (this.deviceName == expression.deviceName && this.callDirection == expression.callDirection);
                                // Restrictions are compared pairwise in list order, and only after
                                // the counts agree.
                                eq &= (this.restrictions.Count == expression.restrictions.Count);

                                if (eq)
                                {
                                    for (int i = 0; i < this.restrictions.Count; i++)
                                    {
                                        if (!this.restrictions[i].Compare(expression.restrictions[i]))
                                        {
                                            eq = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

                return eq;
            }

            /// <summary>
            /// True when every field equals that of a default Expression, including the default
            /// name "Expression" and an empty restriction list.
            /// </summary>
            [XmlIgnore]
            public override bool IsEmpty
            {
                get
                {
                    return Compare(empty);
                }
            }

            public string CallsFromIncl
            {
                get
                {
                    return this.callsFromIncl;
                }
                set
                {
                    this.callsFromIncl = value;
                    base.Modified = true;
                }
            }

            public string CallsFromExcl
            {
                get
                {
                    return this.callsFromExcl;
                }
                set
                {
                    this.callsFromExcl = value;
                    base.Modified = true;
                }
            }

            public string CallsToIncl
            {
                get
                {
                    return this.callsToIncl;
                }
                set
                {
                    this.callsToIncl = value;
                    base.Modified = true;
                }
            }

            public string CallsToExcl
            {
                get
                {
                    return this.callsToExcl;
                }
                set
                {
                    this.callsToExcl = value;
                    base.Modified = true;
                }
            }

            public DateTime DateFrom
            {
                get
                {
                    return this.dateFrom;
                }
                set
                {
                    this.dateFrom = value;
                    base.Modified = true;
                }
            }

            public bool DateFromActive
            {
                get
                {
                    return this.dateFromActive;
                }
                set
                {
                    this.dateFromActive = value;
                    base.Modified = true;
                }
            }

            public DateTime DateTo
            {
                get
                {
                    return this.dateTo;
                }
                set
                {
                    this.dateTo = value;
                    base.Modified = true;
                }
            }

            public bool DateToActive
            {
                get
                {
                    return this.dateToActive;
                }
                set
                {
                    this.dateToActive = value;
                    base.Modified = true;
                }
            }


            [XmlIgnore]
            public TimeSpan TimeFrom
            {
                get
                {
                    return this.timeFrom;
                }
                set
                {
                    this.timeFrom = value;
                    base.Modified = true;
                }
            }

            /// <summary>
            /// XML duration form of TimeFrom. Like the other string helpers, it writes the field
            /// directly and does not raise the modified flag.
            /// </summary>
            [XmlElement(ElementName = "TimeFrom", DataType = "duration")]
            public string TimeFromString
            {
                get
                {
                    return XmlConvert.ToString(timeFrom);
                }
                set
                {
                    timeFrom = XmlConvert.ToTimeSpan(value);
                }
            }


            public bool TimeFromActive
            {
                get
                {
                    return this.timeFromActive;
                }
                set
                {
                    this.timeFromActive = value;
                    base.Modified = true;
                }
            }

            [XmlIgnore]
            public TimeSpan TimeTo
            {
                get
                {
                    return this.timeTo;
                }
                set
                {
                    this.timeTo = value;
                    base.Modified = true;
                }
            }

            /// <summary>
            /// XML duration form of TimeTo, handled the same way as TimeFromString.
            /// </summary>
            [XmlElement(ElementName = "TimeTo", DataType="duration")]
            public string TimeToString
            {
                get
                {
                    return XmlConvert.ToString(timeTo);

                }
                set
                {
                    timeTo = XmlConvert.ToTimeSpan(value);
                }
            }

            public bool TimeToActive
            {
                get
                {
                    return this.timeToActive;
                }
                set
                {
                    this.timeToActive = value;
                    base.Modified = true;
                }
            }

            public string DeviceName
            {
                get
                {
                    return this.deviceName;
                }
                set
                {
                    this.deviceName = value;
                    base.Modified = true;
                }
            }

            public origination.originationEnum CallDir
            {
                get
                {
                    return this.callDirection;
                }
                set
                {
                    this.callDirection = value;
                    base.Modified = true;
                }
            }

            
            /// <summary>
            /// Adds the restriction flags to the base flag, under the same lock used by the copy
            /// and compare code. The setter applies one value to the expression and to all of its
            /// restrictions.
            /// </summary>
            [XmlIgnore]
            public override bool Modified
            {
                get
                {
                    bool modified = base.Modified;

                    if (modified == false)
                    {
                        lock (restrictions)
                        {
                            foreach (Restriction r in restrictions)
                            {
                                if ( r.Modified )
                                    modified = true;
                                if (modified)
                                    break;
                            }
                        }
                    }
                    return modified;
                }
                set
                {
                    base.Modified = value;
                    lock (restrictions)
                    {
                        foreach (Restriction r in restrictions)
                        {
                            r.Modified = value;
                        }
                    }
                }
            }


            /// <summary>
            /// Builds an AND chain in a fixed order: caller include and exclude, callee include and
            /// exclude, date bounds, time-of-day window, device name, direction, then each
            /// restriction. Each step prepends " AND " only when exp already holds something, so
            /// the first condition has no leading connector. For example, CallsFromIncl "5" plus a
            /// set direction gives "(callingParty=5 OR name-clause) AND origination-clause".
            /// </summary>
            public override StringBuilder getWhereClause(columnDefinition colDef, userDictionary dict, bool ignoreDateFields,
                                                            ICollection<columnDefinition.columnNames> extensionFields)
            {
                StringBuilder exp = new StringBuilder();
                #region Callled Phone Numbers

                if (this.CallsFromIncl.Length > 0)
                {
                    // Calling-side include: each entry is matched as a number on callingParty and
                    // as a name on callingPartyName, together with its phonebook numbers.
                    getNumberOrNameWhereClause(colDef, dict, exp, false, this.CallsFromIncl, 
                        new columnDefinition.columnNames[] { columnDefinition.columnNames.callingParty },
                        new columnDefinition.columnNames[] { columnDefinition.columnNames.callingPartyName }
                        );
                }

                if (this.CallsFromExcl.Length > 0)
                {
                    // Calling-side exclude: every test becomes != and the tests are ANDed.
                    getNumberOrNameWhereClause(colDef, dict, exp, true, this.CallsFromExcl,
                        new columnDefinition.columnNames[] { columnDefinition.columnNames.callingParty },
                        new columnDefinition.columnNames[] { columnDefinition.columnNames.callingPartyName }
                        );
                }

                if (this.CallsToIncl.Length > 0)
                {
                    // Called-side include and exclude work the same way on calledParty and
                    // calledPartyName.
                    getNumberOrNameWhereClause(colDef, dict, exp, false, this.CallsToIncl,
                        new columnDefinition.columnNames[] { columnDefinition.columnNames.calledParty },
                        new columnDefinition.columnNames[] { columnDefinition.columnNames.calledPartyName }
                        );
                }

                if (this.CallsToExcl.Length > 0)
                {
                    getNumberOrNameWhereClause(colDef, dict, exp, true, this.CallsToExcl,
                        new columnDefinition.columnNames[] { columnDefinition.columnNames.calledParty },
                        new columnDefinition.columnNames[] { columnDefinition.columnNames.calledPartyName }
                        );
                }
                #endregion

                // Date bounds are inclusive on setupTime (>= and <=) and are left out entirely
                // when ignoreDateFields is set.
                if (ignoreDateFields == false)
                {
                    if (this.DateFromActive  )
                    {
                        if (exp.Length > 0)
                        {
                            exp.Append(" AND ");
                        }

                        exp.Append(colDef.buildWhereClause(columnDefinition.columnNames.setupTime, ">=",
                                    this.DateFrom));
                    }
                    if (this.DateToActive)
                    {

                        if (exp.Length > 0)
                        {
                            exp.Append(" AND ");
                        }

                        exp.Append(colDef.buildWhereClause(columnDefinition.columnNames.setupTime, "<=",
                                    this.DateTo));
                    }
                }

                // TIMES Between
                if (this.TimeFromActive || this.TimeToActive)
                {
                    if (exp.Length > 0)
                    {
                        exp.Append(" AND ");
                    }

                    // Both bounds and both active flags go into one timeOfDayRange value, handed
                    // to buildWhereClause with "between", so a window with only one active bound
                    // still produces a single clause. Unlike the dates, this window is kept when
                    // ignoreDateFields is set.
                    timeOfDayRange times = new timeOfDayRange(this.TimeFrom, this.TimeFromActive, this.TimeTo, this.TimeToActive);

                    exp.Append(colDef.buildWhereClause(
                        columnDefinition.columnNames._setupTimeOfDayRange,
                        "between", times));
                }

                // DEVICE NAME

                if (this.DeviceName.Length > 0)
                {
                    if (exp.Length > 0)
                    {
                        exp.Append(" AND ");
                    }

                    // The device name is an exact equality test on the name column.
                    exp.Append( colDef.buildWhereClause(columnDefinition.columnNames.name, "=", this.DeviceName));
                }

                // DIRECTION
                if (this.CallDir != origination.originationEnum.All)
                {
                    if (exp.Length > 0)
                    {
                        exp.Append(" AND ");
                    }

                    // Direction All adds no condition; any other value is wrapped in an
                    // origination object for the clause.
                    exp.Append(colDef.buildWhereClause(columnDefinition.columnNames.origination, "=", new origination(this.CallDir)));
                }

                // Restrictions on setupTime are dropped under ignoreDateFields, matching the date
                // bounds above. Other restrictions go through resolveNameAndBuildWhereClause, so a
                // restriction on a party-name column also matches that name's stored numbers.
                foreach (Restriction r in restrictions)
                {
                    if (r.Field == columnDefinition.columnNames.setupTime && ignoreDateFields)
                        continue;
                    if (exp.Length > 0)
                    {
                        exp.Append(" AND ");
                    }

                    exp.Append(resolveNameAndBuildWhereClause(colDef, dict, r.Field, r.Operation, r.Value));
                }

                return exp;

            }


            private string callsFromIncl;
            private string callsFromExcl;
            private string callsToIncl;
            private string callsToExcl;
            private DateTime dateFrom;
            private bool dateFromActive;
            private DateTime dateTo;
            private bool dateToActive;
            private TimeSpan timeFrom;
            private bool timeFromActive;
            private TimeSpan timeTo;
            private bool timeToActive;
            private string deviceName;
            private origination.originationEnum callDirection;
            /// <summary>
            /// Public so XmlSerializer can fill it. The copy constructor, Compare and Modified lock
            /// this list while reading it.
            /// </summary>
            public List<Restriction> restrictions;

            /// <summary>
            /// One free condition made of a column, an operator string and a value. It writes its
            /// own XML because the value's type depends on the column.
            /// </summary>
            public class Restriction : IXmlSerializable
            {
                /// <summary>
                /// Leaves the field at the enum's default value and the operation and value at
                /// null, and marks the restriction modified.
                /// </summary>
                public Restriction( )
                {
                    modified = true;
                }

                /// <summary>
                /// Copies the column, the operator and the value reference; the source must be
                /// non-null.
                /// </summary>
                public Restriction( Restriction restriction )
                {
                    this.field = restriction.field;
                    this.operation = restriction.operation;
                    this.value = restriction.value;
                    this.modified = true;
                }

                /// <summary>
                /// All three parts must match. The value is compared with Equals, so boxed values
                /// compare by content; both the argument and this side's value must be non-null.
                /// </summary>
                public bool Compare( Restriction restriction )
                {
                    bool eq = true;

                    eq = eq && (this.field == restriction.field);
                    eq = eq && (this.operation == restriction.operation);
                    eq = eq && (this.value.Equals(restriction.value));

                    return eq;
                }

                public columnDefinition.columnNames Field
                {
                    get
                    {
                        return this.field;
                    }
                    set
                    {
                        this.field = value;
                        this.modified = true;
                    }
                }

                public string Operation
                {
                    get
                    {
                        return this.operation;
                    }
                    set
                    {
                        this.operation = value;
                        this.modified = true;
                    }
                }

                public Object Value
                {
                    get
                    {
                        return this.value;
                    }
                    set
                    {
                        this.value = value;
                        this.modified = true;
                    }
                }

                [XmlIgnore]
                public bool Modified
                {
                    get
                    {
                        return this.modified;
                    }
                    set
                    {
                        this.modified = value;
                    }
                }

                #region IXmlSerializable Members

                /// <summary>
                /// Writes three child elements in the order Field, Operation, Value. The enum name
                /// is written for Field, and the value goes through
                /// columnDefinition.serializeFilterValue for that field so that ReadXml can rebuild
                /// it.
                /// </summary>
                public void WriteXml(XmlWriter writer)
                {
                    columnDefinition colDef = new columnDefinition();

                    // Field
                    writer.WriteStartElement("Field");
                    writer.WriteString(this.field.ToString());
                    writer.WriteEndElement();

                    // Operation
                    writer.WriteStartElement("Operation");
                    writer.WriteString(this.operation.ToString());
                    writer.WriteEndElement();

                    // Value
                    writer.WriteStartElement("Value");

                    writer.WriteString(colDef.serializeFilterValue(this.field, this.value));
                    writer.WriteEndElement();
                }

                /// <summary>
                /// Reads the layout written by WriteXml, in the same fixed order. Field is parsed
                /// first because deserializeFilterValue needs it to read Value; an unknown field
                /// name makes Enum.Parse throw. An empty element is consumed without reading any
                /// children, which leaves the defaults in place.
                /// </summary>
                public void ReadXml(XmlReader reader)
                {
                    columnDefinition colDef = new columnDefinition();

                    reader.MoveToContent();
                    // The empty flag must be read before ReadStartElement, which moves past the
                    // start tag; an empty element then has no end tag left to consume.
                    bool isEmptyNode = reader.IsEmptyElement;
                    reader.ReadStartElement();
                    if (isEmptyNode == false)
                    {
                        this.field = (columnDefinition.columnNames)Enum.Parse(typeof(columnDefinition.columnNames), reader.ReadElementString("Field"));
                        this.operation = reader.ReadElementString("Operation");
                        string _value = reader.ReadElementString("Value");
                        this.value = colDef.deserializeFilterValue(this.field, _value);
                        reader.ReadEndElement();
                    }
                    
                }

                /// <summary>
                /// No schema is supplied; serialisation relies on WriteXml and ReadXml alone.
                /// </summary>
                public System.Xml.Schema.XmlSchema GetSchema()
                {
                    return null;
                }   

                #endregion

                private bool modified;
                private columnDefinition.columnNames field;
                private string operation;
                private Object value;
            }

            /// <summary>
            /// Default instance that IsEmpty compares against.
            /// </summary>
            private static Expression empty = new Expression();
        }

        /// <summary>
        /// Lighter expression kind: one list of numbers or names checked on both sides of a call,
        /// an extension list, a comment, date and time bounds and a direction. It has no
        /// restrictions and no device name.
        /// </summary>
        public class SimpleExpression : ExpressionBase
        {

            public SimpleExpression() : this(null)
            {
            }

            /// <summary>
            /// Copies the source's fields or, without a source, uses the same defaults as
            /// Expression. Every field is a string, bool, value type or enum, so the copy shares
            /// nothing mutable with its source.
            /// </summary>
            public SimpleExpression(SimpleExpression expression) : base(expression)
            {

                if (expression != null)
                {
                    this.numbersOrNames = expression.numbersOrNames;
                    this.isExcludingNumbersOrNames = expression.isExcludingNumbersOrNames;
                    this.extensions = expression.extensions;
                    this.isExcludingExtensions = expression.isExcludingExtensions;
                    this.comment = expression.comment;
                    this.dateFrom = expression.dateFrom;
                    this.dateFromActive = expression.dateFromActive;
                    this.dateTo = expression.dateTo;
                    this.dateToActive = expression.dateToActive;
                    this.timeFrom = expression.timeFrom;
                    this.timeFromActive = expression.timeFromActive;
                    this.timeTo = expression.timeTo;
                    this.timeToActive = expression.timeToActive;
                    this.callDirection = expression.callDirection;
                }
                else
                {
                    // The dates default to the current moment but stay inactive, so the stored
                    // value affects neither Compare nor the WHERE text until its flag is set.
                    DateTime now = DateTime.Now;
                    this.numbersOrNames = "";
                    this.isExcludingNumbersOrNames = false;
                    this.extensions = "";
                    this.isExcludingExtensions = false;
                    this.comment = "";
                    this.dateFrom = now;
                    this.dateFromActive = false;
                    this.dateTo = now;
                    this.dateToActive = false;
                    this.timeFrom = new TimeSpan(0, 0, 0);
                    this.timeFromActive = false;
                    this.timeTo = new TimeSpan(23, 59, 59);
                    this.timeToActive = false;
                    this.callDirection = origination.originationEnum.All;
                }
                base.Modified = true;
            }

            /// <summary>
            /// Same scheme as Expression.Compare: name first, then type, then every field, with
            /// dates and times counted only when active. No locking is involved because there is no
            /// list.
            /// </summary>
            public override bool Compare(ExpressionBase expressionBase)
            {
                bool eq = base.Compare(expressionBase);

                if (eq)
                {
                    SimpleExpression expression = expressionBase as SimpleExpression;

                    if (expression == null)
                    {
                        eq = false;
                    }
                    else
                    {
                        eq = (this.numbersOrNames == expression.numbersOrNames);
                        eq &= (this.isExcludingNumbersOrNames == expression.isExcludingNumbersOrNames);
                        eq &= (this.extensions == expression.extensions);
                        eq &= (this.isExcludingExtensions == expression.isExcludingExtensions);
                        eq &= (this.comment == expression.comment);
                        eq &= (this.dateFromActive == expression.dateFromActive && (this.dateFrom == expression.dateFrom || expression.dateFromActive == false));
                        eq &= (this.dateToActive == expression.dateToActive && (this.dateTo == expression.dateTo || expression.dateToActive == false));
                        eq &= (this.timeFromActive == expression.timeFromActive && (this.timeFrom == expression.timeFrom || expression.timeFromActive == false));
                        eq &= (this.timeToActive == expression.timeToActive && (this.timeTo == expression.timeTo || expression.timeToActive == false));
                        eq &= (this.callDirection == expression.callDirection);
                    }
                }

                return eq;
            }

            /// <summary>
            /// True when equal to a default SimpleExpression, default name included.
            /// </summary>
            [XmlIgnore]
            public override bool IsEmpty
            {
                get
                {
                    return Compare(empty);
                }
            }

            public string NumbersOrNames
            {
                get
                {
                    return this.numbersOrNames;
                }
                set
                {
                    this.numbersOrNames = value;
                    base.Modified = true;
                }
            }

            public bool IsExcludingNumbersOrNames
            {
                get
                {
                    return this.isExcludingNumbersOrNames;
                }
                set
                {
                    this.isExcludingNumbersOrNames = value;
                    base.Modified = true;
                }
            }

            public string Extensions
            {
                get
                {
                    return this.extensions;
                }
                set
                {
                    this.extensions = value;
                    base.Modified = true;
                }
            }

            public bool IsExcludingExtensions
            {
                get
                {
                    return this.isExcludingExtensions;
                }
                set
                {
                    this.isExcludingExtensions = value;
                    base.Modified = true;
                }
            }

            public string Comment
            {
                get
                {
                    return this.comment;
                }
                set
                {
                    this.comment = value;
                    base.Modified = true;
                }
            }


            public DateTime DateFrom
            {
                get
                {
                    return this.dateFrom;
                }
                set
                {
                    this.dateFrom = value;
                    base.Modified = true;
                }
            }

            public bool DateFromActive
            {
                get
                {
                    return this.dateFromActive;
                }
                set
                {
                    this.dateFromActive = value;
                    base.Modified = true;
                }
            }

            public DateTime DateTo
            {
                get
                {
                    return this.dateTo;
                }
                set
                {
                    this.dateTo = value;
                    base.Modified = true;
                }
            }

            public bool DateToActive
            {
                get
                {
                    return this.dateToActive;
                }
                set
                {
                    this.dateToActive = value;
                    base.Modified = true;
                }
            }


            [XmlIgnore]
            public TimeSpan TimeFrom
            {
                get
                {
                    return this.timeFrom;
                }
                set
                {
                    this.timeFrom = value;
                    base.Modified = true;
                }
            }

            [XmlElement(ElementName = "TimeFrom", DataType = "duration")]
            public string TimeFromString
            {
                get
                {
                    return XmlConvert.ToString(timeFrom);
                }
                set
                {
                    timeFrom = XmlConvert.ToTimeSpan(value);
                }
            }


            public bool TimeFromActive
            {
                get
                {
                    return this.timeFromActive;
                }
                set
                {
                    this.timeFromActive = value;
                    base.Modified = true;
                }
            }

            [XmlIgnore]
            public TimeSpan TimeTo
            {
                get
                {
                    return this.timeTo;
                }
                set
                {
                    this.timeTo = value;
                    base.Modified = true;
                }
            }

            [XmlElement(ElementName = "TimeTo", DataType="duration")]
            public string TimeToString
            {
                get
                {
                    return XmlConvert.ToString(timeTo);

                }
                set
                {
                    timeTo = XmlConvert.ToTimeSpan(value);
                }
            }

            public bool TimeToActive
            {
                get
                {
                    return this.timeToActive;
                }
                set
                {
                    this.timeToActive = value;
                    base.Modified = true;
                }
            }


            public origination.originationEnum CallDir
            {
                get
                {
                    return this.callDirection;
                }
                set
                {
                    this.callDirection = value;
                    base.Modified = true;
                }
            }


            /// <summary>
            /// Builds the AND chain in order: numbers or names, extensions, comment, date bounds,
            /// time-of-day window and direction, each connector added only after an existing
            /// condition.
            /// </summary>
            public override StringBuilder getWhereClause(columnDefinition colDef, userDictionary dict, bool ignoreDateFields,
                                                            ICollection<columnDefinition.columnNames> extensionFields)
            {
                StringBuilder exp = new StringBuilder();
                #region Name Or Number

                // Entries are tested on both calling and called columns. Including ORs the tests,
                // so a call matches if either party fits; excluding ANDs != tests, so neither
                // party may fit.
                if ((this.NumbersOrNames.Length > 0))
                {
                    getNumberOrNameWhereClause(colDef, dict, exp, IsExcludingNumbersOrNames, this.NumbersOrNames,
                        new columnDefinition.columnNames[] { columnDefinition.columnNames.callingParty, 
                                    columnDefinition.columnNames.calledParty},
                        new columnDefinition.columnNames[] { columnDefinition.columnNames.callingPartyName, 
                                    columnDefinition.columnNames.calledPartyName});
                }

                // Extensions are matched only when the caller passes at least one extension
                // column. They are tested as plain values, with no name columns and so no
                // phonebook lookup.
                if ((extensionFields != null) && (this.Extensions.Length > 0) && (extensionFields.Count > 0))
                {
                    getNumberOrNameWhereClause(colDef, dict, exp, IsExcludingExtensions, this.Extensions, extensionFields, null);
                }
            
                #endregion

                // COMMENT
                if (this.Comment.Length > 0)
                {
                    if (exp.Length > 0)
                    {
                        exp.Append(" AND ");
                    }


                    // The comment is tested with "=" on the comment column.
                    exp.Append(colDef.buildWhereClause(columnDefinition.columnNames.comment, "=", this.Comment));
                }

                // Same inclusive setupTime bounds as in Expression, skipped under
                // ignoreDateFields.
                if (ignoreDateFields == false)
                {
                    if (this.DateFromActive)
                    {
                        if (exp.Length > 0)
                        {
                            exp.Append(" AND ");
                        }

                        exp.Append(colDef.buildWhereClause(columnDefinition.columnNames.setupTime, ">=",
                                    this.DateFrom));
                    }
                    if (this.DateToActive)
                    {

                        if (exp.Length > 0)
                        {
                            exp.Append(" AND ");
                        }

                        exp.Append(colDef.buildWhereClause(columnDefinition.columnNames.setupTime, "<=",
                                    this.DateTo));
                    }
                }

                // TIMES Between

                if (this.TimeFromActive == true || this.TimeToActive == true)
                {
                    if (exp.Length > 0)
                    {
                        exp.Append(" AND ");
                    }


                    // The time window is kept even when dates are ignored, as in Expression.
                    timeOfDayRange times = new timeOfDayRange(this.TimeFrom, this.TimeFromActive, this.TimeTo, this.TimeToActive);
                    exp.Append(colDef.buildWhereClause(
                        columnDefinition.columnNames._setupTimeOfDayRange,
                        "between", times));
                }


                if (this.CallDir != origination.originationEnum.All)
                {
                    if (exp.Length > 0)
                    {
                        exp.Append(" AND ");
                    }

                    // Direction All adds no condition, as in Expression.
                    exp.Append(colDef.buildWhereClause(columnDefinition.columnNames.origination, "=", new origination(this.CallDir)));
                }

                return exp;

            }

            private string numbersOrNames;
            private bool isExcludingNumbersOrNames;
            /// <summary>
            /// Comma-separated like numbersOrNames; matched against the extension columns passed to
            /// getWhereClause.
            /// </summary>
            private string extensions;
            private bool isExcludingExtensions;
            private string comment;
            private DateTime dateFrom;
            private bool dateFromActive;
            private DateTime dateTo;
            private bool dateToActive;
            private TimeSpan timeFrom;
            private bool timeFromActive;
            private TimeSpan timeTo;
            private bool timeToActive;
            private origination.originationEnum callDirection;

            /// <summary>
            /// Default instance that IsEmpty compares against.
            /// </summary>
            private static SimpleExpression empty = new SimpleExpression();
        }


    }

}
