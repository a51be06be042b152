/*
 * Shows one telephony channel as a row in a ChannelListView, with a state icon and text columns
 * filled from the channel's active call. The owner first calls update(channel, hidden, …matched
 * flags) to bind a channel and its filter results. After that, the parameterless update()
 * re-renders from the stored state. Rendering asks IChannelStateProvider for recording and
 * playback status, then writes every sub-item in one pass, so a row without a call gets blank
 * columns. The hidden flag blanks identifying columns and grays the row, and each matched flag
 * bolds its column.
 */
using System;
using System.Drawing;
using com.selraren.recsClient.Queue;
using System.Windows.Forms;
using com.selraren.recsClient;
using com.selraren.Data;
using com.selraren;

namespace com.selraren.InteractiveClient
{
	/// <summary>
	/// A list row whose sub-items are addressed by casting ChannelListView.ColumnId values to
	/// indexes.
	/// </summary>
	public class ChannelListViewItem: ListViewItem
	{
		private Channel channel;
		private IChannelStateProvider channelStateProvider;
		private ChannelListView listView;
		private Font normalFont;
		private Font boldFont;
		/// <summary>
		/// Set together with the channel in update; hidden masks identifying text, and each matched
		/// flag bolds one column.
		/// </summary>
		private bool hidden;
		private bool callingMatched;
		private bool calledMatched;
		private bool extensionMatched;
		private bool lineMatched;

		/// <summary>
		/// Pre-creates empty sub-items so that updateSubItems has slots to write into at every
		/// column index it uses.
		/// </summary>
		public ChannelListViewItem(IChannelStateProvider channelStateProvider, ChannelListView listView):base(new string []{"", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ""})
		{
			this.listView = listView; 
			this.channelStateProvider = channelStateProvider;
			// Keeps the item's default font as the non-bold style, and derives the bold variant
			// from it once.
			normalFont = Font;
			boldFont = new Font(Font,FontStyle.Bold);
            // Without this, WinForms would ignore the per-sub-item Font and ForeColor set in
            // updateSubItems.
            UseItemStyleForSubItems = false;
		}

		public Channel Channel
		{
			get { return channel; }
		}

		public Call ActiveCall
		{
			// Reads through Channel, so this throws until update(channel, …) has bound a channel.
			get { return Channel.ActiveCall; }
		}

		public bool Hidden
		{
			get { return hidden; }
		}

		public void update(Channel channel, bool hidden, bool callingMatched, bool calledMatched, bool extensionMatched, bool lineMatched)
		{
			this.channel = channel;
			this.hidden = hidden;
			this.callingMatched = callingMatched;
			this.calledMatched = calledMatched;
			this.extensionMatched = extensionMatched;
			this.lineMatched = lineMatched;
			updateSubItems();
		}

		/// <summary>
		/// Redraws with the flags from the last bind, for example to advance the duration while a
		/// call runs. It requires a prior update(channel, …).
		/// </summary>
		public void update()
		{
			updateSubItems();
		}

		/// <summary>
		/// Folds the hold, conference, transfer, park and recall variants into "Connected" and
		/// every disconnect variant into "Disconnected". Any state not listed falls through to
		/// "Undefined". All results are localized through L.sOf.
		/// </summary>
		private string getCallStateString(QueueLineState.CallState cs)
		{
			switch (cs)
			{
				case QueueLineState.CallState.CALLSTATE_CONNECTED:
				case QueueLineState.CallState.CALLSTATE_ONHOLD:
				case QueueLineState.CallState.CALLSTATE_ONCONF:
				case QueueLineState.CallState.CALLSTATE_RECALL:
				case QueueLineState.CallState.CALLSTATE_CONFERENCED:
				case QueueLineState.CallState.CALLSTATE_HOLD_BARRED_REC:
				case QueueLineState.CallState.CALLSTATE_HOLD_BARRED:
				case QueueLineState.CallState.CALLSTATE_TRANSFERRED_REC:
				case QueueLineState.CallState.CALLSTATE_TANSFERRED:
				case QueueLineState.CallState.CALLSTATE_PARKED_REC:
				case QueueLineState.CallState.CALLSTATE_PARKED:
				case QueueLineState.CallState.CALLSTATE_TRANSACTION_HOLD:
					return L.sOf("Connected");
				case QueueLineState.CallState.CALLSTATE_DISCONNECTED:
				case QueueLineState.CallState.CALLSTATE_DISCONNECTED_CONFERENCED:
				case QueueLineState.CallState.CALLSTATE_DISCONNECTED_RECORDED:
					return L.sOf("Disconnected");
				case QueueLineState.CallState.CALLSTATE_INITIATED:
					return L.sOf("Initiated");
				case QueueLineState.CallState.CALLSTATE_ALERTING:
					return L.sOf("Alerting");
			}

			return L.sOf("Undefined");
		}

		private string getDurationString(TimeSpan duration)
		{
			string ret = string.Empty;

			// TimeSpan.MinValue marks "no duration" and yields an empty cell. Days are not shown:
			// 1h 2m 5s gives "01:02:05", and 26h 0m 0s gives "02:00:00".
			if (duration > TimeSpan.MinValue)
			{
				ret = string.Format("{0,2:00}:{1,2:00}:{2,2:00}", duration.Hours, duration.Minutes, duration.Seconds);
			}

			return ret;
		}

		private string getOriginationString(QueueLineState.Origination origination)
		{
			string ret = string.Empty;

			// Inbound gives "<--" and outbound gives "-->". Any other origination leaves the cell
			// empty.
			switch (origination)
			{
				case QueueLineState.Origination.ORIGINATION_INBOUND:
					ret = "<--";
					break;
				case QueueLineState.Origination.ORIGINATION_OUTBOUND:
					ret = "-->";
					break;
			}

			return ret;
		}

		private void updateSubItems()
		{
			Call call = ActiveCall;

			// Starts as Deactivated, which is kept for a non-"D" channel whose port is not
			// activated.
			ChannelState imageReference = ChannelState.Deactivated;

			if (Channel.Name.Substring(0, 1) == "D") // Protocol Channel
			{
				// For "D" channels, the icon depends only on trace recording, and the port and
				// call are not consulted.
				if (channelStateProvider.isRecordingTrace(Channel))
				{
					imageReference = ChannelState.TraceRecording;
				}
				else
				{
					imageReference = ChannelState.Trace;
				}
			}
			else if (Channel.Port.Activated)
			{
				// Playing takes precedence over Recording, and both require that recording is
				// possible for the active call, which may be null. Otherwise the channel shows
				// Idle.
				if (channelStateProvider.recordingPossible(call))
				{
					if (channelStateProvider.isPlayingChannel(Channel))
					{
						imageReference = ChannelState.Playing;
					}
					else if (channelStateProvider.isRecordingChannel(Channel))
					{
						imageReference = ChannelState.Recording;
					}
					else
					{
						imageReference = ChannelState.Connected;
					}
				}
				else
				{
					imageReference = ChannelState.Idle;
				}
			}

			// ImageIndex is written only when the computed state differs from the current one.
			if (this.ImageIndex != (int)imageReference)
			{
				this.ImageIndex = (int)imageReference;
			}

			// All cells default to empty, so a channel without an active call clears whatever the
			// previous call left in the row.
			string callingParty = string.Empty;
			string calledParty = string.Empty;
			string extension = string.Empty;
			string line = string.Empty;
			string teleService = string.Empty;
			string state = string.Empty;
			string duration = string.Empty;
			string origination = string.Empty;
			string info = string.Empty;

			string iel0 = string.Empty;
			string iel1 = string.Empty;
			string iel2 = string.Empty;
			string iel3 = string.Empty;
			string iel4 = string.Empty;
			string iel5 = string.Empty;
			string iel6 = string.Empty;
			string iel7 = string.Empty;
			string iel8 = string.Empty;
			string iel9 = string.Empty;

			if (call != null)
			{
				callingParty = call.CallingParty;
				calledParty = call.CalledParty;

				// Ext0 and Ext1 form a range: "100" and "105" give "100 ... 105", while equal
				// values give "100". An empty Ext0 leaves the cell blank even if Ext1 is set.
				if (!string.IsNullOrEmpty(call.Ext0))
				{
					if (call.Ext0 != call.Ext1)
					{
						extension = call.Ext0 + " ... " + call.Ext1;
					}
					else
					{
						extension = call.Ext0;
					}
				}

				// Ext2 and Ext3 form the line range in the same way as the extension range.
				if (!string.IsNullOrEmpty(call.Ext2))
				{
					if (call.Ext2 != call.Ext3)
					{
						line = call.Ext2 + " ... " + call.Ext3;
					}
					else
					{
						line = call.Ext2;
					}
				}

				teleService = TeleServiceHelper.ToString(call.TeleService);
				state = getCallStateString(call.CallState);
				duration = getDurationString(call.Duration);
				origination = getOriginationString(call.Origination);

				// The raw Ext0 to Ext9 values also go into their own columns, unmerged.
				iel0 = call.Ext0;
				iel1 = call.Ext1;
				iel2 = call.Ext2;
				iel3 = call.Ext3;
				iel4 = call.Ext4;
				iel5 = call.Ext5;
				iel6 = call.Ext6;
				iel7 = call.Ext7;
				iel8 = call.Ext8;
				iel9 = call.Ext9;
			}

			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_CHANNEL].Text = Channel.Name;
			// Hidden rows blank the identifying text, but the bold flags are still applied to the
			// empty cells.
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_CALLEDPARTY].Text =  hidden ? "" : callingParty;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_CALLEDPARTY].Font = callingMatched ? boldFont : normalFont;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_CALLINGPARTY].Text =  hidden ? "" : calledParty;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_CALLINGPARTY].Font = calledMatched ? boldFont : normalFont;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_EXTENSION1].Text =  hidden ? "" : extension;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_EXTENSION1].Font = extensionMatched ? boldFont : normalFont;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_LINE1].Text =  hidden ? "" : line;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_LINE1].Font = lineMatched ? boldFont : normalFont;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_TRANSFERMODE].Text =  hidden ? "" : teleService;
			// State and duration stay visible on hidden rows and are only grayed, so activity
			// remains observable without identifying data.
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_STATE].Text = state;
            this.SubItems[(int)ChannelListView.ColumnId.COLUMN_STATE].ForeColor = hidden ? SystemColors.GrayText : SystemColors.ControlText;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_DURATION].Text = duration;
            this.SubItems[(int)ChannelListView.ColumnId.COLUMN_DURATION].ForeColor = hidden ? SystemColors.GrayText : SystemColors.ControlText;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_ORIGINATION].Text =  hidden ? "" : origination;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_INFO].Text =  hidden ? "" : info;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_IEL_EXTENSION1].Text =  hidden ? "" : iel0;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_IEL_EXTENSION2].Text =  hidden ? "" : iel1;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_IEL_EXTENSION3].Text =  hidden ? "" : iel2;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_IEL_EXTENSION4].Text =  hidden ? "" : iel3;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_IEL_EXTENSION5].Text =  hidden ? "" : iel4;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_IEL_EXTENSION6].Text =  hidden ? "" : iel5;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_IEL_EXTENSION7].Text =  hidden ? "" : iel6;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_IEL_EXTENSION8].Text =  hidden ? "" : iel7;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_IEL_EXTENSION9].Text =  hidden ? "" : iel8;
			this.SubItems[(int)ChannelListView.ColumnId.COLUMN_IEL_EXTENSION10].Text =  hidden ? "" : iel9;
            // Sets the item-level color as well, which applies to sub-items that have no explicit
            // ForeColor of their own.
            this.ForeColor = hidden ? SystemColors.GrayText : SystemColors.ControlText;
		}
	}
}
