/*
 * Shows channels in a list view with one item per channel and groups items under a label built
 * from each channel's port, probe and host. Columns are hidden by setting their width to zero, and
 * the last width is saved so that showing the column again restores it. The base class
 * double-buffers painting and passes every notification except background-erase to its base
 * handler. update(Channel[], bool) asks the channel state provider whether each channel matches
 * the filter, reuses existing items by position, removes any extra items, and then rebuilds the
 * sorted groups and reassigns each item's group. The provider has to be set before that call, and
 * most members that touch items lock on the control itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using com.selraren.Data;

namespace com.selraren.InteractiveClient
{
	/// <summary>
	/// List view base that renders through an off-screen buffer and keeps background-erase
	/// notifications away from the base notification handler.
	/// </summary>
	public class NonFlickeringListView: ListView
	{
		public NonFlickeringListView()
		{
			// OptimizedDoubleBuffer paints into a memory buffer first, and AllPaintingInWmPaint
			// folds background erasing into WM_PAINT.
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			// Without EnableNotifyMessage, WinForms would not call OnNotifyMessage below at all.
			SetStyle(ControlStyles.EnableNotifyMessage, true);
		}

		/// <summary>
		/// Forwards every notification to the base handler except WM_ERASEBKGND, which is dropped
		/// here.
		/// </summary>
		protected override void OnNotifyMessage(Message m)
		{
			const int WM_ERASEBKGND = 0x0014;
			if (m.Msg != WM_ERASEBKGND)
			{
				base.OnNotifyMessage(m);
			}
		}
	}
		
    /// <summary>
    /// Adds channel grouping, filter-aware item refresh, single-channel selection and width-based
    /// column hiding to the flicker-reduced list view.
    /// </summary>
    public class ChannelListView : NonFlickeringListView, ILocalizableComponent
    {

		#region Fields

        /// <summary>
        /// Created in the constructor with this control as its localizable component, and kept in a
        /// field so the control holds a reference to it.
        /// </summary>
        private L.AutoUpdater localizationUpdater = null;

		/// <summary>
		/// Each saved width holds a column's last positive width while that column is hidden.
		/// setColumnVisibility writes it on hide and reads it on show. It starts at 0, so a column
		/// that has never been hidden but somehow reaches width 0 stays at 0 when shown.
		/// </summary>
		private int columnHeaderWidthCalledParty;
		private int columnHeaderWidthCallingParty;
		private int columnHeaderWidthDetail0;
		private int columnHeaderWidthDetail1;
		private int columnHeaderWidthDetail2;
		private int columnHeaderWidthDetail3;
		private int columnHeaderWidthDetail4;
		private int columnHeaderWidthDetail5;
		private int columnHeaderWidthDetail6;
		private int columnHeaderWidthDetail7;
		private int columnHeaderWidthDetail8;
		private int columnHeaderWidthDetail9;
		private int columnHeaderWidthChannel;
		private int columnHeaderWidthExtension;
		private int columnHeaderWidthLine;
		private int columnHeaderWidthComment;
		private int columnHeaderWidthDuration;
        private int columnHeaderWidthOrigination;
        private int columnHeaderWidthState;
		private int columnHeaderWidthTeleservice;
        /// <summary>
        /// Null until the ChannelStateProvider setter runs. update(Channel[], bool) calls
        /// isFilterMatch on it without a null check and passes it to every new ChannelListViewItem,
        /// so set it first.
        /// </summary>
        private IChannelStateProvider channelStateProvider = null;

		#endregion Fields 

		#region Constructors (1) 

        //***********************************************
        /// <summary>
        /// Constructor.
        /// </summary>
        //***********************************************
        public ChannelListView()
            : base()
        {
			// Must come first, because the image list and all column headers used below are
			// created inside it.
			InitializeComponent();

			// Images are added in order, so each one's index in SmallImageList is its position
			// here, from 0 for the first to 6 for the last. Reordering these lines changes which
			// icon any index-based lookup gets.
			imageListChannels.Images.Add(DefaultResources.channel_deactivated_16x16);
			imageListChannels.Images.Add(DefaultResources.channel_idle_16x16);
			imageListChannels.Images.Add(DefaultResources.channel_connected_16x16);
			imageListChannels.Images.Add(DefaultResources.channel_playing_16x16);
			imageListChannels.Images.Add(DefaultResources.channel_recording_16x16);
			imageListChannels.Images.Add(DefaultResources.trace_16x16);
			imageListChannels.Images.Add(DefaultResources.trace_recording_16x16);

			this.localizationUpdater = new L.AutoUpdater(this);

            // Runs after InitializeComponent has set the widths, so hiding a column saves its
            // designer width. For example, Extension saves 100 and drops to 0, and showing it
            // later restores 100.
            this.ChannelColumnVisible = true;
            this.CallingPartyColumnVisible = true;
            this.CalledPartyColumnVisible = true;
            this.ExtensionColumnVisible = false;
            this.LineColumnVisible = false;
            this.TeleserviceColumnVisible = false;
            this.StateColumnVisible = true;
            this.DurationColumnVisible = true;
            this.OriginationColumnVisible = true;
            this.CommentColumnVisible = false;
            this.Detail0ColumnVisible = false;
            this.Detail1ColumnVisible = false;
            this.Detail2ColumnVisible = false;
            this.Detail3ColumnVisible = false;
            this.Detail4ColumnVisible = false;
            this.Detail5ColumnVisible = false;
            this.Detail6ColumnVisible = false;
            this.Detail7ColumnVisible = false;
            this.Detail8ColumnVisible = false;
            this.Detail9ColumnVisible = false;
		}

		#endregion Constructors 

        #region ILocalizableComponent Members

        //***********************************************
        /// <summary>
        /// Localizes all columns with the current culture.
        /// </summary>
        //***********************************************
        public void LocalizeComponent()
        {
            // Fixed headers always get localized text. Each detail header shows its custom name if
            // one is set, and otherwise a localized "Detail n".
            this.columnHeaderCalledParty.Text = L.sOf("party number", "Called Party");
            this.columnHeaderCallingParty.Text = L.sOf("party number", "Calling Party");
            this.columnHeaderExtension.Text = L.sOf("Extension");
            this.columnHeaderLine.Text = L.sOf("Line");
            this.columnHeaderState.Text = L.sOf("Call State");
            this.columnHeaderTeleservice.Text = L.sOf("Teleservice");
			this.columnHeaderChannel.Text = L.sOf("Channel");
			this.columnHeaderDuration.Text = L.sOf("Duration");
            this.columnHeaderOrigination.Text = L.sOf("Origination");
			this.columnHeaderComment.Text = L.sOf("Comment");
            // With Detail0ColumnName null or "", the header shows the localized "Detail 0". A
            // non-empty name is shown exactly as given, without localization. Changing a name
            // takes effect only on the next call to this method.
            this.columnHeaderDetail0.Text = string.IsNullOrEmpty(this.Detail0ColumnName) ? L.sOf("Detail 0") : this.Detail0ColumnName;
            this.columnHeaderDetail1.Text = string.IsNullOrEmpty(this.Detail1ColumnName) ? L.sOf("Detail 1") : this.Detail1ColumnName;
            this.columnHeaderDetail2.Text = string.IsNullOrEmpty(this.Detail2ColumnName) ? L.sOf("Detail 2") : this.Detail2ColumnName;
            this.columnHeaderDetail3.Text = string.IsNullOrEmpty(this.Detail3ColumnName) ? L.sOf("Detail 3") : this.Detail3ColumnName;
            this.columnHeaderDetail4.Text = string.IsNullOrEmpty(this.Detail4ColumnName) ? L.sOf("Detail 4") : this.Detail4ColumnName;
            this.columnHeaderDetail5.Text = string.IsNullOrEmpty(this.Detail5ColumnName) ? L.sOf("Detail 5") : this.Detail5ColumnName;
            this.columnHeaderDetail6.Text = string.IsNullOrEmpty(this.Detail6ColumnName) ? L.sOf("Detail 6") : this.Detail6ColumnName;
            this.columnHeaderDetail7.Text = string.IsNullOrEmpty(this.Detail7ColumnName) ? L.sOf("Detail 7") : this.Detail7ColumnName;
            this.columnHeaderDetail8.Text = string.IsNullOrEmpty(this.Detail8ColumnName) ? L.sOf("Detail 8") : this.Detail8ColumnName;
            this.columnHeaderDetail9.Text = string.IsNullOrEmpty(this.Detail9ColumnName) ? L.sOf("Detail 9") : this.Detail9ColumnName;
        }

        /// <summary>
        /// Write-only, and hidden from the designer and its serialization. Must be assigned before
        /// update(Channel[], bool) is first called.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IChannelStateProvider ChannelStateProvider
        {
            set
            {
                this.channelStateProvider = value;
            }
        }

        

        #endregion

        #region Properties, Columns

#region CalledPartyColumnVisible

/// <summary>
/// Visibility is read from the column width alone: a width of 0 means hidden and any other width
/// means visible. The same pattern applies to every column property below.
/// </summary>
[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CalledPartyColumnVisible {
			get { return (this.columnHeaderCalledParty.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderCalledParty, ref this.columnHeaderWidthCalledParty); }
		}
#endregion CalledPartyColumnVisible 

#region CallingPartyColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CallingPartyColumnVisible {
			get { return (this.columnHeaderCallingParty.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderCallingParty, ref this.columnHeaderWidthCallingParty); }
		}
#endregion CallingPartyColumnVisible 

#region ChannelColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ChannelColumnVisible {
			get { return (this.columnHeaderChannel.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderChannel, ref this.columnHeaderWidthChannel); }
		}
#endregion ChannelColumnVisible 

#region CommentColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CommentColumnVisible {
			get { return (this.columnHeaderComment.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderComment, ref this.columnHeaderWidthComment); }
		}
#endregion CommentColumnVisible 

#region Detail0ColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Detail0ColumnVisible {
			get { return (this.columnHeaderDetail0.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderDetail0, ref this.columnHeaderWidthDetail0); }
		}
#endregion Detail0ColumnVisible 

#region Detail1ColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Detail1ColumnVisible {
			get { return (this.columnHeaderDetail1.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderDetail1, ref this.columnHeaderWidthDetail1); }
		}
#endregion Detail1ColumnVisible 

#region Detail2ColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Detail2ColumnVisible {
			get { return (this.columnHeaderDetail2.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderDetail2, ref this.columnHeaderWidthDetail2); }
		}
#endregion Detail2ColumnVisible 

#region Detail3ColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Detail3ColumnVisible {
			get { return (this.columnHeaderDetail3.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderDetail3, ref this.columnHeaderWidthDetail3); }
		}
#endregion Detail3ColumnVisible 

#region Detail4ColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Detail4ColumnVisible {
			get { return (this.columnHeaderDetail4.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderDetail4, ref this.columnHeaderWidthDetail4); }
		}
#endregion Detail4ColumnVisible 

#region Detail5ColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Detail5ColumnVisible {
			get { return (this.columnHeaderDetail5.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderDetail5, ref this.columnHeaderWidthDetail5); }
		}
#endregion Detail5ColumnVisible 

#region Detail6ColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Detail6ColumnVisible {
			get { return (this.columnHeaderDetail6.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderDetail6, ref this.columnHeaderWidthDetail6); }
		}
#endregion Detail6ColumnVisible 

#region Detail7ColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Detail7ColumnVisible {
			get { return (this.columnHeaderDetail7.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderDetail7, ref this.columnHeaderWidthDetail7); }
		}
#endregion Detail7ColumnVisible 

#region Detail8ColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Detail8ColumnVisible {
			get { return (this.columnHeaderDetail8.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderDetail8, ref this.columnHeaderWidthDetail8); }
		}
#endregion Detail8ColumnVisible 

#region Detail9ColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Detail9ColumnVisible {
			get { return (this.columnHeaderDetail9.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderDetail9, ref this.columnHeaderWidthDetail9); }
		}
#endregion Detail9ColumnVisible 

#region DurationColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DurationColumnVisible {
			get { return (this.columnHeaderDuration.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderDuration, ref this.columnHeaderWidthDuration); }
		}
#endregion DurationColumnVisible 

#region ExtensionColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ExtensionColumnVisible {
			get { return (this.columnHeaderExtension.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderExtension, ref this.columnHeaderWidthExtension); }
		}
#endregion ExtensionColumnVisible 

#region LineColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool LineColumnVisible {
			get { return (this.columnHeaderLine.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderLine, ref this.columnHeaderWidthLine); }
		}
#endregion LineColumnVisible 

#region OriginationColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool OriginationColumnVisible {
			get { return (this.columnHeaderOrigination.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderOrigination, ref this.columnHeaderWidthOrigination); }
		}
#endregion OriginationColumnVisible

#region StateColumnVisible

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool StateColumnVisible
        {
			get { return (this.columnHeaderState.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderState, ref this.columnHeaderWidthState); }
		}
        #endregion StateColumnVisible 

#region TeleserviceColumnVisible

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool TeleserviceColumnVisible {
            get { return (this.columnHeaderTeleservice.Width != 0); }
			set { setColumnVisibility(value, this.columnHeaderTeleservice, ref this.columnHeaderWidthTeleservice); }
		}
#endregion TeleserviceColumnVisible 

        /// <summary>
        /// Uses ref so it can update the caller's own saved-width field. Width &gt; 0 and hide:
        /// saves the width and sets it to 0. Width &gt; 0 and show: does nothing. Width 0 and show:
        /// restores the saved width. Width 0 and hide: does nothing, so hiding twice keeps the
        /// original saved width instead of overwriting it with 0.
        /// </summary>
        private static void setColumnVisibility(bool visible, ColumnHeader columnHeader, ref int columnHeaderWidth)
        {
            int columnWidth = columnHeader.Width;
            if (columnWidth > 0)
            {
                if (!visible)
                {
                    // For example, Comment at width 100 is hidden: the field becomes 100 and the
                    // column 0, and a later show sets it back to 100.
                    columnHeaderWidth = columnHeader.Width; // remember width for later
                    columnHeader.Width = 0;
                }
            }
            else
            {
                if (visible)
                {
                    columnHeader.Width = columnHeaderWidth;
                }
            }
        }

        #endregion Properties, Columns 

		#region Properties

        #region Columns (10) 

        /// <summary>
        /// Custom detail-column captions, read only by LocalizeComponent. Null or empty falls back
        /// to the default localized caption.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Detail0ColumnName
        { get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Detail1ColumnName
		{ get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Detail2ColumnName
		{ get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Detail3ColumnName
		{ get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Detail4ColumnName
		{ get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Detail5ColumnName
		{ get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Detail6ColumnName
		{ get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Detail7ColumnName
		{ get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Detail8ColumnName
		{ get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Detail9ColumnName
		{ get; set; }

#endregion Columns 

#region SelectedChannel

		/// <summary>
		/// Returns a channel only when exactly one item is selected; no selection or several
		/// selected items give null.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Channel SelectedChannel {

			get {
				Channel selectedChannel = null;

				// Locks on the control, as do update, clear and the selection methods, so
				// selection reads do not interleave with item rebuilding on another thread.
				lock (this) {
					if (this.SelectedItems.Count == 1) {
						ChannelListViewItem channelItem = this.SelectedItems[0] as ChannelListViewItem;
						selectedChannel = channelItem.Channel;
					}
				}
				return selectedChannel;
			}

			// Clears the selection and then selects the first item whose Channel is == to the
			// value. If no item matches, nothing stays selected.
			set
			{
				lock (this)
				{
					this.SelectedItems.Clear();
					foreach (ListViewItem lvi in this.Items)
					{
						ChannelListViewItem cli = lvi as ChannelListViewItem;
						if (cli.Channel == value)
						{
							// The selection was just cleared, so the first match is always
							// unselected here; it gets selected and the loop ends.
							if (!cli.Selected)
							{
								cli.Selected = true;
								break;
							}
						}
					}
				}
			}
		}
#endregion SelectedChannel

		#endregion Properties

		#region Methods

        //***********************************************************************
        /// <summary>
        /// Returns true, if the given channel exists and is visible, or false otherwise.
        /// </summary>
        //***********************************************************************
        public bool isChannelVisible(Channel channel)
        {
            // Only the first item holding the channel is checked, and its Hidden flag is negated.
            // If no item holds the channel, the result is false.
            bool channelVisible = false;

            lock(this)
            {
                foreach (ListViewItem listViewItem in this.Items)
                {
                    ChannelListViewItem channelListViewItem = listViewItem as ChannelListViewItem;
                    if (channelListViewItem != null && channelListViewItem.Channel == channel)
                    {
                        channelVisible = !channelListViewItem.Hidden;
                        break;
                    }
                }
            }

            return channelVisible;
        }


        //***********************************************
		/// <summary>
		/// sets the selected channel. Returns true if the call is successfull (either the channel is empty, 
		/// or the channel is contained in this list view).
		/// </summary>
		//***********************************************
		public bool setSelectedChannel (Channel channel) {

            // Assigns the channel and reads it back. Passing null clears the selection, and the
            // getter then returns null, so the result is true. A channel with no item leaves
            // nothing selected and returns false. The locks nest without deadlock because Monitor
            // locks are re-entrant on the same thread.
            lock (this) {
				this.SelectedChannel = channel;
				if (this.SelectedChannel == channel) {
					return true;
				}
			}
			return false;
		}


		/// <summary>
		/// Rebuilds the list from channels in array order. The n-th kept channel goes into the item
		/// at position n, creating items only when the list is too short. For example, with 5
		/// existing items and 3 kept channels, items 0 to 2 are updated and items 3 and 4 are
		/// removed.
		/// </summary>
		public void update (Channel[] channels, bool hideFilterredChannels) 
        {
			lock(this) 
            {
                // BeginUpdate and SuspendLayout hold off repainting and layout until the matching
                // calls at the end, so the item and group changes appear in one repaint.
                this.BeginUpdate();
                this.SuspendLayout();

                // Keyed by the built group name, so all channels with the same port, probe and
                // host share one group object.
                Dictionary<string, ListViewGroup> groups = new Dictionary<string, ListViewGroup>();
				int index = 0;
				
				for (int i = 0; i<channels.Length;i++) {
                    Channel channel = channels[i];

                    bool filterIncluded;
                    bool isCalledPartyNumberInFilter;
                    bool isCallingPartyNumberInFilter;
                    bool isExtensionInFilter;
                   
                    // The filter result and its out flags come from the provider for the channel's
                    // active call, and all of them are forwarded to the item.
                    bool channelPassesFilter = channelStateProvider.isFilterMatch(channel.ActiveCall, out filterIncluded, out isCalledPartyNumberInFilter, out isCallingPartyNumberInFilter, out isExtensionInFilter);

                    // With hideFilterredChannels false, every channel is kept, and channels that
                    // fail the filter are passed to the item with the second argument set to true.
                    if (channelPassesFilter || !hideFilterredChannels)
                    {
						string groupName = buildChannelGroupName(channel);
						if (!groups.ContainsKey(groupName))
                        {
							ListViewGroup group = new ListViewGroup();
							group.Header = groupName;
							group.Name = groupName;
							groups.Add(groupName, group);
						}
						
						ChannelListViewItem item;
						// index counts only kept channels, so it is both the target position and,
						// at the end of the loop, the number of items that should stay.
						if(this.Items.Count <= index) {
							item = new ChannelListViewItem(this.channelStateProvider, this);
							this.Items.Add(item);
						}
						else {
							item = this.Items[index] as ChannelListViewItem;
						}
						item.update(channel, !channelPassesFilter, filterIncluded, isCalledPartyNumberInFilter, isCallingPartyNumberInFilter, isExtensionInFilter);
						index++;
					}
				}
				// Removes every item past the kept count. If a removal throws, index moves past
				// that item so the loop still ends, and the item stays in the list.
				while(this.Items.Count>index) {
					try {
						this.Items.RemoveAt(index);
					} catch {
						index++;
					}
				}
				// Groups are sorted by header text using string.CompareTo, which compares by the
				// current culture, so a header beginning with "A" comes before one beginning with
				// "B".
				ListViewGroup[] orderedGroups = new ListViewGroup[groups.Count];
				groups.Values.CopyTo(orderedGroups, 0);
				Array.Sort(orderedGroups, delegate(ListViewGroup g1, ListViewGroup g2) {
					return g1.Header.CompareTo(g2.Header);
				});
				// Groups are replaced on every call, so each item's group is set again afterwards
				// from the new objects.
				this.Groups.Clear();
				this.Groups.AddRange(orderedGroups);

                foreach (ListViewItem item in this.Items)
				{
					ChannelListViewItem channelItem = item as ChannelListViewItem;
					// Rebuilding the name from the item's current channel gives the same key used
					// during this call, because the same builder produced the dictionary keys.
					string groupName = buildChannelGroupName(channelItem.Channel);
					item.Group = groups[groupName];
				}
				
				this.ResumeLayout();
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Refreshes each existing item from its own state. The set of items, the filter results
		/// and the groups are left unchanged.
		/// </summary>
		public void update () {
			lock(this) {
				this.BeginUpdate();
				this.SuspendLayout();
				
				foreach (ListViewItem item in this.Items) {
					ChannelListViewItem channelItem = item as ChannelListViewItem;
					channelItem.update();
				}
				
				this.ResumeLayout();
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Empties both items and groups, so the next update(Channel[], bool) creates every item
		/// again.
		/// </summary>
		public void clear () {
			lock (this) {
				this.Items.Clear();
                this.Groups.Clear();
            }
		}
        #endregion Methods 

        #region visible Channels 

        //**************************************************
        /// <summary>
        /// Returns the number of visible channels.
        /// </summary>
        //**************************************************
        public int VisibleChannelsCount
        {
            // Counts every item in the list without taking the lock, including items whose Hidden
            // flag is set.
            get {
                return this.Items.Count;
            }
        }

        //**************************************************
        /// <summary>
        /// Returns the first visible channel, or null if there is no visible channel.
        /// </summary>
        //**************************************************
        public ChannelListViewItem FirstVisibleChannel
        {
            get
            {
                // Returns the item at position 0 whatever its Hidden flag, or null when the list
                // is empty.
                if (this.Items.Count != 0)
                {
                    return this.Items[0] as ChannelListViewItem;
                }
                else
                {
                    return null;
                }

            }
        }
        #endregion visible Channels

        #region private Helpers (1) 

		/// <summary>
		/// Builds the label as "PortName (ProbeName-PortName) @ HostName", where the first part is
		/// Port.PortName and the part after the dash is Port.Name. For example, values "E1", "P1",
		/// "A" and "h1" give "E1 (P1-A) @ h1". A null at any step in the Port, Probe or Host chain
		/// throws.
		/// </summary>
		private String buildChannelGroupName (Channel channel) {
			StringBuilder name = new StringBuilder();
			name.Append(channel.Port.PortName);
			name.Append(" (");
			name.Append(channel.Port.Probe.Name);
			name.Append("-");
			name.Append(channel.Port.Name);
			name.Append(") @ ");
			name.Append(channel.Port.Probe.Host.Name);
			return name.ToString();
		}

        #endregion private Helpers

		#region Fields

		private ColumnHeader columnHeaderCalledParty;
		private ColumnHeader columnHeaderDetail0;
		private ColumnHeader columnHeaderDetail1;
		private ColumnHeader columnHeaderDetail2;
		private ColumnHeader columnHeaderDetail3;
		private ColumnHeader columnHeaderDetail4;
		private ColumnHeader columnHeaderDetail5;
		private ColumnHeader columnHeaderDetail6;
		private ColumnHeader columnHeaderDetail7;
		private ColumnHeader columnHeaderCallingParty;
		private ColumnHeader columnHeaderChannel;
		private ColumnHeader columnHeaderComment;
		private ColumnHeader columnHeaderDetail8;
		private ColumnHeader columnHeaderDetail9;
		private ColumnHeader columnHeaderDuration;
		private ColumnHeader columnHeaderExtension;
		private ColumnHeader columnHeaderLine;
		private ColumnHeader columnHeaderOrigination;
		private ColumnHeader columnHeaderState;
		private ColumnHeader columnHeaderTeleservice;
		/// <summary>
		/// Owns imageListChannels, so disposing the container in Dispose also disposes the image
		/// list.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ImageList imageListChannels;

		#endregion Fields 

#region Windows Form Designer generated code

        //***********************************************
        /// <summary>
        /// Releases the resources used.
        /// </summary>
        //***********************************************
        protected override void Dispose (bool disposing) {
			// Managed components are released only on explicit disposal; a finalizer call
			// (disposing false) leaves them to their own finalizers.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        //***********************************************
        /// <summary>
        /// Initializes the component.
        /// </summary>
        //***********************************************
        private void InitializeComponent () {
			// Origination gets no explicit width, so it keeps the ColumnHeader default width and
			// stays visible under the constructor's settings.
			this.components = new System.ComponentModel.Container();
			this.imageListChannels = new ImageList(this.components);
			this.columnHeaderChannel = new ColumnHeader();
			this.columnHeaderCallingParty = new ColumnHeader();
			this.columnHeaderCalledParty = new ColumnHeader();
			this.columnHeaderExtension = new ColumnHeader();
			this.columnHeaderLine = new ColumnHeader();
			this.columnHeaderTeleservice = new ColumnHeader();
			this.columnHeaderState = new ColumnHeader();
			this.columnHeaderDuration = new ColumnHeader();
			this.columnHeaderOrigination = new ColumnHeader();
			this.columnHeaderComment = new ColumnHeader();
			this.columnHeaderDetail0 = new ColumnHeader();
			this.columnHeaderDetail1 = new ColumnHeader();
			this.columnHeaderDetail2 = new ColumnHeader();
			this.columnHeaderDetail3 = new ColumnHeader();
			this.columnHeaderDetail4 = new ColumnHeader();
			this.columnHeaderDetail5 = new ColumnHeader();
			this.columnHeaderDetail6 = new ColumnHeader();
			this.columnHeaderDetail7 = new ColumnHeader();
			this.columnHeaderDetail8 = new ColumnHeader();
			this.columnHeaderDetail9 = new ColumnHeader();
			// 32-bit depth keeps the alpha channel of the 16x16 state icons added in the
			// constructor.
			this.imageListChannels.ColorDepth = ColorDepth.Depth32Bit;
			this.imageListChannels.ImageSize = new Size(16, 16);
			this.imageListChannels.TransparentColor = Color.Transparent;
			// These captions are only the starting text, because LocalizeComponent replaces them.
			// For example, "Type" becomes the localized "Teleservice" and "Status" becomes the
			// localized "Call State".
			this.columnHeaderChannel.Text = "Channel";
			this.columnHeaderChannel.Width = 65;
			this.columnHeaderCallingParty.Text = "Calling Party";
			this.columnHeaderCallingParty.Width = 100;
			this.columnHeaderCalledParty.Text = "Called Party";
			this.columnHeaderCalledParty.Width = 100;
			this.columnHeaderExtension.Text = "Extension";
			this.columnHeaderExtension.Width = 100;
			this.columnHeaderLine.Text = "Line";
			this.columnHeaderLine.Width = 100;
			this.columnHeaderTeleservice.Text = "Type";
			this.columnHeaderTeleservice.Width = 120;
			this.columnHeaderState.Text = "Status";
			this.columnHeaderState.Width = 77;
			this.columnHeaderDuration.Text = "Duration";
			this.columnHeaderDuration.Width = 76;
			this.columnHeaderOrigination.Text = "Origination";
			this.columnHeaderOrigination.TextAlign = HorizontalAlignment.Center;
			this.columnHeaderComment.Text = "Comment";
			this.columnHeaderComment.Width = 100;
			this.columnHeaderDetail0.Text = "Detail 0";
			this.columnHeaderDetail0.Width = 100;
			this.columnHeaderDetail1.Text = "Detail 1";
			this.columnHeaderDetail1.Width = 100;
			this.columnHeaderDetail2.Text = "Detail 2";
			this.columnHeaderDetail2.Width = 100;
			this.columnHeaderDetail3.Text = "Detail 3";
			this.columnHeaderDetail3.Width = 100;
			this.columnHeaderDetail4.Text = "Detail 4";
			this.columnHeaderDetail4.Width = 100;
			this.columnHeaderDetail5.Text = "Detail 5";
			this.columnHeaderDetail5.Width = 100;
			this.columnHeaderDetail6.Text = "Detail 6";
			this.columnHeaderDetail6.Width = 100;
			this.columnHeaderDetail7.Text = "Detail 7";
			this.columnHeaderDetail7.Width = 100;
			this.columnHeaderDetail8.Text = "Detail 8";
			this.columnHeaderDetail8.Width = 100;
			this.columnHeaderDetail9.Text = "Detail 9";
			this.columnHeaderDetail9.Width = 100;
			// The order of this array sets the left-to-right column order, and the list view maps
			// each item's sub-item at position n to column n.
			this.Columns.AddRange(new ColumnHeader[] {
				this.columnHeaderChannel, 
				this.columnHeaderCallingParty, 
				this.columnHeaderCalledParty, 
				this.columnHeaderExtension, 
				this.columnHeaderLine, 
				this.columnHeaderTeleservice, 
				this.columnHeaderState, 
				this.columnHeaderDuration, 
				this.columnHeaderOrigination, 
				this.columnHeaderComment, 
				this.columnHeaderDetail0, 
				this.columnHeaderDetail1, 
				this.columnHeaderDetail2, 
				this.columnHeaderDetail3, 
				this.columnHeaderDetail4, 
				this.columnHeaderDetail5, 
				this.columnHeaderDetail6, 
				this.columnHeaderDetail7, 
				this.columnHeaderDetail8, 
				this.columnHeaderDetail9});
			// The list view takes item icons from this image list, using the index order fixed in
			// the constructor.
			this.SmallImageList = this.imageListChannels;
		}

#endregion Windows Form Designer generated code

	}
    
}
