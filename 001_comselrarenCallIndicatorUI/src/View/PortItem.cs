namespace com.selraren.CallIndicator.UI.View
{
    /// <summary>
    /// One entry of the selected ports list: the text shown and the port configuration it stands
    /// for.
    /// </summary>
    public class PortItem
    {
        public string Text { get; set; }

        public object Tag { get; set; }
    }
}
