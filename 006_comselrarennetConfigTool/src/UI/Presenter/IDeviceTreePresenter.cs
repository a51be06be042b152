/*
 * The device tree presenter handles selection changes and host additions and removals, and answers
 * deselection and removability with booleans.
 */
namespace com.selraren.netConfigTool.UI.Presenter
{
    public interface IDeviceTreePresenter : IPresenter
    {
        bool ItemDeselected(IConfigItem item);
        void NewItemSelected(IConfigItem item);
        void AddingHostItem(string hostAddress);
        void RemovingItem(IConfigItem item);
        bool IsItemRemovable(IConfigItem item);
    }
}
