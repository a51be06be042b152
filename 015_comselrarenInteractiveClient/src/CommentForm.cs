/*
 * A modal dialog that shows one call's direction, parties and optional extension and line values,
 * and collects a comment plus an optional second note. Typed text reaches the note fields only on
 * OK or when the disconnect timer fires, so on Cancel the properties keep what the caller set.
 * CallChanged may arrive on another thread; it is moved to the UI thread, and once the shown call
 * is no longer connected it starts a one-shot timer that accepts the dialog. Closing the form
 * stops and disposes that timer.
 */
using System;
using System.Windows.Forms;
using Q = com.selraren.ServiceAPI;
using com.selraren.Data;

namespace com.selraren.InteractiveClient
{
   public partial class CommentForm : SheetForm, ILocalizableComponent
   {
      private L.AutoUpdater localizationUpdater;
      private String additionalNote;
      private String note;
      private String additionalNoteLabel;
      private Call call;
      /// <summary>
      /// Created at most once by startDisconnectTimer; null while no automatic close is pending.
      /// </summary>
      private Timer disconnectTimer;
      /// <summary>
      /// Seconds to wait after disconnect before accepting; zero or less closes almost at once.
      /// </summary>
      private int disconnectWaiting;

      public CommentForm(bool showAdditionalNote, String additionalNoteLabel, Call call, int disconnectWaiting)
      {
         this.additionalNoteLabel = additionalNoteLabel;
         this.call = call;
         this.disconnectWaiting = disconnectWaiting;

         InitializeComponent();

         localizationUpdater = new L.AutoUpdater(this);

         if (!showAdditionalNote)
            labelAdditionalNote.Visible = textBoxAdditionalNote.Visible = false;

         fillInCallInformation(call);
      }

      public void LocalizeComponent()
      {
         Text = L.sOf("Enter comment");
         labelComment.Text = L.sOf("Comment");
         // A caller-supplied label wins; a null or empty one falls back to the localized default.
         labelAdditionalNote.Text = String.IsNullOrEmpty(additionalNoteLabel) ? L.sOf("Detail 8") : additionalNoteLabel;
         labelExtension.Text = L.sOf("Extension");
         labelLine.Text = L.sOf("Line");
         buttonOk.Text = L.sOf("OK");
         buttonCancel.Text = L.sOf("Cancel");
      }

      public String Note
      {
         get { return note; }
         // Keeps the field and the text box in step; OK later overwrites the field from the box.
         set { note = value; textBoxNote.Text = value; }
      }

      public String AdditionalNote
      {
         get { return additionalNote; }
         set { additionalNote = value; textBoxAdditionalNote.Text = value; }
      }

      public void CallChanged(Host host, Probe probe, Port port, Call call, Q.CallState callState)
      {
         // Invoke blocks until the UI thread has rerun this method with the same arguments.
         if (InvokeRequired)
            Invoke(new MethodInvoker(delegate() { CallChanged(host, probe, port, call, callState); }));
         else
         {
            // Reference comparison, so updates for other calls, or while connected, are ignored.
            if (call == this.call && !call.Connected)
               startDisconnectTimer();
         }
      }

      private void startDisconnectTimer()
      {
         // The null check keeps repeated disconnect notices from starting a second timer.
         if (disconnectTimer == null)
         {
            disconnectTimer = new Timer();
            disconnectTimer.Tick += disconnectTimer_Tick;
            // For example 5 gives 5000 ms, while 0 gives 1 ms, because Interval must be positive.
            disconnectTimer.Interval = disconnectWaiting > 0 ? disconnectWaiting * 1000 : 1;
            disconnectTimer.Start();
         }
      }

      private void disconnectTimer_Tick(Object sender, EventArgs e)
      {
         disconnectTimer.Stop();
         // Captures the typed text first, since setting DialogResult closes the modal form.
         buttonOk_Click(sender, e);
         DialogResult = DialogResult.OK;
      }

      private void buttonOk_Click(object sender, EventArgs e)
      {
         note = textBoxNote.Text;
         additionalNote = textBoxAdditionalNote.Text;
      }

      private void buttonCancel_Click(object sender, EventArgs e)
      {
      }

      private void CommentForm_FormClosing(object sender, FormClosingEventArgs e)
      {
         if (disconnectTimer != null)
         {
            disconnectTimer.Stop();
            disconnectTimer.Dispose();
            disconnectTimer = null;
         }
      }

      private static String callTypeString(Q.Origination origination)
      {
         switch (origination)
         {
            // NT means inbound and TE outbound; any other value gets the generic label.
            case Q.Origination.NT:
               return L.sOf("inbound call");
            case Q.Origination.TE:
               return L.sOf("outbound call");
         }

         return L.sOf("call");
      }

      private void fillInCallInformation(Call call)
      {
         labelCallDirection.Text = callTypeString(call.Origination);
         labelCallingParty.Text = String.IsNullOrEmpty(call.CallingParty) ? L.sOf("unknown") : call.CallingParty;
         labelCalledParty.Text = String.IsNullOrEmpty(call.CalledParty) ? L.sOf("unknown") : call.CalledParty;

         // Each row is hidden, label and value together, when its value is null or empty.
         if (String.IsNullOrEmpty(call.Ext1))
            labelExtension.Visible = labelExtensionValue.Visible = false;
         else
         {
            labelExtensionValue.Text = call.Ext1;
         }

         if (String.IsNullOrEmpty(call.Ext3))
            labelLine.Visible = labelLineValue.Visible = false;
         else
         {
            labelLineValue.Text = call.Ext3;
         }
      }
   }
}
