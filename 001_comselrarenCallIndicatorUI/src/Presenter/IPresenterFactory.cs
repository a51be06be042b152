using com.selraren.CallIndicator.UI.Model;

namespace com.selraren.CallIndicator.UI.Presenter
{
    /// <summary>
    /// Creates every presenter, passing in the models and the shared StateService each one needs.
    /// </summary>
    public interface IPresenterFactory
    {
        /**
         * returns a new main presenter
         */ 
        IMainPresenter CreateMainPresenter();

        /**
         * returns a new state presenter for the usage bar
         */
        IStatePresenter CreateUsageBarStatePresenter(
            IMainPresenter mainPresenter,
            IConfigModel configModel, StateService stateService);

        /**
         * returns a new state presenter for the channel state list
         */
        IStatePresenter CreateChannelStatePresenter(
            IMainPresenter mainPresenter,
            IConfigModel configModel,
            StateService stateService);

        /**
         * returns a new configuration presenter
         */ 
        IConfigPresenter CreateConfigPresenter(StateService stateService, IConfigModel model);

        /**
         * returns a new group configuration presenter
         */
        IGroupConfigPresenter CreateGroupConfigPresenter(IConfigPresenter configPresenter, StateService stateService, IConfigModel configModel, IGroupConfigModel groupConfigModel);

        /**
         * returns a new port configuration presenter
         */ 
        IPortConfigPresenter CreatePortConfigPresenter(IGroupConfigPresenter groupConfigPresenter, StateService stateService, IPortConfigModel model);
    }
}
