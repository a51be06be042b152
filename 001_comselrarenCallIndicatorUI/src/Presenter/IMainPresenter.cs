/*
 * Main window presenter contract: configuration, exit and width actions, plus access to the
 * current configuration model.
 */
using System;
using com.selraren.CallIndicator.UI.Model;

namespace com.selraren.CallIndicator.UI.Presenter
{
    public interface IMainPresenter : IPresenter, IDisposable
    {
        void ConfigurationClicked();

        void ExitClicked();

        void WidthChanged(int width);

        IConfigModel ConfigModel { get; }
    }
}
