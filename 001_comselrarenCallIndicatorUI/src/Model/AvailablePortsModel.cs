/*
 * Builds and maintains a three-level tree of hosts, devices and ports from the current contents
 * and change events of a StateService, for display as the available ports. The constructor
 * subscribes to the host, probe and port change events and then walks the service's existing
 * hosts, probes and ports to fill the tree. Every path goes through get-or-add lookups by name, so
 * repeated reports of the same item reuse its node, and the model itself only adds nodes. Each
 * newly added node raises TreeChanged with the whole root. All node levels share one TreeNode
 * base, whose child collection each level exposes under its own name (Hosts, Devices, Ports).
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;

using com.selraren.Data;

namespace com.selraren.CallIndicator.UI.Model
{
	public class AvailablePortsModel : IAvailablePortsModel
	{
		/// <summary>
		/// Handlers receive the root node rather than the node that was added, so subscribers have
		/// to re-read the tree.
		/// </summary>
		public delegate void TreeChangedDelegate(IPortTreeRootNode tree);
		public event TreeChangedDelegate TreeChanged;

		#region TreeNode class
		/// <summary>
		/// Base of every node; each node owns one child collection, which is created with a
		/// reference back to this node.
		/// </summary>
		class TreeNode : ITreeNode
		{
			public TreeNode(string id)
			{
				this.Id = id;
				this.subNodes = new SubTreeNodeCollection(this);
			}

			public string Id
			{
				get;
				private set;
			}

			public NodeState State
			{
				get;
				set;
			}

			public ISubTreeNodeCollection SubNodes
			{
				get { return subNodes; }
			}

			/// <summary>
			/// Protected so the subclasses can expose this same collection as Hosts, Devices or
			/// Ports instead of keeping a second list.
			/// </summary>
			protected SubTreeNodeCollection subNodes;
		}
		#endregion

		#region SubTreeNode class
		/// <summary>
		/// Adds the display Name and Parent link; Name is what lookups match on, while Id may be
		/// longer (a device Id carries its host Id as a prefix).
		/// </summary>
		class SubTreeNode : TreeNode, ISubTreeNode
		{
			public SubTreeNode(ITreeNode parent, string id, string name)
				: base(id)
			{
				this.Name = name;
				this.Parent = parent;
			}

			public string Name
			{
				get;
				private set;
			}

			public ITreeNode Parent
			{
				get;
				set;
			}
		}
		#endregion

		#region TreeRootNode class
		/// <summary>
		/// The root has the fixed Id "root", and its children are the host nodes.
		/// </summary>
		class PortTreeRootNode : TreeNode, IPortTreeRootNode
		{
			public PortTreeRootNode()
				: base("root")
			{
			}
			public ISubTreeNodeCollection Hosts
			{
				get { return subNodes; }
			}
		}
		#endregion

		#region HostTreeNode class
		class HostTreeNode : SubTreeNode, IHostTreeNode
		{
			public HostTreeNode(IPortTreeRootNode parent, string id, string name)
				: base(parent, id, name)
			{
			}
			public ISubTreeNodeCollection Devices
			{
				get { return subNodes; }
			}
		}
		#endregion

		#region DeviceTreeNode class
		class DeviceTreeNode : SubTreeNode, IDeviceTreeNode
		{
			public DeviceTreeNode(IHostTreeNode parent, string id, string name)
				: base(parent, id, name)
			{
			}

			public ISubTreeNodeCollection Ports
			{
				get { return subNodes; }
			}
		}
		#endregion

		#region PortTreeNode class
		class PortTreeNode : SubTreeNode, IPortTreeNode
		{
			/// <summary>
			/// The channel count is fixed when the node is created; a port found again by name
			/// keeps the count it was first given.
			/// </summary>
			public PortTreeNode(IDeviceTreeNode parent, string id, string name, int numberOfBchannels)
				: base(parent, id, name)
			{
				NumberOfBChannels = numberOfBchannels;
			}

			public int NumberOfBChannels
			{
				get;
				private set;
			}
		}
		#endregion


		#region SubTreeNodeCollection class
		class SubTreeNodeCollection : ObservableCollection<ISubTreeNode>, ISubTreeNodeCollection
		{
			private readonly ITreeNode parent;
			
			public SubTreeNodeCollection(ITreeNode parent)
			{
				this.parent = parent;
			}

			/// <summary>
			/// First empties the node's own subtree depth-first, then removes the node if it is a
			/// direct child here; otherwise it asks each child's collection in turn and stops at
			/// the first success. Returns true only if the node was found somewhere below. Example:
			/// removing a device via the root's collection clears the device's ports, fails on the
			/// root itself, then succeeds in the collection of its host.
			/// </summary>
			public bool RecursiveRemove(ISubTreeNode node)
			{
				bool found = false;
				// A copy is iterated because removing items while enumerating the
				// ObservableCollection itself would throw.
				foreach (ISubTreeNode subSubNode in new List<ISubTreeNode>(node.SubNodes))
				{
					node.SubNodes.RecursiveRemove(subSubNode);
				}
				found = Remove(node);
				if (!found)
				{
					foreach (ISubTreeNode subNode in Items)
					{
						if (subNode.SubNodes.RecursiveRemove(node))
						{
							found = true;
							break;
						}
					}
				}
				return found;
			}

			/// <summary>
			/// Returns a snapshot array; later changes to the collection do not affect it.
			/// </summary>
			public ISubTreeNode[] ToArray()
			{
				ISubTreeNode[] nodes = new ISubTreeNode[Items.Count];
				Items.CopyTo(nodes, 0);
				return nodes;
			}
		}
		#endregion

		#region Class Members
		/// <summary>
		/// Each lambda reads SynchronizationContext.Current when the event is raised, so the
		/// handler receives the context of the raising thread. Subscribing before PopulateTree is
		/// harmless for duplicates because every add path first looks for an existing node.
		/// </summary>
		public AvailablePortsModel(StateService stateService)
		{
			this.stateService = stateService;
			this.stateService.HostStateChanged += (sender, oldValue, newValue) => this.stateService_HostStateChanged(sender, oldValue, newValue, SynchronizationContext.Current);
			this.stateService.ProbeStateChanged += (sender, oldValue, newValue) => this.stateService_ProbeStateChanged(sender, oldValue, newValue, SynchronizationContext.Current);
			this.stateService.PortStateChanged += (sender, oldValue, newValue) => this.stateService_PortStateChanged(sender, oldValue, newValue, SynchronizationContext.Current);

			PopulateTree();
		}
		#endregion

		public IPortTreeRootNode Tree
		{
			get { return treeRoot; }
		}

		#region Private members
		private void stateService_HostStateChanged(HostStateService sender, HostStateService.StateEnum oldValue, HostStateService.StateEnum newValue, SynchronizationContext synchronizationContext = null)
		{
			IHostTreeNode hostTreeNode = GetOrAddHostNode(sender.HostName);
			if (hostTreeNode != null)
			{
				SetHostTreeNodeState(newValue, hostTreeNode);
			}
		}

		/// <summary>
		/// Unknown and Missing both map to Error, Present to Normal and Locked to Locked; any other
		/// value leaves the node's state unchanged.
		/// </summary>
		static private void SetHostTreeNodeState(HostStateService.StateEnum state, IHostTreeNode hostTreeNode)
		{
			switch (state)
			{
				case HostStateService.StateEnum.Unknown:
					hostTreeNode.State = NodeState.Error;
					break;
				case HostStateService.StateEnum.Missing:
					hostTreeNode.State = NodeState.Error;
					break;
				case HostStateService.StateEnum.Present:
					hostTreeNode.State = NodeState.Normal;
					break;
				case HostStateService.StateEnum.Locked:
					hostTreeNode.State = NodeState.Locked;
					break;
			}
		}

		/// <summary>
		/// A probe change only makes sure its host and device nodes exist; the probe's state is not
		/// copied onto the node.
		/// </summary>
		private void stateService_ProbeStateChanged(ProbeStateService sender, ProbeStateService.StateEnum oldValue, ProbeStateService.StateEnum newValue, SynchronizationContext synchronizationContext = null)
		{
			IHostTreeNode hostTreeNode = GetOrAddHostNode(sender.HostName);
			GetOrAddDeviceNode(hostTreeNode, sender.Name);
		}

		private void stateService_PortStateChanged(PortStateService sender, PortStateService.StateEnum oldValue, PortStateService.StateEnum newValue, SynchronizationContext synchronizationContext = null)
		{
			IHostTreeNode hostTreeNode = GetOrAddHostNode(sender.HostName);
			IDeviceTreeNode deviceTreeNode = GetOrAddDeviceNode(hostTreeNode, sender.Serial);
			GetOrAddPortNode(deviceTreeNode, sender.Name, sender.NumberOfBChannels);
		}

		/// <summary>
		/// Linear scan of the direct children only, comparing Name with ordinal string equality;
		/// returns the first match, or null when none matches.
		/// </summary>
		private static ISubTreeNode FindNode(ITreeNode parent, string name)
		{
			ISubTreeNode subTreeNode = null;
			foreach (ISubTreeNode node in parent.SubNodes)
			{
				if (node.Name == name)
				{
					subTreeNode = node;
					break;
				}
			}
			return subTreeNode;
		}

		private IHostTreeNode GetOrAddHostNode(string hostName)
		{
			IHostTreeNode hostTreeNode = null;
			// The as-cast turns both "not found" and "found but not a host node" into null, and
			// either case creates a new node.
			hostTreeNode = FindNode(treeRoot, hostName) as IHostTreeNode;
			if (hostTreeNode == null)
			{
				// Hosts use their name as both Id and Name.
				hostTreeNode = new HostTreeNode(treeRoot, hostName, hostName);
				treeRoot.Hosts.Add(hostTreeNode);
				// Raised once per added node, so filling a tree of many nodes raises TreeChanged
				// many times.
				OnTreeChanged();
			}
			return hostTreeNode;
		}

		private IDeviceTreeNode GetOrAddDeviceNode(IHostTreeNode hostTreeNode, string name)
		{
			IDeviceTreeNode deviceTreeNode = null;
			deviceTreeNode = FindNode(hostTreeNode, name) as IDeviceTreeNode;
			if (deviceTreeNode == null)
			{
				// Device Id is the host Id plus "/" plus the name; e.g. host "pbx1" and device "A"
				// give "pbx1/A".
				deviceTreeNode = new DeviceTreeNode(hostTreeNode, hostTreeNode.Id + "/" + name, name);
				hostTreeNode.Devices.Add(deviceTreeNode);
				OnTreeChanged();
			}
			return deviceTreeNode;
		}

		private IPortTreeNode GetOrAddPortNode(IDeviceTreeNode deviceTreeNode, string name, int numberOfBChannels)
		{
			IPortTreeNode portTreeNode = null;
			portTreeNode = FindNode(deviceTreeNode, name) as IPortTreeNode;
			if (portTreeNode == null)
			{
				// Port Id appends "-" plus the name to the device Id, e.g. "pbx1/A" and port "1"
				// give "pbx1/A-1".
				portTreeNode = new PortTreeNode(deviceTreeNode, deviceTreeNode.Id + "-" + name, name, numberOfBChannels);
				deviceTreeNode.Ports.Add(portTreeNode);
				OnTreeChanged();
			}
			return portTreeNode;
		}

		/// <summary>
		/// Walks host, then probe, then port, so each parent node exists before its children are
		/// added; only hosts get a state here.
		/// </summary>
		private void PopulateTree()
		{
			foreach (HostStateService hostStateService in stateService.HostStateServices)
			{
				IHostTreeNode hostTreeNode = GetOrAddHostNode(hostStateService.HostName);

				SetHostTreeNodeState(hostStateService.State, hostTreeNode);

				foreach (ProbeStateService probeStateService in hostStateService.ProbeStateServices)
				{
					IDeviceTreeNode deviceTreeNode = GetOrAddDeviceNode(hostTreeNode, probeStateService.Name);

					foreach (PortStateService portStateService in probeStateService.PortStateServices)
					{
						GetOrAddPortNode(deviceTreeNode, portStateService.Name, portStateService.NumberOfBChannels);
					}
				}
			}
		}

		private void OnTreeChanged()
		{
			if (TreeChanged != null)
				TreeChanged(Tree);
		}
		#endregion

		private readonly StateService stateService;
		/// <summary>
		/// Created at field initialisation, which runs before the constructor body, so PopulateTree
		/// and the event handlers always find a root.
		/// </summary>
		private readonly PortTreeRootNode treeRoot = new PortTreeRootNode();
	}
}
