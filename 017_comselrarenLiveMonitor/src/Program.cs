/*
 * Starts the Live Monitor window while keeping a single running instance through .NET Remoting
 * over an IPC channel named after the namespace. Main first tries to register an IPC server
 * channel and publish SingleProcessInstance as a singleton; if that throws, another instance is
 * taken to own the channel, so Main connects as a client, asks that instance to show its window
 * through Activate, and exits. The check is skipped on Mono or when the command line contains
 * multipleinstances. Activate does nothing until MainForm has been set, which happens just before
 * Application.Run.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using com.selraren.Data;
using System.Net.Sockets;
using System.Security.AccessControl;
using System.IO.Ports;
using System.Xml.Serialization;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;

namespace com.selraren.LiveMonitor
{
	public class SingleProcessInstance : MarshalByRefObject
	{
		public static Form MainForm;

		public void Activate()
		{
			if (MainForm != null)
			{
				// Remoting runs this on a thread-pool thread, so it moves to the form's thread.
				if (MainForm.InvokeRequired)
				{
					MainForm.Invoke(new MethodInvoker(Activate));
					return;
				}
				MainForm.Visible = true;
				MainForm.WindowState = FormWindowState.Normal;
				MainForm.BringToFront();
				MainForm.Activate();
			}
		}
	}

	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			CrashDump.AddHandler();

			// Mono is detected by whether its runtime type can be found.
			var monoDotNetFramework = Type.GetType("Mono.Runtime") != null;
			// A case-insensitive substring match on the whole command line, so /MultipleInstances,
			// or any path containing the word, turns the check off.
			var multipleInstancesUsed = Environment.CommandLine.ToLower().Contains("multipleinstances");

			if (!monoDotNetFramework && !multipleInstancesUsed)
			{
				var channelName = typeof(SingleProcessInstance).Namespace;
				var serviceName = typeof(SingleProcessInstance).Name;
				var objectType = typeof(SingleProcessInstance);

				try
				{
					// We're the first instance
					ChannelServices.RegisterChannel(new IpcServerChannel(channelName), false);
					RemotingConfiguration.RegisterWellKnownServiceType(objectType, serviceName, WellKnownObjectMode.Singleton);
				}
				catch
				{
					try
					{
						// There's an already executing instance -> so we switch to it
						ChannelServices.RegisterChannel(new IpcClientChannel(), false);
						RemotingConfiguration.RegisterWellKnownClientType(objectType, "ipc://" + channelName + "/" + serviceName);
						// With the client type registered, new returns a proxy, and Activate runs
						// inside the first process.
						var objectProxy = new SingleProcessInstance();
						objectProxy.Activate();
					}
					catch
					{
					}

					// Avoid to start a second instance
					return;
				}
			}

			L.ReInit("Defaults4");

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			var mainForm = new MainForm();
			SingleProcessInstance.MainForm = mainForm;
			Application.Run(mainForm);
		}
	}
}
