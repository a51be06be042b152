/*
 * Runs the main window's logic. On init it loads the XML configuration, writing a default one when
 * none can be read, starts one Host connection per configured host, registers each with a new
 * StateService and builds a state presenter showing the configured groups. An accepted
 * configuration dialog or a changed width saves the configuration through a queue of background
 * workers, so writes run one after another off the calling thread. The state presenter is rebuilt
 * after the dialog is accepted, and the previous one is disposed first. init has to run before the
 * other members because it sets ConfigModel and stateService.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using com.selraren.Data;
using com.selraren.CallIndicator.UI.Model;
using com.selraren.CallIndicator.UI.View;
using com.selraren;

namespace com.selraren.CallIndicator.UI.Presenter
{
    /**
	 * Presenter of the main view, containing all the logic for the main view.
	 **/
    public class MainPresenter : Presenter, IMainPresenter
    {
        // Unit Test useable constructor:
        public MainPresenter(IPresenterFactory factory, IMainView view)
            : base(factory, view)
        {
            // The view is also kept with its specific type because the base class stores it only
            // as IViewBase, and SetWidth needs IMainView.
            this.view = view;
        }
        public override void init()
        {
            // Load configuration
            ConfigModel = ReadConfiguration(configFileName);
            // ReadConfiguration returns null for any failure, such as a missing file or unreadable
            // XML, so the defaults are used and immediately saved.
            if (ConfigModel == null)
            {
                ConfigModel = GetDefaultConfiguration();
                WriteConfiguration(configFileName, ConfigModel);
            }

            // Start all host services
            stateService = new StateService();
            stateService.AddingHost += this.StateService_AddingHost;

            // One host connection is started per configured host; the default port and a null last
            // argument are passed the same way for every host.
            foreach (IHostConfigModel host in ConfigModel.Hosts)
            {
                Host h = new Host(host.Host, HostLoginDialogWorker.DefaultTcpPort, host.User, null);
                h.Start();
                stateService.AddHost(h);
            }

            // Create state view
            PopulateStateView();
        }

        private void StateService_AddingHost(AddingHostEventArgs eventArgs)
        {
        }

        public void ConfigurationClicked()
        {
            // The dialog edits the current model; only on Ok is its model adopted, saved and the
            // state view rebuilt, and the presenter is disposed either way.
            using (IConfigPresenter p = this.Factory.CreateConfigPresenter(stateService, ConfigModel))
            {
                MessageBoxAnswer answer = p.Show();
                if (answer == MessageBoxAnswer.Ok)
                {
                    this.ConfigModel = p.Model;
                    WriteConfiguration(configFileName, ConfigModel);
                    PopulateStateView();
                }
            }
        }

        public void ExitClicked()
        {
        }

        public void WidthChanged(int width)
        {
            // Saves only when the width really differs, so repeated notifications with the same
            // width cause no file writes.
            if (ConfigModel.Width != width)
            {
                ConfigModel.Width = width;
                WriteConfiguration(configFileName, ConfigModel);
            }
        }

        public IConfigModel ConfigModel
        {
            get;
            private set;
        }

        /// <summary>
        /// Resolved once per process to callIndicator/config.xml under the user's company
        /// application data folder.
        /// </summary>
        static readonly string configFileName = Path.Combine(PathConstants.UserCompanyApplicationDataFolder, Path.Combine("callIndicator", "config.xml"));

        private ConfigModel GetDefaultConfiguration()
        {
            ConfigModel configModel = new ConfigModel();
            configModel.ShowLabels = true;
            configModel.DisplayMode = GroupViewModeEnum.UsageBar;
            configModel.NumberOfLeds = 10;
            configModel.ShowTitleBar = true;
            configModel.Width = 100;
            return configModel;
        }

        private IConfigModel ReadConfiguration(string fileName)
        {
            IConfigModel configModel;
            try
            {
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open))
                {
                    // The root element name "Configuration" matches the one used when writing; a
                    // file with another root fails to deserialize and falls back to the defaults.
                    XmlSerializer serializer = new XmlSerializer(typeof(CallIndicator.UI.Model.ConfigModel), new XmlRootAttribute("Configuration"));
                    configModel = (IConfigModel)serializer.Deserialize(fileStream);
                    fileStream.Close();
                }
            }
            catch
            {
                // Any exception, including a missing file, is turned into null for the caller to
                // handle.
                configModel = null;
            }
            return configModel;
        }

        private void WriteConfiguration(string fileName, IConfigModel configModel)
        {
            // The lambda captures the model object itself, so it is serialized when the worker
            // runs, not when it is queued; changes made to it in between, such as a new Width, are
            // included in that write.
            QueuedBackgroundWorker.QueueWorker(configWriterQueue,
                this,
                delegate(object x, DoWorkEventArgs e)
                {
                    // Any failure while writing is swallowed, and the file is then simply left as
                    // it was or partly written.
                    try
                    {
                        string folder = Path.GetDirectoryName(fileName);
                        if (!Directory.Exists(folder))
                        {
                            // Creates the folder on the first save, when it does not exist yet.
                            Directory.CreateDirectory(folder);
                        }
                        // FileMode.Create truncates an existing file, so the whole configuration
                        // is rewritten each time.
                        using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(CallIndicator.UI.Model.ConfigModel), new XmlRootAttribute("Configuration"));
                            serializer.Serialize(fileStream, configModel);
                            fileStream.Close();
                        }
                    }
                    catch
                    {
                    }
                },
                delegate(object sender, RunWorkerCompletedEventArgs e)
                {
                },
                delegate(RunWorkerCompletedEventArgs e)
                {
                },
                delegate(object sender, ProgressChangedEventArgs e)
                {
                });
        }

        /// <summary>
        /// Disposing the old presenter removes its groups from the view before a new one is made.
        /// With no configured groups, or a display mode other than the two handled, no presenter is
        /// created and the view shows none.
        /// </summary>
        private void PopulateStateView()
        {
            if (statePresenter != null)
            {
                statePresenter.Dispose();
                statePresenter = null;
            }
            if (ConfigModel.Groups.Count > 0)
            {
                switch (ConfigModel.DisplayMode)
                {
                    case GroupViewModeEnum.ChannelList:
                        statePresenter = Factory.CreateChannelStatePresenter(this, ConfigModel, stateService);
                        break;

                    case GroupViewModeEnum.UsageBar:
                        statePresenter = Factory.CreateUsageBarStatePresenter(this, ConfigModel, stateService);
                        break;
                }

                if (statePresenter != null)
                {
                    statePresenter.Show();
                    // The saved width is applied again after the new state view is shown.
                    this.view.SetWidth(ConfigModel.Width);
                }
            }
        }

        private class WriteConfigurationBackgroundWorkerArguments
        {
            public WriteConfigurationBackgroundWorkerArguments(string fileName, IConfigModel configModel)
            {
                FileName = fileName;
                ConfigModel = configModel;
            }

            public string FileName
            {
                get;
                private set;
            }

            public IConfigModel ConfigModel
            {
                get;
                private set;
            }
        }

        #region QueuedBackgroundWorker class
        /// <summary>
        /// Background worker that can run workers in a queue.
        /// </summary>
        public class QueuedBackgroundWorker : BackgroundWorker
        {
            #region Class Members
            public QueuedBackgroundWorker(object sender)
            {
                Sender = sender;
            }
            #endregion

            #region Properties
            public object Sender
            {
                get;
                private set;
            }
            #endregion Properties

            /// <summary>
            /// Creates a worker wired to the given delegates and appends it to the queue. If it is
            /// now the only entry it starts at once; otherwise the completion handler of the worker
            /// ahead of it starts it. Example: three saves queued quickly start only the first; its
            /// completion dequeues it and starts the second, and the third's completion empties the
            /// queue and calls displayError.
            /// </summary>
            public static void QueueWorker(Queue<QueuedBackgroundWorker> queue, object item, Action<object, DoWorkEventArgs> action, Action<object, RunWorkerCompletedEventArgs> actionComplete, Action<RunWorkerCompletedEventArgs> displayError, Action<object, ProgressChangedEventArgs> progressChange)
            {
                if (queue == null)
                    throw new ArgumentNullException("queue");

                using (QueuedBackgroundWorker worker = new QueuedBackgroundWorker(item))
                {
                    worker.WorkerReportsProgress = true;
                    worker.WorkerSupportsCancellation = true;

                    worker.ProgressChanged += (sender, args) => progressChange(sender, args);

                    worker.DoWork += (sender, args) => action(sender, args);

                    worker.RunWorkerCompleted += (sender, args) =>
                    {
                        actionComplete(sender, args);
                        // Only the head of the queue ever runs, so the finished worker is the one
                        // dequeued here.
                        queue.Dequeue();
                        if (queue.Count > 0)
                        {
                            // Process next
                            var next = queue.Peek();
                            next.ReportProgress(0, "Performing operation...");
                            next.RunWorkerAsync(next.Sender);
                        }
                        else
                        {
                            // displayError is called only once the queue has drained, with the
                            // completion arguments of the last worker.
                            displayError(args);
                        }
                    };

                    queue.Enqueue(worker);
                    if (queue.Count == 1)
                    {
                        // First item to be added to the queue, start working on it
                        var worker1 = queue.Peek();
                        worker1.ReportProgress(0, "Performing operation...");
                        worker1.RunWorkerAsync(worker1.Sender);
                    }
                }
            }
        }
        #endregion

        private StateService stateService;
        private IStatePresenter statePresenter;

        private readonly IMainView view;
        /// <summary>
        /// One queue per presenter, so configuration writes from this presenter never overlap.
        /// </summary>
        private readonly Queue<QueuedBackgroundWorker> configWriterQueue = new Queue<QueuedBackgroundWorker>();
    }
}
