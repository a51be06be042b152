namespace com.selraren.sharedobjects
{
	/// <summary>
	/// CDR file formats; the value is the index of the format in the CDR source dialog's list.
	/// </summary>
	public enum CdrType
	{
		Man3000 = 0
	}
}
