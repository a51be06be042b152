// Runs LiveMonitor's main window in this test process, on a thread with a message loop,
// with the user's settings in the test host's home, and lets a test drive its menus, buttons and dialogs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.selraren.LiveMonitor;
using Xunit;

namespace selraren.Tests.LiveMonitor
{
	[CollectionDefinition("LiveMonitor", DisableParallelization = true)]
	public class LiveMonitorCollection
	{
	}

	public sealed class LiveMonitorApp : IDisposable
	{
		readonly UiThread ui = new UiThread();
		MainForm form;

		/// <summary>
		/// The user's settings folder: the test host's own, whose program folders (selraren) each test starts without.
		/// </summary>
		public string ConfigHome { get; } = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

		public string LiveMonitorFolder => Path.Combine(ConfigHome, "selraren", "LiveMonitor");

		/// <summary>
		/// Prepares the settings folder (hosts.xml for the given host) and leaves the window to Start.
		/// </summary>
		public LiveMonitorApp(string host = null, int port = 0, string user = null)
		{
			DeleteSettings();
			Directory.CreateDirectory(LiveMonitorFolder);
			if (host != null)
			{
				File.WriteAllText(Path.Combine(LiveMonitorFolder, "hosts.xml"),
					"<?xml version=\"1.0\" encoding=\"UTF-8\"?><hosts><host name=\"" + host + "\" port=\"" + port + "\" user=\"" + user + "\" /></hosts>");
			}
		}

		void DeleteSettings()
		{
			try
			{
				Directory.Delete(Path.Combine(ConfigHome, "selraren"), true);
			}
			catch (DirectoryNotFoundException)
			{
			}
		}

		public LiveMonitorApp Start()
		{
			var started = new ManualResetEvent(false);
			ui.Invoke(() =>
			{
				form = new MainForm();
				form.Shown += (s, e) => started.Set();
				form.Show();
			});
			Assert.True(started.WaitOne(30000), "the main window did not start");
			return this;
		}

		public MainForm Form => form;

		/// <summary>Runs on the window's thread and returns the result.</summary>
		public T Do<T>(Func<MainForm, T> action) => ui.Invoke(() => action(form));

		public void Do(Action<MainForm> action) => ui.Invoke(() => action(form));

		/// <summary>Starts something on the window's thread that shows a dialog, without waiting for it.</summary>
		public void Begin(Action<MainForm> action) => ui.Post(() => action(form));

		/// <summary>A field of the main window (its controls and items), by name.</summary>
		public T Field<T>(string name) => Field<T>(form, name);

		public static T Field<T>(object owner, string name)
		{
			for (var type = owner.GetType(); type != null; type = type.BaseType)
			{
				var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
				{
					return (T)field.GetValue(owner);
				}
			}
			throw new ArgumentException("no field " + name + " in " + owner.GetType());
		}

		public void Click(string itemName) => Do(f => Field<ToolStripItem>(itemName).PerformClick());

		/// <summary>Opens a menu and chooses one of its items; a dialog it opens is left open.</summary>
		public void ClickMenu(string menuName, string itemName) => Begin(f =>
		{
			var menu = Field<ToolStripMenuItem>(menuName);
			menu.ShowDropDown();
			Field<ToolStripItem>(itemName).PerformClick();
			menu.HideDropDown();
		});

		/// <summary>Enter in a text box of the tool bar.</summary>
		public void PressEnter(string textBoxName) => Do(f => typeof(ToolStripTextBox).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(Field<ToolStripTextBox>(textBoxName), new object[] { new KeyEventArgs(Keys.Enter) }));

		/// <summary>The dialog (a sheet inside the window or a form of its own) of that type, once it shows.</summary>
		public T WaitForDialog<T>(int timeout = 20000) where T : Form => ui.WaitForForm<T>(timeout);

		public static bool WaitUntil(Func<bool> condition, int timeout = 20000) => UiThread.WaitUntil(condition, timeout);

		/// <summary>The application messages so far, for failure reports.</summary>
		public string Messages()
		{
			var messages = Field<List<string>>("logMessages");
			lock (messages)
			{
				return string.Join(Environment.NewLine, messages);
			}
		}

		/// <summary>The rows of the call list, each as its cell texts.</summary>
		public List<string[]> Rows() => Do(f => Field<CallListView>("callListView").Items.Cast<ListViewItem>()
			.Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList());

		/// <summary>Selects the row of the call with this calling party.</summary>
		public void Select(string callingParty) => Do(f =>
		{
			var list = Field<CallListView>("callListView");
			foreach (CallListViewItem item in list.Items)
			{
				item.Selected = item.Call != null && item.Call.CallingPartyNumber == callingParty;
			}
		});

		public void Dispose()
		{
			try
			{
				if (form != null && !form.IsDisposed)
				{
					ui.Post(form.Close);
				}
			}
			catch
			{
			}
			WaitUntil(() => form == null || form.IsDisposed);
			var exceptions = UiThread.Errors.ToArray();
			DeleteSettings();
			Assert.Empty(exceptions);
		}
	}
}
