/*
 * Lists track bar drawing states with the explicit values 1, 2, 3 and 5.
 */
namespace com.selraren
{
	public enum TrackBarItemState
	{
		Normal = 1,
		Hot = 2,
		Active = 3,
		Disabled = 5
	}
}
