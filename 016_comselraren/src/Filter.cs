/*
 * Holds a named, colored record filter made of an ordered list of expressions, each either a
 * detailed Expression (include and exclude lists for the calling and called side, date and
 * time-of-day bounds, device, direction and free-form restrictions) or a SimpleExpression (one
 * number-or-name list, an extension list, a comment and the same bounds). Filter.GetWhereClause
 * asks each expression for its AND-joined condition text and joins the non-empty ones with OR.
 * ColumnDefinition builds every single-column test, and UserDictionary widens name tests with the
 * numbers stored for that name. The same data moves to and from DisplayFilterModel, is deep-copied
 * through Copy and the copy constructors, and goes to XML through string-valued shadow properties
 * for color and durations. Setters raise modified flags; reading Modified ORs the flags of the
 * whole tree, and setting it pushes the value down.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using NeoTabControlLibrary;
using NeoTabControlLibrary.CommonObjects;
using com.selraren.ServiceAPI;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// The filter's condition is the OR of its expressions' conditions; name, color and the
    /// optional period sit beside the list and only the period reaches callers, through GetPeriod.
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// Empty after Clear; Compare treats an empty name on either side as matching any name.
        /// </summary>
        private string name;
        /// <summary>
        /// Color.Empty after Clear; like name, an empty color is a wildcard in Compare, and color
        /// is left out of GetHashCode for that reason.
        /// </summary>
        private Color color;
        /// <summary>
        /// XmlSerializer writes one element per entry, named Expression or SimpleExpression by the
        /// entry's runtime type, so the list reads back as the two concrete subclasses. Order
        /// matters, because Compare pairs entries by index.
        /// </summary>
        [XmlArrayItem("Expression", typeof(Expression))]
        [XmlArrayItem("SimpleExpression", typeof(SimpleExpression))]
        public List<ExpressionBase> expressions;
        /// <summary>
        /// When false, selectPeriod is ignored by Compare and GetHashCode, and GetPeriod returns
        /// TimeSpan.MinValue instead of it.
        /// </summary>
        private bool periodActive;
        /// <summary>
        /// Kept while periodActive is false, so switching the period back on restores the earlier
        /// value.
        /// </summary>
        private TimeSpan selectPeriod;
        /// <summary>
        /// Only the filter's own dirty flag; the Modified property also consults every expression.
        /// </summary>
        private bool modified;

        /// <summary>
        /// A single shared instance built by the parameterless constructor, so it starts in Clear's
        /// state with modified set; it is kept out of XML.
        /// </summary>
        [XmlIgnore]
        public static Filter Empty { get; } = new Filter();

        /// <summary>
        /// Starts from Clear, which sets every field and creates the expression list.
        /// </summary>
        public Filter()
        {
            Clear();
        }

        /// <summary>
        /// A null argument reaches Copy, which falls back to Clear, so the result matches a new
        /// empty filter.
        /// </summary>
        public Filter(Filter filter)
        {
            Copy(filter);
        }

        public Filter(DisplayFilterModel model)
        {
            // A null model gives the same state as the parameterless constructor.
            if (model == null)
            {
                Clear();
            }
            else
            {
                // The public setters are used here, so the new filter reports Modified as true.
                Name = model.Name;
                Color = model.Color;
                PeriodActive = model.PeriodActive;
                SelectPeriod = model.SelectPeriod;

                // Created before the loop so a model without expressions still leaves a non-null
                // list, which Compare, GetHashCode and GetWhereClause read without a null check.
                expressions = new List<ExpressionBase>();

                foreach (var expressionBaseModel in model.Expressions)
                {
                    ExpressionBase expressionBase = null;
                    // The Expression part is tested first, so a model carrying both parts becomes
                    // an Expression and its SimpleExpression part is ignored.
                    if (expressionBaseModel.Expression != null)
                    {
                        // The initializer runs after the parameterless Expression constructor has
                        // set defaults and an empty restrictions list, so each listed property
                        // replaces a default and the expression stays flagged modified.
                        var expression = new Expression
                        {
                            Name = expressionBaseModel.Name,
                            CallsFromIncl = expressionBaseModel.Expression.CallsFromIncl,
                            CallsFromExcl = expressionBaseModel.Expression.CallsFromExcl,
                            CallsToIncl = expressionBaseModel.Expression.CallsToIncl,
                            CallsToExcl = expressionBaseModel.Expression.CallsToExcl,
                            DateFrom = expressionBaseModel.Expression.DateFrom,
                            DateFromActive = expressionBaseModel.Expression.DateFromActive,
                            DateTo = expressionBaseModel.Expression.DateTo,
                            DateToActive = expressionBaseModel.Expression.DateToActive,
                            TimeFrom = expressionBaseModel.Expression.TimeFrom,
                            TimeFromActive = expressionBaseModel.Expression.TimeFromActive,
                            TimeTo = expressionBaseModel.Expression.TimeTo,
                            TimeToActive = expressionBaseModel.Expression.TimeToActive,
                            DeviceName = expressionBaseModel.Expression.DeviceName,
                            CallDir = expressionBaseModel.Expression.CallDir
                        };

                        // Each restriction model becomes a new Restriction; its setters mark the
                        // restriction modified.
                        foreach (var restrictionModel in expressionBaseModel.Expression.Restrictions)
                        {
                            expression.restrictions.Add(new Expression.Restriction
                            {
                                Field = restrictionModel.Field,
                                Operation = restrictionModel.Operation,
                                Value = restrictionModel.Value
                            });
                        }

                        expressionBase = expression;
                    }
                    else if (expressionBaseModel.SimpleExpression != null)
                    {
                        expressionBase = new SimpleExpression
                        {
                            Name = expressionBaseModel.Name,
                            NumbersOrNames = expressionBaseModel.SimpleExpression.NumbersOrNames,
                            IsExcludingNumbersOrNames = expressionBaseModel.SimpleExpression.IsExcludingNumbersOrNames,
                            Extensions = expressionBaseModel.SimpleExpression.Extensions,
                            IsExcludingExtensions = expressionBaseModel.SimpleExpression.IsExcludingExtensions,
                            Comment = expressionBaseModel.SimpleExpression.Comment,
                            DateFrom = expressionBaseModel.SimpleExpression.DateFrom,
                            DateFromActive = expressionBaseModel.SimpleExpression.DateFromActive,
                            DateTo = expressionBaseModel.SimpleExpression.DateTo,
                            DateToActive = expressionBaseModel.SimpleExpression.DateToActive,
                            TimeFrom = expressionBaseModel.SimpleExpression.TimeFrom,
                            TimeFromActive = expressionBaseModel.SimpleExpression.TimeFromActive,
                            TimeTo = expressionBaseModel.SimpleExpression.TimeTo,
                            TimeToActive = expressionBaseModel.SimpleExpression.TimeToActive,
                            CallDir = expressionBaseModel.SimpleExpression.CallDir
                        };
                    }

                    // Null means the model carried neither part; such entries are dropped, so the
                    // filter can hold fewer expressions than the model.
                    if (expressionBase != null)
                    {
                        expressions.Add(expressionBase);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fresh DisplayFilterModel on every read, so changing the returned model does not
        /// change this filter; modified flags are not carried over.
        /// </summary>
        public DisplayFilterModel Model
        {
            get
            {
                var model = new DisplayFilterModel
                {
                    Name = Name,
                    Color = Color,
                    PeriodActive = PeriodActive,
                    SelectPeriod = SelectPeriod
                };

                foreach (var expressionBase in expressions)
                {
                    var expressionBaseModel = new ExpressionBaseModel
                    {
                        Name = expressionBase.Name,
                    };

                    // SimpleExpression is tested first; an entry of any other ExpressionBase type
                    // is still added, holding only its Name.
                    if (expressionBase is SimpleExpression simpleExpression)
                    {
                        expressionBaseModel.SimpleExpression = new SimpleExpressionModel
                        {
                            NumbersOrNames = simpleExpression.NumbersOrNames,
                            IsExcludingNumbersOrNames = simpleExpression.IsExcludingNumbersOrNames,
                            Extensions = simpleExpression.Extensions,
                            IsExcludingExtensions = simpleExpression.IsExcludingExtensions,
                            Comment = simpleExpression.Comment,
                            DateFrom = simpleExpression.DateFrom,
                            DateFromActive = simpleExpression.DateFromActive,
                            DateTo = simpleExpression.DateTo,
                            DateToActive = simpleExpression.DateToActive,
                            TimeFrom = simpleExpression.TimeFrom,
                            TimeFromActive = simpleExpression.TimeFromActive,
                            TimeTo = simpleExpression.TimeTo,
                            TimeToActive = simpleExpression.TimeToActive,
                            CallDir = simpleExpression.CallDir
                        };
                    }
                    else if (expressionBase is Expression expression)
                    {
                        // The Restrictions collection of the new model is filled right after, one
                        // RestrictionModel per restriction in list order.
                        expressionBaseModel.Expression = new ExpressionModel
                        {
                            CallsFromIncl = expression.CallsFromIncl,
                            CallsFromExcl = expression.CallsFromExcl,
                            CallsToIncl = expression.CallsToIncl,
                            CallsToExcl = expression.CallsToExcl,
                            DateFrom = expression.DateFrom,
                            DateFromActive = expression.DateFromActive,
                            DateTo = expression.DateTo,
                            DateToActive = expression.DateToActive,
                            TimeFrom = expression.TimeFrom,
                            TimeFromActive = expression.TimeFromActive,
                            TimeTo = expression.TimeTo,
                            TimeToActive = expression.TimeToActive,
                            DeviceName = expression.DeviceName,
                            CallDir = expression.CallDir
                        };

                        foreach (var restriction in expression.restrictions)
                        {
                            expressionBaseModel.Expression.Restrictions.Add(new ExpressionModel.RestrictionModel
                            {
                                Field = restriction.Field,
                                Operation = restriction.Operation,
                                Value = restriction.Value
                            });
                        }
                    }

                    model.Expressions.Add(expressionBaseModel);
                }

                return model;
            }
        }

        /// <summary>
        /// Replaces this filter's state with a deep copy: each expression is rebuilt through its
        /// copy constructor, and the scalar fields, modified included, are assigned directly
        /// without the setters. A null source clears instead. An existing list object is reused, so
        /// any reference to it held elsewhere sees the new contents.
        /// </summary>
        public void Copy(Filter filter)
        {
            if (filter == null)
            {
                Clear();
                return;
            }
            // The list is still null when Copy runs from the copy constructor, because no field
            // has been set yet.
            if (expressions == null)
            {
                expressions = new List<ExpressionBase>();
            }
            else
            {
                // Emptying before the loop makes Copy a replacement rather than an append.
                expressions.Clear();
            }
            foreach (ExpressionBase expressionBase in filter.expressions)
            {
                // Entries are rebuilt by concrete type; an entry that is neither Expression nor
                // SimpleExpression is not copied.
                if (expressionBase is Expression)
                {
                    expressions.Add(new Expression(expressionBase as Expression));
                }
                else if (expressionBase is SimpleExpression)
                {
                    expressions.Add(new SimpleExpression(expressionBase as SimpleExpression));
                }
            }

            name = filter.name;
            color = filter.color;
            periodActive = filter.periodActive;
            selectPeriod = filter.selectPeriod;
            // Assigned after the loop, so the filter-level flag matches the source even though the
            // rebuilt expressions start flagged modified and will make the Modified getter return
            // true.
            modified = filter.modified;
        }

        /// <summary>
        /// Equality is Compare's: a null or non-Filter argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool ret = false;
            Filter f = obj as Filter;
            if (f != null)
            {
                ret = this.Compare(f);
            }
            return ret;
        }

        /// <summary>
        /// Hashes only what Compare always checks: periodActive, selectPeriod when active, and the
        /// expression count. Name and color are left out because empty values act as wildcards.
        /// Example: inactive period and two expressions give ((17*23+0)*23+0)*23+2 = 206841.
        /// </summary>
        public override int GetHashCode()
        {
            return unchecked(((17 * 23 +
                periodActive.GetHashCode()) * 23 +
                (periodActive ? selectPeriod.GetHashCode() : 0)) * 23 +
                expressions.Count);
        }

        /// <summary>
        /// Returns false for null. Otherwise name and color match if either side is empty or both
        /// are equal, the period flags must match and, when active, the periods too, and the
        /// expression lists must have the same length and match pairwise. Example: names "" and
        /// "Night" pass, "Day" and "Night" fail.
        /// </summary>
        public bool Compare(Filter filter)
        {
            bool ret;

            if (filter == null)
            {
                ret = false;
            }
            else
            {
                ret = ((string.IsNullOrEmpty(name) || string.IsNullOrEmpty(filter.name) ||
                        name == filter.name) &&
                       (color == Color.Empty || filter.color == Color.Empty ||
                        color == filter.color) &&
                       periodActive == filter.periodActive &&
                       (!periodActive || selectPeriod == filter.selectPeriod) &&
                       expressions.Count == filter.expressions.Count);

                if (ret)
                {
                    // Pairs by position, so the same expressions in another order compare unequal;
                    // each pair uses the left entry's virtual Compare, which also checks the right
                    // entry's type.
                    for (int i = 0; i < expressions.Count; i++)
                    {
                        if (!expressions[i].Compare(filter.expressions[i]))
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
        /// Resets to an unnamed, colorless filter with no period and a new empty list, detaching
        /// any list reference held elsewhere; modified stays true so the reset counts as a change.
        /// </summary>
        public void Clear()
        {
            name = string.Empty;
            color = System.Drawing.Color.Empty;
            expressions = new List<ExpressionBase>();
            periodActive = false;
            selectPeriod = TimeSpan.FromTicks(0);
            modified = true;
        }

        /// <summary>
        /// Same as the overload below with ignoreDateFields false, so absolute date bounds are
        /// kept.
        /// </summary>
        public string GetWhereClause(ColumnDefinition colDef, UserDictionary dict,
            ICollection<ColumnDefinition.ColumnNames> extensionFields, UserInfo userInfo)
        {
            return GetWhereClause(colDef, dict, false, extensionFields, userInfo);
        }

        /// <summary>
        /// Joins the non-empty expression conditions with OR; ignoreDateFields and extensionFields
        /// are passed through to each expression unchanged.
        /// </summary>
        public string GetWhereClause(ColumnDefinition colDef, UserDictionary dict,
            bool ignoreDateFields,
            ICollection<ColumnDefinition.ColumnNames> extensionFields, UserInfo userInfo)
        {
            StringBuilder segment;
            StringBuilder whereClause = new StringBuilder();
            foreach (ExpressionBase expressionBase in expressions)
            {
                segment = expressionBase.GetWhereClause(colDef, dict, ignoreDateFields, extensionFields, userInfo);
                // An expression with no conditions is skipped, so it adds neither empty
                // parentheses nor a dangling OR.
                if (segment.Length > 0)
                {
                    if (whereClause.Length > 0)
                    {
                        whereClause.Append(" OR ");
                    }
                    // Parentheses keep each expression's ANDs together against the ORs between
                    // expressions; segments "a AND b" and "c" give "(a AND b) OR (c)".
                    whereClause.Append("(");
                    whereClause.Append(segment);
                    whereClause.Append(")");
                }
            }
            // Returns an empty string when no expression contributed a condition.
            return whereClause.ToString();
        }

        /// <summary>
        /// TimeSpan.MinValue is the no-period marker, so callers have to test for it before using
        /// the result as a duration.
        /// </summary>
        public TimeSpan GetPeriod()
        {
            if (!PeriodActive)
            {
                return TimeSpan.MinValue;
            }
            return selectPeriod;
        }

        /// <summary>
        /// Serialized as a plain element by XmlSerializer; the setter marks the filter modified.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; modified = true; }
        }

        /// <summary>
        /// Kept out of XML; ColorHtml carries the value instead.
        /// </summary>
        [XmlIgnore]
        public Color Color
        {
            get { return color; }
            set { color = value; modified = true; }
        }

        /// <summary>
        /// Serialized form of color, under the element name Color. ColorTranslator writes known
        /// colors by name and others as #RRGGBB, so RGB 255,128,0 becomes "#FF8000". The setter
        /// writes the field directly, so loading from XML does not set modified.
        /// </summary>
        [XmlElement("Color")]
        public string ColorHtml
        {
            get { return ColorTranslator.ToHtml(color); }
            set { color = ColorTranslator.FromHtml(value); }
        }

        /// <summary>
        /// Serialized directly; the setter marks the filter modified.
        /// </summary>
        public bool PeriodActive
        {
            get { return periodActive; }
            set { periodActive = value; modified = true; }
        }

        /// <summary>
        /// Kept out of XML because SelectPeriodString stores the period as a duration string.
        /// </summary>
        [XmlIgnore]
        public TimeSpan SelectPeriod
        {
            get { return selectPeriod; }
            set { selectPeriod = value; modified = true; }
        }

        /// <summary>
        /// The getter is true if the filter's own flag or any expression's flag is set, and an
        /// Expression's flag also covers its restrictions. The setter writes the same value through
        /// the whole tree, so clearing it resets every level at once.
        /// </summary>
        [XmlIgnore]
        public bool Modified
        {
            get
            {
                bool ret = modified;

                if (!ret)
                {
                    foreach (var expressionBase in expressions)
                    {
                        // Stops at the first modified expression; later ones are not read.
                        if (expressionBase.Modified) ret = true;
                        if (ret) break;
                    }
                }

                return ret;
            }

            set
            {
                modified = value;
                foreach (var expressionBase in expressions)
                {
                    expressionBase.Modified = value;
                }
            }
        }

        /// <summary>
        /// XML duration text for selectPeriod, e.g. 1 day and 2 hours is written as "P1DT2H".
        /// Loading goes straight to the field and does not set modified.
        /// </summary>
        [XmlElement(ElementName = "SelectPeriod", DataType = "duration")]
        public string SelectPeriodString
        {
            get { return System.Xml.XmlConvert.ToString(selectPeriod); }
            set { selectPeriod = System.Xml.XmlConvert.ToTimeSpan(value); }
        }

        /// <summary>
        /// Shared part of both expression kinds: a name, a modified flag, and helpers that turn a
        /// comma-separated number-or-name list into a parenthesized group of column tests, widening
        /// name tests with phonebook numbers.
        /// </summary>
        public abstract class ExpressionBase
        {
            /// <summary>
            /// Set to "Expression" for a new instance; base Compare checks only this field.
            /// </summary>
            private string name;
            private bool modified;

            /// <summary>
            /// Chains with null so a fresh expression gets the default name and a set modified
            /// flag.
            /// </summary>
            public ExpressionBase() : this(null) { }

            /// <summary>
            /// Copies the name from the source when there is one; modified is always set, whatever
            /// the source's flag.
            /// </summary>
            public ExpressionBase(ExpressionBase expression)
            {
                name = (expression != null) ? expression.name : "Expression";
                modified = true;
            }

            /// <summary>
            /// Matches on name only, for a non-null argument; both subclasses call this first and
            /// then compare their own fields.
            /// </summary>
            public virtual bool Compare(ExpressionBase expression)
            {
                return expression != null &&
                       name == expression.name;
            }

            public string Name
            {
                get { return name; }
                set { name = value; modified = true; }
            }

            /// <summary>
            /// Both subclasses answer by comparing against a default-built instance of their own
            /// type.
            /// </summary>
            [XmlIgnore]
            public abstract bool IsEmpty { get; }

            [XmlIgnore]
            public virtual bool Modified
            {
                get { return modified; }
                set { modified = value; }
            }

            /// <summary>
            /// In both subclasses, returns a new builder holding this expression's conditions
            /// joined with AND, or an empty builder when nothing is set; ignoreDateFields drops the
            /// absolute date bounds.
            /// </summary>
            public abstract StringBuilder GetWhereClause(ColumnDefinition colDef, UserDictionary dict,
                bool ignoreDateFields,
                ICollection<ColumnDefinition.ColumnNames> extensionFields, UserInfo userInfo);

            /// <summary>
            /// Looks up the numbers stored for name and builds one test per number on numberField,
            /// each with its joiner in front so the result can be appended straight after an
            /// existing test. The exact operation "=" joins with OR, meaning any number matches;
            /// any other operation joins with AND, so "!=" excludes them all. Example: numbers 100
            /// and 200 with "=" give " OR t(100) OR t(200)"; no numbers give an empty string.
            /// </summary>
            protected string ResolvePhonebookNumbers(ColumnDefinition colDef, UserDictionary dict,
                string name, string operation,
                ColumnDefinition.ColumnNames numberField)
            {
                string[] numbersList = dict.GetNumbers(name);
                string segment = "";
                if (numbersList.Length > 0)
                {
                    foreach (string number in numbersList)
                    {
                        // Ordinal string comparison, so only the literal "=" counts as a positive
                        // match.
                        if (operation.CompareTo("=") == 0)
                        {
                            segment =
                                segment + " OR " + colDef.BuildWhereClause(numberField, operation, number);
                        }
                        else
                        {
                            segment = segment + " AND " + colDef.BuildWhereClause(numberField, operation,
                                          number);
                        }
                    }
                }

                return segment;
            }

            /// <summary>
            /// Builds the test on columnName and, for the four party-name columns, appends the
            /// phonebook alternatives on the paired number column inside one pair of parentheses.
            /// Example: callingPartyName "=" Bob with stored numbers 100 and 200 gives "(name test
            /// OR callingParty test for 100 OR callingParty test for 200)". Any other column
            /// returns only the plain test.
            /// </summary>
            protected string ResolveNameAndBuildWhereClause(ColumnDefinition colDef,
                UserDictionary dict,
                ColumnDefinition.ColumnNames columnName, string operation, object value)
            {
                string segment = colDef.BuildWhereClause(columnName,
                    operation, value);

                ColumnDefinition.ColumnNames numberField;
                switch (columnName)
                {
                    case ColumnDefinition.ColumnNames.callingPartyName:
                        numberField = ColumnDefinition.ColumnNames.callingParty;
                        break;
                    case ColumnDefinition.ColumnNames.calledPartyName:
                        numberField = ColumnDefinition.ColumnNames.calledParty;
                        break;
                    case ColumnDefinition.ColumnNames.redirectPartyName:
                        numberField = ColumnDefinition.ColumnNames.redirectParty;
                        break;
                    case ColumnDefinition.ColumnNames.connectedPartyName:
                        numberField = ColumnDefinition.ColumnNames.connectedParty;
                        break;
                    default:
                        // _max serves as the sentinel for a column without a paired number column;
                        // no phonebook lookup follows.
                        numberField = ColumnDefinition.ColumnNames._max;
                        break;
                }

                if (numberField != ColumnDefinition.ColumnNames._max)
                {
                    // value is cast to string for the lookup, so this branch expects a string
                    // value for the name columns.
                    segment = "(" + segment + ResolvePhonebookNumbers(colDef, dict, (string)value,
                                  operation, numberField) + ")";
                }

                return segment;
            }

            /// <summary>
            /// Splits on commas, trims each piece and drops empty ones; "100, ,200," gives 100 and
            /// 200, and an all-comma string gives an empty list.
            /// </summary>
            protected ICollection<string> SplitNumberList(string numberListString)
            {
                List<string> ret = new List<string>();

                string[] numbers = numberListString.Split(',');

                foreach (string numberOrName in numbers)
                {
                    string trimmed = numberOrName.Trim();
                    if (!string.IsNullOrEmpty(trimmed))
                    {
                        ret.Add(trimmed);
                    }
                }

                return ret;
            }

            /// <summary>
            /// Appends one parenthesized group to exp, joined to existing content with AND, in
            /// which every entry of numbersOrNames is tested against every number field and every
            /// name field. Including uses "=" joined with OR; excluding uses "!=" joined with AND.
            /// Example: entries 100 and Bob, number field callingParty, name field
            /// callingPartyName, including: "(cp=100 OR name(100) OR cp=Bob OR name(Bob))".
            /// </summary>
            protected void GetNumberOrNameWhereClause(ColumnDefinition colDef, UserDictionary dict, StringBuilder exp, bool isExcludingNumbersOrNames,
                string numbersOrNames, ICollection<ColumnDefinition.ColumnNames> numberFields, ICollection<ColumnDefinition.ColumnNames> nameFields,
                UserInfo userInfo)
            {
                ICollection<string> numberOrNameList = SplitNumberList(numbersOrNames);
                // A list with no usable entries appends nothing, not even the AND.
                if (numberOrNameList.Count > 0)
                {
                    if (exp.Length > 0)
                    {
                        exp.Append(" AND ");
                    }
                    exp.Append("(");
                    // Shared across all entries and fields, so the joiner goes between every pair
                    // of tests in the group, not only within one entry.
                    bool isFirst = true;
                    // Including means a match on any column for any entry passes; excluding means
                    // every column has to differ from every entry.
                    string logicalOperator = isExcludingNumbersOrNames ? "AND" : "OR";
                    string operation = isExcludingNumbersOrNames ? "!=" : "=";
                    foreach (string numberOrName in numberOrNameList)
                    {
                        // Macros are resolved per entry before any test is built, and the result
                        // is cast to string.
                        string number = (string)MacroProcessor.ResolveMacros(numberOrName, userInfo);

                        // Either field list can be null; SimpleExpression passes null name fields
                        // for extensions.
                        if (numberFields != null)
                        {
                            foreach (ColumnDefinition.ColumnNames field in numberFields)
                            {
                                if (!isFirst)
                                {
                                    exp.Append(" " + logicalOperator + " ");
                                }
                                else
                                {
                                    isFirst = false;
                                }

                                exp.Append(colDef.BuildWhereClause(field, operation, number));
                            }
                        }

                        if (nameFields != null)
                        {
                            foreach (ColumnDefinition.ColumnNames field in nameFields)
                            {
                                if (!isFirst)
                                {
                                    exp.Append(" " + logicalOperator + " ");
                                }
                                else
                                {
                                    isFirst = false;
                                }

                                // Name columns go through ResolveNameAndBuildWhereClause, so a
                                // name also matches the numbers stored for it, with the joiner
                                // following the same include or exclude rule.
                                exp.Append(ResolveNameAndBuildWhereClause(colDef, dict, field,
                                    operation, number));
                            }
                        }
                    }
                    exp.Append(")");
                }
            }
        }

        /// <summary>
        /// Detailed expression: separate include and exclude lists for the calling and called
        /// party, absolute date bounds, a time-of-day window, a device name, a call direction and
        /// free-form restrictions. Every part that is set is ANDed into GetWhereClause.
        /// </summary>
        public class Expression : ExpressionBase
        {
            /// <summary>
            /// Comma-separated numbers or names; an empty or blank string adds no condition.
            /// </summary>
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
            /// <summary>
            /// Direction.All means no direction condition is added.
            /// </summary>
            private CallOrigination.Direction callDirection;
            /// <summary>
            /// The copy constructor, Compare and Modified lock this list object while reading it.
            /// </summary>
            public List<Restriction> restrictions;
            /// <summary>
            /// Default-built reference for IsEmpty; its dates come from type initialization but are
            /// never compared, because its date flags are false.
            /// </summary>
            private static readonly Expression empty = new Expression();

            /// <summary>
            /// Chains with null to get the default field values.
            /// </summary>
            public Expression() : this(null) { }

            /// <summary>
            /// With a source, copies every field and builds a new Restriction for each source
            /// restriction, so the lists are not shared; without one, sets the defaults below.
            /// </summary>
            public Expression(Expression expression) : base(expression)
            {
                restrictions = new List<Restriction>();

                if (expression != null)
                {
                    callsFromIncl = expression.callsFromIncl;
                    callsFromExcl = expression.callsFromExcl;
                    callsToIncl = expression.callsToIncl;
                    callsToExcl = expression.callsToExcl;
                    dateFrom = expression.dateFrom;
                    dateFromActive = expression.dateFromActive;
                    dateTo = expression.dateTo;
                    dateToActive = expression.dateToActive;
                    timeFrom = expression.timeFrom;
                    timeFromActive = expression.timeFromActive;
                    timeTo = expression.timeTo;
                    timeToActive = expression.timeToActive;
                    deviceName = expression.deviceName;
                    callDirection = expression.callDirection;

                    // The source list is locked while it is read.
                    lock (expression.restrictions)
                    {
                        foreach (Expression.Restriction s in expression.restrictions)
                        {
                            restrictions.Add(new Restriction(s));
                        }
                    }
                }
                else
                {
                    // Dates default to the current moment but stay inactive; the time window
                    // defaults to 00:00:00 through 23:59:59, also inactive.
                    System.DateTime n = System.DateTime.Now;
                    callsFromIncl = "";
                    callsFromExcl = "";
                    callsToIncl = "";
                    callsToExcl = "";
                    dateFrom = n;
                    dateFromActive = false;
                    dateTo = n;
                    dateToActive = false;
                    timeFrom = new TimeSpan(0, 0, 0);
                    timeFromActive = false;
                    timeTo = new TimeSpan(23, 59, 59);
                    timeToActive = false;
                    deviceName = "";
                    callDirection = CallOrigination.Direction.All;
                }
                // Set last so a new or copied expression always starts as modified, whatever the
                // source's flag.
                base.Modified = true;
            }

            /// <summary>
            /// False when the names differ or the argument is not an Expression. Active flags have
            /// to match, and date and time values count only where active; with both DateFromActive
            /// false, differing dateFrom values still compare equal. Restrictions must match
            /// pairwise in order.
            /// </summary>
            public override bool Compare(ExpressionBase expressionBase)
            {
                var ret = base.Compare(expressionBase);
                if (ret)
                {
                    Expression expression = expressionBase as Expression;
                    if (expression == null)
                    {
                        ret = false;
                    }
                    else
                    {
                        // Both restriction lists stay locked for the count check and the pairwise
                        // loop, the argument's first and then this one's.
                        lock (expression.restrictions)
                        {
                            lock (restrictions)
                            {
                                ret =
                                    callsFromIncl == expression.callsFromIncl &&
                                    callsFromExcl == expression.callsFromExcl &&
                                    callsToIncl == expression.callsToIncl &&
                                    callsToExcl == expression.callsToExcl &&
                                    dateFromActive == expression.dateFromActive &&
                                    (dateFrom == expression.dateFrom && expression.dateFromActive ||
                                     !expression.dateFromActive) &&
                                    dateToActive == expression.dateToActive &&
                                    (dateTo == expression.dateTo && expression.dateToActive ||
                                     !expression.dateToActive) &&
                                    timeFromActive == expression.timeFromActive &&
                                    (timeFrom == expression.timeFrom && expression.timeFromActive ||
                                     !expression.timeFromActive) &&
                                    timeToActive == expression.timeToActive &&
                                    (timeTo == expression.timeTo && expression.timeToActive ||
                                     !expression.timeToActive) &&
                                    deviceName == expression.deviceName &&
                                    callDirection == expression.callDirection &&
                                    restrictions.Count == expression.restrictions.Count;

                                if (ret)
                                {
                                    for (int i = 0; i < restrictions.Count; i++)
                                    {
                                        if (!restrictions[i].Compare(expression.restrictions[i]))
                                        {
                                            ret = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return ret;
            }

            [XmlIgnore]
            public override bool IsEmpty
            {
                // True when every setting equals a fresh default, including the name "Expression";
                // renaming an otherwise default expression makes it non-empty.
                get { return Compare(empty); }
            }

            /// <summary>
            /// This setter and every setter below mark the expression modified through the base
            /// flag.
            /// </summary>
            public string CallsFromIncl
            {
                get { return callsFromIncl; }
                set { callsFromIncl = value; base.Modified = true; }
            }

            public string CallsFromExcl
            {
                get { return callsFromExcl; }
                set { callsFromExcl = value; base.Modified = true; }
            }

            public string CallsToIncl
            {
                get { return callsToIncl; }
                set { callsToIncl = value; base.Modified = true; }
            }

            public string CallsToExcl
            {
                get { return callsToExcl; }
                set { callsToExcl = value; base.Modified = true; }
            }

            public DateTime DateFrom
            {
                get { return dateFrom; }
                set { dateFrom = value; base.Modified = true; }
            }

            public bool DateFromActive
            {
                get { return dateFromActive; }
                set { dateFromActive = value; base.Modified = true; }
            }

            public DateTime DateTo
            {
                get { return dateTo; }
                set { dateTo = value; base.Modified = true; }
            }

            public bool DateToActive
            {
                get { return dateToActive; }
                set { dateToActive = value; base.Modified = true; }
            }

            /// <summary>
            /// Kept out of XML; TimeFromString carries the value.
            /// </summary>
            [XmlIgnore]
            public TimeSpan TimeFrom
            {
                get { return timeFrom; }
                set { timeFrom = value; base.Modified = true; }
            }

            /// <summary>
            /// XML duration form of timeFrom, e.g. 08:30 is written as "PT8H30M"; loading writes
            /// the field without marking the expression modified.
            /// </summary>
            [XmlElement(ElementName = "TimeFrom", DataType = "duration")]
            public string TimeFromString
            {
                get { return System.Xml.XmlConvert.ToString(timeFrom); }
                set { timeFrom = System.Xml.XmlConvert.ToTimeSpan(value); }
            }

            public bool TimeFromActive
            {
                get { return timeFromActive; }
                set { timeFromActive = value; base.Modified = true; }
            }

            [XmlIgnore]
            public TimeSpan TimeTo
            {
                get { return timeTo; }
                set { timeTo = value; base.Modified = true; }
            }

            /// <summary>
            /// Same duration form for timeTo; 23:59:59 is written as "PT23H59M59S".
            /// </summary>
            [XmlElement(ElementName = "TimeTo", DataType = "duration")]
            public string TimeToString
            {
                get { return System.Xml.XmlConvert.ToString(timeTo); }
                set { timeTo = System.Xml.XmlConvert.ToTimeSpan(value); }
            }

            public bool TimeToActive
            {
                get { return timeToActive; }
                set { timeToActive = value; base.Modified = true; }
            }

            public string DeviceName
            {
                get { return deviceName; }
                set { deviceName = value; base.Modified = true; }
            }

            public CallOrigination.Direction CallDir
            {
                get { return callDirection; }
                set { callDirection = value; base.Modified = true; }
            }

            /// <summary>
            /// The getter adds the restrictions' flags to the base flag; the setter writes the
            /// value to the base flag and to every restriction, under the list lock.
            /// </summary>
            [XmlIgnore]
            public override bool Modified
            {
                get
                {
                    bool ret = base.Modified;

                    if (!ret)
                    {
                        lock (restrictions)
                        {
                            foreach (var restriction in restrictions)
                            {
                                if (restriction.Modified) ret = true;
                                if (ret) break;
                            }
                        }
                    }

                    return ret;
                }

                set
                {
                    base.Modified = value;
                    lock (restrictions)
                    {
                        foreach (var restriction in restrictions)
                        {
                            restriction.Modified = value;
                        }
                    }
                }
            }

            /// <summary>
            /// Appends conditions in a fixed order: the four party lists, the date bounds, the
            /// time-of-day window, the device, the direction, then the restrictions, each joined to
            /// earlier content with AND. When nothing is set the builder stays empty, and Filter
            /// then skips this expression.
            /// </summary>
            public override StringBuilder GetWhereClause(ColumnDefinition colDef, UserDictionary dict,
                bool ignoreDateFields,
                ICollection<ColumnDefinition.ColumnNames> extensionFields, UserInfo userInfo)
            {
                StringBuilder whereClause = new StringBuilder();

                // Each non-blank party list adds one group from GetNumberOrNameWhereClause:
                // include lists use "=" with OR, exclude lists "!=" with AND. For example
                // CallsFromExcl "100,200" requires the calling number and name to differ from both
                // entries.
                if (CallsFromIncl.Trim().Length > 0)
                {
                    GetNumberOrNameWhereClause(colDef, dict, whereClause, false, CallsFromIncl,
                        new List<ColumnDefinition.ColumnNames>{
                                            ColumnDefinition.ColumnNames.callingParty
                        },
                        new List<ColumnDefinition.ColumnNames>{
                                            ColumnDefinition.ColumnNames.callingPartyName
                        },
                        userInfo);
                }

                if (CallsFromExcl.Trim().Length > 0)
                {
                    GetNumberOrNameWhereClause(colDef, dict, whereClause, true, CallsFromExcl,
                        new List<ColumnDefinition.ColumnNames>{
                                            ColumnDefinition.ColumnNames.callingParty
                        },
                        new List<ColumnDefinition.ColumnNames>{
                                            ColumnDefinition.ColumnNames.callingPartyName
                        },
                        userInfo);
                }

                if (CallsToIncl.Trim().Length > 0)
                {
                    GetNumberOrNameWhereClause(colDef, dict, whereClause, false, CallsToIncl,
                        new List<ColumnDefinition.ColumnNames>{
                                            ColumnDefinition.ColumnNames.calledParty
                        },
                        new List<ColumnDefinition.ColumnNames>{
                                            ColumnDefinition.ColumnNames.calledPartyName
                        },
                        userInfo);
                }

                if (CallsToExcl.Trim().Length > 0)
                {
                    GetNumberOrNameWhereClause(colDef, dict, whereClause, true, CallsToExcl,
                        new List<ColumnDefinition.ColumnNames>{
                                            ColumnDefinition.ColumnNames.calledParty
                        },
                        new List<ColumnDefinition.ColumnNames>{
                                            ColumnDefinition.ColumnNames.calledPartyName
                        },
                        userInfo);
                }

                // ignoreDateFields removes only the absolute date bounds; the time-of-day window
                // below still applies.
                if (!ignoreDateFields)
                {
                    if (DateFromActive)
                    {
                        if (whereClause.Length > 0)
                        {
                            whereClause.Append(" AND ");
                        }
                        // Both bounds test setupTime and include the bound itself.
                        whereClause.Append(colDef.BuildWhereClause(ColumnDefinition.ColumnNames.setupTime,
                            ">=", DateFrom));
                    }

                    if (DateToActive)
                    {
                        if (whereClause.Length > 0)
                        {
                            whereClause.Append(" AND ");
                        }
                        whereClause.Append(colDef.BuildWhereClause(ColumnDefinition.ColumnNames.setupTime,
                            "<=", DateTo));
                    }
                }

                // A single range condition covers both bounds; TimeOfDayRange receives each value
                // with its flag, so one active bound alone still produces the condition.
                if (TimeFromActive || TimeToActive)
                {
                    if (whereClause.Length > 0)
                    {
                        whereClause.Append(" AND ");
                    }
                    TimeOfDayRange tod = new TimeOfDayRange(TimeFrom, TimeFromActive, TimeTo, TimeToActive);
                    whereClause.Append(colDef.BuildWhereClause(ColumnDefinition.ColumnNames._setupTimeOfDayRange,
                        "between", tod));
                }

                if (DeviceName.Trim().Length > 0)
                {
                    if (whereClause.Length > 0)
                    {
                        whereClause.Append(" AND ");
                    }
                    // The device name is macro-expanded before the equality test.
                    whereClause.Append(colDef.BuildWhereClause(ColumnDefinition.ColumnNames.name,
                        "=", MacroProcessor.ResolveMacros(DeviceName, userInfo)));
                }

                if (CallDir != CallOrigination.Direction.All)
                {
                    if (whereClause.Length > 0)
                    {
                        whereClause.Append(" AND ");
                    }
                    // The direction is wrapped in CallOrigination before ColumnDefinition builds
                    // the test.
                    whereClause.Append(colDef.BuildWhereClause(ColumnDefinition.ColumnNames.origination,
                        "=", new CallOrigination(CallDir)));
                }

                // Restrictions are ANDed in list order, each value macro-expanded and, for
                // party-name columns, widened with phonebook numbers.
                foreach (var restriction in restrictions)
                {
                    // setupTime restrictions follow ignoreDateFields like the date bounds above;
                    // restrictions on other columns always apply.
                    if (restriction.Field == ColumnDefinition.ColumnNames.setupTime && ignoreDateFields)
                    {
                        continue;
                    }

                    if (whereClause.Length > 0)
                    {
                        whereClause.Append(" AND ");
                    }
                    whereClause.Append(ResolveNameAndBuildWhereClause(colDef, dict, restriction.Field,
                        restriction.Operation,
                        MacroProcessor.ResolveMacros(restriction.Value, userInfo)));
                }

                return whereClause;
            }

            /// <summary>
            /// A single column test of field, operation and value. It writes its own XML because
            /// Value is an object whose text form depends on Field.
            /// </summary>
            public class Restriction : System.Xml.Serialization.IXmlSerializable
            {
                private ColumnDefinition.ColumnNames field;
                private string operation;
                /// <summary>
                /// Its runtime type depends on field; WriteXml and ReadXml convert it through
                /// ColumnDefinition.
                /// </summary>
                private object value;

                /// <summary>
                /// The parameterless constructor lets XmlSerializer create instances; a new
                /// restriction starts modified.
                /// </summary>
                public Restriction()
                {
                    Modified = true;
                }

                /// <summary>
                /// Copies all three parts and marks the copy modified; Value refers to the same
                /// object as in the source.
                /// </summary>
                public Restriction(Restriction restriction)
                {
                    field = restriction.field;
                    operation = restriction.operation;
                    value = restriction.value;
                    Modified = true;
                }

                /// <summary>
                /// Equal when field, operation and value all match; the value uses Equals, so boxed
                /// numbers and strings compare by content.
                /// </summary>
                public bool Compare(Restriction restriction)
                {
                    bool ret = true;

                    if (field != restriction.field ||
                        operation != restriction.operation ||
                        !value.Equals(restriction.value))
                    {
                        ret = false;
                    }

                    return ret;
                }

                public ColumnDefinition.ColumnNames Field
                {
                    get { return field; }
                    set { field = value; Modified = true; }
                }

                public string Operation
                {
                    get { return operation; }
                    set { operation = value; Modified = true; }
                }

                public object Value
                {
                    get { return value; }
                    set { this.value = value; Modified = true; }
                }

                [XmlIgnore]
                public bool Modified { get; set; }

                /// <summary>
                /// Writes the children Field, Operation and Value, in that order, inside the
                /// element the serializer has already opened. Field is written as its enum name and
                /// Value through SerializeFilterValue for that field.
                /// </summary>
                public void WriteXml(System.Xml.XmlWriter writer)
                {
                    ColumnDefinition colDef = new ColumnDefinition();

                    writer.WriteStartElement("Field");
                    writer.WriteString(field.ToString());
                    writer.WriteEndElement();
                    writer.WriteStartElement("Operation");
                    writer.WriteString(operation.ToString());
                    writer.WriteEndElement();
                    writer.WriteStartElement("Value");
                    writer.WriteString(colDef.SerializeFilterValue(field, value));
                    writer.WriteEndElement();
                }

                /// <summary>
                /// Reads the three children in the order WriteXml writes them and consumes the
                /// closing tag, leaving the reader after the whole element. Field is read first
                /// because DeserializeFilterValue needs it to parse Value. An empty element leaves
                /// the defaults, and Modified is not changed here.
                /// </summary>
                public void ReadXml(System.Xml.XmlReader reader)
                {
                    ColumnDefinition colDef = new ColumnDefinition();

                    reader.MoveToContent();
                    bool isEmptyElement = reader.IsEmptyElement;
                    reader.ReadStartElement();
                    if (!isEmptyElement)
                    {
                        // Enum.Parse throws for a name that is not a ColumnNames member.
                        field = (ColumnDefinition.ColumnNames)Enum.Parse(typeof(ColumnDefinition.ColumnNames),
                            reader.ReadElementString("Field"));
                        operation = reader.ReadElementString("Operation");
                        string valueString = reader.ReadElementString("Value");
                        value = colDef.DeserializeFilterValue(field, valueString);
                        reader.ReadEndElement();
                    }
                }

                /// <summary>
                /// No schema is supplied.
                /// </summary>
                public System.Xml.Schema.XmlSchema GetSchema()
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Simpler expression: one number-or-name list tested against both the calling and the
        /// called side, an extension list, a comment, date and time-of-day bounds and a direction,
        /// all ANDed together. It has no device name and no restrictions.
        /// </summary>
        public class SimpleExpression : ExpressionBase
        {
            private string numbersOrNames;
            private bool isExcludingNumbersOrNames;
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
            private CallOrigination.Direction callDirection;
            /// <summary>
            /// Default-built reference for IsEmpty; its inactive dates are never compared.
            /// </summary>
            private static readonly SimpleExpression empty = new SimpleExpression();

            public SimpleExpression() : this(null) { }

            /// <summary>
            /// With a source, copies every field; without one, sets empty lists and comment,
            /// inactive dates at the current moment and an inactive 00:00:00 to 23:59:59 window.
            /// The modified flag is always set.
            /// </summary>
            public SimpleExpression(SimpleExpression expression) : base(expression)
            {
                if (expression != null)
                {
                    numbersOrNames = expression.numbersOrNames;
                    isExcludingNumbersOrNames = expression.isExcludingNumbersOrNames;
                    extensions = expression.extensions;
                    isExcludingExtensions = expression.isExcludingExtensions;
                    comment = expression.comment;
                    dateFrom = expression.dateFrom;
                    dateFromActive = expression.dateFromActive;
                    dateTo = expression.dateTo;
                    dateToActive = expression.dateToActive;
                    timeFrom = expression.timeFrom;
                    timeFromActive = expression.timeFromActive;
                    timeTo = expression.timeTo;
                    timeToActive = expression.timeToActive;
                    callDirection = expression.callDirection;
                }
                else
                {
                    System.DateTime n = System.DateTime.Now;
                    numbersOrNames = "";
                    isExcludingNumbersOrNames = false;
                    extensions = "";
                    isExcludingExtensions = false;
                    comment = "";
                    dateFrom = n;
                    dateFromActive = false;
                    dateTo = n;
                    dateToActive = false;
                    timeFrom = new TimeSpan(0, 0, 0);
                    timeFromActive = false;
                    timeTo = new TimeSpan(23, 59, 59);
                    timeToActive = false;
                    callDirection = CallOrigination.Direction.All;
                }
                base.Modified = true;
            }

            /// <summary>
            /// Base name check first; the type pattern then gives false for any
            /// non-SimpleExpression, including an Expression. Date and time values count only where
            /// their active flags are set.
            /// </summary>
            public override bool Compare(ExpressionBase expressionBase)
            {
                var ret = base.Compare(expressionBase);
                if (ret)
                {
                    ret =
                        expressionBase is SimpleExpression expression &&
                        numbersOrNames == expression.numbersOrNames &&
                        isExcludingNumbersOrNames == expression.isExcludingNumbersOrNames &&
                        extensions == expression.extensions &&
                        isExcludingExtensions == expression.isExcludingExtensions &&
                        comment == expression.comment &&
                        dateFromActive == expression.dateFromActive &&
                        (dateFrom == expression.dateFrom && expression.dateFromActive||
                         !expression.dateFromActive) &&
                        dateToActive == expression.dateToActive &&
                        (dateTo == expression.dateTo && expression.dateToActive||
                         !expression.dateToActive) &&
                        timeFromActive == expression.timeFromActive &&
                        (timeFrom == expression.timeFrom && expression.timeFromActive ||
                         !expression.timeFromActive) &&
                        timeToActive == expression.timeToActive &&
                        (timeTo == expression.timeTo && expression.timeToActive||
                         !expression.timeToActive) &&
                        callDirection == expression.callDirection;
                }

                return ret;
            }

            [XmlIgnore]
            public override bool IsEmpty
            {
                // True only when every setting, the name included, equals a fresh default.
                get { return Compare(empty); }
            }

            /// <summary>
            /// This setter and every setter below mark the expression modified through the base
            /// flag.
            /// </summary>
            public string NumbersOrNames
            {
                get { return numbersOrNames; }
                set { numbersOrNames = value; base.Modified = true; }
            }

            public bool IsExcludingNumbersOrNames
            {
                get { return isExcludingNumbersOrNames; }
                set { isExcludingNumbersOrNames = value; base.Modified = true; }
            }

            public string Extensions
            {
                get { return extensions; }
                set { extensions = value; base.Modified = true; }
            }

            public bool IsExcludingExtensions
            {
                get { return isExcludingExtensions; }
                set { isExcludingExtensions = value; base.Modified = true; }
            }

            public string Comment
            {
                get { return comment; }
                set { comment = value; base.Modified = true; }
            }

            public DateTime DateFrom
            {
                get { return dateFrom; }
                set { dateFrom = value; base.Modified = true; }
            }

            public bool DateFromActive
            {
                get { return dateFromActive; }
                set { dateFromActive = value; base.Modified = true; }
            }

            public DateTime DateTo
            {
                get { return dateTo; }
                set { dateTo = value; base.Modified = true; }
            }

            public bool DateToActive
            {
                get { return dateToActive; }
                set { dateToActive = value; base.Modified = true; }
            }

            [XmlIgnore]
            public TimeSpan TimeFrom
            {
                get { return timeFrom; }
                set { timeFrom = value; base.Modified = true; }
            }

            /// <summary>
            /// XML duration form of timeFrom; loading bypasses the modified flag.
            /// </summary>
            [XmlElement(ElementName = "TimeFrom", DataType = "duration")]
            public string TimeFromString
            {
                get { return System.Xml.XmlConvert.ToString(timeFrom); }
                set { timeFrom = System.Xml.XmlConvert.ToTimeSpan(value); }
            }

            public bool TimeFromActive
            {
                get { return timeFromActive; }
                set { timeFromActive = value; base.Modified = true; }
            }

            [XmlIgnore]
            public TimeSpan TimeTo
            {
                get { return timeTo; }
                set { timeTo = value; base.Modified = true; }
            }

            /// <summary>
            /// XML duration form of timeTo; loading bypasses the modified flag.
            /// </summary>
            [XmlElement(ElementName = "TimeTo", DataType = "duration")]
            public string TimeToString
            {
                get { return System.Xml.XmlConvert.ToString(timeTo); }
                set { timeTo = System.Xml.XmlConvert.ToTimeSpan(value); }
            }

            public bool TimeToActive
            {
                get { return timeToActive; }
                set { timeToActive = value; base.Modified = true; }
            }

            public CallOrigination.Direction CallDir
            {
                get { return callDirection; }
                set { callDirection = value; base.Modified = true; }
            }

            /// <summary>
            /// Same fixed order as Expression: the number-or-name group, extensions, comment, date
            /// bounds, time-of-day window and direction, each ANDed to earlier content. An empty
            /// result makes Filter skip this expression.
            /// </summary>
            public override StringBuilder GetWhereClause(ColumnDefinition colDef, UserDictionary dict,
                bool ignoreDateFields,
                ICollection<ColumnDefinition.ColumnNames> extensionFields, UserInfo userInfo)
            {
                StringBuilder whereClause = new StringBuilder();

                if (NumbersOrNames.Trim().Length > 0)
                {
                    // Each entry is tested against both parties' numbers and names. Including 100
                    // passes a call where either side is 100; excluding it passes only calls where
                    // neither side matches 100 by number or by name.
                    GetNumberOrNameWhereClause(colDef, dict, whereClause, IsExcludingNumbersOrNames, NumbersOrNames,
                        new List<ColumnDefinition.ColumnNames>{
                                            ColumnDefinition.ColumnNames.callingParty,
                                            ColumnDefinition.ColumnNames.calledParty
                        },
                        new List<ColumnDefinition.ColumnNames>{
                                            ColumnDefinition.ColumnNames.callingPartyName,
                                            ColumnDefinition.ColumnNames.calledPartyName
                        },
                        userInfo);
                }

                // Extensions add a condition only when the caller passes a non-empty set of
                // extension columns; the values are tested as numbers, with no phonebook name
                // lookup.
                if (extensionFields != null)
                {
                    if (Extensions.Trim().Length > 0 && extensionFields.Count > 0)
                    {
                        GetNumberOrNameWhereClause(colDef, dict, whereClause, IsExcludingExtensions, Extensions, extensionFields, null, userInfo);
                    }
                }

                if (Comment.Trim().Length > 0)
                {
                    if (whereClause.Length > 0)
                    {
                        whereClause.Append(" AND ");
                    }
                    // The comment is macro-expanded and tested for equality.
                    whereClause.Append(colDef.BuildWhereClause(ColumnDefinition.ColumnNames.comment, "=",
                    MacroProcessor.ResolveMacros(Comment, userInfo)));
                }

                // ignoreDateFields drops only these absolute bounds; the time-of-day window below
                // still applies.
                if (!ignoreDateFields)
                {
                    if (DateFromActive)
                    {
                        if (whereClause.Length > 0)
                        {
                            whereClause.Append(" AND ");
                        }
                        whereClause.Append(colDef.BuildWhereClause(ColumnDefinition.ColumnNames.setupTime,
                        ">=", DateFrom));
                    }

                    if (DateToActive)
                    {
                        if (whereClause.Length > 0)
                        {
                            whereClause.Append(" AND ");
                        }
                        whereClause.Append(colDef.BuildWhereClause(ColumnDefinition.ColumnNames.setupTime,
                        "<=", DateTo));
                    }
                }

                if (TimeFromActive || TimeToActive)
                {
                    if (whereClause.Length > 0)
                    {
                        whereClause.Append(" AND ");
                    }
                    // As in Expression, one range condition carries both time bounds and their
                    // flags.
                    TimeOfDayRange tod = new TimeOfDayRange(TimeFrom, TimeFromActive, TimeTo, TimeToActive);
                    whereClause.Append(colDef.BuildWhereClause(ColumnDefinition.ColumnNames._setupTimeOfDayRange,
                        "between", tod));
                }

                // Direction.All adds no condition.
                if (CallDir != CallOrigination.Direction.All)
                {
                    if (whereClause.Length > 0)
                    {
                        whereClause.Append(" AND ");
                    }
                    whereClause.Append(colDef.BuildWhereClause(ColumnDefinition.ColumnNames.origination,
                        "=", new CallOrigination(CallDir)));
                }

                return whereClause;
            }
        }
    }
}
