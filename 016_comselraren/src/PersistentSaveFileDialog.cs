/*
 * Wraps a SaveFileDialog and remembers, per topic, the folder of the last file saved with OK.
 * ShowDialog asks the persistence for the topic's folder and falls back to InitialDirectory when
 * none is stored, then shows the dialog. After OK it stores the chosen file's folder. Errors from
 * the persistence are swallowed, so storage problems never keep the dialog from showing or
 * returning.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Wraps a SaveFileDialog and remembers, per topic, the folder of the last file chosen with
    /// OK (the save counterpart of PersistentOpenFileDialog).
    /// </summary>
    public class PersistentSaveFileDialog : IDisposable
    {
        private SaveFileDialog saveFileDialog;

        private readonly IFolderRememberingPersistence persistence;

        private readonly string persistenceTopic;

        private string initialDirectory;

        public PersistentSaveFileDialog(IFolderRememberingPersistence persistence, string persistenceTopic)
        {
            this.persistence = persistence;

            this.persistenceTopic = persistenceTopic;

            saveFileDialog = new SaveFileDialog();
        }

        public bool AddExtension { get => saveFileDialog.AddExtension; set => saveFileDialog.AddExtension = value; }
        public bool AutoUpgradeEnabled { get => saveFileDialog.AutoUpgradeEnabled; set => saveFileDialog.AutoUpgradeEnabled = value; }
        public bool CheckFileExists { get => saveFileDialog.CheckFileExists; set => saveFileDialog.CheckFileExists = value; }
        public bool CheckPathExists { get => saveFileDialog.CheckPathExists; set => saveFileDialog.CheckPathExists = value; }
        /// <summary>
        /// Kept in a field, not passed to the dialog: ShowDialog uses it only when no remembered
        /// folder exists.
        /// </summary>
        public string InitialDirectory { get => initialDirectory; set { initialDirectory = value; } }
        public string DefaultExt { get => saveFileDialog.DefaultExt; set => saveFileDialog.DefaultExt = value; }
        public string Filter { get => saveFileDialog.Filter; set => saveFileDialog.Filter = value; }
        public string FileName { get => saveFileDialog.FileName; set => saveFileDialog.FileName = value; }
        public string Title { get => saveFileDialog.Title; set => saveFileDialog.Title = value; }
        public bool RestoreDirectory { get => saveFileDialog.RestoreDirectory; set => saveFileDialog.RestoreDirectory = value; }

        public DialogResult ShowDialog()
        {
            string initialDir = null;

            // A null persistence or empty topic turns remembering off, so only InitialDirectory is
            // used.
            if (persistence != null && !String.IsNullOrEmpty(persistenceTopic))
            {
                try
                {
                    initialDir = persistence.GetLastUsedFolder(persistenceTopic);
                }
                catch
                {
                
                }
            }

            // An empty or null stored folder also falls back to InitialDirectory.
            if (String.IsNullOrEmpty(initialDir))
            {
                initialDir = initialDirectory;
            }

            saveFileDialog.InitialDirectory = initialDir;

            var dialogResult = saveFileDialog.ShowDialog();

            // Only OK stores a folder; for a FileName of C:\data\out.csv the stored folder is
            // C:\data.
            if (dialogResult == DialogResult.OK && persistence != null && !String.IsNullOrEmpty(persistenceTopic))
            {
                try
                {
                    persistence.SetLastUsedFolder(persistenceTopic, Path.GetDirectoryName(saveFileDialog.FileName));
                }
                catch
                {

                }
            }

            return dialogResult;
        }


        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing after the first.
            if (!disposedValue)
            {
                if (disposing)
                {
                    saveFileDialog?.Dispose();
                    saveFileDialog = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
