/*
 * Declares the presenter for one config item's page: a title, a pending-changes flag, and Init,
 * Activate, LoadModel and Remove.
 */
using com.selraren.NetConfigTool.UI.Model;
using System.Windows.Forms;

namespace com.selraren.NetConfigTool.UI.Presenter
{
	public interface IConfigPresenter
	{
        string Title { get; }
        IConfigItem ConfigItem { get; }
        bool ChangesPending { get; }
        void Init();
        void Activate();
        void LoadModel();
        void Remove();
    }
}
