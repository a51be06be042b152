/*
 * Lists release generations, with Unknown as the default zero value.
 */
namespace com.selraren
{
	public enum Release
	{
		Unknown,
		Rel3,
		Rel4,
		Rel5
	}
}
