/*
 * Declares the handler signature for events carrying a sender and DataGridColorEventArgs.
 */
namespace selraren
{
	public delegate void ColorCellEventHandler(object sender, DataGridColorEventArgs e);
}
