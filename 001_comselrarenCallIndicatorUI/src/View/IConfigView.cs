/*
 * Defines the modal group configuration dialog as its presenter sees it. The group list, the
 * current selection, the display mode, the LED count, label visibility and each button's enable
 * flag are all read-write properties, so the presenter can set them and read them back.
 */
using System.Collections.Generic;

using com.selraren.CallIndicator.UI.Model;
using com.selraren.CallIndicator.UI.Presenter;

namespace com.selraren.CallIndicator.UI.View
{
    public enum GroupStateEnum
    {
        Normal,
        Problem,
        Locked
    }

    /// <summary>
    /// Gets Presenter from IView and, from IModalView, a ShowView that returns the answer the
    /// dialog closed with.
    /// </summary>
    public interface IConfigView : IView<IConfigPresenter>, IModalView
    {
        void UpdateGroupList(ICollection<IGroupConfigModel> groups);

        IGroupConfigModel SelectedGroup { get; set; }

        GroupViewModeEnum DisplayMode { get; set; }

        int NumberOfLeds { get; set; }

        bool NumberOfLedsEnabled { get; set; }

        bool ShowLabels { get; set; }

        bool AddEnabled { get; set; }

        bool EditEnabled { get; set; }

        bool RemoveEnabled { get; set; }

        bool UpEnabled { get; set; }

        bool DownEnabled { get; set; }

        bool OkEnabled { get; set; }
    }
}
