/*
 * Hosts a SpeechToTextControl that fills the dialog and forwards call details to it. The
 * constructor takes the caller's current session and icon before InitializeComponent builds the
 * control. OnShown then renders the transcript again once the window is on screen.
 */
using com.selraren.CallBrowser;
using L = com.selraren.L;
using static com.selraren.CallBrowser.CallBrowserForm;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren.CallBrowser.Forms
{
	public partial class SpeechToTextForm: BaseForm, ILocalizableComponent
	{
		private readonly CallBrowserForm cb;
		private readonly CallBrowserForm.Session session;
		private L.AutoUpdater localizationUpdater;

		public SpeechToTextForm(CallBrowserForm cb) 
		{
			this.cb = cb;
			this.session = cb.CurrentSession;
			InitializeComponent();
			this.Icon = cb.Icon;

			this.localizationUpdater = new L.AutoUpdater(this);
		}

		public void LocalizeComponent()
		{
			this.Text = L.SOf("Speech-to-Text");  
		}

		public void SetValues(string time, string callingParty, string calledParty, string direction, string summary, TranscriptionModel transcript, TimeSpan playbackPosition)
		{
			speechToTextControl.SetValues(time, callingParty, calledParty, direction, summary, transcript, playbackPosition);
		}

		/// <summary>
		/// Rendering again after the form is shown lays the transcript out against the rich text
		/// box's displayed width, not its width before the window opened.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			this.speechToTextControl.UpdateTranscript();
		}
	}
}
