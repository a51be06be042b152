using com.selraren.Data;
using static com.selraren.L;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.selraren.ServiceAPI;

namespace com.selraren.LiveMonitor
{
	public class CallListView : ThemedListView, ILocalizableComponent, IEnumerable<Call>
	{
		private IContainer components;
		private AutoUpdater localizationUpdater;
		private ImageList imageListCalls;
		private ColumnHeader columnHeaderCallingParty;
		private ColumnHeader columnHeaderCalledParty;
		private ColumnHeader columnHeaderExtension;
		private ColumnHeader columnHeaderLine;
		private ColumnHeader columnHeaderTeleservice;
		private ColumnHeader columnHeaderState;
		private ColumnHeader columnHeaderChannel;
		private ColumnHeader columnHeaderDuration;
		private ColumnHeader columnHeaderOrigination;
		private ColumnHeader columnHeaderComment;
		private ColumnHeader columnHeaderDetail0;
		private ColumnHeader columnHeaderDetail1;
		private ColumnHeader columnHeaderDetail2;
		private ColumnHeader columnHeaderDetail3;
		private ColumnHeader columnHeaderDetail4;
		private ColumnHeader columnHeaderDetail5;
		private ColumnHeader columnHeaderDetail6;
		private ColumnHeader columnHeaderDetail7;
		private ColumnHeader columnHeaderDetail8;
		private ColumnHeader columnHeaderDetail9;
		private ColumnHeader columnHeaderDummy;

		private ICallStateProvider callStateProvider;
		private bool columnHeaderChannelVisible;
		private bool columnHeaderCallingPartyVisible;
		private bool columnHeaderCalledPartyVisible;
		private bool columnHeaderExtensionVisible;
		private bool columnHeaderLineVisible;
		private bool columnHeaderStateVisible;
		private bool columnHeaderTeleserviceVisible;
		private bool columnHeaderDurationVisible;
		private bool columnHeaderOriginationVisible;
		private bool columnHeaderCommentVisible;
		private bool columnHeaderDetail0Visible;
		private bool columnHeaderDetail1Visible;
		private bool columnHeaderDetail2Visible;
		private bool columnHeaderDetail3Visible;
		private bool columnHeaderDetail4Visible;
		private bool columnHeaderDetail5Visible;
		private bool columnHeaderDetail6Visible;
		private bool columnHeaderDetail7Visible;
		private bool columnHeaderDetail8Visible;
		private bool columnHeaderDetail9Visible;

		private bool updating = false;

		public CallListView()
		{
			InitializeComponent();

			// Add images to image list ///////////////////////////////////////////////////////////////////////////
			int width  = imageListCalls.ImageSize.Width;
			int height = imageListCalls.ImageSize.Height;

			// The order of these five images sets their index in the list, so inserting or
			// reordering one shifts every icon index that refers to them.
			imageListCalls.Images.Add(ImageResizer.Resize(DefaultResources.channel_deactivated, width, height, false));
			imageListCalls.Images.Add(ImageResizer.Resize(DefaultResources.channel_idle,         width, height, false));
			imageListCalls.Images.Add(ImageResizer.Resize(DefaultResources.channel_connected,    width, height, false));
			imageListCalls.Images.Add(ImageResizer.Resize(DefaultResources.channel_playing,      width, height, false));
			imageListCalls.Images.Add(ImageResizer.Resize(DefaultResources.channel_recording,    width, height, false));

			localizationUpdater = new AutoUpdater(this);

			// Each setter rebuilds the column set, so the columns shown once construction ends are
			// the result of the last of these assignments.
			ChannelColumnVisible     = true;
			CallingPartyColumnVisible = true;
			CalledPartyColumnVisible  = true;
			ExtensionColumnVisible    = false;
			LineColumnVisible         = false;
			TeleserviceColumnVisible  = false;
			StateColumnVisible        = true;
			DurationColumnVisible     = true;
			OriginationColumnVisible  = true;
			CommentColumnVisible      = false;
			Detail0ColumnVisible      = false;
			Detail1ColumnVisible      = false;
			Detail2ColumnVisible      = false;
			Detail3ColumnVisible      = false;
			Detail4ColumnVisible      = false;
			Detail5ColumnVisible      = false;
			Detail6ColumnVisible      = false;
			Detail7ColumnVisible      = false;
			Detail8ColumnVisible      = false;
			Detail9ColumnVisible      = false;
		}

		public void LocalizeComponent()
		{
			columnHeaderCalledParty.Text    = L.SOf("party number", "Called Party");
			columnHeaderCallingParty.Text   = L.SOf("party number", "Calling Party");
			columnHeaderExtension.Text      = L.SOf("Extension");
			columnHeaderLine.Text           = L.SOf("Line");
			columnHeaderState.Text          = L.SOf("Call State");
			columnHeaderTeleservice.Text    = L.SOf("Teleservice");
			columnHeaderChannel.Text        = L.SOf("Channel");
			columnHeaderDuration.Text       = L.SOf("Duration");
			columnHeaderOrigination.Text    = L.SOf("Origination");
			columnHeaderComment.Text        = L.SOf("Comment");
			// A non-empty Detail name is used as given and is not localized. Changing a Detail
			// name only shows after this method runs again.
			columnHeaderDetail0.Text        = string.IsNullOrEmpty(Detail0ColumnName) ? L.SOf("Detail 0") : Detail0ColumnName;
			columnHeaderDetail1.Text        = string.IsNullOrEmpty(Detail1ColumnName) ? L.SOf("Detail 1") : Detail1ColumnName;
			columnHeaderDetail2.Text        = string.IsNullOrEmpty(Detail2ColumnName) ? L.SOf("Detail 2") : Detail2ColumnName;
			columnHeaderDetail3.Text        = string.IsNullOrEmpty(Detail3ColumnName) ? L.SOf("Detail 3") : Detail3ColumnName;
			columnHeaderDetail4.Text        = string.IsNullOrEmpty(Detail4ColumnName) ? L.SOf("Detail 4") : Detail4ColumnName;
			columnHeaderDetail5.Text        = string.IsNullOrEmpty(Detail5ColumnName) ? L.SOf("Detail 5") : Detail5ColumnName;
			columnHeaderDetail6.Text        = string.IsNullOrEmpty(Detail6ColumnName) ? L.SOf("Detail 6") : Detail6ColumnName;
			columnHeaderDetail7.Text        = string.IsNullOrEmpty(Detail7ColumnName) ? L.SOf("Detail 7") : Detail7ColumnName;
			columnHeaderDetail8.Text        = string.IsNullOrEmpty(Detail8ColumnName) ? L.SOf("Detail 8") : Detail8ColumnName;
			columnHeaderDetail9.Text        = string.IsNullOrEmpty(Detail9ColumnName) ? L.SOf("Detail 9") : Detail9ColumnName;
		}

		/// <summary>
		/// Gets or sets call state provider.
		/// </summary>
		[Browsable (false)]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public ICallStateProvider CallStateProvider
		{
			set
			{
				callStateProvider = value;
			}
		}

		/// <summary>
		/// Gets or sets column channel visibility.
		/// </summary>
		[Browsable (false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ChannelColumnVisible
		{
			get
			{
				return columnHeaderChannelVisible;
			}

			set
			{
				columnHeaderChannelVisible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets column calling party visibility.
		/// </summary>
		[Browsable (false)]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool CallingPartyColumnVisible
		{
			get
			{
				return columnHeaderCallingPartyVisible;
			}

			set
			{
				columnHeaderCallingPartyVisible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets column called party visibility.
		/// </summary>
		[Browsable (false)]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool CalledPartyColumnVisible
		{
			get
			{
				return columnHeaderCalledPartyVisible;
			}

			set
			{
				columnHeaderCalledPartyVisible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets column extension visibility.
		/// </summary>
		[Browsable (false)]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool ExtensionColumnVisible
		{
			get
			{
				return columnHeaderExtensionVisible;
			}

			set
			{
				columnHeaderExtensionVisible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets column line visibility.
		/// </summary>
		[Browsable (false)]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool LineColumnVisible
		{
			get
			{
				return columnHeaderLineVisible;
			}

			set
			{
				columnHeaderLineVisible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets column teleservice visibility.
		/// </summary>
		[Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool TeleserviceColumnVisible
		{
			get
			{
				return columnHeaderTeleserviceVisible;
			}

			set
			{
				columnHeaderTeleserviceVisible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets column state visibility.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool StateColumnVisible
		{
			get
			{
				return columnHeaderStateVisible;
			}

			set
			{
				columnHeaderStateVisible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets column duration visibility.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool DurationColumnVisible
		{
			get
			{
				return columnHeaderDurationVisible;
			}

			set
			{
				columnHeaderDurationVisible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets column origination visibility.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool OriginationColumnVisible
		{
			get
			{
				return columnHeaderOriginationVisible;
			}

			set
			{
				columnHeaderOriginationVisible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets column comment visibility.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool CommentColumnVisible
		{
			get
			{
				return columnHeaderCommentVisible;
			}

			set
			{
				columnHeaderCommentVisible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets detail 0 column visibility.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool Detail0ColumnVisible
		{
			get
			{
				return columnHeaderDetail0Visible;
			}

			set
			{
				columnHeaderDetail0Visible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets detail 1 column visibility.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool Detail1ColumnVisible
		{
			get
			{
				return columnHeaderDetail1Visible;
			}

			set
			{
				columnHeaderDetail1Visible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets detail 2 column visibility.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool Detail2ColumnVisible
		{
			get
			{
				return columnHeaderDetail2Visible;
			}

			set
			{
				columnHeaderDetail2Visible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets detail 3 column visibility.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool Detail3ColumnVisible
		{
			get
			{
				return columnHeaderDetail3Visible;
			}

			set
			{
				columnHeaderDetail3Visible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets detail 4 column visibility.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool Detail4ColumnVisible
		{
			get
			{
				return columnHeaderDetail4Visible;
			}

			set
			{
				columnHeaderDetail4Visible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets detail 5 column visibility.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool Detail5ColumnVisible
		{
			get
			{
				return columnHeaderDetail5Visible;
			}

			set
			{
				columnHeaderDetail5Visible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets detail 6 column visibility.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool Detail6ColumnVisible
		{
			get
			{
				return columnHeaderDetail6Visible;
			}

			set
			{
				columnHeaderDetail6Visible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets detail 7 column visibility.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool Detail7ColumnVisible
		{
			get
			{
				return columnHeaderDetail7Visible;
			}

			set
			{
				columnHeaderDetail7Visible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets detail 8 column visibility.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool Detail8ColumnVisible
		{
			get
			{
				return columnHeaderDetail8Visible;
			}

			set
			{
				columnHeaderDetail8Visible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Gets or sets detail 9 column visibility.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool Detail9ColumnVisible
		{
			get
			{
				return columnHeaderDetail9Visible;
			}

			set
			{
				columnHeaderDetail9Visible = value;
				SetColumnVisibility ();
			}
		}

		/// <summary>
		/// Sets column visility according to
		/// each column visibility flags.
		/// </summary>
		private void SetColumnVisibility()
		{
			// Columns are always rebuilt in this fixed order, whatever order the flags were set
			// in. The dummy column is always added last so it can take up the remaining width on
			// the right.
			List<ColumnHeader> columns = new List<ColumnHeader> ();

			if (ChannelColumnVisible)
			{
				columns.Add (columnHeaderChannel);
			}

			if (CallingPartyColumnVisible)
			{
				columns.Add (columnHeaderCallingParty);
			}

			if (CalledPartyColumnVisible)
			{
				columns.Add (columnHeaderCalledParty);
			}

			if (ExtensionColumnVisible)
			{
				columns.Add (columnHeaderExtension);
			}

			if (LineColumnVisible)
			{
				columns.Add (columnHeaderLine);
			}

			if (TeleserviceColumnVisible)
			{
				columns.Add (columnHeaderTeleservice);
			}

			if (StateColumnVisible)
			{
				columns.Add (columnHeaderState);
			}

			if (DurationColumnVisible)
			{
				columns.Add (columnHeaderDuration);
			}

			if (OriginationColumnVisible)
			{
				columns.Add (columnHeaderOrigination);
			}

			if (CommentColumnVisible)
			{
				columns.Add (columnHeaderComment);
			}

			if (Detail0ColumnVisible)
			{
				columns.Add (columnHeaderDetail0);
			}

			if (Detail1ColumnVisible)
			{
				columns.Add (columnHeaderDetail1);
			}

			if (Detail2ColumnVisible)
			{
				columns.Add (columnHeaderDetail2);
			}
				
			if (Detail3ColumnVisible)
			{
				columns.Add (columnHeaderDetail3);
			}

			if (Detail4ColumnVisible)
			{
				columns.Add (columnHeaderDetail4);
			}

			if (Detail5ColumnVisible)
			{
				columns.Add (columnHeaderDetail5);
			}

			if (Detail6ColumnVisible)
			{
				columns.Add (columnHeaderDetail6);
			}

			if (Detail7ColumnVisible)
			{
				columns.Add (columnHeaderDetail7);
			}

			if (Detail8ColumnVisible)
			{
				columns.Add (columnHeaderDetail8);
			}

			if (Detail9ColumnVisible)
			{
				columns.Add (columnHeaderDetail9);
			}

			columns.Add (columnHeaderDummy);

			// Clearing and re-adding resets the column order each time any one flag changes.
			Columns.Clear ();
			Columns.AddRange (columns.ToArray ());
		}

		/// <summary>
		/// Gets or sets column Detail0 header.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public string Detail0ColumnName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets column Detail1 header.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public string Detail1ColumnName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets column Detail2 header.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public string Detail2ColumnName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets column Detail3 header.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public string Detail3ColumnName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets column Detail4 header.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public string Detail4ColumnName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets column Detail5 header.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public string Detail5ColumnName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets column Detail6 header.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public string Detail6ColumnName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets column Detail7 header.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public string Detail7ColumnName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets column Detail8 header.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public string Detail8ColumnName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets column Detail9 header.
		/// </summary>
    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public string Detail9ColumnName
		{
			get;
			set;
		}

    [Browsable (false)]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public Call SelectedCall
		{
			get
			{
				Call selectedCall = null;

				lock (this)
				{
					// A call is returned only when exactly one item is selected. None or several
					// selected both give null.
					if (SelectedItems.Count == 1)
					{
						selectedCall = (SelectedItems[0] as CallListViewItem).Call;
					}
				}

				return selectedCall;
			}

			set
			{
				lock (this)
				{
					foreach (ListViewItem item in Items)
					{
						CallListViewItem callListViewItem = item as CallListViewItem;

						// A non-null value selects, focuses and scrolls to the first item holding
						// that call, and leaves any other selection as it is. If that item is
						// already selected, the loop moves on and nothing changes. A null value
						// clears the selection and focus from every item.
						if (value != null)
						{
							if ((callListViewItem.Call != value) || (callListViewItem.Selected))
							{
								continue;
							}

							callListViewItem.Selected = true;
							callListViewItem.Focused = true;
							callListViewItem.EnsureVisible ();

							break;
						}
						else
						{
							if (callListViewItem.Selected)
							{
								callListViewItem.Selected = false;
							}

							if (callListViewItem.Focused)
							{
								callListViewItem.Focused = false;
							}
						}
					}
				}
			}
		}

		public bool IsCallVisible(Call call)
		{
			bool visible = false;

			if (call != null)
			{
				lock (this)
				{
					foreach (ListViewItem item in Items)
					{
						CallListViewItem callListViewItem = item as CallListViewItem;

						// Only the first item holding the call counts. A call with no item here
						// gives false, the same as a hidden one.
						if ((callListViewItem != null) && (callListViewItem.Call == call))
						{
							visible = !callListViewItem.Hidden;
							break;
						}
					}
				}
			}

			return visible;
		}

		public bool SetSelectedCall(Call call)
		{
			lock (this)
			{
				// The result is true only when the getter then finds exactly one selected item and
				// it is this call. Passing null with nothing selected also gives true.
				SelectedCall = call;
				if (SelectedCall == call)
				{
					return true;
				}
			}

			return false;
		}

    private static void UpdateGroup(Call call, Dictionary<string, ListViewGroup> groups)
    {
      // Groups are keyed by their built name, so calls on the same port, probe and host share one
      // group.
      string callGroupName = BuildCallGroupName (call);

      if (!groups.ContainsKey (callGroupName))
      {
        ListViewGroup listViewGroup = new ListViewGroup ()
        {
          Header = callGroupName,
          Name = callGroupName
        };

        groups.Add (callGroupName, listViewGroup);
      }
    }

    private bool HasGroupListChanged(ListViewGroup[] newGroups)
    {
      if (newGroups.Length != Groups.Count)
      {
        return true;
      }

      // The comparison is by position, so it depends on both arrays being sorted by Header the
      // same way.
      for (int i = 0; i < newGroups.Length; ++i)
      {
        if (newGroups[i].Header != Groups[i].Header)
        {
          return true;
        }
      }

      return false;
    }

    public void Update(IEnumerable<Call> calls, bool hideFilteredCalls, out int total, out int filtered, out bool permissionFilterNotMatched, out bool userFilterNotMatched)
    {
      lock (this)
      {
        // While this flag is set, selection-change events and dummy column resizing are held back,
        // so the selection churn of a refresh does not reach listeners.
        updating = true;
        Call selectedCall = SelectedCall;
        bool foundSelectedCall = false;

        BeginUpdate ();
        SuspendLayout ();

        Dictionary<string, ListViewGroup> groups = new Dictionary<string, ListViewGroup>();
        int itemIndex = 0;
        permissionFilterNotMatched = false;
        userFilterNotMatched = false;
        total = 0;

        // Existing items are reused by position rather than matched by call, so a call can move to
        // another item between refreshes. That is why the selection is saved as a call, not as an
        // item.
        foreach (Call call in calls)
        {
          total++;

          bool matched, callingMatched, calledMatched, extensionMatched, lineMatched;

          matched = callStateProvider.IsFilterMatch(call, out callingMatched, out calledMatched, out extensionMatched, out lineMatched, out var permissionMatched, out var userMatched);
          // These flags collect over every call, including calls that end up hidden, and are true
          // if any single call failed the matching filter.
          permissionFilterNotMatched |= !permissionMatched;
          userFilterNotMatched |= !userMatched;

          if (matched || !hideFilteredCalls)
          {
            UpdateGroup (call, groups);
            SetListViewItem (itemIndex, call, matched, callingMatched, calledMatched, extensionMatched, lineMatched);

            if (call == selectedCall)
            {
              foundSelectedCall = true;
            }

            itemIndex++;
          }
        }

        // This is the number of items shown, which equals total when filtered calls are not
        // hidden.
        filtered = itemIndex;

        RemoveObsoleteListItems(itemIndex);

        ListViewGroup[] newGroups = new ListViewGroup[groups.Count];
        groups.Values.CopyTo (newGroups, 0);

        Array.Sort(
          newGroups,
          delegate (ListViewGroup g1, ListViewGroup g2)
          {
            return g1.Header.CompareTo (g2.Header);
          }
        );

        if (HasGroupListChanged (newGroups))
        {
          Groups.Clear ();
          Groups.AddRange (newGroups);
        }
        else
        {
          // When the group headers are unchanged, the groups already in the control are kept and
          // the dictionary is refilled with them, because the newly built groups were never added
          // to the control and items must point at the ones it holds.
          groups.Clear ();

          foreach (ListViewGroup group in Groups)
          {
            groups.Add(group.Header, group);
          }
        }

        foreach (ListViewItem listViewItem in Items)
        {
          // A null group name only comes from an item with no call, and such an item keeps its
          // current group.
          string groupName = BuildCallGroupName((listViewItem as CallListViewItem).Call);

          if (groupName != null)
          {
            listViewItem.Group = groups[groupName];
          }
        }

        // The saved call is restored only if it is still among the shown items. Otherwise the
        // selection is cleared.
        SelectedCall = (foundSelectedCall) ? selectedCall : null;

        ResumeLayout ();
        EndUpdate ();

        updating = false;
      }
    }

    private void RemoveObsoleteListItems(int maxItemIndex)
    {
      while (Items.Count > maxItemIndex)
      {
        try
        {
          Items.RemoveAt (maxItemIndex);
        }
        catch
        {
          ++maxItemIndex;
        }
      }
    }

    public void Update(IEnumerable<Call> calls, bool hideFilteredCalls, Port port, out int total, out int filtered, out bool permissionFilterNotMatched, out bool userFilterNotMatched)
    {
      lock (this)
      {
        updating = true;

        BeginUpdate ();
        SuspendLayout ();

        int itemIndex = 0;
        permissionFilterNotMatched = false;
        userFilterNotMatched = false;
        total = 0;

        // Calls must come in ascending channel order, one per channel at most. A call whose
        // channel name does not equal the current channel's name is left waiting, so a call out of
        // order or on an unknown channel stops every later call from being matched.
        using (IEnumerator<Call> callEnumerator = calls.GetEnumerator ())
        {
          Call call = null;

          if (callEnumerator.MoveNext ())
          {
            call = callEnumerator.Current;
          }

          // Channels are numbered from 1. With AvailableChannels at 4, the rows are built for B1
          // through B4, and total counts channels, not calls.
          for (int channel = 1; channel <= port.AvailableChannels; ++channel)
          {
            total++;
            if ((call != null) && (call.ChannelName == string.Format ("B{0}", channel)))
            {
              bool matched, callingMatched, calledMatched, extensionMatched, lineMatched;

              matched = callStateProvider.IsFilterMatch(call, out callingMatched, out calledMatched, out extensionMatched, out lineMatched, out var permissionMatched, out var userMatched);
              permissionFilterNotMatched |= !permissionMatched;
              userFilterNotMatched |= !userMatched;

              // A hidden call takes no row at all. It does not fall back to an idle channel row.
              if (matched || !hideFilteredCalls)
              {
                SetListViewItem (itemIndex, call, matched, callingMatched, calledMatched, extensionMatched, lineMatched);
                itemIndex++;
              }

              if (callEnumerator.MoveNext ())
              {
                call = callEnumerator.Current;
              }
            }
            else
            {
              // A channel with no call gets a row from the port and channel name alone, so idle
              // channels stay visible.
              SetListViewItem (itemIndex, port, string.Format ("B{0}", channel));
              itemIndex++;
            }
          }
        }

        filtered = itemIndex;

        RemoveObsoleteListItems(itemIndex);

        // Grouping is not used in the per-channel view, so groups left from the grouped view are
        // removed.
        if (Groups.Count > 0)
        {
          Groups.Clear ();
        }

        ResumeLayout ();
        EndUpdate ();

        updating = false;
      }
    }

    private void SetListViewItem(int itemIndex, Call call, bool matched, bool callingMatched, bool calledMatched, bool extensionMatched, bool lineMatched)
    {
      CallListViewItem callListViewItem;

      // Items are reused by index and only added when the list is too short. Rows past the new
      // count are removed afterwards by the caller.
      if (Items.Count <= itemIndex)
      {
        callListViewItem = new CallListViewItem (callStateProvider, this);
        Items.Add (callListViewItem);
      }
      else
      {
        callListViewItem = Items[itemIndex] as CallListViewItem;
      }

      callListViewItem.Update(call, !matched, callingMatched, calledMatched, extensionMatched, lineMatched);
    }

    private void SetListViewItem(int itemIndex, Port port, string channelName)
    {
      CallListViewItem callListViewItem;

      if (Items.Count <= itemIndex)
      {
        callListViewItem = new CallListViewItem (callStateProvider, this);
        Items.Add (callListViewItem);
      }
      else
      {
        callListViewItem = Items[itemIndex] as CallListViewItem;
      }

      callListViewItem.Update(port, channelName);
    }

    public void ClearItemsAndGroups()
		{
			lock (this)
			{
				Items.Clear ();
				Groups.Clear ();
			}
		}

		public int VisibleChannelsCount
		{
			get
			{
				return Items.Count;
			}
		}

		public CallListViewItem FirstVisibleChannel
		{
			get
			{
				if (Items.Count > 0)
				{
					return Items[0] as CallListViewItem;
				}

				return null;
			}
		}

    private static string BuildCallGroupName(Call call)
    {
      if (call == null)
      {
        return null;
      }

      Port port = call.Port;
      Probe probe = port.Probe;

      // The group name is built from the port and probe names and the probe's host name. For
      // PortName "P1", probe "X", port name "0" and host "h" it gives "P1 @ h". The name
      // doubles as the Header, so groups sort by it.
      return port.PortName + " (" + probe.Name + "-" + port.Name + ") @ " + probe.Host.Name;
		}

		protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged (e);
      // Resizing during a refresh is skipped, and the dummy width is recomputed only on a later
      // resize or column width change.
      if (!this.updating)
      {
        ComputeDummyColumnWidth ();
      }
    }

    protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
    {
      base.OnColumnWidthChanged (e);
      // Setting the dummy column width raises this event again, so the dummy's own changes are
      // skipped to avoid endless recursion.
      if (e.ColumnIndex != this.columnHeaderDummy.Index)
      {
        ComputeDummyColumnWidth ();
      }
		}

		void ComputeDummyColumnWidth()
		{
			// Set dummy column width to 0 to avoid unwanted horizontal scrollbar.
			columnHeaderDummy.Width = 0;

      int totalColumnsWidth = 0;

			foreach (ColumnHeader columnHeader in Columns)
			{
				if (columnHeader != columnHeaderDummy)
				{
					totalColumnsWidth += columnHeader.Width;
				}
			}

			// The dummy column fills the gap between the other columns and the client width. With
			// a client width of 600 and the default visible columns at 65+100+100+77+76+60 = 478,
			// the dummy gets 122. When the columns are already wider, it stays at 0.
			if (totalColumnsWidth < ClientRectangle.Width)
			{
				columnHeaderDummy.Width = this.ClientRectangle.Width - totalColumnsWidth;
			}
			else
			{
				columnHeaderDummy.Width = 0;
			}
		}

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      if (!updating)
      {
        base.OnSelectedIndexChanged (e);
      }
    }

    /// <summary>
    /// Walks the call of each item in display order, reading the items on every step. The list
    /// should not be refreshed while an enumeration is running.
    /// </summary>
    public class CallEnumerator : IEnumerator<Call>
		{
			CallListView listView;
			int curIndex;
			Call curCall;

			public CallEnumerator(CallListView listView)
			{
				this.listView = listView;
				curIndex = -1;
				curCall = null;
			}

			public bool MoveNext()
			{
				if (++curIndex >= listView.Items.Count)
				{
					return false;
				}
				else
				{
					// Items without a call, such as idle channel rows, yield a null call.
					curCall = (listView.Items[curIndex] as CallListViewItem).Call;
					return true;
				}
			}

			public void Reset()
			{
				// The current call is kept after a reset until the next successful MoveNext.
				curIndex = -1;
			}

			void IDisposable.Dispose()
			{
			}

			public Call Current
			{
				get
				{
					return curCall;
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return Current;
				}
			}
		}

		public IEnumerator<Call> GetEnumerator()
		{
			return new CallEnumerator (this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new CallEnumerator (this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.imageListCalls = new System.Windows.Forms.ImageList(this.components);
			this.columnHeaderChannel = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderCallingParty = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderCalledParty = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderExtension = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLine = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTeleservice = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderState = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDuration = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderOrigination = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderComment = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDetail0 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDetail1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDetail2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDetail3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDetail4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDetail5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDetail6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDetail7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDetail8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDetail9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDummy = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// imageListCalls
			// 
			this.imageListCalls.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListCalls.ImageSize = new System.Drawing.Size(20, 20);
			this.imageListCalls.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// columnHeaderChannel
			// 
			this.columnHeaderChannel.Text = "Channel";
			this.columnHeaderChannel.Width = 65;
			// 
			// columnHeaderCallingParty
			// 
			this.columnHeaderCallingParty.Text = "Calling Party";
			this.columnHeaderCallingParty.Width = 100;
			// 
			// columnHeaderCalledParty
			// 
			this.columnHeaderCalledParty.Text = "Called Party";
			this.columnHeaderCalledParty.Width = 100;
			// 
			// columnHeaderExtension
			// 
			this.columnHeaderExtension.Text = "Extension";
			this.columnHeaderExtension.Width = 100;
			// 
			// columnHeaderLine
			// 
			this.columnHeaderLine.Text = "Line";
			this.columnHeaderLine.Width = 100;
			// 
			// columnHeaderTeleservice
			// 
			this.columnHeaderTeleservice.Text = "Type";
			this.columnHeaderTeleservice.Width = 120;
			// 
			// columnHeaderState
			// 
			this.columnHeaderState.Text = "Status";
			this.columnHeaderState.Width = 77;
			// 
			// columnHeaderDuration
			// 
			this.columnHeaderDuration.Text = "Duration";
			this.columnHeaderDuration.Width = 76;
			// 
			// columnHeaderOrigination
			// 
			this.columnHeaderOrigination.Text = "Origination";
			this.columnHeaderOrigination.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// columnHeaderComment
			// 
			this.columnHeaderComment.Text = "Comment";
			this.columnHeaderComment.Width = 100;
			// 
			// columnHeaderDetail0
			// 
			this.columnHeaderDetail0.Text = "Detail 0";
			this.columnHeaderDetail0.Width = 100;
			// 
			// columnHeaderDetail1
			// 
			this.columnHeaderDetail1.Text = "Detail 1";
			this.columnHeaderDetail1.Width = 100;
			// 
			// columnHeaderDetail2
			// 
			this.columnHeaderDetail2.Text = "Detail 2";
			this.columnHeaderDetail2.Width = 100;
			// 
			// columnHeaderDetail3
			// 
			this.columnHeaderDetail3.Text = "Detail 3";
			this.columnHeaderDetail3.Width = 100;
			// 
			// columnHeaderDetail4
			// 
			this.columnHeaderDetail4.Text = "Detail 4";
			this.columnHeaderDetail4.Width = 100;
			// 
			// columnHeaderDetail5
			// 
			this.columnHeaderDetail5.Text = "Detail 5";
			this.columnHeaderDetail5.Width = 100;
			// 
			// columnHeaderDetail6
			// 
			this.columnHeaderDetail6.Text = "Detail 6";
			this.columnHeaderDetail6.Width = 100;
			// 
			// columnHeaderDetail7
			// 
			this.columnHeaderDetail7.Text = "Detail 7";
			this.columnHeaderDetail7.Width = 100;
			// 
			// columnHeaderDetail8
			// 
			this.columnHeaderDetail8.Text = "Detail 8";
			this.columnHeaderDetail8.Width = 100;
			// 
			// columnHeaderDetail9
			// 
			this.columnHeaderDetail9.Text = "Detail 9";
			this.columnHeaderDetail9.Width = 100;
			// 
			// columnHeaderDummy
			// 
			this.columnHeaderDummy.Text = "";
			// 
			// CallListView
			// 
			this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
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
            this.columnHeaderDetail9,
            this.columnHeaderDummy});
			this.SmallImageList = this.imageListCalls;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
