/*
 * Wraps an OpenFileDialog so that the folder of the last accepted file is remembered per topic in
 * a persistence store and offered as the start folder next time. Most properties pass straight
 * through to the inner dialog. InitialDirectory is the exception: it is kept locally and only used
 * as a fallback. ShowDialog reads the remembered folder, shows the dialog and writes the new
 * folder back after OK. Errors from the persistence store are swallowed so they never stop the
 * dialog from opening or returning.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace com.selraren
{
    public class PersistentOpenFileDialog : IDisposable
    {
        /// <summary>
        /// Dispose sets this to null, so properties and methods that forward to it fail once the
        /// wrapper is disposed.
        /// </summary>
        private OpenFileDialog openFileDialog;

        private readonly IFolderRememberingPersistence persistence;

        /// <summary>
        /// The key under which the folder is stored. A null or empty topic, like a null
        /// persistence, turns remembering off entirely.
        /// </summary>
        private readonly string persistenceTopic;

        private string initialDirectory;

        public PersistentOpenFileDialog(IFolderRememberingPersistence persistence, string persistenceTopic)
        {
            this.persistence = persistence;

            this.persistenceTopic = persistenceTopic;

            openFileDialog = new OpenFileDialog();
        }

        public bool AddExtension { get => openFileDialog.AddExtension; set => openFileDialog.AddExtension = value; }
        public bool AutoUpgradeEnabled { get => openFileDialog.AutoUpgradeEnabled; set => openFileDialog.AutoUpgradeEnabled = value; }
        public bool CheckFileExists { get => openFileDialog.CheckFileExists; set => openFileDialog.CheckFileExists = value; }
        public bool CheckPathExists { get => openFileDialog.CheckPathExists; set => openFileDialog.CheckPathExists = value; }
        /// <summary>
        /// Not forwarded to the dialog: ShowDialog picks the real start folder and uses this value
        /// only when no remembered folder is found.
        /// </summary>
        public string InitialDirectory { get => initialDirectory; set { initialDirectory = value; } }
        public string DefaultExt { get => openFileDialog.DefaultExt; set => openFileDialog.DefaultExt = value; }
        public string Filter { get => openFileDialog.Filter; set => openFileDialog.Filter = value; }
        public int FilterIndex { get => openFileDialog.FilterIndex; set => openFileDialog.FilterIndex = value; }
        public string FileName { get => openFileDialog.FileName; set => openFileDialog.FileName = value; }
        public bool Multiselect { get => openFileDialog.Multiselect; set => openFileDialog.Multiselect = value; }
        public string Title { get => openFileDialog.Title; set => openFileDialog.Title = value; }
        public bool RestoreDirectory { get => openFileDialog.RestoreDirectory; set => openFileDialog.RestoreDirectory = value; }
        public bool ValidateNames { get => openFileDialog.ValidateNames; set => openFileDialog.ValidateNames = value; }

        public DialogResult ShowDialog()
        {
            string initialDir = null;

            // Lookup errors are ignored, which leaves initialDir null so the fallback below
            // applies.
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

            // A stored folder wins. If none is stored, or the stored value is empty, the caller's
            // InitialDirectory is used, and that may itself be null.
            if (String.IsNullOrEmpty(initialDir))
            {
                initialDir = initialDirectory;
            }

            openFileDialog.InitialDirectory = initialDir;

            var dialogResult = openFileDialog.ShowDialog();

            // Only an OK result updates the store. With Multiselect on, FileName holds the first
            // selected file, so that file's folder is the one recorded.
            if (dialogResult == DialogResult.OK && persistence != null && !String.IsNullOrEmpty(persistenceTopic))
            {
                try
                {
                    persistence.SetLastUsedFolder(persistenceTopic, Path.GetDirectoryName(openFileDialog.FileName));
                }
                catch
                {

                }
            }

            return dialogResult;
        }

        public Stream OpenFile() => openFileDialog.OpenFile();

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Dispose pattern without a finalizer; the flag makes any repeated call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    openFileDialog?.Dispose();
                    openFileDialog = null;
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
