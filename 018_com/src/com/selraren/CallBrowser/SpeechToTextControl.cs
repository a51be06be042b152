/*
 * Displays one call's time, parties, summary and formatted transcript. SetValues stores the
 * transcript and playback position, then renders them through UpdateTranscript. A resize renders
 * them again so the text fits the new width. An empty summary or a null transcript hides its label
 * and box.
 */
using com.selraren.CallBrowser;
using L = com.selraren.L;
using System;
using System.Windows.Forms;
using System.Media;

namespace com.selraren.CallBrowser
{
	public partial class SpeechToTextControl: UserControl, ILocalizableComponent
	{
		private L.AutoUpdater localizationUpdater;
		private TimeSpan playbackPosition = TimeSpan.MinValue;
		private TranscriptionModel transcript;

		public SpeechToTextControl()
		{
			InitializeComponent(); 

			this.localizationUpdater = new L.AutoUpdater(this);
			labelCallTime.Text = "";
			labelCallParties.Text = "";
			richTextBoxTranscript.Text = "";
			textBoxSummary.Text = "";
			this.textBoxSummary.Visible = false;
			
		}

		public void LocalizeComponent()
		{
			this.labelCall.Text = L.SOf("Call");
			this.labelSummary.Text = L.SOf("Summary");
			this.labelTranscript.Text = L.SOf("Transcript");
		}

		public void SetValues(string time, string callingParty, string calledParty, string direction, string summary, TranscriptionModel transcript, TimeSpan playbackPosition)
		{
			// Null arguments become empty strings, so the labels show blanks instead of null text.
			if (time == null) time = "";
			if (callingParty == null) callingParty = "";
			if (calledParty == null) calledParty = "";
			if (direction == null) direction = "";
			if (summary == null) summary = "";

			
			labelCallTime.Text = time;
			// With "<--" the called party is shown first. For example, calling "123" and called
			// "456" give "456 <-- 123", while "-->" gives "123 --> 456".
			if (direction == "<--")
				labelCallParties.Text = calledParty + " " + direction + " " + callingParty;
			else 
				labelCallParties.Text = callingParty + " " + direction + " " + calledParty;
			
			// Both fields must be set before UpdateTranscript, which reads them.
			this.transcript = transcript;
			this.playbackPosition = playbackPosition;
			UpdateTranscript();
			textBoxSummary.Text = summary;
			this.textBoxSummary.Visible = this.labelSummary.Visible = textBoxSummary.Text.Length > 0;
		}

		public void UpdateTranscript()
		{
			if (transcript != null)
			{
				// The pixel width is converted to twips as width × 1440 / DPI. For example, 192 px
				// at 96 DPI gives 2880.
				richTextBoxTranscript.Rtf = transcript.ToRtfTranscript(this.playbackPosition, richTextBoxTranscript.ClientSize.Width * 1440 / richTextBoxTranscript.DeviceDpi);
				richTextBoxTranscript.Visible = labelTranscript.Visible = true;
			}
			else
				richTextBoxTranscript.Visible = labelTranscript.Visible = false;
		}

		/// <summary>
		/// Renders the transcript again so its wrapping width follows the control's new size.
		/// </summary>
		protected override void OnClientSizeChanged(EventArgs e)
		{
			base.OnClientSizeChanged(e);
			this.UpdateTranscript();
		}
	}
}
