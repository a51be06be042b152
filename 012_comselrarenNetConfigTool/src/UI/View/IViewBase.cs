/*
 * Dialogs every view can show: message boxes, file and password dialogs, and a login dialog whose
 * result type comes from the given worker.
 */
using System;
using System.Collections.Generic;
using com.selraren.NetConfigTool.UI.Model;
using com.selraren.ServiceAPI;
using com.selraren.NetConfigTool.Services;

namespace com.selraren.NetConfigTool.UI.View
{
    /// <summary>
    /// A flags enum, so possible answers combine with a bitwise or. For example, Yes and No
    /// together give 0x0C.
    /// </summary>
    [Flags]
    public enum MessageBoxAnswer
    {
        Ok = 0x00000001,
        Cancel = 0x00000002,
        Yes = 0x00000004,
        No = 0x00000008,
        Abort = 0x00000010,
        Retry = 0x00000020,
        Ignore = 0x00000040
    };
    public enum MessageBoxIconType {Information, Question, Warning, Error};
    public delegate bool PasswordValidateDelegate(string password, string expectedPassword);

	public interface IViewBase
	{
        MessageBoxAnswer ShowMessageBox(string title, string message, MessageBoxIconType icon, MessageBoxAnswer possibleAnswers, MessageBoxAnswer defaultAnswer);
        string ShowFileDialog(string initialDirectory, IEnumerable<IFileNameFilter> filters);
        string ShowPasswordDialog(string expectedPassword, PasswordValidateDelegate validate);
        /// <summary>
        /// T must be a class that implements ILoginConnection.
        /// </summary>
        T ShowLoginDialog<T>(string host, int port, LoginDialogWorkerBase<T> loginDialogWorker) where T : class, ILoginConnection;
    }
}
