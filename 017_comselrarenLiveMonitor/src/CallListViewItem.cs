/*
 * Renders one channel row of the live monitor list. Each Update overload stores either a call with
 * its match flags or an idle channel of a port, then rebuilds the row from those fields.
 * UpdateSubItems picks the row icon from the port's activation and the call state provider, and
 * turns the call's fields into display strings. It then emits one sub-item per column that the
 * owning CallListView reports as visible, in a fixed order. Match flags make the party, extension
 * and line cells bold, while a hidden call blanks most cells and grays its state and duration.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using com.selraren.Data;
using com.selraren.ServiceAPI;

namespace com.selraren.LiveMonitor
{
    public class CallListViewItem : System.Windows.Forms.ListViewItem
    {
        /// <summary>
        /// Queried on every rebuild to decide whether the row shows as playing, recording,
        /// connected or idle.
        /// </summary>
        readonly ICallStateProvider callStateProvider;
        /// <summary>
        /// The owning list. Its column visibility flags decide which cells are built, and its font
        /// is the base for both row fonts.
        /// </summary>
        readonly CallListView listView;

        readonly Font normalFont;
        readonly Font boldFont;

        /// <summary>
        /// Each flag bolds one cell: calling party, called party, extension range and line range,
        /// in that order. The call overload of Update sets them, and the idle overload clears them.
        /// </summary>
        bool callingMatched;
        bool calledMatched;
        bool extensionMatched;
        bool lineMatched;

        /// <summary>
        /// Kept apart from Call so that an idle channel, which has no call, still has a port to
        /// test for activation and a name for the channel cell.
        /// </summary>
        Port port;
        string channelName;

        public CallListViewItem(ICallStateProvider callStateProvider, CallListView listView)
            : base("")
        {
            this.listView = listView;
            this.callStateProvider = callStateProvider;

            normalFont = listView.Font;
            // The bold font is derived from the list's own font, so matched cells differ from
            // unmatched ones only in weight.
            boldFont = new Font(listView.Font, FontStyle.Bold);

            // Without this, the item's own font and colors would override the per-cell fonts and
            // colors, and the bold match highlighting would not show.
            UseItemStyleForSubItems = false;
        }

        /// <summary>
        /// The call of this row; null for an idle channel.
        /// </summary>
        public Call Call
        {
            get;
            private set;
        }

        /// <summary>
        /// When true, the row keeps its channel, state and duration text but blanks every other
        /// cell, and state and duration are drawn in gray.
        /// </summary>
        public bool Hidden
        {
            get;
            private set;
        }

        /// <summary>
        /// Stores everything in fields before rebuilding, because UpdateSubItems reads only the
        /// fields. The call must not be null, since its Port and ChannelName are read at once.
        /// </summary>
        public void Update(Call call, bool hidden, bool callingMatched, bool calledMatched, bool extensionMatched, bool lineMatched)
        {
            Call = call;
            Hidden = hidden;
            port = call.Port;
            channelName = call.ChannelName;

            this.callingMatched = callingMatched;
            this.calledMatched = calledMatched;
            this.extensionMatched = extensionMatched;
            this.lineMatched = lineMatched;

            UpdateSubItems();
        }

        /// <summary>
        /// Shows a channel of the port that has no call.
        /// </summary>
        public void Update(Port port, string channelName)
        {
            Call = null;
            Hidden = false;
            this.port = port;
            this.channelName = channelName;

            // Clears the flags so that no highlight from an earlier call remains set on the idle
            // row.
            callingMatched = calledMatched = extensionMatched = lineMatched = false;

            UpdateSubItems();
        }

        private string GetCallStateString(com.selraren.ServiceAPI.CallState cs)
        {
            // Many states collapse into a few labels: every Connected and Retrieved state listed
            // here, plus Parked, is shown as "Connected".
            switch (cs)
            {
                case com.selraren.ServiceAPI.CallState.ConnectedRecordAutomatically:
                case com.selraren.ServiceAPI.CallState.ConnectedTaggedForDeletion:
                case com.selraren.ServiceAPI.CallState.ConnectedRecordManually:
                case com.selraren.ServiceAPI.CallState.ConnectedPaused:
                case com.selraren.ServiceAPI.CallState.ConnectedDeleted:
                case com.selraren.ServiceAPI.CallState.ConnectedMuted:
                case com.selraren.ServiceAPI.CallState.ConnectedLocked:
                case com.selraren.ServiceAPI.CallState.ConnectedFilteredOut:
                case com.selraren.ServiceAPI.CallState.ConnectedFax:
                case com.selraren.ServiceAPI.CallState.RetrievedRecordAutomatically:
                case com.selraren.ServiceAPI.CallState.RetrievedTaggedForDeletion:
                case com.selraren.ServiceAPI.CallState.RetrievedLocked:
                case com.selraren.ServiceAPI.CallState.RetrievedFilteredOut:
                case com.selraren.ServiceAPI.CallState.Parked:
                    return L.SOf("Connected");

                // A call waiting for its call match counts as disconnected for display. Any state not listed
                // in this switch falls through to "Undefined".
                case com.selraren.ServiceAPI.CallState.DisconnectedWaitingForCallMatch:
                    return L.SOf("Disconnected");

                case com.selraren.ServiceAPI.CallState.Initiated:
                    return L.SOf("Initiated");

                case com.selraren.ServiceAPI.CallState.Alerting:
                    return L.SOf("Alerting");

                default:
                    return L.SOf("Undefined");
            }
        }

        private string GetDurationString(TimeSpan duration)
        {
            string txt = string.Empty;

            // TimeSpan.MinValue marks a call without a duration and gives an empty cell. Otherwise
            // the hour, minute and second components are zero padded, so 1 h 2 min 3.7 s gives
            // "01:02:03" and fractions of a second are dropped.
            if (duration > TimeSpan.MinValue)
            {
                txt = String.Format("{0,2:00}:{1,2:00}:{2,2:00}", duration.Hours, duration.Minutes, duration.Seconds);
            }

            return txt;
        }

        /// <summary>
        /// Only TE (originated) and NT (answered) get an arrow; every other origination leaves the column
        /// empty.
        /// </summary>
        private string GetOriginationString(Origination origination)
        {
            string result = string.Empty;

            switch (origination)
            {
                case Origination.TE:
                    result = "-->";
                    break;

                case Origination.NT:
                    result = "<--";
                    break;
            }

            return result;
        }

        private void UpdateSubItems()
        {
            Call call = Call;
            // Starts as Deactivated and stays so whenever the port is not activated, whatever the
            // call.
            CallState channelState = CallState.Deactivated;

            if (port.Activated)
            {
                // For an activated port the state is Idle unless the provider says recording is
                // possible for this call. If it is possible, playing wins over recording, and
                // recording wins over plain connected. For an idle channel the null call is passed
                // on as it is.
                channelState = callStateProvider.RecordingPossible(call) ? (callStateProvider.IsPlayingCall(call) ? CallState.Playing : (callStateProvider.IsRecordingCall(call) ? CallState.Recording : CallState.Connected)) : CallState.Idle;
            }

            // The enum value is used directly as the image index, so the CallState members must
            // stay in the same order as the images in the list view's image list. The index is
            // only assigned when it changes, which avoids a redraw on every update.
            if (ImageIndex != (int)channelState) ImageIndex = (int)channelState;

            // Every text starts empty, so a row without a call gets blank cells in every column
            // except the channel.
            string callingParty = string.Empty;
            string calledParty = string.Empty;
            string ext = string.Empty;
            string line = string.Empty;
            string teleservice = string.Empty;
            string callState = string.Empty;
            string duration = string.Empty;
            string origination = string.Empty;
            string comment = string.Empty;
            string detail0 = string.Empty;
            string detail1 = string.Empty;
            string detail2 = string.Empty;
            string detail3 = string.Empty;
            string detail4 = string.Empty;
            string detail5 = string.Empty;
            string detail6 = string.Empty;
            string detail7 = string.Empty;
            string detail8 = string.Empty;
            string detail9 = string.Empty;

            if (call != null)
            {
                callingParty = call.CallingParty;
                calledParty = call.CalledParty;

                if (!string.IsNullOrEmpty(call.Ext0))
                {
                    // Shows the extension range as "Ext0 ... Ext1" when the two ends differ, so
                    // 201 and 205 give "201 ... 205". Equal ends give the single value. The cell
                    // stays empty when Ext0 is empty, even if Ext1 is set.
                    ext = (call.Ext0 != call.Ext1) ? (call.Ext0 + " ... " + call.Ext1) : call.Ext0;
                }

                if (!string.IsNullOrEmpty(call.Ext2))
                {
                    // The line column is built the same way from Ext2 and Ext3.
                    line = (call.Ext2 != call.Ext3) ? (call.Ext2 + " ... " + call.Ext3) : call.Ext2;
                }

                teleservice = TeleServiceHelper.ToString(call.TeleService);

                callState = GetCallStateString(call.CallState);

                duration = GetDurationString(call.Duration);
                origination = GetOriginationString(call.Origination);
                comment = call.Comment;

                // The detail columns show the raw Ext0 to Ext9 values, unlike the combined
                // extension and line columns.
                detail0 = call.Ext0;
                detail1 = call.Ext1;
                detail2 = call.Ext2;
                detail3 = call.Ext3;
                detail4 = call.Ext4;
                detail5 = call.Ext5;
                detail6 = call.Ext6;
                detail7 = call.Ext7;
                detail8 = call.Ext8;
                detail9 = call.Ext9;
            }

            // The sub-items are rebuilt from scratch on every update. Their order must follow the
            // order in which the list view creates its visible columns, or values will land under
            // the wrong headers.
            // The collection is held while it is empty: read again then, SubItems would put an
            // empty cell back in front of the new ones.
            ListViewSubItemCollection subItems = SubItems;
            subItems.Clear();

            List<ListViewSubItem> subItemList = new List<ListViewSubItem>();

            // The first sub-item added becomes the item's own text, so with the channel column
            // visible the channel name heads the row.
            if (listView.ChannelColumnVisible)
                subItemList.Add(new ListViewSubItem(this, channelName, SystemColors.ControlText, SystemColors.ControlLightLight, normalFont));

            // A hidden call blanks the party, extension, line and all later content cells. Only
            // the channel, state and duration keep their text.
            if (listView.CallingPartyColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : callingParty, SystemColors.ControlText, SystemColors.ControlLightLight, callingMatched ? boldFont : normalFont));

            if (listView.CalledPartyColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : calledParty, SystemColors.ControlText, SystemColors.ControlLightLight, calledMatched ? boldFont : normalFont));

            if (listView.ExtensionColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : ext, SystemColors.ControlText, SystemColors.ControlLightLight, extensionMatched ? boldFont : normalFont));

            if (listView.LineColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : line, SystemColors.ControlText, SystemColors.ControlLightLight, lineMatched ? boldFont : normalFont));

            // Cells built without explicit colors and font take the sub-item defaults.
            if (listView.TeleserviceColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : teleservice));

            // State and duration stay readable on a hidden call, and the gray text marks the call
            // as hidden.
            if (listView.StateColumnVisible)
                subItemList.Add(new ListViewSubItem(this, callState, Hidden ? SystemColors.GrayText : SystemColors.ControlText, SystemColors.ControlLightLight, normalFont));

            if (listView.DurationColumnVisible)
                subItemList.Add(new ListViewSubItem(this, duration, Hidden ? SystemColors.GrayText : SystemColors.ControlText, SystemColors.ControlLightLight, normalFont));

            if (listView.OriginationColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : origination));

            if (listView.CommentColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : comment));

            if (listView.Detail0ColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : detail0));

            if (listView.Detail1ColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : detail1));

            if (listView.Detail2ColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : detail2));

            if (listView.Detail3ColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : detail3));

            if (listView.Detail4ColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : detail4));

            if (listView.Detail5ColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : detail5));

            if (listView.Detail6ColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : detail6));

            if (listView.Detail7ColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : detail7));

            if (listView.Detail8ColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : detail8));

            if (listView.Detail9ColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : detail9));

            // All the cells are added in one batch once the list is complete.
            subItems.AddRange(subItemList.ToArray());
        }
    }
}
