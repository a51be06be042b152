using System;

namespace com.selraren
{
	/// <summary>
	/// Event data for a new, removed or replaced history item.
	/// </summary>
	public class ColoredHistoryItemEventArgs : EventArgs
	{
        /// <summary>
        /// Constructs and initializes an instance of this class.
        /// No old object is referenced.
        /// </summary>
        /// <param name="o">the new or removed element of the collection</param>
        /// <param name="active">true when the element was activated, false when the element was deactivated</param>
		public ColoredHistoryItemEventArgs(object o, bool active)
		{
            // Only the three-argument constructor sets OldObject. After this constructor,
            // listeners see null there.
            this.OldObject = null;
            this.Object = o;
            this.Active = active;
		}
        /// <summary>
        /// Constructs and initializes an instance of this class.
        /// An old object is referenced.
        /// </summary>
        /// <param name="oldObject">the old instance of the changed element</param>
        /// <param name="o">the new instance of the changed element</param>
        /// <param name="active">true when the element was activated, false when the element was deactivated</param>
        public ColoredHistoryItemEventArgs(object oldObject, object o, bool active)
		{
            // For a replacement, Object is the new instance and OldObject is the one it replaced.
            this.OldObject = oldObject;
            this.Object = o;
            this.Active = active;
		}
        /// <summary>
        /// Gets or sets the old instance of a replaced element
        /// </summary>
        public object OldObject
		{
			get;set;
		}
        /// <summary>
        /// Gets or sets the instance of a new or removed element
        /// </summary>
        public object Object
		{
			get;set;
		}
        /// <summary>
        /// Gets or sets whether an element was activated or deactivated
        /// </summary>
        public bool Active
		{
			get;set;
		}
	}
}
