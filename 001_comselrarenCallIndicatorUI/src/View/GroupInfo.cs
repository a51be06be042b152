namespace com.selraren.CallIndicator.UI.View
{
    /// <summary>
    /// What the state view shows for one group: its label, the channel counts, one state per LED
    /// and the group's state.
    /// </summary>
    public class GroupInfo
    {
        public string Label { get; set; }

        public bool ShowLabels { get; set; }

        public int NumConnecting { get; set; }

        public int NumConnected { get; set; }

        public int NumChannels { get; set; }

        public LedStateEnum[] LedStates { get; set; }

        public GroupStateEnum State { get; set; }
    }
}
