/*
 * Every view can show message boxes, file dialogs and password dialogs, and IView<T> adds a typed
 * presenter property.
 */
using System;
using System.Collections.Generic;
using com.selraren.netConfigTool.UI.Model;
using com.selraren.netConfigTool.UI.Presenter;

namespace com.selraren.netConfigTool.UI.View
{
    public interface IView<T> : IViewBase
        where T : IPresenter
    {
        T Presenter { get; set; }
    }

    /// <summary>
    /// Each answer is a distinct bit, so answers combine; for example, Ok | Cancel = 3 can be
    /// passed as possibleAnswers.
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

    public enum MessageBoxIconType
    {
        Information,
        Question,
        Warning,
        Error
    }

    /// <summary>
    /// Receives the entered password and the expected one, and returns a bool verdict to the
    /// password dialog.
    /// </summary>
    public delegate bool PasswordValidateDelegate(string password, string expectedPassword);

    public interface IViewBase
    {
        MessageBoxAnswer ShowMessageBox(string title, string message, MessageBoxIconType icon,
            MessageBoxAnswer possibleAnswers, MessageBoxAnswer defaultAnswer);

        string ShowFileDialog(string initialDirectory, IEnumerable<IFileNameFilter> filters);
        string ShowPasswordDialog(string expectedPassword, PasswordValidateDelegate validate);
    }
}
