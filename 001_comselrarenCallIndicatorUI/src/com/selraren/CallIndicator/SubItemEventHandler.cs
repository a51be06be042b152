/*
 * Event handler signatures for sub-item events and for the end of sub-item editing.
 */
namespace com.selraren.CallIndicator
{
    public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);

    public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);
}
