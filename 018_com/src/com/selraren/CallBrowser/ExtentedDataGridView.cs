/*
 * Declares a delegate type that receives a row count and returns nothing.
 */
using System.Management.Instrumentation;
using System.Windows.Forms;

namespace com.selraren.CallBrowser
{
    public delegate void InvalidateDataGridDelegate(int rowCount);

}
