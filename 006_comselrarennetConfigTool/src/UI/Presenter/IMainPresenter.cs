/*
 * The main presenter mirrors the tree presenter's selection and removability calls, and is also
 * told when an item is removed.
 */
namespace com.selraren.netConfigTool.UI.Presenter
{
    public interface IMainPresenter : IPresenter
    {
        bool ItemDeselected(IConfigItem item);
        void NewItemSelected(IConfigItem item);
        void ItemRemoved(IConfigItem item);
        bool IsItemRemovable(IConfigItem item);
    }
}
