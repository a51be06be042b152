/*
 * Declares callback contracts: a delegate that refreshes a data grid for a given row count, a
 * per-row yes/no delegate for CSV export, and an interface through which record-editing UI hands
 * edits and requests back to its host.
 */
using System.Data.Common;
using System.Windows.Forms;
using System.Xml.Schema;
using System.ComponentModel.Design;

namespace com.selraren
{
    public delegate void InvalidateDataGridDelegate(int rowCount);

    public delegate bool CsvExportRowCallback(int rowId);

    public interface IRecordEditingControlCallback
    {
        bool applyRecordChanges(
            ulong uid,
            string newCallingPartyName,
            string newCalledPartyName,
            string newRedirectPartyName,
            string newConnectedPartyName,
            string newComment);
        void applyPhoneBookChanges();
        bool showRecordEditingControl(bool show);
        void invokeLogin();
    }
}
