/*
 * Builds the pop-up application context from the arguments, calls init, then runs the message loop
 * on it.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            CallPopUpApplicationContext context = new CallPopUpApplicationContext(args);
            context.init();
            Application.Run(context);
        }
    }
}
