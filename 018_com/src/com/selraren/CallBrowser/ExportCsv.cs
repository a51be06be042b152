/*
 * Declares the callback type for CSV export rows, taking a row id and returning a bool.
 */
using selrarenShared;
using Licensing;
using ServiceAPI;
using System.Management.Instrumentation;
using System.Windows.Forms;
using Resources;

namespace com.selraren.CallBrowser
{
    public delegate bool CsvExportRowCallback(int rowId);
}
