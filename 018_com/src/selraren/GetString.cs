/*
 * Declares a parameterless callback type whose invocation produces a string.
 */
namespace selraren
{
	public delegate string GetString();
}
