using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace com.selraren
{
	/// <summary>
	/// A list of history items with optional display and color members.
	/// </summary>
	public class ColoredHistoryItemCollection : IList
    {
		/// <summary>
		/// Zero means no limit. The MaxItems setter turns negative values into zero, so this is
		/// never negative.
		/// </summary>
		private int maxItems;
		private readonly List<object> items;

		public ColoredHistoryItemCollection()
			: base()
		{
			this.items = new List<object>();
		}

		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public object this[int index]
        {
            get
            {
				return this.items[index];
            }
            set
            {
				this.items[index] = value;
            }
        }
		/// <summary>
		/// Gets or sets the maximal number of items. When MaxItems is set and the current
		/// number of items exceeds MaxItems, the oldest items are removed. If MaxItems is
		/// less than 1, there's no limit for adding.
		/// </summary>
		public int MaxItems
		{
			get 
			{ 
				return this.maxItems; 
			}
			set 
			{ 
				if (value < 0) 
				{
					value = 0;
				}
				this.maxItems = value;
				// Lowering the limit trims the list at once. For example, 7 items with MaxItems 5
				// keep indexes 0 to 4.
				RemoveOldestItems();
			}
		}

		/// <summary>
		/// Gets or sets the default value of the collection. The default value is always the first
		/// element of the items. If items is empty, this property returns null. Setting this property
		/// to a value that's not contained in the list results in an item inserted at index 0.
		/// </summary>
		public object DefaultItem
		{
			get
			{
                return this.items.Count > 0 ? this.items[0] : null;
			}
			set
			{
				// Items are never null because Add and Insert reject null, so o.Equals is always
				// callable. A null value matches nothing and is not inserted.
				foreach (object o in this.items) 
				{
					if (o.Equals(value)) 
					{
						this.items.Remove(o);
						// The break is required. Removing from the list invalidates the
						// enumerator, so the next iteration would throw.
						break;
					}
				}
				// An equal item is moved to the front instead of being duplicated. Insert then
				// trims the tail if the limit is exceeded.
				Insert(0, value);
			}
		}
		/// <summary>
		/// Gets or sets the name of the display member of the items.
		/// </summary>
		public string DisplayMember
		{
			get;set;
		}
		/// <summary>
		/// Gets or sets the name of the color member of the items.
		/// </summary>
		public string ColorMember
		{
			get;set;
		}

		/// <summary>
		/// Creates a new display text from a template. A number is appended to the template
		/// text. The number is increased until a valid display text was created. If the
		/// template is null or empty, "Item" is used as default template.
		/// </summary>
		/// <param name="template">the template</param>
		/// <returns>a new and unique display text</returns>
		public string CreateNewDisplayText(string template) 
		{
			string t = (string.IsNullOrEmpty( template ) ? "Item" : template);
			int i = 1;
			// The numbering starts at 1 even when the bare template is unused. With "Item 1" and
			// "Item 2" taken, the result is "Item 3".
			while( IsDisplayTextUsed( t + " " + i.ToString() ) ) 
			{
				++i;
			}
			return t + " " + i.ToString();
		}

		public string MakeDisplayTextUnique(string displayText) 
		{
			if ( IsDisplayTextUsed( displayText ) ) 
			{
				// A text already in use gets a number suffix. For example, "Log" becomes "Log 1",
				// or the next free number.
				displayText = CreateNewDisplayText( displayText );
			}
			return displayText;
		}

		/// <summary>
		/// Returns whether some item has the dislay text displayText.
		/// </summary>
		private bool IsDisplayTextUsed(string displayText) 
		{
			bool found = false;
			foreach( object o in this.items ) 
			{
				string o_displayText = ObjectToDisplayText(o);
				// A missing or unreadable display member yields null, which never counts as a
				// match.
				if (o_displayText != null && o_displayText.Equals(displayText)) 
				{
					found = true;
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// Creates a new color. The method uses the colors that were not used by any
		/// item for color members.
		/// </summary>
		public Color CreateNewColor() 
		{
			// Without a color member every item reads as Color.Empty, so no palette color is
			// reserved.
			if ( string.IsNullOrEmpty( this.ColorMember ) ) 
			{
				return Color.Empty;
			}
			Color[] colors = 
				{
					Color.Red, 
					Color.Blue, 
					Color.Green,
					Color.Yellow, 
					Color.Magenta, 
					Color.Cyan,
					Color.Violet,
					Color.Aquamarine,
					Color.Brown,
					Color.Orange,
					Color.Pink,
					Color.SeaGreen
				};
			int i = 0;
            for (i = 0; i < colors.Length; ++i) 
			{
				bool found = false;
				foreach( object o in this.items ) 
				{
					if ( ObjectToColor(o).Equals( colors[i] ) ) 
					{
						found = true;
						break;
					}
				}
				if ( ! found ) 
				{
					break;
				}
			}
			// If all 12 colors are taken, the loop ends with i equal to 12 and the modulo wraps to
			// Red, so colors start repeating.
			return colors[i % colors.Length];
		}
		/// <summary>
		/// Gets the color value of an object.
		/// </summary>
		/// <param name="o">the object</param>
		/// <returns>the value</returns>
		public Color ObjectToColor( object o ) 
		{
			Color c = Color.Empty;
			if (!string.IsNullOrEmpty( this.ColorMember ) ) 
			{
                // GetProperty matches the exact, case-sensitive name. A missing property, or a
                // value that is not a Color, leaves Color.Empty.
                PropertyInfo pi = o.GetType().GetProperty( this.ColorMember );
				if (pi != null)
				{
                    try
                    {
                        c = (Color)pi.GetValue(o, null);
                    }
                    catch
                    {
                    }
                }
			}
			return c;
		}
		/// <summary>
		/// Gets the display text of an object.
		/// </summary>
		/// <param name="o">the object</param>
		/// <returns>the text</returns>
		public string ObjectToDisplayText( object o ) 
		{
			string s = null;
            if (!string.IsNullOrEmpty(this.DisplayMember))
            {
                PropertyInfo pi = o.GetType().GetProperty(this.DisplayMember);
                if (pi != null)
                {
                    try
                    {
                        // A value that is not a string makes the cast throw, which is swallowed
                        // and leaves null.
                        s = (string)pi.GetValue(o, null);
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
				// With no DisplayMember, ToString supplies the display text.
				s = o.ToString();
            }
			return s;
		}
		/// <summary>
		/// Removes the oldest items when the number of items exceeds MaxItems.
		/// </summary>
		private void RemoveOldestItems()
		{
			if ( 
				this.MaxItems > 0 && 
				this.Count > this.MaxItems )
			{
                // Trimming drops the tail, because new defaults are inserted at index 0 and push
                // older items back.
                this.items.RemoveRange(MaxItems, this.Count - MaxItems);
			}
		}
		#region IList Members

        public int Add(object value)
        {
			int idx = -1;
            // At the limit, Add rejects the value and returns -1 instead of evicting. Only Insert
            // evicts. Null values are never stored.
            if ((maxItems < 1 || this.MaxItems > this.Count) && value != null)
            {
                this.items.Add(value);
				idx = this.Count - 1;
			}
			return idx;
		}

		public void Clear()
		{
			this.items.Clear();
		}

        public bool Contains(object value)
        {
            return this.items.Contains(value);
        }

        public int IndexOf(object value)
        {
            return this.items.IndexOf(value);
        }

        public void Insert(int index, object value)
        {
            // An index at or beyond the limit is ignored, because the item would be trimmed
            // immediately. Null is ignored as well.
            if ((index < maxItems || maxItems < 1) && value != null)
            {
                items.Insert(index, value);
                RemoveOldestItems();
			}
		}


        public void Remove(object value)
        {
            items.Remove(value);
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        #endregion

        #region ICollection Members

		public void CopyTo(Array array, int index)
		{
            // The target must be an object[]. Any other array type makes the cast throw
            // InvalidCastException.
            items.CopyTo((object[])array, index);
		}

		public int Count
		{
			get 
			{
                return items.Count;
			}
			
		}
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public object SyncRoot
		{
			get
			{
                // Returns the inner list itself, so locking on it also locks against other users
                // of SyncRoot.
                return items;
			}
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
            return items.GetEnumerator();
		}

        #endregion
    }
}
