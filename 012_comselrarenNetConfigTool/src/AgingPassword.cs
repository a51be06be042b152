using System;
using System.Security.Cryptography.X509Certificates;
using System.Xml.XPath;

using com.selraren.registry;

namespace com.selraren.NetConfigTool
{
	/// <summary>
	/// Defines a login who password expires after a defined inactive period of time.
	/// </summary>
	public class AgingPassword
	{
	    /// <summary>
		/// Occurs when a password has been set or invalidated.
		/// </summary>
		public event PasswordChangedEventHandler PasswordChanged;

		/// <summary>
		/// Occurs when a password has been invalidated.
		/// </summary>
		public event PasswordChangedEventHandler PasswordInvalidated;

        private string password;
        private TimeSpan timeout;

        /// <summary>
        /// MinValue means no use has been recorded yet; with no password set, the getter
        /// invalidates regardless of this value.
        /// </summary>
        private DateTime lastUsed = DateTime.MinValue;

        /// <summary>
        /// Constructs a password object that has a 5 minutes timeout.
        /// </summary>
        public AgingPassword()
            : this(TimeSpan.FromMinutes(5))
        {
        }

        /// <summary>
        /// Constructs a password object with a custom timeout.
        /// </summary>
        public AgingPassword(TimeSpan timeout)
        {
            this.timeout = timeout;
        }

	    /// <summary>
		/// Gets or sets the password and resets the timeout when set.
		/// </summary>
		public string Password
		{
			get
			{
				// A null or empty password, or one not used within the timeout, is dropped.
				// Otherwise each read counts as use and pushes the expiry back. Example: with a 5
				// minute timeout and a read at 10:00, the password expires after 10:05 unless it
				// is read again.
				if(String.IsNullOrEmpty(this.password) ||
						this.lastUsed + this.timeout < DateTime.Now)
				{
					// Raises PasswordInvalidated on every such read, even when the password was
					// already null.
					this.Invalidate();
				}
				else
				{
					this.lastUsed = DateTime.Now;
				}
				return this.password;
			}
			set
			{
				// Any set, including one with an unchanged value, restarts the idle period.
				// PasswordChanged is raised only when the value differs.
				this.lastUsed = DateTime.Now;
				if(this.password != value)
				{
					this.password = value;
					this.OnPasswordChanged();
				}
			}
		}

        /// <summary>
        /// Deletes the password so that the user will be prompted to supply a new password.
        /// </summary>
        public void Invalidate()
        {
            // PasswordChanged is raised only when a password was actually held;
            // PasswordInvalidated is raised on every call.
            if (this.password != null)
            {
                this.password = null;
                this.OnPasswordChanged();
            }
            this.OnPasswordInvalidated();
        }

        private void OnPasswordChanged()
        {
            if (this.PasswordChanged != null)
            {
                this.PasswordChanged(this);
            }
        }

        private void OnPasswordInvalidated()
        {
            if (this.PasswordInvalidated != null)
            {
                this.PasswordInvalidated(this);
            }
        }

		/// <summary>
		/// Delegate for event handling.
		/// </summary>
		public delegate void PasswordChangedEventHandler(object sender);
	}
}
