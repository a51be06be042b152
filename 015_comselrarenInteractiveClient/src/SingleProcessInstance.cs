/*
 * Holds a remotable object whose activate method shows and raises the shared main form. Because it
 * derives from MarshalByRefObject, it can be called from another process through remoting, so
 * activate may run on a non-UI thread.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting;

namespace com.selraren.InteractiveClient
{
    public class SingleProcessInstance : MarshalByRefObject
    {
        /// <summary>
        /// Must be assigned by the application; while it is null, activate does nothing.
        /// </summary>
        public static Form MainForm = null;

        public SingleProcessInstance()
        {
        }

        public void activate()
        {
            if (MainForm != null)
            {
                // A call from outside the UI thread re-runs activate on the form's own thread and
                // returns, so the form is only touched from that thread.
                if (MainForm.InvokeRequired)
                {
                    MainForm.Invoke(new MethodInvoker(activate));
                    return;
                }
                MainForm.Visible = true;
                MainForm.WindowState = FormWindowState.Normal;
                MainForm.BringToFront();
                MainForm.Activate();
            }
        }
    }
}
