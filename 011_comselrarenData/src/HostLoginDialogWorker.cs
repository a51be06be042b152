/*
 * Login worker that yields a connected Host. It reuses a Host handed to it or creates one, calls
 * Connect, and turns the outcome into a connection-completed status: a refused log-in is thrown as
 * AuthenticationFailedException, any other failure returns null.
 */
namespace com.selraren.Data {
	using System;
	using System.Security.Authentication;
	using com.selraren.login;
	using com.selraren.registry;
	using System.Windows.Forms;
	using com.selraren.ServiceAPI;
	using Data;

	public class HostLoginDialogWorker : LoginDialogWorkerBase<Host> {
		private readonly string extension;

		public HostLoginDialogWorker(
				LoginFormBase loginForm, Form parentForm,
				Host host, string extension)
				: base(loginForm, parentForm, extension) {
			ExistingHost = host;
			this.extension = extension;
		}

		public Host ExistingHost { get; private set; }

		/// <summary>
		/// Port 20000, also used as the default by Host and HostService.
		/// </summary>
		public static int DefaultTcpPort {
			get { return 20000; }
		}

		public override int DefaultPort {
			get { return DefaultTcpPort; }
		}

		protected override Host CreateConnection(
			String hostname,
			int port,
			CertificateErrorHandler certificateErrorHandler,
			bool checkLocalHostSslCertificate,
			AuthenticationRequestHandler authenticationRequestHandler,
			params object[] parameters) {
			// A newly created host gets no user name.
			Host host = ExistingHost ??
				new Host(hostname, port, null, extension);

			if (!host.Connect(certificateErrorHandler,
					authenticationRequestHandler)) {
				// Only a host created here is disposed on failure; a host handed in stays usable
				// for its owner.
				if (host != ExistingHost) {
					host.Dispose();
				}
				// A refused log-in reaches LoginWorkItemResult as such, not as a failed link.
				if (host.AuthenticationFailed) {
					throw new ServiceAPI.AuthenticationFailedException("Authentication failed");
				}
				host = null;
			}

			return host;
		}

		/// <summary>
		/// Exceptions of other types raise no completion, and results that are not final and have
		/// no exception are ignored. A final result with no exception reports its connection, or
		/// LinkFailed when it is null.
		/// </summary>
		protected override void LoginWorkItemResult(
			LoginResult result, Boolean isFinalResult, Exception exception) {
			if (exception != null) {
				if (exception is ServiceAPI.AuthenticationFailedException) {
					OnConnectionCompleted(
						ConnectionCompletedEventArgs.StatusEnum.AuthenticationFailed);
				}
				else if (exception is CommunicationFailureException) {
					OnConnectionCompleted(
						ConnectionCompletedEventArgs.StatusEnum.LinkFailed);
				}
			}
			else if (isFinalResult) {
				if (result != null) {
					OnConnectionCompleted(result.Connection);
				}
				else {
					OnConnectionCompleted(
						ConnectionCompletedEventArgs.StatusEnum.LinkFailed);
				}
			}
		}
	}

}
