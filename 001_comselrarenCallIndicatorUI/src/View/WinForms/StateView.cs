/*
 * Shows one LED bar per group in a flow panel and keeps the bars in step with GroupInfo values.
 * AddGroup returns the bar's index as a handle. UpdateGroup and RemoveGroup look bars up by that
 * index, and UpdateLedBar turns the counts, LED states and group state into labels, colours and a
 * state image. When a bar changes size, the enclosing MainView is asked to recompute its width.
 */
using com.selraren.CallIndicator.UI.Presenter;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;



namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public partial class StateView : ViewOfStatePresenter, IStateView, ILocalizableComponent
    {
        private L.AutoUpdater localizationUpdater;
        public StateView(IViewBaseWinForms parent) : base(parent)
        {
            InitializeComponent();

            this.DoubleBuffered = true;
            localizationUpdater = new L.AutoUpdater(this);
        }
        public void LocalizeComponent()
        {
            if (this.Presenter != null)
                this.Presenter.LocalizationChanged();
        }
        /// <summary>
        /// Configures the bar before adding it. The handle is its index in the panel, so after a
        /// RemoveGroup the handles of all later groups are one too high.
        /// </summary>
        public int AddGroup(GroupInfo groupInfo)
        {
            var ledBar = new LedBarControl();
            ledBar.SizeChanged += LedBar_SizeChanged;
            ledBar.StateImageClicked += LedBar_StateImageClicked;
            UpdateLedBar(ledBar, groupInfo);
            this.flowLayoutPanel.Controls.Add(ledBar);
            return this.flowLayoutPanel.Controls.Count - 1;
        }

        private void LedBar_StateImageClicked(LedBarControl ledBar)
        {
            // The clicked bar is not passed on, so the presenter learns only that some group's
            // image was clicked.
            this.Presenter.GroupStateImageClicked();
        }

        private void LedBar_SizeChanged(object sender, System.EventArgs e)
        {
            var parentView = this.ParentView;
            var v = parentView as MainView;
            if (v != null)
            {
                // The continuation runs on a pool thread after this handler has returned, so
                // Invoke brings AdjustSize back to the UI thread. Any exception thrown there is
                // dropped.
                Task.Delay(1).ContinueWith(_ =>
                {
                    try
                    {
                        v.Invoke((MethodInvoker)delegate
                        {
                            v.AdjustSize();
                        });
                    }
                    catch
                    {
                    }
                });
            }
        }

        public void UpdateGroup(int handle, GroupInfo groupInfo)
        {
            // A handle that is out of range, or that points to something other than an LED bar, is
            // ignored.
            if (handle >= 0 && handle < this.flowLayoutPanel.Controls.Count)
            {
                var ledBar = this.flowLayoutPanel.Controls[handle] as LedBarControl;
                if (ledBar != null)
                {
                    this.UpdateLedBar(ledBar, groupInfo);
                }
            }
        }
        public void RemoveGroup(int handle)
        {
            if (handle >= 0 && handle < this.flowLayoutPanel.Controls.Count)
            {
                var ledBar = this.flowLayoutPanel.Controls[handle] as LedBarControl;
                if (ledBar != null)
                {
                    // Every later control moves down one index.
                    this.flowLayoutPanel.Controls.RemoveAt(handle);
                }
            }
        }

        void UpdateLedBar(LedBarControl ledBar, GroupInfo groupInfo)
        {
            ledBar.Label1 = groupInfo.ShowLabels ? groupInfo.Label : null;
            var active = groupInfo.NumConnecting + groupInfo.NumConnected;
            // Example: 4 connecting plus 8 connected on 10 LEDs gives 2, which the next step
            // raises to 3.
            var overflow = active - groupInfo.LedStates.Length;
            if (overflow > 0)
            {
                overflow++;
            }
            // Reads connecting / connected / channels, with " / 3!" appended in the example above.
            // Labels are null when ShowLabels is off.
            ledBar.Label2 = groupInfo.ShowLabels ? $"{groupInfo.NumConnecting} / {groupInfo.NumConnected} / {groupInfo.NumChannels}" + (overflow > 0 ? $" / {overflow}!" : "") : null;
            Color[] ledColors = new Color[groupInfo.LedStates.Length];
            for (var i = 0; i < ledColors.Length; i++)
            {
                switch (groupInfo.LedStates[i])
                {
                    case LedStateEnum.None:
                        ledColors[i] = Color.Transparent;
                        break;
                    case LedStateEnum.Idle:
                        ledColors[i] = Color.LightGreen;
                        break;
                    case LedStateEnum.Connecting:
                        ledColors[i] = Color.Yellow;
                        break;
                    case LedStateEnum.Connected:
                        ledColors[i] = Color.Red;
                        break;
                    case LedStateEnum.Overflow:
                        ledColors[i] = Color.Magenta;
                        break;
                    // An unlisted LED state is drawn in ControlDark.
                    default:
                        ledColors[i] = SystemColors.ControlDark;
                        break;
                }
            }
            ledBar.LedColors = ledColors;

            // A group state not listed here leaves the previous image on the bar.
            switch (groupInfo.State)
            {
                case GroupStateEnum.Normal:
                    ledBar.StateImage = null;
                    break;
                case GroupStateEnum.Locked:
                    ledBar.StateImage = DefaultResources.locked_modifier;
                    break;
                case GroupStateEnum.Problem:
                    ledBar.StateImage = DefaultResources.error_modifier;
                    break;
            }
        }
    }
    public class ViewOfStatePresenter : ViewControl<IStatePresenter>
    {
        protected ViewOfStatePresenter(IViewBaseWinForms parent) : base(parent)
        {
        }

        protected ViewOfStatePresenter()
        { }
    }
}
