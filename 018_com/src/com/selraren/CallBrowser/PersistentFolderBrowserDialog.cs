/*
 * Shows a standard folder dialog that opens at the folder last chosen for a topic, and stores the
 * newly chosen folder for that topic when the user confirms with OK. The folders go through an
 * IFolderRememberingPersistence such as Persistence, whose GetLastUsedFolder and SetLastUsedFolder
 * keep one folder per topic. With no persistence or an empty topic, nothing is read or stored and
 * the dialog behaves like a plain FolderBrowserDialog.
 */
using System;
using System.Windows.Forms;

namespace com.selraren.CallBrowser
{
    /// <summary>
    /// Wraps a FolderBrowserDialog and remembers, per topic, the last folder chosen with OK; the
    /// folder-dialog sibling of PersistentOpenFileDialog.
    /// </summary>
    public class PersistentFolderBrowserDialog : IDisposable
    {
        private FolderBrowserDialog folderBrowserDialog;

        private readonly IFolderRememberingPersistence persistence;

        /// <summary>
        /// Key under which the folder is stored; null or empty turns remembering off.
        /// </summary>
        private readonly string persistenceTopic;

        public PersistentFolderBrowserDialog(IFolderRememberingPersistence persistence, string persistenceTopic)
        {
            this.persistence = persistence;

            this.persistenceTopic = persistenceTopic;

            folderBrowserDialog = new FolderBrowserDialog();
        }

        public string Description { get => folderBrowserDialog.Description; set => folderBrowserDialog.Description = value; }
        public Environment.SpecialFolder RootFolder { get => folderBrowserDialog.RootFolder; set => folderBrowserDialog.RootFolder = value; }
        /// <summary>
        /// The starting folder when none is stored for the topic; after OK the chosen folder.
        /// </summary>
        public string SelectedPath { get => folderBrowserDialog.SelectedPath; set => folderBrowserDialog.SelectedPath = value; }
        public bool ShowNewFolderButton { get => folderBrowserDialog.ShowNewFolderButton; set => folderBrowserDialog.ShowNewFolderButton = value; }

        /// <summary>
        /// A folder stored for the topic takes precedence over SelectedPath.
        /// </summary>
        public DialogResult ShowDialog()
        {
            if (persistence != null && !String.IsNullOrEmpty(persistenceTopic))
            {
                // A failure while reading the stored folder is swallowed, so the dialog still
                // opens at the current SelectedPath.
                try
                {
                    var lastUsed = persistence.GetLastUsedFolder(persistenceTopic);
                    if (!String.IsNullOrEmpty(lastUsed))
                    {
                        folderBrowserDialog.SelectedPath = lastUsed;
                    }
                }
                catch
                {
                }
            }

            var dialogResult = folderBrowserDialog.ShowDialog();

            // Only a confirmed choice is stored, so Cancel leaves the stored folder as it was; a
            // failed write does not change the returned result.
            if (dialogResult == DialogResult.OK && persistence != null && !String.IsNullOrEmpty(persistenceTopic))
            {
                try
                {
                    persistence.SetLastUsedFolder(persistenceTopic, folderBrowserDialog.SelectedPath);
                }
                catch
                {
                }
            }

            return dialogResult;
        }

        public void Dispose()
        {
            folderBrowserDialog?.Dispose();
            // Setting the field to null makes a second Dispose call do nothing.
            folderBrowserDialog = null;
        }
    }
}
