/*
 * Keeps a password that expires once it goes unread for longer than a timeout, five minutes by
 * default, and each successful read restarts that clock.
 */
using System;

namespace com.selraren.netConfigTool
{
	public class AgingPassword
	{
		private string password = null;
		private TimeSpan timeout;
		private DateTime lastUsed = DateTime.MinValue;

		public AgingPassword()
			: this(TimeSpan.FromMinutes(5))
		{
		}

		public AgingPassword(TimeSpan timeout)
		{
			this.timeout = timeout;
		}

		public string Password
		{
			get
			{
				// A null or empty value, or one last used more than timeout ago, is cleared here
				// and null is returned; e.g. with five minutes, reads at minute 0 and minute 4
				// both succeed, but a next read at minute 10 returns null.
				if(string.IsNullOrEmpty(password) || (lastUsed + timeout < DateTime.Now))
					Invalidate();
				else
					lastUsed = DateTime.Now;
				return password;
			}
			set
			{
				lastUsed = DateTime.Now;
				if(password != value)
				{
					password = value;
					OnPasswordChanged();
				}
			}
		}

		public void Invalidate()
		{
			if(password != null)
			{
				password = null;
				OnPasswordChanged();
			}
			OnPasswordInvalidated();
		}

		public delegate void PasswordChangedEventHandler(object sender);
		public event PasswordChangedEventHandler PasswordChanged;
		private void OnPasswordChanged()
		{
			if(PasswordChanged != null)
				PasswordChanged(this);
		}

		public event PasswordChangedEventHandler PasswordInvalidated;
		private void OnPasswordInvalidated()
		{
			if(PasswordInvalidated != null)
				PasswordInvalidated(this);
		}
	}
}
