/*
 * Declares a callback that receives one user authentication request argument object.
 */
namespace com.selraren
{
	public delegate void UserAuthenticationRequestHandler(UserAuthenticationRequestArgs e);
}
