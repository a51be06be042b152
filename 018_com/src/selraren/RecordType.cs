/*
 * Enumerates record kinds, implicitly numbered 0 through 4, followed by Max.
 */
namespace selraren
{
	public enum RecordType
	{
		Voice,
		BTrace,
		DTrace,
		CDR,
		Current,
		/// <summary>
		/// Implicitly 5, equal to the count of members declared before it.
		/// </summary>
		Max
	}
}
