/*
 * Stores the presenter of type T and implements the IView dialog calls by turning the
 * presenter-side answer, icon and filter types into Windows Forms dialogs. ShowPasswordDialog
 * reuses ShowMessageBox to report a rejected entry and loops until an entry is accepted or the
 * dialog is cancelled, and ShowLoginDialog hands its work to LoginForm.Show.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using com.selraren.NetConfigTool.UI.Model;
using com.selraren.NetConfigTool.UI.Presenter;
using com.selraren.ServiceAPI;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    /// <summary>
    /// Base of the WinForms views: holds the presenter and shows the dialogs a presenter asks for,
    /// owned by the form the view sits on.
    /// </summary>
    public class View<T> : UserControl, IView<T> where T : IPresenter
    {
        /// <summary>
        /// Set by the presenter factory after construction, so it is null until then.
        /// </summary>
        public T Presenter { get; set; }

        /// <summary>
        /// Translates the flag combination in possibleAnswers into a button set, shows the box and
        /// maps the clicked button back to a MessageBoxAnswer.
        /// </summary>
        public MessageBoxAnswer ShowMessageBox(string title, string message, MessageBoxIconType icon, MessageBoxAnswer possibleAnswers, MessageBoxAnswer defaultAnswer)
        {
            MessageBoxButtons buttons;
            // order lists the answers in the order their buttons appear, so an answer's index in
            // it gives the default button number.
            MessageBoxAnswer[] order;
            // Only these five exact combinations get their own buttons; any other value, such as
            // Ok alone or Yes|Cancel, falls through to a single OK button.
            switch (possibleAnswers)
            {
                case MessageBoxAnswer.Ok | MessageBoxAnswer.Cancel:
                    buttons = MessageBoxButtons.OKCancel;
                    order = new[] { MessageBoxAnswer.Ok, MessageBoxAnswer.Cancel };
                    break;
                case MessageBoxAnswer.Yes | MessageBoxAnswer.No:
                    buttons = MessageBoxButtons.YesNo;
                    order = new[] { MessageBoxAnswer.Yes, MessageBoxAnswer.No };
                    break;
                case MessageBoxAnswer.Yes | MessageBoxAnswer.No | MessageBoxAnswer.Cancel:
                    buttons = MessageBoxButtons.YesNoCancel;
                    order = new[] { MessageBoxAnswer.Yes, MessageBoxAnswer.No, MessageBoxAnswer.Cancel };
                    break;
                case MessageBoxAnswer.Retry | MessageBoxAnswer.Cancel:
                    buttons = MessageBoxButtons.RetryCancel;
                    order = new[] { MessageBoxAnswer.Retry, MessageBoxAnswer.Cancel };
                    break;
                case MessageBoxAnswer.Abort | MessageBoxAnswer.Retry | MessageBoxAnswer.Ignore:
                    buttons = MessageBoxButtons.AbortRetryIgnore;
                    order = new[] { MessageBoxAnswer.Abort, MessageBoxAnswer.Retry, MessageBoxAnswer.Ignore };
                    break;
                default:
                    buttons = MessageBoxButtons.OK;
                    order = new[] { MessageBoxAnswer.Ok };
                    break;
            }

            // Any icon type other than Information, Question and Warning shows the Error icon.
            MessageBoxIcon boxIcon = icon == MessageBoxIconType.Information ? MessageBoxIcon.Information :
                icon == MessageBoxIconType.Question ? MessageBoxIcon.Question :
                icon == MessageBoxIconType.Warning ? MessageBoxIcon.Warning : MessageBoxIcon.Error;
            // An answer missing from order gives IndexOf -1, which Math.Max lifts to 0. Example:
            // Yes|No|Cancel with default Cancel gives index 2 and Button3; with default Ok it
            // gives -1, then 0, and Button1.
            int defaultIndex = Math.Max(0, Array.IndexOf(order, defaultAnswer));
            MessageBoxDefaultButton defaultButton = defaultIndex == 2 ? MessageBoxDefaultButton.Button3 :
                defaultIndex == 1 ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1;

            switch (System.Windows.Forms.MessageBox.Show(FindForm(), message, title, buttons, boxIcon, defaultButton))
            {
                case DialogResult.OK: return MessageBoxAnswer.Ok;
                case DialogResult.Yes: return MessageBoxAnswer.Yes;
                case DialogResult.No: return MessageBoxAnswer.No;
                case DialogResult.Abort: return MessageBoxAnswer.Abort;
                case DialogResult.Retry: return MessageBoxAnswer.Retry;
                case DialogResult.Ignore: return MessageBoxAnswer.Ignore;
                // DialogResult.Cancel and any result not listed above come back as Cancel.
                default: return MessageBoxAnswer.Cancel;
            }
        }

        /// <summary>
        /// Returns the chosen file, or null when the dialog is cancelled.
        /// </summary>
        public string ShowFileDialog(string initialDirectory, IEnumerable<IFileNameFilter> filters)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = initialDirectory;
                List<string> filter = new List<string>();
                // A null filters argument leaves Filter as an empty string.
                if (filters != null)
                {
                    foreach (IFileNameFilter fileNameFilter in filters)
                    {
                        // Filters Text with *.txt and All with *.* are joined below into
                        // "Text|*.txt|All|*.*".
                        filter.Add(fileNameFilter.Description + "|" + fileNameFilter.Pattern);
                    }
                }
                dialog.Filter = string.Join("|", filter.ToArray());

                return dialog.ShowDialog(FindForm()) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>
        /// Asks again until validate accepts the entry; returns null when the dialog is cancelled.
        /// </summary>
        public string ShowPasswordDialog(string expectedPassword, PasswordValidateDelegate validate)
        {
            // Each pass shows a new PasswordForm; the loop ends only on a cancel or an accepted
            // entry.
            for (;;)
            {
                // A null expectedPassword reaches the form as an empty string, while validate
                // still gets the original value.
                using (PasswordForm dialog = new PasswordForm(FindForm(), expectedPassword ?? string.Empty, L.SOf("Password"), null))
                {
                    // The entry is checked by validate, not by the dialog.
                    dialog.DontCheck = true;
                    if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                    {
                        return null;
                    }
                    // With no validate delegate, the first entry confirmed with OK is returned.
                    if (validate == null || validate(dialog.Password, expectedPassword))
                    {
                        return dialog.Password;
                    }
                }
                // Runs after the form has been disposed; the next pass then asks again.
                ShowMessageBox(L.SOf("Error"), L.SOf("The password is not valid."), MessageBoxIconType.Error, MessageBoxAnswer.Ok, MessageBoxAnswer.Ok);
            }
        }

        public TConnection ShowLoginDialog<TConnection>(string host, int port, LoginDialogWorkerBase<TConnection> loginDialogWorker) where TConnection : class, ILoginConnection
        {
            // host and port go into a LoginHistory.HistoryItem with an empty string as its third
            // argument, and the result of LoginForm.Show is returned unchanged.
            return LoginForm.Show(this, loginDialogWorker, null, new LoginHistory.HistoryItem(host, port, string.Empty));
        }
    }
}
