/*
 * Base view contract for message boxes, SSL error prompts and login dialogs. It also declares
 * enums for LED states, icons and answer buttons, and the links to the parent and active views.
 */
using System;
using System.Net.Security;

using com.selraren.ServiceAPI;

namespace com.selraren.CallIndicator.UI.View
{
    public enum LedStateEnum
    {
        None,
        Disabled,
        Idle,
        Connecting,
        Connected,
        Overflow
    }

    public enum MessageBoxIconType
    {
        Information,
        Question,
        Warning,
        Error
    }

    /// <summary>
    /// Each answer is its own bit, so possibleAnswers can combine several of them. For example, Ok
    /// | Cancel gives 3.
    /// </summary>
    [Flags]
    public enum MessageBoxAnswer
    {
        Ok = 1,
        Cancel = 2,
        Yes = 4,
        No = 8,
        Abort = 16,
        Retry = 32,
        Ignore = 64
    }

    public interface IViewBase : IDisposable
    {
        MessageBoxAnswer ShowMessageBox(
            string title, string message,
            MessageBoxIconType icon, MessageBoxAnswer possibleAnswers,
            MessageBoxAnswer defaultAnswer);

        MessageBoxAnswer ShowSslErrorMessageBox(string host, SslPolicyErrors sslPolicyErrors);

        /// <summary>
        /// T must be a class implementing ILoginConnection. History and preset are optional and
        /// default to null.
        /// </summary>
        T ShowLoginDialog<T>(LoginDialogWorkerBase<T> loginDialogWorker,
                             LoginHistory loginHistory = null,
                             LoginHistory.HistoryItem loginPreset = null)
            where T : class, ILoginConnection;

        IViewBase ParentView { get; }

        IViewBase ActiveViewForm { get; set; }
    }
}
