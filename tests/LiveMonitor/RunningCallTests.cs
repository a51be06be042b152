// LiveMonitor on calls that run before it starts, on the stand-in's Rel5 and Rel4 protocols.
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using com.selraren;
using com.selraren.Data;
using com.selraren.InteractiveClient;
using com.selraren.LiveMonitor;
using selraren.Tests.RecordingServer;
using Xunit;

namespace selraren.Tests.LiveMonitor
{
	[Collection("LiveMonitor")]
	public class RunningCallTests
	{
		const string Device = "4SM00001";

		/// <summary>The stand-in (Rel5 or Rel4) with a connected call on port A that runs before LiveMonitor starts.</summary>
		static RecordingServerFixture ServerWithRunningCall(bool rel4, out ulong uid)
		{
			ThreadPool.SetMinThreads(64, 64);
			var server = rel4 ? RecordingServerFixture.Rel4(Device) : new RecordingServerFixture(Device);
			server.SetConfig(Device + "/port0/controlMode", "2");   // recording controlled by the client
			uid = server.StartCall(Device, 0, "100", "200");
			server.SetCallState(uid, "connectedAutomaticallyRecording");
			return server;
		}

		static LiveMonitorApp Start(RecordingServerFixture server)
		{
			new AuthenticationManager().UpdateStoredCredential(server.Host, server.AdminCredential, false);
			var app = new LiveMonitorApp(server.Host, server.Port, RecordingServerFixture.AdminUser).Start();
			Assert.True(LiveMonitorApp.WaitUntil(() => app.Rows().Any(r => r.Contains("100") && r.Contains("200"))), "the running call did not show: " + app.Messages());
			return app;
		}

		/// <summary>A call that runs when LiveMonitor starts shows without waiting for its next event (Rel5 and Rel4 clients).</summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void CallRunningBeforeTheStartShowsAtOnce(bool rel4)
		{
			using (var server = ServerWithRunningCall(rel4, out _))
			using (Start(server))
			{
			}
		}

		/// <summary>The comment and Detail 8 typed for a call of a Rel4 host are in the call's row when it ends.</summary>
		[Fact]
		public void CommentAndDetail8OfARel4CallAreStoredWithIt()
		{
			using (var server = ServerWithRunningCall(true, out var uid))
			{
				using (var app = Start(server))
				{
					app.Select("100");
					app.Begin(f => app.Field<ToolStripItem>("toolStripButtonComment").PerformClick());
					var commentForm = app.WaitForDialog<CommentForm>();
					app.Do(f =>
					{
						LiveMonitorApp.Field<TextBox>(commentForm, "textBoxNote").Text = "called back";
						LiveMonitorApp.Field<TextBox>(commentForm, "textBoxAdditionalNote").Text = "order 42";
						LiveMonitorApp.Field<Button>(commentForm, "buttonOk").PerformClick();
					});
					// sent when the call shows them; keeping the recording is sent after them: once it shows, the server has both
					var call = app.Do(f => app.Field<CallListView>("callListView").Cast<Call>().First(c => c != null));
					Assert.True(LiveMonitorApp.WaitUntil(() => call.Comment == "called back" && call.Ext8 == "order 42"));
					app.Click("toolStripButtonKeepRecording");
					Assert.True(LiveMonitorApp.WaitUntil(() => call.CallState == com.selraren.ServiceAPI.CallState.ConnectedLocked));
				}
				server.EndCall(uid);
				Assert.Equal(new[] { "called back", "order 42" }, server.Query("SELECT comment, ext8 FROM EyeSDN WHERE uid = " + uid).Rows.Single());
			}
		}
	}
}
