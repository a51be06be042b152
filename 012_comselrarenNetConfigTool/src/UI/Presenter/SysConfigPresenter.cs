/*
 * Base for presenters that talk to a device's system configuration: it creates the
 * SysConfigService, keeps the device serial and follows the item's AgingPassword. Init and every
 * PasswordChanged event copy the current password into a cache, lock the view when there is none,
 * and call LoadModel only when a password is present. Unlocking shows a password dialog whose
 * check blocks the calling thread while an asynchronous firmware-version request, and if needed a
 * config-params request, runs against the device.
 */
using System.Threading;
using System;

using L = com.selraren.L;
using com.selraren.NetConfigTool.UI.View;
using com.selraren.NetConfigTool.UI.Model;

using com.selraren.NetConfigTool.Services;

namespace com.selraren.NetConfigTool.UI.Presenter
{
    public abstract class SysConfigPresenter : ConfigPresenter
    {
        protected SysConfigService sysConfigService;
        protected string serial;

        /// <summary>
        /// Last non-null password read from agingPassword; it is not cleared when the password
        /// becomes null, only the view is locked.
        /// </summary>
        private string password;
        private IConfigView view;

        AgingPassword agingPassword;

        public SysConfigPresenter(IPresenterFactory presenterfactory, IConfigView view, ISysConfigItem configItem)
            : base(presenterfactory, view, configItem)
        {
            this.view = view;

            // create service
            this.sysConfigService = new SysConfigService();

            this.serial = configItem.Serial;
            this.agingPassword = configItem.Password;

            // The handler is removed in ViewDisposed, so the config item's password does not keep
            // this presenter reachable after its view is gone.
            agingPassword.PasswordChanged += new AgingPassword.PasswordChangedEventHandler(agingPassword_PasswordChanged);
        }

        public override void ViewDisposed()
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // handler added in the constructor.
            agingPassword.PasswordChanged -= new AgingPassword.PasswordChangedEventHandler(agingPassword_PasswordChanged);
            base.ViewDisposed();
        }

        public override void Init()
        {
            OnPasswordChanged(UpdatePassword());
        }

        protected virtual void OnPasswordChanged(bool haveValidPassword)
        {
            if (haveValidPassword)
                LoadModel();
        }

        protected string Password
        {
            get { return password; }
            // Writes go to the shared AgingPassword, not the cache; the cache is refreshed by
            // UpdatePassword.
            set { agingPassword.Password = value; }
        }


        /// <summary>
        /// Returns true when a password is available; a null password locks the view and keeps the
        /// previous cached value.
        /// </summary>
        private bool UpdatePassword()
        {
            string newPassword = agingPassword.Password;
            if (newPassword != null)
                password = newPassword;

            view.Locked = (newPassword == null);

            return !view.Locked;
        }

        private void agingPassword_PasswordChanged(object sender)
        {
            OnPasswordChanged(UpdatePassword());
        }

        public void LockClicked()
        {
            agingPassword.Invalidate();
        }


        public void UnlockClicked()
        {
            // The dialog's result becomes the new AgingPassword value, and the validator delegate
            // runs the blocking device check below.
            agingPassword.Password = view.ShowPasswordDialog(null, delegate(String password, String expectedPassword) { 
                return ValidateSysConfigPassword(password, expectedPassword); });
        }


        /// <summary>
        /// Shared with the completion callbacks, which set passwordIsOk and then signal this event
        /// for the waiting thread.
        /// </summary>
        private EventWaitHandle validatePasswordEvent = new EventWaitHandle(false, EventResetMode.AutoReset);
        private string validatingPassword;
        private bool passwordIsOk;

        private bool ValidateSysConfigPassword(String password, String expectedPassword)
        {
            bool MyReturn = false;
            view.ProgressMessage = L.sOf("Checking password...");
            view.Processing = true;

            passwordIsOk = false;
            // Stored so the fallback request in GetFirmwareVersionCompleted can retry with the
            // same password.
            validatingPassword = password;
            validatePasswordEvent.Reset();

            RootConfigItem rootConfigItem = this.ConfigItem.RootItem as RootConfigItem;
            sysConfigService.BeginGetFirmwareVersion(serial, password, rootConfigItem != null ? rootConfigItem.Hosts : null, GetFirmwareVersionCompleted, false);

            // Waits at most 20000 ms (20 s); on timeout the password is treated as wrong.
            if (validatePasswordEvent.WaitOne(20000, true))
            {
                MyReturn = passwordIsOk;
            }
            else
            {
                MyReturn = false;
            }

            view.Processing = false;

            return MyReturn;
        }

        /// <summary>
        /// No error means the password worked and an InvalidKey error means it was rejected; any
        /// other error gets a second try with a config-params request, whose success or failure
        /// decides.
        /// </summary>
        private void GetFirmwareVersionCompleted(IFirmwareVersionModel result, bool isFinalResult, Exception exception)
        {
            if (exception == null)
            {
                passwordIsOk = true;
                validatePasswordEvent.Set();
            }
            else if (IsInvalidKeyException(exception))
            {
                passwordIsOk = false;
                validatePasswordEvent.Set();
            }
            else
            {
                RootConfigItem rootConfigItem = this.ConfigItem.RootItem as RootConfigItem;
                sysConfigService.BeginGetConfigParams(serial, validatingPassword, rootConfigItem != null ? rootConfigItem.Hosts : null, GetConfigParamsCompleted, false);
            }
        }

        private void GetConfigParamsCompleted(INetworkConfigModel result, bool isFinalResult, Exception exception)
        {
            passwordIsOk = exception == null;
            validatePasswordEvent.Set();
        }

        /// <summary>
        /// True only for a SysConfigException whose ErrorCode is InvalidKey; null and other
        /// exception types give false.
        /// </summary>
        private bool IsInvalidKeyException(Exception e)
        {
            bool MyReturn = false;

            if (e != null)
            {
                SysConfigService.SysConfigException sysConfigException = e as SysConfigService.SysConfigException;
                if (sysConfigException != null)
                {
                    MyReturn = (sysConfigException.ErrorCode == SysConfigService.ErrorCode.InvalidKey);
                }
            }

            return MyReturn;
        }
    }
}
