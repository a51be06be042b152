/*
 * Edits one group in a modal dialog: its label, an optional channel limit, and an ordered port
 * list picked from a tree of hosts, devices and ports. Changes go to newGroupConfigModel, a clone
 * of the group passed in, which OkClicked publishes as Model and CancelClicked discards. init must
 * run before any handler, because it builds availablePortsModel from the state service and
 * subscribes to its TreeChanged event. After each change to Ports, selectedPortItems is rebuilt
 * and the selection restored by Tag. Host logins and removals change the state service and
 * configModel.Hosts directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.selraren.CallIndicator.UI.Model;
using com.selraren.CallIndicator.UI.View;
using com.selraren.Data;

namespace com.selraren.CallIndicator.UI.Presenter
{
	public class GroupConfigPresenter : ModalPresenter, IGroupConfigPresenter, IPresenter, IModalPresenter
	{
		private IGroupConfigModel newGroupConfigModel;
		private readonly IConfigModel configModel;
		private readonly IGroupConfigView view;
		private readonly StateService stateService;
		private AvailablePortsModel availablePortsModel;
		private List<PortItem> selectedPortItems;

		public GroupConfigPresenter(IPresenterFactory presenterFactory, IGroupConfigView view, IConfigModel configModel, IGroupConfigModel groupConfigModel, StateService stateService)
			: base(presenterFactory, view)
		{
			this.configModel = configModel;
			Model = groupConfigModel;

			newGroupConfigModel = groupConfigModel.Clone();

			this.view = view;
			this.stateService = stateService;
		}

		public override void Dispose()
		{
			// Removes the handler that init attached, so init must have run before Dispose.
			availablePortsModel.TreeChanged -= availablePortsModel_TreeChanged;
			base.Dispose();
		}

		#region Implementation of ModalPresenter

		public override void init()
		{
			availablePortsModel = new AvailablePortsModel(stateService);
			availablePortsModel.TreeChanged += availablePortsModel_TreeChanged;

			view.Label = newGroupConfigModel.Label;
			// A stored ChannelLimit of 0 means no limit and leaves the check box off; any other
			// limit is capped at the LED count, so 12 with 8 LEDs shows 8.
			view.MaxChannelLimit = configModel.NumberOfLeds;
			view.ChannelLimitEnabled = newGroupConfigModel.ChannelLimit > 0;
			view.ChannelLimit = Math.Min(view.MaxChannelLimit, newGroupConfigModel.ChannelLimit);

			view.UpdateAvailablePortsTree(availablePortsModel.Tree);
			UpdateSelectedPortsList(newGroupConfigModel.Ports);
			Validate();
		}

		#endregion

		#region Implementation of IPresenter

		public IGroupConfigModel Model { get; private set; }

		#endregion

		#region Implementation of IGroupConfigPresenter

		public void AddClicked()
		{
			ISubTreeNode availablePortTreeItem = view.SelectedAvailablePortTreeItem;

			// A port node adds itself, a device node adds its ports and a host node adds the ports
			// of every device, each level sorted by name; any other node adds nothing.
			if (availablePortTreeItem is IPortTreeNode)
			{
				AddSelectedPortNode(availablePortTreeItem as IPortTreeNode);
			}
			else if (availablePortTreeItem is IDeviceTreeNode)
			{
				AddSelectedDeviceNode(availablePortTreeItem as IDeviceTreeNode);
			}
			else if (availablePortTreeItem is IHostTreeNode)
			{
				AddSelectedHostNode(availablePortTreeItem as IHostTreeNode);
			}

			view.UpdateAvailablePortsTree(availablePortsModel.Tree);
		}

		private void AddSelectedPortNode(IPortTreeNode selectedPortTreeNode)
		{
			IPortConfigModel selectedPortConfigModel = SelectedPortConfigModel;

			// The probe name comes from the port node's parent and the host name from its
			// grandparent, which assumes ports sit under devices under hosts.
			PortConfigModel portConfigModel = new PortConfigModel
			{
				PortName = selectedPortTreeNode.Name,
				ProbeName = (selectedPortTreeNode.Parent as ISubTreeNode).Name,
				HostName = ((((selectedPortTreeNode.Parent as ISubTreeNode).Parent) as ISubTreeNode).Name),
				MaxChannels = selectedPortTreeNode.NumberOfBChannels
			};

			CreatePortItem(portConfigModel);

			// The new port goes right after the selected one: with P0, P1, P2 and P1 selected it
			// is inserted at 2. With the last port or nothing selected it is appended.
			int selectedIndex = -1;
			if (selectedPortConfigModel != null)
			{
				selectedIndex = newGroupConfigModel.Ports.IndexOf(selectedPortConfigModel);
				if (selectedIndex >= 0)
				{
					selectedIndex++;
				}
			}
			if (selectedIndex >= 0 && selectedIndex < newGroupConfigModel.Ports.Count)
			{
				newGroupConfigModel.Ports.Insert(selectedIndex, portConfigModel);
			}
			else
			{
				newGroupConfigModel.Ports.Add(portConfigModel);
			}
			UpdateSelectedPortsList(newGroupConfigModel.Ports);

			// Selecting the new port makes the next port added for a device or host land right
			// after it, so a batch keeps its name order.
			SelectedPortConfigModel = portConfigModel;
		}

		private void AddSelectedDeviceNode(IDeviceTreeNode selectedDeviceTreeNode)
		{
			foreach (IPortTreeNode port in selectedDeviceTreeNode.Ports.OrderBy(n => n.Name))
			{
				AddSelectedPortNode(port);
			}
		}

		private void AddSelectedHostNode(IHostTreeNode selectedHostTreeNode)
		{
			foreach (IDeviceTreeNode device in selectedHostTreeNode.Devices.OrderBy(n => n.Name))
			{
				AddSelectedDeviceNode(device);
			}
		}

		private PortItem CreatePortItem(IPortConfigModel portConfigModel)
		{
			// The row text is host/probe-port, then any non-empty filter lists in brackets, local
			// before remote: host H, probe P, port 1 with local filters 12 and 3* gives "H/P-1
			// (12, 3*)".
			PortItem portItem = new PortItem
			{
				Text = portConfigModel.HostName + "/" + portConfigModel.ProbeName + "-" + portConfigModel.PortName
			};

			string localFilter = string.Join(", ", portConfigModel.LocalPartyFilter.ToArray());
			string remoteFilter = string.Join(", ", portConfigModel.RemotePartyFilter.ToArray());

			List<string> filterStrings = new List<string>();
			if (!string.IsNullOrEmpty(localFilter))
			{
				filterStrings.Add(localFilter);
			}
			if (!string.IsNullOrEmpty(remoteFilter))
			{
				filterStrings.Add(remoteFilter);
			}
			if (filterStrings.Count > 0)
			{
				portItem.Text += " (" + string.Join(" | ", filterStrings.ToArray()) + ")";
			}

			portItem.Tag = portConfigModel;
			return portItem;
		}

		/// <summary>
		/// The getter maps the view's selected row to its port model through Tag. The setter
		/// selects the row whose Tag is that same instance, or clears the selection if no row
		/// matches.
		/// </summary>
		private IPortConfigModel SelectedPortConfigModel
		{
			get
			{
				PortItem selectedPortItem = view.SelectedPortItem;
				if (selectedPortItem == null)
				{
					return null;
				}
				return selectedPortItem.Tag as IPortConfigModel;
			}
			set
			{
				foreach (PortItem portItem in selectedPortItems)
				{
					if ((portItem.Tag as IPortConfigModel) == value)
					{
						view.SelectedPortItem = portItem;
						return;
					}
				}
				view.SelectedPortItem = null;
			}
		}
		private void UpdateSelectedPortsList(ICollection<IPortConfigModel> portConfigList)
		{
			// Rows are recreated on each call, so older PortItem references no longer belong to
			// the list; callers re-select through SelectedPortConfigModel afterwards.
			selectedPortItems = new List<PortItem>();
			foreach (IPortConfigModel portConfig in portConfigList)
			{
				selectedPortItems.Add(CreatePortItem(portConfig));
			}

			view.UpdateSelectedPortsList(selectedPortItems);
		}

		public void RemoveClicked()
		{
			IPortConfigModel selectedPortConfigModel = SelectedPortConfigModel;
			if (selectedPortConfigModel != null)
			{
				int selectedIndex = newGroupConfigModel.Ports.IndexOf(selectedPortConfigModel);
				if (selectedIndex >= 0)
				{
					newGroupConfigModel.Ports.RemoveAt(selectedIndex);

					UpdateSelectedPortsList(newGroupConfigModel.Ports);

					// Selection falls to the port that took the removed slot, or to the new last
					// port; removing the only port leaves none selected.
					if (selectedIndex >= newGroupConfigModel.Ports.Count)
					{
						selectedIndex = newGroupConfigModel.Ports.Count - 1;
					}
					if (selectedIndex >= 0 && selectedIndex < newGroupConfigModel.Ports.Count)
					{
						SelectedPortConfigModel = newGroupConfigModel.Ports[selectedIndex];
					}
				}
			}

			view.UpdateAvailablePortsTree(availablePortsModel.Tree);
		}

		public void UpClicked()
		{
			IPortConfigModel selectedPortConfigModel = SelectedPortConfigModel;
			if (selectedPortConfigModel != null)
			{
				int existingIndex = newGroupConfigModel.Ports.IndexOf(selectedPortConfigModel);
				int newIndex = existingIndex - 1;
				if (newIndex >= 0)
				{
					newGroupConfigModel.Ports.RemoveAt(newIndex + 1);
					newGroupConfigModel.Ports.Insert(newIndex, selectedPortConfigModel);

					UpdateSelectedPortsList(newGroupConfigModel.Ports);
					SelectedPortConfigModel = selectedPortConfigModel;
				}
			}
		}

		public void DownClicked()
		{
			IPortConfigModel selectedPortConfigModel = SelectedPortConfigModel;
			if (selectedPortConfigModel != null)
			{
				int existingIndex = newGroupConfigModel.Ports.IndexOf(selectedPortConfigModel);
				if (existingIndex >= 0)
				{
					int newIndex = existingIndex + 1;
					if (newIndex < newGroupConfigModel.Ports.Count)
					{
						// With ports A, B, C and B selected, removing index 1 leaves A, C;
						// newIndex 2 equals Count, so B is appended, giving A, C, B.
						newGroupConfigModel.Ports.RemoveAt(newIndex - 1);
						if (newIndex < newGroupConfigModel.Ports.Count)
						{
							newGroupConfigModel.Ports.Insert(newIndex, selectedPortConfigModel);
						}
						else
						{
							newGroupConfigModel.Ports.Add(selectedPortConfigModel);
						}

						UpdateSelectedPortsList(newGroupConfigModel.Ports);
						SelectedPortConfigModel = selectedPortConfigModel;
					}
				}
			}
		}

		public void EditClicked()
		{
			IPortConfigModel existingModel = SelectedPortConfigModel;
			if (existingModel != null)
			{
				int selectedIndex = newGroupConfigModel.Ports.IndexOf(existingModel);
				if (selectedIndex >= 0)
				{
					// The port sub-presenter edits its own clone of existingModel, so cancelling
					// changes nothing. On Ok the edited model takes the same index, or is appended
					// if that index was the last.
					using (IPortConfigPresenter subPresenter = Factory.CreatePortConfigPresenter(this, stateService, existingModel))
					{
						if (subPresenter.Show() == MessageBoxAnswer.Ok)
						{
							newGroupConfigModel.Ports.RemoveAt(selectedIndex);
							if (selectedIndex < newGroupConfigModel.Ports.Count)
							{
								newGroupConfigModel.Ports.Insert(selectedIndex, subPresenter.Model);
							}
							else
							{
								newGroupConfigModel.Ports.Add(subPresenter.Model);
							}
							UpdateSelectedPortsList(newGroupConfigModel.Ports);
							SelectedPortConfigModel = subPresenter.Model;
						}
					}
				}
			}
		}

		public void ChannelLimitCheckChanged(bool enabled)
		{
			// Checking the box prefills the LED count only when the stored limit is 0; otherwise
			// the view value is left unchanged.
			if (enabled && newGroupConfigModel.ChannelLimit == 0)
			{
				view.ChannelLimit = configModel.NumberOfLeds;
			}
			view.ChannelLimitEnabled = enabled;
		}

		public void OkClicked()
		{
			newGroupConfigModel.Label = view.Label;
			// An unchecked limit is saved as 0, the value init reads as no limit.
			newGroupConfigModel.ChannelLimit = view.ChannelLimitEnabled ? view.ChannelLimit : 0;

			Model = newGroupConfigModel;
			newGroupConfigModel = Model.Clone();
		}

		public void CancelClicked()
		{
			newGroupConfigModel = Model.Clone();
		}

		#endregion

		#region Implementation of IAvailablePortsPresenter

		public string AddingHostNode()
		{
			return ShowHostLoginDialog(null);
		}

		private string ShowHostLoginDialog(Host existingHost)
		{
			// A null existingHost opens an empty login for a new host; otherwise its name, port
			// and user prefill the dialog through a history item.
			using (HostLoginDialogWorker worker = new HostLoginDialogWorker(null, null, existingHost, null))
			{
				LoginHistory.HistoryItem history = null;
				if (existingHost != null)
				{
					history = new LoginHistory.HistoryItem
						(existingHost.Name, existingHost.Port,
						 existingHost.User);
				}
				Host host = view.ShowLoginDialog<Host>(worker, null, history);

				if (host != null)
				{
					// A host that was not connected starts its probes and line states once logged
					// in, as a new host does when the state service adds it.
					if (host == existingHost)
					{
						host.Start();
					}
					stateService.AddHost(host);

					HostConfigModel hostConfigModel = new HostConfigModel
					{
						Host = host.Name,
						User = host.Credential?.User
					};

					// Hosts are matched by name, so logging in to a host already listed adds no
					// second entry.
					if (!configModel.Hosts.Any(h => h.Host == hostConfigModel.Host))
					{
						configModel.Hosts.Add(hostConfigModel);
					}

					return host.Name;
				}
			}

			return null;
		}

		public void RemovingHostNode(ISubTreeNode node)
		{
			IHostTreeNode hostNode = node as IHostTreeNode;
			if (hostNode != null)
			{
				stateService.RemoveHost(hostNode.Name);
				// The node is removed from the tree only when it is one of the top-level hosts,
				// compared by reference.
				foreach(var host in availablePortsModel.Tree.Hosts)
				{
					if (node == host)
					{
						availablePortsModel.Tree.Hosts.RecursiveRemove(node);
						break;
					}
				}
				configModel.Hosts.Remove(configModel.Hosts.SingleOrDefault(host => host.Host == hostNode.Name));
				view.UpdateAvailablePortsTree(availablePortsModel.Tree);
			}
		}

		public bool IsNodeRemovable(ISubTreeNode node)
		{
			// Only host nodes can be removed, and only when no port in another group's saved
			// config or in this dialog's working list uses the host. The group object this dialog
			// was opened with is skipped, since its working copy is checked instead, so ports
			// removed here do not block removal.
			bool removable = false;
			if (node is IHostTreeNode)
			{
				removable = true;
				IHostTreeNode hostTreeNode = node as IHostTreeNode;
				foreach (IGroupConfigModel groupConfigModel in configModel.Groups)
				{
					if (groupConfigModel != Model)
					{
						foreach (IPortConfigModel portConfigModel in groupConfigModel.Ports)
						{
							if (portConfigModel.HostName == hostTreeNode.Name)
							{
								removable = false;
								break;
							}
						}
					}
					if (!removable)
					{
						break;
					}
				}
				if (removable)
				{
					foreach (IPortConfigModel portConfigModel in newGroupConfigModel.Ports)
					{
						if (portConfigModel.HostName == hostTreeNode.Name)
						{
							removable = false;
							break;
						}
					}
				}
			}
			return removable;
		}

		public void SelectedPortTreeNodeChanged()
		{
			view.AddEnabled = view.SelectedAvailablePortTreeItem != null;
			IHostTreeNode hostTreeNode = view.SelectedAvailablePortTreeItem as IHostTreeNode;
			if (hostTreeNode != null)
			{
				// Selecting a host whose state is not Normal opens the login dialog, prefilled
				// from that host's existing Host.
				if (hostTreeNode.State != NodeState.Normal)
				{
					ShowHostLoginDialog(stateService.GetHost(hostTreeNode.Name));
				}
			}
		}

		#endregion

		#region Implementation of ISelectedPortPresenter

		public void SelectedPortItemChanged()
		{
			PortItem portItem = view.SelectedPortItem;
			view.EditEnabled = view.RemoveEnabled = (portItem != null);
			if (portItem != null)
			{
				int existingIndex = newGroupConfigModel.Ports.IndexOf(portItem.Tag as IPortConfigModel);
				view.DownEnabled = existingIndex < (newGroupConfigModel.Ports.Count - 1);
				view.UpEnabled = existingIndex > 0;
			}
			else
			{
				view.DownEnabled = view.UpEnabled = false;
			}
		}
		#endregion

		public void Validate()
		{
			// Ok needs a non-empty label and at least one port; the channel limit is not checked
			// here.
			view.OkEnabled = !string.IsNullOrEmpty(view.Label) && newGroupConfigModel.Ports.Count > 0;
		}

		private void availablePortsModel_TreeChanged(IPortTreeRootNode tree)
		{
			view.UpdateAvailablePortsTree(tree);
		}
	}
}
