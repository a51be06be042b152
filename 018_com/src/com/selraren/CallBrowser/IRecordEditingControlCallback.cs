/*
 * Defines callbacks for a record editor: applying party-name and comment edits by uid, applying
 * phone-book changes, showing or hiding the editor, and requesting login.
 */
namespace com.selraren.CallBrowser
{
    public interface IRecordEditingControlCallback
    {
        bool ApplyRecordChanges(ulong uid, string newCallingPartyName, string newCalledPartyName, string newRedirectPartyName, string newConnectedPartyName, string newComment);
        void ApplyPhoneBookChanges();
        bool ShowRecordEditingControl(bool show);
        void InvokeLogin();
    }
}
