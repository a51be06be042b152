using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using com.selraren.Data;
using com.selraren.ServiceAPI;

namespace com.selraren.LiveMonitor
{
    /// <summary>
    /// One row of the call list: a call, or in the per-port view an idle channel of a port.
    /// </summary>
    public class CallListViewItem : System.Windows.Forms.ListViewItem
    {
        readonly ICallStateProvider callStateProvider;
        readonly CallListView listView;

        readonly Font normalFont;
        readonly Font boldFont;

        bool callingMatched;
        bool calledMatched;
        bool extensionMatched;
        bool lineMatched;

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
            boldFont = new Font(normalFont, FontStyle.Bold);

            // Without this, every sub-item would take the item's font and colours, and the bold
            // filter matches and grey hidden text below would not show.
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

        public bool Hidden
        {
            get;
            private set;
        }

        /// <summary>
        /// The match flags are stored before UpdateSubItems runs, because that method reads them to
        /// choose the bold font.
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

            callingMatched = calledMatched = extensionMatched = lineMatched = false;

            UpdateSubItems();
        }

        private string GetCallStateString(com.selraren.ServiceAPI.CallState cs)
        {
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

            // TimeSpan.MinValue is "never connected" and gives an empty cell. Only Hours is printed,
            // not TotalHours, so days are dropped.
            if (duration > TimeSpan.MinValue)
            {
                txt = String.Format("{0,2:00}:{1,2:00}:{2,2:00}", duration.Hours, duration.Minutes, duration.Seconds);
            }

            return txt;
        }

        /// <summary>
        /// Only calls the terminal side originated (TE) and calls from the network (NT) get an
        /// arrow; every other origination leaves the column empty.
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
            CallState channelState = CallState.Deactivated;

            if (port.Activated)
            {
                // Playing takes precedence over Recording, which takes precedence over Connected.
                channelState = callStateProvider.RecordingPossible(call) ? (callStateProvider.IsPlayingCall(call) ? CallState.Playing : (callStateProvider.IsRecordingCall(call) ? CallState.Recording : CallState.Connected)) : CallState.Idle;
            }

            // The enum value is the image index, so the CallState members stay in the order of the
            // images in the list view's image list.
            if (ImageIndex != (int)channelState) ImageIndex = (int)channelState;

            string callingParty = string.Empty;
            string calledParty = string.Empty;
            string ext = string.Empty;
            string line = string.Empty;
            string teleservice = string.Empty;
            string callState = string.Empty;
            string duration = string.Empty;
            string origination = string.Empty;
            string comment = string.Empty;
            string[] details = new string[10];

            if (call != null)
            {
                callingParty = call.CallingParty;
                calledParty = call.CalledParty;

                if (!string.IsNullOrEmpty(call.Ext0))
                {
                    // Ext0 and Ext1 are shown as a range only when they differ, for example "100
                    // ... 109".
                    ext = (call.Ext0 != call.Ext1) ? (call.Ext0 + " ... " + call.Ext1) : call.Ext0;
                }

                if (!string.IsNullOrEmpty(call.Ext2))
                {
                    line = (call.Ext2 != call.Ext3) ? (call.Ext2 + " ... " + call.Ext3) : call.Ext2;
                }

                teleservice = TeleServiceHelper.ToString(call.TeleService);

                callState = GetCallStateString(call.CallState);

                duration = GetDurationString(call.Duration);
                origination = GetOriginationString(call.Origination);
                comment = call.Comment;

                details = new string[] { call.Ext0, call.Ext1, call.Ext2, call.Ext3, call.Ext4, call.Ext5, call.Ext6, call.Ext7, call.Ext8, call.Ext9 };
            }

            bool[] detailVisible = new bool[]
            {
                listView.Detail0ColumnVisible, listView.Detail1ColumnVisible, listView.Detail2ColumnVisible, listView.Detail3ColumnVisible, listView.Detail4ColumnVisible,
                listView.Detail5ColumnVisible, listView.Detail6ColumnVisible, listView.Detail7ColumnVisible, listView.Detail8ColumnVisible, listView.Detail9ColumnVisible,
            };

            // The cells follow the order in which the list view creates its visible columns, or
            // values would land under the wrong headers.
            List<ListViewSubItem> subItemList = new List<ListViewSubItem>();

            if (listView.ChannelColumnVisible)
                subItemList.Add(new ListViewSubItem(this, channelName, SystemColors.ControlText, SystemColors.ControlLightLight, normalFont));

            if (listView.CallingPartyColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : callingParty, SystemColors.ControlText, SystemColors.ControlLightLight, callingMatched ? boldFont : normalFont));

            if (listView.CalledPartyColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : calledParty, SystemColors.ControlText, SystemColors.ControlLightLight, calledMatched ? boldFont : normalFont));

            if (listView.ExtensionColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : ext, SystemColors.ControlText, SystemColors.ControlLightLight, extensionMatched ? boldFont : normalFont));

            if (listView.LineColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : line, SystemColors.ControlText, SystemColors.ControlLightLight, lineMatched ? boldFont : normalFont));

            if (listView.TeleserviceColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : teleservice, SystemColors.ControlText, SystemColors.ControlLightLight, normalFont));

            // State and duration stay readable for hidden calls and are only greyed, whereas the
            // other columns are blanked.
            if (listView.StateColumnVisible)
                subItemList.Add(new ListViewSubItem(this, callState, Hidden ? SystemColors.GrayText : SystemColors.ControlText, SystemColors.ControlLightLight, normalFont));

            if (listView.DurationColumnVisible)
                subItemList.Add(new ListViewSubItem(this, duration, Hidden ? SystemColors.GrayText : SystemColors.ControlText, SystemColors.ControlLightLight, normalFont));

            if (listView.OriginationColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : origination, SystemColors.ControlText, SystemColors.ControlLightLight, normalFont));

            if (listView.CommentColumnVisible)
                subItemList.Add(new ListViewSubItem(this, Hidden ? "" : comment, SystemColors.ControlText, SystemColors.ControlLightLight, normalFont));

            for (int i = 0; i < details.Length; i++)
            {
                if (detailVisible[i])
                    subItemList.Add(new ListViewSubItem(this, Hidden ? "" : details[i], SystemColors.ControlText, SystemColors.ControlLightLight, normalFont));
            }

            // The cells are written in place: the first one is the item's own text, the others are
            // replaced or added, and cells of columns no longer shown are dropped.
            for (int i = 0; i < subItemList.Count; i++)
            {
                if (i < SubItems.Count)
                {
                    ListViewSubItem subItem = SubItems[i];
                    if (subItem.Text != (subItemList[i].Text ?? "")) subItem.Text = subItemList[i].Text ?? "";
                    if (subItem.ForeColor != subItemList[i].ForeColor) subItem.ForeColor = subItemList[i].ForeColor;
                    if (subItem.BackColor != subItemList[i].BackColor) subItem.BackColor = subItemList[i].BackColor;
                    if (subItem.Font != subItemList[i].Font) subItem.Font = subItemList[i].Font;
                }
                else
                {
                    SubItems.Add(subItemList[i]);
                }
            }

            while (SubItems.Count > Math.Max(subItemList.Count, 1))
            {
                SubItems.RemoveAt(SubItems.Count - 1);
            }
        }
    }
}
