using NeoTabControlLibrary;
using System;
using System.Linq;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Tab page type used by the themed control; it adds nothing to NeoTabPage, so pages of this
    /// type behave exactly like the base pages.
    /// </summary>
    public class ThemedTabPage : NeoTabPage
    {
        public ThemedTabPage() : base()
        {
        }
    }

    /// <summary>
    /// Event data raised before a tab page is removed; a handler sets Cancel to true to keep the
    /// page.
    /// </summary>
    public class TabPageRemovingEventArgs : EventArgs, IDisposable
    {
        public bool Cancel { get; set; }
        public ThemedTabPage TabPage { get; set; }
        /// <summary>
        /// Position of the page among the tabs at the time the event is raised.
        /// </summary>
        public int TabIndex { get; set; }

        public TabPageRemovingEventArgs(ThemedTabPage tabPage, int tabIndex)
        {
            TabPage = tabPage;
            TabIndex = tabIndex;
        }

        public void Dispose()
        {
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Event data raised before a tab page is added; a handler can set Cancel to veto the addition,
    /// and TabPage carries the page.
    /// </summary>
    public class TabPageAddingEventArgs : EventArgs, IDisposable
    {
        public bool Cancel { get; set; }
        public ThemedTabPage TabPage { get; set; }

        public TabPageAddingEventArgs()
        {
        }

        public void Dispose()
        {
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
    }

}
