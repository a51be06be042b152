/*
 * Shows a modal sheet for a message with a chosen set of answer buttons and an icon, and returns
 * the answer the user picked. The answer set and the icon kind are first translated into WinForms
 * button, default-button and icon values, and the result is translated back afterwards. An
 * unsupported answer set, default answer or icon throws NotSupportedException before anything is
 * shown.
 */
using com.selraren;
using System;
using System.Windows.Forms;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public class MessageBox
    {
        /// <summary>
        /// The possible answers are passed as a flag combination and the default answer as a single
        /// flag. The default answer must be one of the possible answers; for example, Yes | No with
        /// default Ok throws.
        /// </summary>
        public static MessageBoxAnswer Show(Control owner, string message, MessageBoxIconType iconType, MessageBoxAnswer possibleAnswers, MessageBoxAnswer defaultAnswer)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            // This has no initial value because every case below either assigns it or throws, so
            // the compiler's definite-assignment check proves the call below always gets one.
            MessageBoxDefaultButton defaultButton;

            // The possible answers must equal one of the listed combinations exactly, so a subset
            // or a superset such as Ok | Cancel | Yes reaches the default case and throws. The
            // order of flags inside a case label does not matter.
            switch (possibleAnswers)
            {
                case MessageBoxAnswer.Abort | MessageBoxAnswer.Retry | MessageBoxAnswer.Ignore:
                    buttons = MessageBoxButtons.AbortRetryIgnore;

                    switch (defaultAnswer)
                    {
                        // Button numbers follow the left-to-right order WinForms uses for each
                        // button set: here Abort is 1, Retry is 2 and Ignore is 3.
                        case MessageBoxAnswer.Abort:
                            defaultButton = MessageBoxDefaultButton.Button1;
                            break;

                        case MessageBoxAnswer.Retry:
                            defaultButton = MessageBoxDefaultButton.Button2;
                            break;

                        case MessageBoxAnswer.Ignore:
                            defaultButton = MessageBoxDefaultButton.Button3;
                            break;

                        default:
                            throw new NotSupportedException();
                    }
                    break;

                case MessageBoxAnswer.Ok:
                    buttons = MessageBoxButtons.OK;

                    if (defaultAnswer == MessageBoxAnswer.Ok)
                    {
                        defaultButton = MessageBoxDefaultButton.Button1;
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                    break;

                case MessageBoxAnswer.Ok | MessageBoxAnswer.Cancel:
                    buttons = MessageBoxButtons.OKCancel;

                    switch (defaultAnswer)
                    {
                        case MessageBoxAnswer.Ok:
                            defaultButton = MessageBoxDefaultButton.Button1;
                            break;

                        case MessageBoxAnswer.Cancel:
                            defaultButton = MessageBoxDefaultButton.Button2;
                            break;

                        default:
                            throw new NotSupportedException();
                    }
                    break;

                // RetryCancel places Retry first, so Retry maps to Button1 and Cancel to Button2,
                // even though the case label lists Cancel first.
                case MessageBoxAnswer.Cancel | MessageBoxAnswer.Retry:
                    buttons = MessageBoxButtons.RetryCancel;

                    if (defaultAnswer == MessageBoxAnswer.Cancel)
                    {
                        defaultButton = MessageBoxDefaultButton.Button2;
                    }
                    else if (defaultAnswer == MessageBoxAnswer.Retry)
                    {
                        defaultButton = MessageBoxDefaultButton.Button1;
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                    break;

                case MessageBoxAnswer.Yes | MessageBoxAnswer.No:
                    buttons = MessageBoxButtons.YesNo;

                    switch (defaultAnswer)
                    {
                        case MessageBoxAnswer.Yes:
                            defaultButton = MessageBoxDefaultButton.Button1;
                            break;

                        case MessageBoxAnswer.No:
                            defaultButton = MessageBoxDefaultButton.Button2;
                            break;

                        default:
                            throw new NotSupportedException();
                    }
                    break;

                // For example, Cancel | Yes | No with default Cancel gives YesNoCancel with
                // Button3, the third button from the left.
                case MessageBoxAnswer.Cancel | MessageBoxAnswer.Yes | MessageBoxAnswer.No:
                    buttons = MessageBoxButtons.YesNoCancel;

                    switch (defaultAnswer)
                    {
                        case MessageBoxAnswer.Yes:
                            defaultButton = MessageBoxDefaultButton.Button1;
                            break;

                        case MessageBoxAnswer.No:
                            defaultButton = MessageBoxDefaultButton.Button2;
                            break;

                        case MessageBoxAnswer.Cancel:
                            defaultButton = MessageBoxDefaultButton.Button3;
                            break;

                        default:
                            throw new NotSupportedException();
                    }
                    break;

                default:
                    throw new NotSupportedException();
            }

            MessageBoxIcon icon;

            // Each WinForms name here is an alias of the matching kind: Asterisk equals
            // Information, Exclamation equals Warning, and Hand equals Error.
            switch (iconType)
            {
                case MessageBoxIconType.Information:
                    icon = MessageBoxIcon.Asterisk;
                    break;

                case MessageBoxIconType.Question:
                    icon = MessageBoxIcon.Question;
                    break;

                case MessageBoxIconType.Warning:
                    icon = MessageBoxIcon.Exclamation;
                    break;

                case MessageBoxIconType.Error:
                    icon = MessageBoxIcon.Hand;
                    break;

                default:
                    throw new NotSupportedException();
            }

            // FindForm gives the form that hosts owner, so the sheet is attached to that window
            // and not to the control itself.
            DialogResult result = MessageSheet.Show(owner.FindForm(),
                                                    message,
                                                    buttons,
                                                    icon,
                                                    defaultButton);

            switch (result)
            {
                case DialogResult.Abort:
                    return MessageBoxAnswer.Abort;

                case DialogResult.Cancel:
                    return MessageBoxAnswer.Cancel;

                case DialogResult.Ignore:
                    return MessageBoxAnswer.Ignore;

                case DialogResult.No:
                    return MessageBoxAnswer.No;

                case DialogResult.OK:
                    return MessageBoxAnswer.Ok;

                case DialogResult.Retry:
                    return MessageBoxAnswer.Retry;

                case DialogResult.Yes:
                    return MessageBoxAnswer.Yes;

                // A result outside the seven handled ones, such as DialogResult.None, returns the
                // enum's default value instead of throwing.
                default:
                    return default(MessageBoxAnswer);
            }
        }
    }
}
