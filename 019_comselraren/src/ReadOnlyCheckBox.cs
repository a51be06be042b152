namespace com.selraren
{
	/// <summary>
	/// A check box that shows a value the user cannot change.
	/// </summary>
	public class ReadOnlyCheckBox : ThemedCheckBox
	{
		public bool ReadOnly
		{
			get { return !AutoCheck; }
			set { AutoCheck = !value; }
		}
	}
}
