/*
 * Tab control that lists recorded calls in a grid and lets the user play, save, mail, delete,
 * edit, filter and export them. Init builds a FileDownloader and a ListGrid from the session.
 * After that, the periodic UpdateTimer pushes changed filters to the grid, refreshes the
 * status-bar counters and polls the audio player, and Deinit tears these down again. Playing,
 * mailing and saving all read serial, port, fingerprint and obift from the grid and decide on
 * decryption through MustDecrypt. They then download through the downloader and finish in a
 * callback that renames the file via LocalFileName and may convert it with external tools.
 * Callbacks from other threads reach the UI through Invoke or BeginInvoke, and the initialized
 * flag gates all timer work.
 */
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using com.selraren.ServiceAPI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.selraren.CallBrowser
{
  /// <summary>
  /// Implements IRecordEditingControlCallback so the embedded record editor can ask this control to
  /// show, fill and save records. It implements ILocalizableComponent so LocalizeComponent can
  /// reapply every visible text.
  /// </summary>
  public class RecordingsControl : TabBaseControl, IRecordEditingControlCallback, ILocalizableComponent
  {
    /// <summary>
    /// Auto-refresh state saved by PrepareLanguageChange and restored by LanguageChanged; it starts
    /// as true.
    /// </summary>
    private bool oldRefresh = true;

    /// <summary>
    /// Set only by Init and cleared first thing in Deinit. While it is false, UpdateTimer and
    /// UpdateStatusBarCounters do nothing, so timer ticks before Init or after Deinit never touch a
    /// grid that is missing or disposed.
    /// </summary>
    private bool initialized;
    private Localization.AutoUpdater localizationUpdater;

    private ListGrid listGrid;
    /// <summary>
    /// Created anew in each Init and shared by the play, mail, single-save and bulk-save paths. Its
    /// Progress value drives the status-bar progress bar.
    /// </summary>
    private FileDownloader downloader;
    /// <summary>
    /// Target folder chosen in the bulk-save dialog; RetrieveFile reads it for every recording
    /// written in that run.
    /// </summary>
    private string destinationDir;
    private IAudioPlayer audioPlayer;
    /// <summary>
    /// Statistics windows opened from the toolbar, kept so that Deactivate and Deinit can close
    /// them again.
    /// </summary>
    private List<StatisticsForm> statisticsForms = new List<StatisticsForm>();
    /// <summary>
    /// Reentrancy guard: while CloseStatisticsForms runs, a nested call returns true at once
    /// instead of iterating the list that is being changed.
    /// </summary>
    private bool closingStatisticsForms;
    /// <summary>
    /// Working copy of the user filter. Its Modified flag tells SetWhereClause to push a new where
    /// clause to the grid.
    /// </summary>
    private Filter currentFilter;
    /// <summary>
    /// Filter built from the session's permissions; it is handed to the grid together with the user
    /// filter on every where-clause update.
    /// </summary>
    private Filter restrictionFilter;
    /// <summary>
    /// Button texts indexed by the integer value of PlayStopAction in SetButtonOpen.
    /// LocalizeComponent fills them in the same order as the images in imageListPlayStop.
    /// </summary>
    private string[] buttonPlayStopText;
    private string[] buttonPlayStopToolTipText;

    /// <summary>
    /// Decryption choice remembered across the recordings of one bulk save. It is reset to Unknown
    /// before the progress dialog starts and set after the first DoDecrypt or LeaveEncrypted
    /// answer, so the question appears at most once per run.
    /// </summary>
    private PassphraseResult lastPassphraseDecision;

    /// <summary>
    /// Outcome of MustDecrypt. Only DoDecrypt and LeaveEncrypted are kept as a remembered decision.
    /// Abort stops the operation, and NotEncrypted means no passphrase is involved.
    /// </summary>
    private enum PassphraseResult
    {
      Unknown = 0,
      NotEncrypted = 1,
      LeaveEncrypted = 2,
      DoDecrypt = 3,
      Abort = 4,
    }

    /// <summary>
    /// Signature used to re-run AskForPassphrase on the UI thread; the updated ref flag is read
    /// back from Invoke's argument array.
    /// </summary>
    private delegate string AskPassphraseDelegate(string message, ref bool rememberPassphrase);

    #region Create Control
    /// <summary>
    /// Builds the designer controls, wires the menu handlers and prepares the composite images for
    /// the play/stop and refresh-mode buttons, all before any session exists. listGrid is still
    /// null here, so the closing HideDataGridIfEmpty call shows the no-data panel.
    /// </summary>
    public RecordingsControl()
    {
      InitializeComponent();

      menuFileLiveMonitor.Click += menuFileLiveMonitor_Click;

      menuFileExit.Click += menuFileExit_Click;
      menuFileLogout.Click += menuFileLogout_Click;

      menuEditPhoneBook.Click += menuEditPhonebook_Click;

      menuSettingsDevice.Click += menuSettingsDevice_Click;
      menuSettingsLanguage.Click += menuSettingsLanguage_Click;
      menuSettingsRestrictedUI.Click += menuSettingsRestrictedUI_Click;
      menuSettingsUnrestrictUI.Click += menuSettingsUnrestrictUI_Click;
      menuSettingsDefinePassword.Click += menuSettingsDefinePassword_Click;

      menuHelpContent.Click += menuHelpContent_Click;
      menuHelpAbout.Click += menuHelpAbout_Click;
      menuHelpWebsite.Click += menuHelpWebsite_Click;

      menuDatabases.SelectedIndexChanged += menuDatabases_SelectedIndexChanged;

      // prepare auto updating localization support
      localizationUpdater = new Localization.AutoUpdater(this);

      // Matching the image list size to the toolbar's ImageScalingSize keeps the button images
      // from being rescaled when SetButtonOpen swaps them.
      imageListPlayStop.ImageSize = toolStripButtons.ImageScalingSize;
      // The order of these four images is the index order SetButtonOpen uses, and it must stay
      // aligned with buttonPlayStopText and buttonPlayStopToolTipText.
      imageListPlayStop.Images.Add(DefaultResources.multimedia_playback_start);
      imageListPlayStop.Images.Add(DefaultResources.multimedia_playback_stop);
      imageListPlayStop.Images.Add(DefaultResources.multimedia_playback_pause);
      imageListPlayStop.Images.Add(DefaultResources.multimedia_download_stop);

      imageListRefreshMode.ImageSize = toolStripButtons.ImageScalingSize;

      // Lays the overlay image over the base image through the modifier mask and adds the
      // resulting composite to imageListRefreshMode.
      void addImage(Image image, Image overlay)
      {
        imageListRefreshMode.Images.Add(new AnnotatedImage(image)
        {
          OverlayImage = overlay,
          OverlayMask = DefaultResources.modifier_mask,
        }.CompositeImage);
      }

      // Index 0 is the overlaid image that SetAutoRefresh shows while auto refresh runs. Index 1,
      // added next, is the plain image shown while the screen is frozen.
      addImage(DefaultResources.view_manual_refresh, DefaultResources.no_modifier);
      imageListRefreshMode.Images.Add(DefaultResources.view_manual_refresh);

      // Colored markers are switched off. The disable image gets the same no-modifier overlay as
      // the refresh-mode composite.
      coloredHistoryButtonFilter.ShowColors = false;
      coloredHistoryButtonFilter.DisableImage = new AnnotatedImage(DefaultResources.edit_find)
      {
        OverlayImage = DefaultResources.no_modifier,
        OverlayMask = DefaultResources.modifier_mask,
      }.CompositeImage;

      buttonAuto.Image = new AnnotatedImage(DefaultResources.view_manual_refresh)
      {
        OverlayImage = DefaultResources.no_modifier,
        OverlayMask = DefaultResources.modifier_mask,
      }.CompositeImage;

      menuSettingsUnrestrictUI.Image = new AnnotatedImage(DefaultResources.preferences_restrict_ui)
      {
        OverlayImage = DefaultResources.no_modifier,
        OverlayMask = DefaultResources.modifier_mask,
      }.CompositeImage;

      // Owner lets the editor call back into ApplyRecordChanges and the other callback methods.
      // The panel stays hidden until ShowRecordEditingControl opens it.
      recordEditingControl.Owner = this;
      RecordEditingPanelVisible = false;

      HideDataGridIfEmpty();
    }

    /// <summary>
    /// Sets every visible text through Localization.SOf and rebuilds the play/stop text arrays, so
    /// calling it again after a language change replaces all earlier texts. buttonOpen afterwards
    /// shows the play texts, whatever its current state.
    /// </summary>
    public void LocalizeComponent()
    {
      // menus
      menuItemFile.Text = Localization.SOf("&File");
      menuFileOpen.Text = Localization.SOf("&Play");
      menuFileDelete.Text = Localization.SOf("&Delete");
      menuFileArchive.Text = Localization.SOf("&Save");
      menuFileExportCSV.Text = Localization.SOf("E&xport CSV");
      menuFileLiveMonitor.Text = Localization.SOf("Live Monitor");
      menuFileLogout.Text = Localization.SOf("Logout");
      menuFileExit.Text = Localization.SOf("&Exit");

      menuItemEdit.Text = Localization.SOf("&Edit");
      menuEditEdit.Text = Localization.SOf("Edit selected call information");
      menuEditRefresh.Text = Localization.SOf("&Refresh");
      menuEditFilter.Text = Localization.SOf("Filter");
      menuEditFilterEnable.Text = Localization.SOf("Enable");
      menuEditFilterDisable.Text = Localization.SOf("Disable");
      menuEditFilterAdd.Text = Localization.SOf("Add");
      menuEditFilterModify.Text = Localization.SOf("Modify");
      menuEditFilterRemove.Text = Localization.SOf("Remove");
      menuEditFilterLoad.Text = Localization.SOf("Load");
      menuEditFilterSave.Text = Localization.SOf("Save");
      menuEditFilterClear.Text = Localization.SOf("Clear all");
      menuEditPhoneBook.Text = Localization.SOf("Phone Book");

      menuItemSettings.Text = Localization.SOf("&Settings");
      menuSettingsDevice.Text = Localization.SOf("Recording Service Configuration");
      menuSettingsLanguage.Text = Localization.SOf("Select &Language");
      menuSettingsRestrictedUI.Text = Localization.SOf("&Restricted User Interface");
      menuSettingsUnrestrictUI.Text = Localization.SOf("&Unlock User Interface");
      menuSettingsDefinePassword.Text = Localization.SOf("Change &Password");
      menuSettingsConfigureColumns.Text = Localization.SOf("Configure &Columns");
      menuSettingsAudioPlayer.Text = Localization.SOf("Audio Player");
      menuSettingsWorkplace.Text = Localization.SOf("&Workplace");


      menuItemHelp.Text = Localization.SOf("&Help");
      menuHelpContent.Text = Localization.SOf("Content");
      menuHelpAbout.Text = Localization.SOf("&About");
      menuHelpWebsite.Text = Localization.SOf("Website");


      // The tooltip depends on the current notification count, so it is recomputed from
      // NumberOfVendorNotifications instead of being a fixed text.
      menuItemNotificationFlag.ToolTipText = GetVendorNotificationsToolTip(NumberOfVendorNotifications);
      // play/stop button
      buttonOpen.Text = Localization.SOf("Play");
      buttonOpen.ToolTipText = Localization.SOf("Open selected files");
      // The entries are ordered play, stop, pause, abort to match the images added in the
      // constructor; SetButtonOpen indexes all three collections with the same number.
      buttonPlayStopText = new[] { Localization.SOf("Play"), Localization.SOf("button stop playback", "Stop"), Localization.SOf("Pause"), Localization.SOf("Abort") };
      buttonPlayStopToolTipText =
        new[] { Localization.SOf("Open selected files"), Localization.SOf("Stop playing file"), Localization.SOf("Pause playing file"), Localization.SOf("Abort file download") };
      buttonDelete.Text = Localization.SOf("Delete");
      buttonDelete.ToolTipText = Localization.SOf("Delete selected files");
      buttonArchive.Text = Localization.SOf("Save");
      buttonArchive.ToolTipText = Localization.SOf("Archive selected files");
      buttonAuto.Text = Localization.SOf("Unfreeze screen");
      buttonAuto.ToolTipText = Localization.SOf("Start automatic refresh");
      buttonMail.Text = Localization.SOf("Mail");
      buttonMail.ToolTipText = Localization.SOf("Send recording by e-mail");

      // button display filter
      coloredHistoryButtonFilter.NormalToolTipText = Localization.SOf("Search Recordings");
      coloredHistoryButtonFilter.NormalButtonText = Localization.SOf("apply filter", "Filter");
      coloredHistoryButtonFilter.DisableToolTipText = Localization.SOf("Show all");
      coloredHistoryButtonFilter.DisableButtonText = Localization.SOf("Show all");
      coloredHistoryButtonFilter.NewItemToolTipText = Localization.SOf("New filter");
      coloredHistoryButtonFilter.NewItemButtonText = Localization.SOf("Filter");
      coloredHistoryButtonFilter.NewItemTemplateText = Localization.SOf("filter name template", "Filter");
      coloredHistoryButtonFilter.AddNewItemEntryText = Localization.SOf("New filter");
      coloredHistoryButtonFilter.EditCurrentItemText = Localization.SOf("Modify current filter");
      coloredHistoryButtonFilter.RemoveCurrentItemText = Localization.SOf("Remove current filter");
      coloredHistoryButtonFilter.ClearItemsText = Localization.SOf("Clear all filters");

      // sliders
      panSlider.Text = Localization.SOf("Balance");
      panSlider.ToolTipText = Localization.SOf("Change audio balance");
      volumeSlider.Text = Localization.SOf("Volume");
      volumeSlider.ToolTipText = Localization.SOf("Change playback volume");
      audioPositionSlider.Text = Localization.SOf("Playback Position");
      audioPositionSlider.ToolTipText = Localization.SOf("Change current playback position");


      // status bar
      toolStripStatusLabelTotalFiltered.Text = Localization.SOf("Total:");
      toolStripStatusLabelView.Text = Localization.SOf("Listed:");
      toolStripStatusLabelSelected.Text = Localization.SOf("Selected:");

      // context menu
      toolStripMenuItemOpen.Text = Localization.SOf("Play");
      toolStripMenuItemEdit.Text = Localization.SOf("Edit selected call information");
      toolStripMenuItemArchive.Text = Localization.SOf("Save");
      toolStripMenuItemDelete.Text = Localization.SOf("Delete");
      toolStripMenuItemConvertFaxToPdf.Text = Localization.SOf("Show fax as PDF");
      toolStripMenuItemPlayFaxAsAudio.Text = Localization.SOf("Play Fax as audio");
      toolStripMenuItemShowConversationHistory.Text = Localization.SOf("Show conversation history");

      labelNoDataAvailable.Text = Localization.SOf("No Data Available");
    }
    #endregion

    #region Init and Deinit
    /// <summary>
    /// Runs the local setup only after base.Init succeeds and returns false if any step fails,
    /// including PlayerInit; the result is also stored in initialized. Order matters here. The
    /// filter must be read before the ListGrid is built from its where clause, and the grid must
    /// exist before ShowRecordEditingControl, which acts only when listGrid is set.
    /// </summary>
    internal override bool Init(CallBrowserForm cb)
    {
      var success = base.Init(cb);

      if (success)
      {
        // update session info
        recordEditingControl.Dictionary = session.Dict;
        recordEditingControl.ColumnDefs = session.ColumnDefinitions;
        recordEditingControl.CanModifyDictionary = session.Permissions.CanEditPhoneBook;
        recordEditingControl.CanModifyRecording = session.Permissions.CanModifyRecordings;

        // retrieve display filter and provide list
        DisplayFilterHistoryModel model = this.cb.Store.DisplayFilterHistory;
        // A copy of the stored filter, so later edits here do not change the store's model. A
        // non-empty filter is also preselected in the filter button.
        currentFilter = new Filter(model.CurrentFilter);
        coloredHistoryButtonFilter.Items = session.FilterHistoryItems;
        if (!currentFilter.Equals(Filter.Empty))
        {
          coloredHistoryButtonFilter.DefaultObject = currentFilter;
        }

        // The using statement captures the previous downloader, which is null on the first Init
        // and is then simply not disposed. It disposes that instance when the block ends, after
        // the field already refers to the new one.
        using (downloader)
        {
          downloader = new FileDownloader(session.Db, this.cb.DownloadPath, session.PassphraseCache);
        }

        // Same pattern for the grid: the old ListGrid, if any, is disposed at the end of the
        // block, while the new one stays in listGrid.
        using (listGrid)
        {
          // prepare the list grid
          restrictionFilter = new Filter(session.Permissions.RestrictionFilter);
          // The grid receives where clause and period for both the user filter and the restriction
          // filter. A null restriction would be passed as a null clause with TimeSpan.MinValue as
          // period.
          listGrid = new ListGrid(dataGridView, currentFilter.GetWhereClause(session.ColumnDefinitions, session.Dict, session.ExtensionFields, session.UserAndGroupInfo),
            currentFilter.GetPeriod(), 
            restrictionFilter?.GetWhereClause(session.ColumnDefinitions, session.Dict, session.ExtensionFields, session.UserAndGroupInfo),
            restrictionFilter == null ? TimeSpan.MinValue : restrictionFilter.GetPeriod(), this.cb, this);

          // register for events
          listGrid.WhereClauseChanged += List_WhereClauseChanged;
          listGrid.SelectionChanged += ListGrid_SelectionChanged;

          // The grid now exists, so the choice between grid and no-data panel follows its row
          // count.
          HideDataGridIfEmpty();
        }

        // hide the record editing panel
        ShowRecordEditingControl(false);

        // prepare instance of windows media player control
        success = PlayerInit();
      }

      initialized = success;
      return success;
    }

    /// <summary>
    /// Shows the selected-row count reported by the grid event in the status bar.
    /// </summary>
    private void ListGrid_SelectionChanged(object sender, ListGrid.SelectionChangedEventArgs e)
    {
      toolStripStatusValueSelected.Text = e.SelectedCount.ToString();
    }

    /// <summary>
    /// Colors the status strip by filter state, with the user filter taking precedence. An active
    /// user filter gives the filtered colors; otherwise an active restriction gives the restricted
    /// colors; otherwise the defaults are used. Both filter cases relabel the total as "Filtered:".
    /// </summary>
    private void List_WhereClauseChanged(object sender, ListGrid.WhereClauseChangedEventArgs e)
    {
      // OverwriteTheming is raised only while the colors are assigned and is lowered again at the
      // end of the handler.
      statusStrip.OverwriteTheming = true;
      if (e.UserFilterActive)
      {
        Theming.SetProperty((v) => statusStrip.BackColor = v, DefaultResources.themeStatusStripFilteredBackColor);
        Theming.SetProperty((v) => statusStrip.ForeColor = v, DefaultResources.themeStatusStripFilteredForeColor);
        toolStripStatusLabelTotalFiltered.Text = Localization.SOf("Filtered:");
      }
      else if (e.RestrictingFilterActive)
      {
        Theming.SetProperty((v) => statusStrip.BackColor = v, DefaultResources.themeStatusStripRestrictedFilteredBackColor);
        Theming.SetProperty((v) => statusStrip.ForeColor = v, DefaultResources.themeStatusStripRestrictedFilteredForeColor);
        toolStripStatusLabelTotalFiltered.Text = Localization.SOf("Filtered:");
      }
      else
      {
        Theming.SetProperty((v) => statusStrip.BackColor = v, DefaultResources.themeStatusStripBackColor);
        Theming.SetProperty((v) => statusStrip.ForeColor = v, DefaultResources.themeStatusStripForeColor);
        toolStripStatusLabelTotalFiltered.Text = Localization.SOf("Total:");
      }
      statusStrip.OverwriteTheming = false;
    }

    /// <summary>
    /// Clears initialized first so timer ticks during teardown do nothing. The column layout is
    /// saved before the grid is stopped and disposed. Then statistics windows are closed, any
    /// download is aborted and playback stops. With listGrid now null, HideDataGridIfEmpty shows
    /// the no-data panel.
    /// </summary>
    internal override void Deinit()
    {
      initialized = false;

      if (listGrid != null)
      {
        listGrid.SaveColumnLayout();
        listGrid.Stop();
        listGrid.Dispose();
        listGrid = null;
      }

      CloseStatisticsForms();
      DownloadStop();
      PlayerStop();
      HideDataGridIfEmpty();
    }

    internal override void Activate()
    {
    }

    /// <summary>
    /// Releases the same transient resources as Deinit but keeps grid and downloader, so the tab
    /// can be shown again without a new Init.
    /// </summary>
    internal override void Deactivate()
    {
      CloseStatisticsForms();
      DownloadStop();
      PlayerStop();
    }
    #endregion

    #region Accessors
    /// <summary>
    /// Removes the menu strip from this control before handing it out, because a WinForms control
    /// has only one parent at a time and the caller can then host the strip in its own container.
    /// </summary>
    internal override MenuStrip MenuStrip
    {
      get
      {
        Controls.Remove(menuStrip);
        return menuStrip;
      }
    }

    internal override ToolStripComboBox DatabasesComboBox
    {
      get { return menuDatabases; }
    }

    /// <summary>
    /// Same hand-over as MenuStrip: the status strip leaves this control's Controls before it is
    /// returned.
    /// </summary>
    internal override StatusStrip StatusStrip
    {
      get
      {
        Controls.Remove(statusStrip);
        return statusStrip;
      }
    }

    /// <summary>
    /// Reloads the stored filter and the restriction, reinitializes the grid with both where
    /// clauses, reapplies the auto-refresh state, focuses the grid and returns the result of the
    /// status-bar update. The column dialog also calls it after the shown column set changes.
    /// </summary>
    internal override bool InitView()
    {
      // activate and retrieve display filter
      DisplayFilterHistoryModel model = cb.Store.DisplayFilterHistory;
      currentFilter = new Filter(model.CurrentFilter);
      if (!currentFilter.Equals(Filter.Empty))
      {
        // The button gets its own copy, so the button and currentFilter never share one instance.
        coloredHistoryButtonFilter.DefaultObject = new Filter(currentFilter);
      }

      // retrieve display filter from service
      restrictionFilter = new Filter(session.Permissions.RestrictionFilter);

      // activate data view
      listGrid.Init(currentFilter.GetWhereClause(session.ColumnDefinitions, session.Dict, session.ExtensionFields, session.UserAndGroupInfo), currentFilter.GetPeriod(), 
        restrictionFilter?.GetWhereClause(session.ColumnDefinitions, session.Dict, session.ExtensionFields, session.UserAndGroupInfo), restrictionFilter == null ? TimeSpan.MinValue : restrictionFilter.GetPeriod());

      // update control according to auto refresh settings
      SetAutoRefresh(listGrid.AutoRefresh);

      // set focus to data list
      listGrid.Focus();

      // update status bar
      return UpdateStatusBarCounters();
    }

    /// <summary>
    /// With force false, the grid is updated only when one of the filters reports Modified. The
    /// status-bar counters are refreshed in either case, and their result is returned.
    /// </summary>
    internal override bool UpdateView(bool force)
    {
      // force updating the data view filter, if requested
      SetWhereClause(force);

      // update status bar
      return UpdateStatusBarCounters();
    }

    /// <summary>
    /// Periodic tick: it returns true without doing anything until Init has succeeded. The player
    /// is polled only after a successful view update, so a failed update skips it.
    /// </summary>
    internal override bool UpdateTimer()
    {
      bool success = true;

      if (initialized)
      {
        success = UpdateView(false);

        // update audio player
        if (success)
        {
          PlayerUpdate();
        }
      }

      return success;
    }

    internal override bool HelpAvailable
    {
      set
      { menuHelpContent.Available = value; }
    }

    /// <summary>
    /// The flag item is visible only for a positive count; a count of 0 hides it and its tooltip is
    /// still refreshed.
    /// </summary>
    internal override int NumberOfVendorNotifications
    {
      set
      {
        base.NumberOfVendorNotifications = value;
        menuItemNotificationFlag.Visible = value > 0;
        menuItemNotificationFlag.ToolTipText = GetVendorNotificationsToolTip(value);
      }
    }

    /// <summary>
    /// Saves AutoRefresh before the language switch. LanguageChanged passes the value to
    /// SetAutoRefresh, which also rewrites the localized button texts. listGrid must exist when
    /// this runs.
    /// </summary>
    internal override void PrepareLanguageChange()
    {
      oldRefresh = listGrid.AutoRefresh;
    }

    internal override void LanguageChanged()
    {
      SetAutoRefresh(oldRefresh);
    }

    /// <summary>
    /// Maps each permission onto the visibility of its toolbar button, menu item and context-menu
    /// item. Live monitor and device configuration also need a configured executable path. The
    /// filter enable/disable pair follows whether the grid has an active filter, and counts as
    /// inactive when there is no grid.
    /// </summary>
    internal override void ApplyPermissionsToControls()
    {
      buttonOpen.Visible = session.Permissions.CanPlayRecordings;
      buttonArchive.Visible = session.Permissions.CanSaveRecordings;
      buttonMail.Visible = session.Permissions.CanEmailRecordings;
      buttonDelete.Visible = session.Permissions.CanDeleteRecordings;
      coloredHistoryButtonFilter.Visible = session.Permissions.CanEditFilter;
      coloredHistoryButtonFilter.DefaultObjectActive = listGrid != null ? listGrid.FilterActive : false;

      menuFileOpen.Visible = session.Permissions.CanPlayRecordings;
      menuFileArchive.Visible = session.Permissions.CanSaveRecordings;
      menuFileDelete.Visible = session.Permissions.CanDeleteRecordings;
      menuFileExportCSV.Visible = session.Permissions.CanExportRecordingsList;
      // The separator shares the live-monitor item's visibility so that no lone separator is left
      // in the File menu.
      menuFileLiveMonitor.Visible = toolStripSeparatorFile2.Visible = session.Permissions.CanConnectLineState && !string.IsNullOrEmpty(cb.Store.LiveMonitorExecutable);

      menuEditEdit.Visible = session.Permissions.CanModifyRecordings;
      menuEditFilterDisable.Visible = listGrid != null ? listGrid.FilterActive : false;
      // Exactly one of Enable and Disable is visible at any time.
      menuEditFilterEnable.Visible = !menuEditFilterDisable.Visible;
      menuEditFilter.Visible = session.Permissions.CanEditFilter;
      menuEditPhoneBook.Visible = session.Permissions.CanEditPhoneBook;

      menuSettingsDevice.Visible = session.Permissions.CanConfigureDevices && !string.IsNullOrEmpty(cb.Store.ConfigToolExecutable);
      menuSettingsRestrictedUI.Visible = session.Permissions.CanRestrictUI;
      menuSettingsUnrestrictUI.Visible = session.Permissions.CanUnrestrictUI;
      menuSettingsDefinePassword.Visible = session.Permissions.CanConfigurePassword;
      menuSettingsConfigureColumns.Visible = session.Permissions.CanConfigureColumns;
      menuSettingsAudioPlayer.Visible = session.Permissions.CanUseExternalAudioPlayer;

      toolStripMenuItemOpen.Visible = session.Permissions.CanPlayRecordings;
      toolStripMenuItemEdit.Visible = session.Permissions.CanModifyRecordings;
      toolStripMenuItemConvertFaxToPdf.Visible = session.Permissions.CanPlayRecordings;
      toolStripMenuItemArchive.Visible = session.Permissions.CanSaveRecordings;
      toolStripMenuItemDelete.Visible = session.Permissions.CanDeleteRecordings;
      toolStripMenuItemShowConversationHistory.Visible = session.Permissions.CanEditFilter;
    }
    #endregion

    #region Implement IRecordEditingControlCallback
    /// <summary>
    /// Without main form or grid, it only hides the panel. With the modify permission, it toggles
    /// the panel, disables both edit commands while the panel is open and loads the active row into
    /// it. It then either scrolls that row into view or returns focus to the grid. Without the
    /// permission nothing changes and true is returned.
    /// </summary>
    public bool ShowRecordEditingControl(bool show)
    {
      bool success = true;
      if (cb != null && listGrid != null)
      {
        if (session.Permissions.CanModifyRecordings)
        {
          toolStripMenuItemEdit.Enabled = menuEditEdit.Enabled = !show;
          RecordEditingPanelVisible = show;
          // Loading also runs when hiding. UpdateRecordEditingControl then returns true at once,
          // because the panel is no longer visible.
          success = UpdateRecordEditingControl(true);
          if (success && listGrid != null)
          {
            if (show)
            {
              listGrid.EnsureVisibleCurrentRow();
            }
            else
            {
              listGrid.Focus();
            }
          }
        }
      }
      else
      {
        RecordEditingPanelVisible = false;
      }

      return success;
    }

    /// <summary>
    /// Acts only while the panel is visible and the active row has a uid that parses. showError
    /// decides whether the uid lookup reports errors. All four party numbers and names must be
    /// present, or the editor keeps its previous values; the comment may be null. Returns true when
    /// nothing was loaded.
    /// </summary>
    public bool UpdateRecordEditingControl(bool showError)
    {
      bool success = true;
      if (RecordEditingPanelVisible && ulong.TryParse(listGrid.GetActiveRowValue("uid", showError), out ulong uid))
      {
        string callingParty = listGrid.GetActiveRowValue("callingParty", false);
        var callingPartyName = (PartyName)listGrid.GetActiveRowObject("callingPartyName", false);
        string calledParty = listGrid.GetActiveRowValue("calledParty", false);
        var calledPartyName = (PartyName)listGrid.GetActiveRowObject("calledPartyName", false);
        string redirectParty = listGrid.GetActiveRowValue("redirectParty", false);
        var redirectPartyName = (PartyName)listGrid.GetActiveRowObject("redirectPartyName", false);
        string connectedParty = listGrid.GetActiveRowValue("connectedParty", false);
        var connectedPartyName = (PartyName)listGrid.GetActiveRowObject("connectedPartyName", false);
        string comment = listGrid.GetActiveRowValue("comment", false);

        if (callingParty != null && callingPartyName != null && calledParty != null && calledPartyName != null && redirectParty != null && redirectPartyName != null && connectedParty != null && connectedPartyName != null)
        {
          success = recordEditingControl.SetValues(uid, callingParty, callingPartyName.Value, calledParty,
            calledPartyName.Value, redirectParty, redirectPartyName.Value, connectedParty, connectedPartyName.Value, comment);
        }
      }

      return success;
    }

    /// <summary>
    /// Builds an SQL SET list from the non-null arguments only, so null means "unchanged". Each
    /// term is followed by ", " and the last two characters are cut off. Example: only newComment
    /// "ok" gives "&lt;comment column&gt;='ok', ", which trims to "&lt;comment column&gt;='ok'".
    /// With all arguments null no update runs and true is returned; a broken connection returns
    /// false.
    /// </summary>
    public bool ApplyRecordChanges(ulong uid, string newCallingPartyName, string newCalledPartyName, string newRedirectPartyName, string newConnectedPartyName, string newComment)
    {
      bool success = true;

      string setClause = "";
      if (newCallingPartyName != null)
      {
        setClause += BuildNameValue(ColumnDefinition.ColumnNames.callingPartyName, newCallingPartyName) + ", ";
      }
      if (newCalledPartyName != null)
      {
        setClause += BuildNameValue(ColumnDefinition.ColumnNames.calledPartyName, newCalledPartyName) + ", ";
      }
      if (newRedirectPartyName != null)
      {
        setClause += BuildNameValue(ColumnDefinition.ColumnNames.redirectPartyName, newRedirectPartyName) + ", ";
      }
      if (newConnectedPartyName != null)
      {
        setClause += BuildNameValue(ColumnDefinition.ColumnNames.connectedPartyName, newConnectedPartyName) + ", ";
      }
      if (newComment != null)
      {
        setClause += BuildNameValue(ColumnDefinition.ColumnNames.comment, newComment) + ", ";
      }

      // A length above 2 holds exactly when at least one term was appended, since every term ends
      // with ", ".
      if (setClause.Length > 2)
      {
        setClause = setClause.Substring(0, setClause.Length - 2);
        try
        {
          listGrid.UpdateRecord(uid, setClause);
        }
        catch (BrokenConnectionException)
        {
          success = false;
        }
      }

      return success;
    }

    /// <summary>
    /// The grid reapplies phone-book names using the stored precedence setting, then the where
    /// clause is pushed again with force so the view requeries.
    /// </summary>
    public void ApplyPhoneBookChanges()
    {
      PhoneBookSettingsModel model = cb.Store.PhoneBookSettings;
      listGrid.ApplyPhoneBookChanges(model.PhoneBookPrecedesDatabase);
      SetWhereClause(true);
    }

    public void InvokeLogin()
    {
      base.InvokeLogin();
    }

    /// <summary>
    /// Re-runs itself on the UI thread when called from a download callback. States without a case
    /// return without touching the label, and BrokenChain and VerifiedBroken share one warning.
    /// </summary>
    public void ShowFingerPrintState(ListGrid.FingerPrintState state)
    {
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(() =>
          {
            ShowFingerPrintState(state);
          }));
      }
      else
      {
        switch (state)
        {
          default:
            return;

          case ListGrid.FingerPrintState.None:
            toolStripStatusLabelFingerprint.Image = null;
            toolStripStatusLabelFingerprint.ToolTipText = string.Empty;
            break;

          case ListGrid.FingerPrintState.NotAvailable:
            toolStripStatusLabelFingerprint.Image = DefaultResources.fingerprint_missing;
            toolStripStatusLabelFingerprint.ToolTipText = Localization.SOf("Warning: The recording has no fingerprint information. The integrity of the audio data can't be verified.");
            break;

          case ListGrid.FingerPrintState.Available:
            toolStripStatusLabelFingerprint.Image = DefaultResources.fingerprint_available;
            toolStripStatusLabelFingerprint.ToolTipText = Localization.SOf("Fingerprint information is available for this recording. The integrity of the audio data will be checked when the recording is played-back.");
            break;

          case ListGrid.FingerPrintState.BrokenChain:
          case ListGrid.FingerPrintState.VerifiedBroken:
            toolStripStatusLabelFingerprint.Image = DefaultResources.fingerprint_broken;
            toolStripStatusLabelFingerprint.ToolTipText = Localization.SOf("Serious problem: The fingerprint information does not match the stored audio data. The recording could be spoofed.");
            break;

          case ListGrid.FingerPrintState.VerifiedOk:
            toolStripStatusLabelFingerprint.Image = DefaultResources.fingerprint_ok;
            toolStripStatusLabelFingerprint.ToolTipText = Localization.SOf("The fingerprint check of the audio data was successful.");
            break;
        }
      }
    }
    #endregion

    #region File execution: open, delete, archive
    /// <summary>
    /// Plays or opens the active row's recording. A sampleCount of 0 only shows a message, with a
    /// channel-limit text for callType "x". Otherwise it decides on decryption, switches the play
    /// button to its abort state, shows the wait cursor and starts an asynchronous download that
    /// completes in ExecuteWavCb. Returns false for an unparsable count or uid and for a broken
    /// connection, after which callers call InvokeLogin. Without the play permission it does
    /// nothing and returns true.
    /// </summary>
    public bool ExecuteActiveRecording(bool forceFaxConversion, bool forceAudio, bool showError)
    {
      bool success = true;

      if (session.Permissions.CanPlayRecordings)
      {
        string sampleCount = listGrid.GetActiveRowValue("sampleCount", showError);
        if (sampleCount != null)
        {
          if (!int.TryParse(sampleCount, out var iSampleCount))
          {
            success = false;
          }
          else if (iSampleCount == 0)
          {
            string type = listGrid.GetActiveRowValue("callType", showError);
            MessageSheet.Show(cb, (type == "x" ? Localization.SOf("There was no audio recording for this call attempt, because the recording channel limit exceeded. Upgrade your license in order to increase the limit.") :
              Localization.SOf("There was no connection for this call attempt.")), MessageBoxButtons.OK);
          }
          else
          {
            if (!ulong.TryParse(listGrid.GetActiveRowValue("uid", showError), out var aUid))
            {
              success = false;
            }
            else
            {
              var serial = (string)listGrid.GetRowObject(aUid, "serial", showError);
              var port = (int)listGrid.GetRowObject(aUid, "port", showError);
              var fingerprint = (string)listGrid.GetRowObject(aUid, "fingerprint", showError);
              // MustDecrypt runs with its default DoDecrypt, so an encrypted recording is
              // decrypted here without asking the user.
              PassphraseResult decision = MustDecrypt(aUid);

              if (decision != PassphraseResult.Abort)
              {
                // Only a DoDecrypt decision supplies a passphrase callback. LeaveEncrypted
                // downloads with the "vaw" extension instead of "wav".
                FileDownloader.AskPassphraseDelegate passphraseQuestionCb = decision == PassphraseResult.DoDecrypt ? new FileDownloader.AskPassphraseDelegate(AskForPassphrase) : null;

                try
                {
                  // start listing and retrieval
                  SetButtonOpen(PlayStopAction.cancel);
                  UseWaitCursor = true;
                  // The argument array order is fixed: ExecuteWavCb reads the uid from index 1 and
                  // the two force flags from indexes 2 and 3.
                  downloader.AsyncGetByUid(aUid, string.Format("{0}-{1}", serial, port), fingerprint,
                    decision == PassphraseResult.LeaveEncrypted ? "vaw" : "wav", passphraseQuestionCb,
                    ShowDecryptErrorMessage, ExecuteWavCb, new object[] { this, aUid, forceFaxConversion, forceAudio }, cb.InvokeLogin);
                }
                catch (BrokenConnectionException)
                {
                  success = false;
                }
              }
            }
          }
        }
      }

      return success;
    }

    /// <summary>
    /// Aborts any running download, restores the play button and clears the wait cursor; it also
    /// works before a downloader exists.
    /// </summary>
    public void DownloadStop()
    {
      if (downloader != null)
        downloader.Abort();
      SetButtonOpen(PlayStopAction.play);
      UseWaitCursor = false;
    }

    /// <summary>
    /// Asks for confirmation, then deletes the selected rows, or the active row when nothing is
    /// selected. A single recording is deleted directly; several go through a ProgressForm. Returns
    /// false when there is no grid, when the progress dialog is aborted or when the delete fails.
    /// Returns true when the user declines.
    /// </summary>
    public bool DeleteSelectedRecordings()
    {
      bool success = true;
      if (listGrid == null)
      {
        success = false;
      }
      else if (session.Permissions.CanDeleteRecordings && MessageSheet.Show(cb, Localization.SOf("Delete selected recordings?\nOnce deleted this call(s) cannot be recovered."), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
      {
        ArrayList uidStrs = listGrid.GetSelectedRowsValue("uid");
        if (uidStrs.Count == 0)
        {
          string uidStr = listGrid.GetActiveRowValue("uid", true);
          if (!string.IsNullOrEmpty(uidStr))
          {
            uidStrs.Add(uidStr);
          }
        }

        if (uidStrs.Count > 0)
        {
          if (uidStrs.Count == 1)
          {
            success = DeleteFilePtr(this, uidStrs);
          }
          else
          {
            // Before the batch starts, the selection is cleared and recounted, and grid
            // invalidation is switched off while rows are deleted. ReEnableListUpdate and the
            // success branch below switch it back on.
            dataGridView.ClearSelection();
            listGrid.CountSelectedRows();
            listGrid.InvalidateEnabled = false;

            using (var frm = new ProgressForm(cb, Localization.SOf("Deleting selected recordings..."), DeleteFilePtr, ReEnableListUpdate, null, this, uidStrs, uidStrs.Count / 10))
            {
              if (frm.ShowDialog(cb) == DialogResult.Abort)
              {
                success = false;
              }
            }

            if (success)
            {
              listGrid.InvalidateEnabled = true;
            }
          }
        }

        // Counters are refreshed only while the control is not being disposed.
        if (success && !Disposing)
        {
          success = UpdateStatusBarCounters();
        }
      }

      return success;
    }

    /// <summary>
    /// File name an export of this recording receives; the encrypted obift types use "vaw".
    /// </summary>
    public string GetExportableFileName(ulong uid)
    {
      return LocalFileName(uid, IsEncryptedCall(uid) ? "vaw" : "wav");
    }

    /// <summary>
    /// Downloads synchronously without a passphrase callback, then renames and converts the file
    /// without PDF conversion and returns its path. Any exception yields null.
    /// </summary>
    public string GetExportableFile(ulong uid, string serialPort, string expectedMd5)
    {
      string exportableFile = null;
      try
      {
        var fileExtension = IsEncryptedCall(uid) ? "vaw" : "wav";
        var file = downloader.GetByUid(uid, serialPort, expectedMd5, fileExtension, null, null);
        exportableFile = ConvertToExportableFile(file, fileExtension, uid, false, true);
      }
      catch
      {
      }

      return exportableFile;
    }

    // Editing control - helper
    private bool RecordEditingPanelVisible
    {
      get { return recordEditingControl.Visible; }
      // The thin separator line above the editor is shown and hidden together with it.
      set { recordEditingControl.Visible = pictureBoxLine.Visible = value; }
    }

    /// <summary>
    /// Produces one "column='value'" term from the column's database name and the value as returned
    /// by ToSqlString.
    /// </summary>
    private string BuildNameValue(ColumnDefinition.ColumnNames columnName, string value)
    {
      return session.ColumnDefinitions.ColName(columnName) + "='" + session.ColumnDefinitions.ToSqlString(columnName, value) + "'";
    }

    /// <summary>
    /// Pushes both where clauses and periods to the grid when forced or when either filter reports
    /// Modified. It then clears the flags, so the next timer tick skips the update. Without grid or
    /// main form it does nothing.
    /// </summary>
    private void SetWhereClause(bool force)
    {
      if (listGrid != null && cb != null)
      {
        // force updating the data view filter, if requested
        if (force || currentFilter.Modified || (restrictionFilter != null && restrictionFilter.Modified))
        {
          listGrid.SetWhereClause(currentFilter.GetWhereClause(session.ColumnDefinitions, session.Dict, session.ExtensionFields, session.UserAndGroupInfo),
            currentFilter.GetPeriod(), restrictionFilter?.GetWhereClause(session.ColumnDefinitions, session.Dict, session.ExtensionFields, session.UserAndGroupInfo),
            restrictionFilter == null ? TimeSpan.MinValue : restrictionFilter.GetPeriod());
          currentFilter.Modified = false;
          if (restrictionFilter != null)
          {
            restrictionFilter.Modified = false;
          }
        }
      }
    }

    /// <summary>
    /// Writes the row counts and the progress indicator. Returns false if anything throws, and
    /// callers then call InvokeLogin. Before Init it does nothing and returns true.
    /// </summary>
    private bool UpdateStatusBarCounters()
    {
      var success = true;
      if (initialized)
      {
        try
        {
          // update row counter
          if (listGrid.FilterActive || listGrid.RestrictedFilterActive)
          {
            // show both filter
            string myFilterStr = "";
            // The restriction is labelled by whether the user may lift it: "restricted UI" when
            // unrestricting is allowed, "group permissions" otherwise.
            if (listGrid.RestrictedFilterActive)
            {
              myFilterStr = session.Permissions.CanUnrestrictUI ? Localization.SOf("restricted UI") : Localization.SOf("group permissions");
            }
            // Example: restriction and user filter "Q1" both active give "120/500 (group
            // permissions, Q1)", where 120 is the view count and 500 the table count.
            if (listGrid.FilterActive)
            {
              if (coloredHistoryButtonFilter.DefaultObject is Filter filter)
              {
                myFilterStr = string.IsNullOrEmpty(myFilterStr) ? filter.Name : myFilterStr + ", " + filter.Name;
              }
            }

            if (string.IsNullOrEmpty(myFilterStr))
            {
              // filter object remains empty
              toolStripStatusValueTotalFiltered.Text = listGrid.GetViewRowCountString() + "/" + listGrid.GetTableRowCountString();
            }
            else
            {
              toolStripStatusValueTotalFiltered.Text = listGrid.GetViewRowCountString() + "/" + listGrid.GetTableRowCountString() + " (" + myFilterStr + ")";
            }
          }
          else
          {
            // filter remains empty
            toolStripStatusValueTotalFiltered.Text = listGrid.GetTableRowCountString();
          }
          // The listed count is the number of rows the grid currently holds.
          toolStripStatusValueView.Text = listGrid.GetListRowCountString();

          // A non-negative download progress shows a continuous bar with that value. Otherwise a
          // busy grid shows a marquee. When neither applies, the 50-pixel placeholder label takes
          // the 50-pixel bar's place, so the strip keeps its width.
          var progress = downloader.Progress;
          if (progress >= 0)
          {
            toolStripProgressBar.Style = ProgressBarStyle.Continuous;
            toolStripProgressBar.Value = progress;
            toolStripProgressBar.Visible = true;
            toolStripStatusLabelDummyProgress.Visible = false;
          }
          else if (listGrid.Processing)
          {
            toolStripProgressBar.Style = ProgressBarStyle.Marquee;
            toolStripProgressBar.Visible = true;
            toolStripStatusLabelDummyProgress.Visible = false;
          }
          else
          {
            toolStripProgressBar.Visible = false;
            toolStripStatusLabelDummyProgress.Visible = true;
          }

          listGrid.Update();
          HideDataGridIfEmpty();
        }
        catch
        {
          success = false;
        }
      }

      return success;
    }

    /// <summary>
    /// Makes the first HideDataGridIfEmpty call apply its layout even if visibility already
    /// matches.
    /// </summary>
    private bool firstLayoutChange = true;
    /// <summary>
    /// Swaps the content area between grid and no-data panel: the visible one's row is set to 100
    /// percent and the other row auto-sizes. It works only on a change of state or on the first
    /// call, with layout suspended so the swap happens in one pass. A missing grid counts as empty.
    /// </summary>
    private void HideDataGridIfEmpty()
    {
      if (listGrid == null || listGrid.GetListRowCount() <= 0)
      {
        if (!tableLayoutPanelNoDataAvailable.Visible || firstLayoutChange)
        {
          firstLayoutChange = false;
          SuspendLayout();
          tableLayoutPanelNoDataAvailable.Visible = true;
          dataGridView.Visible = false;
          tableLayoutPanelContent.RowStyles[0].SizeType = SizeType.AutoSize;
          tableLayoutPanelContent.RowStyles[1].SizeType = SizeType.Percent;
          tableLayoutPanelContent.RowStyles[1].Height = 100F;
          ResumeLayout(true);
        }
      }
      else
      {
        if (tableLayoutPanelNoDataAvailable.Visible || firstLayoutChange)
        {
          firstLayoutChange = false;
          SuspendLayout();
          tableLayoutPanelNoDataAvailable.Visible = false;
          dataGridView.Visible = true;
          tableLayoutPanelContent.RowStyles[0].SizeType = SizeType.Percent;
          tableLayoutPanelContent.RowStyles[0].Height = 100F;
          tableLayoutPanelContent.RowStyles[1].SizeType = SizeType.AutoSize;
          ResumeLayout(true);
        }
      }
    }

    /// <summary>
    /// Uses the action's integer value as the index into imageListPlayStop and the two text arrays,
    /// so LocalizeComponent must have filled them first. The toolbar layout is suspended so the
    /// size change is applied once.
    /// </summary>
    private void SetButtonOpen(PlayStopAction action)
    {
      toolStripButtons.SuspendLayout();
      buttonOpen.Image = imageListPlayStop.Images[(int)action];
      buttonOpen.Text = buttonPlayStopText[(int)action];
      buttonOpen.ToolTipText = buttonPlayStopToolTipText[(int)action];
      toolStripButtons.ResumeLayout();
    }

    /// <summary>
    /// Posted from ExecuteWavCb to the main form once a download has finished.
    /// </summary>
    private void ResetButtonOpen()
    {
      SetButtonOpen(PlayStopAction.play);
      UseWaitCursor = false;
    }

    /// <summary>
    /// Converts only callType "f". A failed conversion keeps the audio file, unless GUI interaction
    /// is allowed and the user answers anything but Yes; then null stops further handling.
    /// </summary>
    private string CheckAndConvertToPdf(string file, string calltype, bool allowGuiInteraction)
    {
      if (calltype.CompareTo("f") == 0)
      {
        // Convert a Group 3 Fax in an external PDF file
        var f = ConvertFaxToPdf(file);
        if (f != file)
        {
          file = f;
        }
        else if (allowGuiInteraction && MessageSheet.Show(ParentForm, "The Fax could not be decoded. Do want to hear the audio?", MessageBoxButtons.YesNo) != DialogResult.Yes)
        {
          file = null;
        }
      }

      return file;
    }

    /// <summary>
    /// Runs the configured fax-to-PDF executable on the file. On exit code 0 it returns the same
    /// path with a .pdf extension. Otherwise, or if the executable is missing, it returns the input
    /// path unchanged, and callers detect success by comparing the result with their input.
    /// </summary>
    private string ConvertFaxToPdf(string file)
    {
      // The options are a license hash from G729License, the "-f" and "-d" switches, and the
      // quoted file path last.
      var options = "-l " + G729License.GetHash(G729License.HashTime.Now) + " ";
      options += "-f ";
      options += "-d ";
      options += "\"" + file + "\"";

      var fileNotFound = false;

      ExternalProcess process;
      try
      {
        process = new ExternalProcess(cb.Store.Fax2PdfExecutable, options, true);
      }
      catch (System.IO.FileNotFoundException)
      {
        fileNotFound = true;
        process = null;
      }

      if (!fileNotFound && process.WaitForExit(-1) == 0)
      {
        // Conversion succeeded, display PDF file
        file = System.IO.Path.ChangeExtension(file, "pdf");
      }

      return file;
    }

    /// <summary>
    /// Converts a file in place with the configured audio tool. The output goes to a "-tmp.wav"
    /// sibling, for example dir/a.wav becomes dir/a-tmp.wav, which then replaces the input. On a
    /// non-zero exit code with an errorQuestion, Yes keeps the unconverted file, Ignore goes on
    /// with the temp file and other answers fail; without a question every failure fails. Returns
    /// true when a file is left at inFile.
    /// </summary>
    private bool ConvertInnoRtp(string inFile, string errorQuestion)
    {
      var dir = Path.GetDirectoryName(inFile);
      var outFile = dir + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(inFile) + "-tmp.wav";
      var options = "-i \"" + inFile + "\" -F \"" + outFile + "\"";
      // The license hash is appended only when G729License reports a valid license.
      if (G729License.HaveValidG729License())
      {
        options += " -l " + G729License.GetHash(G729License.HashTime.Now);
      }

      try
      {
        var process = new ExternalProcess(cb.Store.AudioToolExecutable, options, true);
        var retcode = process.WaitForExit(-1);
        if (retcode != 0)
        {
          if (!string.IsNullOrEmpty(errorQuestion))
          {
            var res = ShowMessageBoxAudioToolFailure(retcode, errorQuestion);
            if (res != DialogResult.Ignore)
            {
              if (res == DialogResult.Yes)
                outFile = inFile;
              else
                outFile = null;
            }
          }
          else
          {
            outFile = null;
          }
        }
      }
      catch (System.IO.FileNotFoundException)
      {
        outFile = null;
      }

      // When outFile equals inFile, the unconverted file stays as it is. Otherwise the input is
      // deleted and the temp file moved into its place; a missing or unmovable temp file counts as
      // failure.
      if (outFile != null && outFile != inFile)
      {
        new FileInfo(inFile).Delete();
        FileInfo fi_outfile = new FileInfo(outFile);
        if (fi_outfile.Exists)
        {
          try
          {
            fi_outfile.MoveTo(inFile);
          }
          catch
          {
            fi_outfile.Delete();
            outFile = null;
          }
        }
        else
        {
          outFile = null;
        }
      }

      return outFile != null;
    }

    /// <summary>
    /// Stops current playback, then dispatches on the upper-cased extension. WAV is played through
    /// the audio player via BeginInvoke, and CSV and PDF are opened with AsyncExecAndDelete. TC4
    /// and PMT get a not-supported note, and anything else gets a no-application message. A
    /// Win32Exception from starting a program leads to the same message.
    /// </summary>
    private void ExecuteFile(string file)
    {
      PlayerStop();
      try
      {
        switch (Path.GetExtension(file).ToUpper())
        {
          case ".WAV":
            {
              // Play WAV file in solved extended media player capable media player
              this.BeginInvoke(new PlayerStartDelegate(PlayerStart), file);
            }
            break;

          case ".CSV":
            {
              // Show CSV file in an spreadsheet application
              AsyncExecAndDelete procExec = new AsyncExecAndDelete(null, "", file);
              procExec.Start();
            }
            break;

          case ".PDF":
            {
              // Show PDF file in an PDF application
              AsyncExecAndDelete procExec = new AsyncExecAndDelete(null, "", file);
              procExec.Start();
            }
            break;

          case ".TC4":
          case ".PMT":
            MessageSheet.Show(cb, Localization.SOf("Discreet listening to encrypted files\n is not yet supported in this Version."),
              MessageBoxButtons.OK, MessageBoxIcon.Information);
            break;


          default:
            MessageSheet.Show(cb, string.Format(Localization.SOf("No application registered for {0}"), file), MessageBoxButtons.OK,
              MessageBoxIcon.Information);
            break;
        }
      }
      catch (Win32Exception)
      {
        MessageSheet.Show(cb, string.Format(Localization.SOf("No application registered for {0}"), file), MessageBoxButtons.OK,
          MessageBoxIcon.Information);
      }
    }


    /// <summary>
    /// Decides from the row's obift flags. Without the MD5 flag it reports NotAvailable and returns
    /// true; with a broken chain it fails without comparing. Otherwise Fingerprint.Check compares
    /// the downloaded hash with the stored fingerprint. Each outcome also sets the fingerprint icon
    /// in the status bar.
    /// </summary>
    private bool CheckMd5(ulong uid, byte[] md5Hash)
    {
      var success = true;

      var obift = (EnumAndFlagsValue<ColumnDefinition.Obift, ColumnDefinition.ObiftFlags>)listGrid.GetRowObject(uid, "obift", true);
      if ((obift.Flags & ColumnDefinition.ObiftFlags.MD5) != 0)
      {
        // check the MD5 fingerprint of the audio data with the stored MD5 fingerprint value
        if ((obift.Flags & ColumnDefinition.ObiftFlags.MD5_CHAIN_BROKEN) != 0)
        {
          // check failed due to broken fingerprint chain
          ShowFingerPrintState(ListGrid.FingerPrintState.BrokenChain);
          success = false;
        }
        else
        {
          // do the check on the audio data
          var expectedFp = listGrid.GetRowValue(uid, "fingerPrint", false);
          if (Fingerprint.Check(md5Hash, expectedFp))
          {
            ShowFingerPrintState(ListGrid.FingerPrintState.VerifiedOk);
          }
          else
          {
            // conflict: audio data does not match the fingerprint
            ShowFingerPrintState(ListGrid.FingerPrintState.VerifiedBroken);
            success = false;
          }
        }
      }
      else
      {
        ShowFingerPrintState(ListGrid.FingerPrintState.NotAvailable);
      }

      return success;
    }

    /// <summary>
    /// Completion callback of the play download, called with the downloaded file and its md5 hash.
    /// It resets the play button and reports a missing file unless the downloader already handled
    /// errors. It then checks the fingerprint, drops files whose RIFF data chunk is empty, renames
    /// the file to LocalFileName in the same folder and chooses fax or audio handling before
    /// ExecuteFile.
    /// </summary>
    private void ExecuteWavCb(string filename, string fileExtension, bool handledErrors, byte[] md5Hash, object[] args)
    {
      var uid = (ulong)args[1];
      bool forceFaxConversion = (bool)args[2];
      bool forceAudio = (bool)args[3];

      // This is only a file name; the directory is prefixed once the download's folder is known.
      var archiveFile = LocalFileName(uid, fileExtension);

      // The callback is not assumed to run on the UI thread, so the button reset is posted to the
      // main form.
      cb.BeginInvoke(new ResetButtonOpenDelegate(ResetButtonOpen));

      // LocalFileName yields null when name or setup time is missing, which is handled like a
      // missing download.
      if (filename == null || archiveFile == null)
      {
        if (!handledErrors)
        {
          // no matching file
          ShowMessageBoxMissingFile();
        }

        return;
      }

      // The fingerprint is checked only when the downloader has not already handled errors; a
      // mismatch is reported, but the file is still used.
      if (!handledErrors)
      {
        if (!CheckMd5(uid, md5Hash))
        {
          MessageSheet.Show(cb, Localization.SOf("A serious problem has occurred. The fingerprint information does not match the stored audio data. The recording could be spoofed."),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }

      // if there is no audio then we do not continue
      if (GetDataChunkSize(filename) == 0)
      {
        // A zero data size means the call has no audio. The message singles out callType "x"
        // again, and the empty download is deleted.
        string type = listGrid.GetRowValue(uid, "callType", true);
        MessageSheet.Show(cb, (type == "x" ? Localization.SOf("There was no audio recording for this call attempt, because the recording channel limit exceeded. Upgrade your license in order to increase the limit.") :
          Localization.SOf("There was no audio recording for this call attempt.")), MessageBoxButtons.OK,
          MessageBoxIcon.Information);

        new FileInfo(filename).Delete();
        return;
      }

      var dir = Path.GetDirectoryName(filename);
      archiveFile = dir + Path.DirectorySeparatorChar + archiveFile;
      var fi_localfile = new FileInfo(filename);
      if (fi_localfile.Exists)
      {
        try
        {
          // Any older file with the target name is deleted first so the move does not fail on it;
          // if the move fails anyway, the download is deleted.
          new FileInfo(archiveFile).Delete();
          fi_localfile.MoveTo(archiveFile);
        }
        catch
        {
          fi_localfile.Delete();
        }
      }

      // fix file name and preselect extension for file dialog
      string callType = listGrid.GetRowValue(uid, "callType", true);

      // forceFaxConversion comes from the "Show fax as PDF" command and tries a PDF whatever the
      // callType is.
      if (forceFaxConversion)
      {
        // Convert a Group 3 Fax in an external PDF file
        var f = ConvertFaxToPdf(archiveFile);
        if (f != archiveFile)
        {
          archiveFile = f;
        }
        else if (MessageSheet.Show(ParentForm, "The Fax could not be decoded. Do want to hear the audio?", MessageBoxButtons.YesNo) != DialogResult.Yes)
        {
          archiveFile = null;
        }
      }
      else
      {
        var obift = (EnumAndFlagsValue<ColumnDefinition.Obift, ColumnDefinition.ObiftFlags>)listGrid.GetRowObject(uid, "obift", true);
        // For the two RTP obift types, a PDF conversion is tried first unless forceAudio is set.
        // If that yields no PDF, the file is converted to WAV in place and dropped on failure.
        if ((ColumnDefinition.Obift)obift == ColumnDefinition.Obift.VAW_RTP || (ColumnDefinition.Obift)obift == ColumnDefinition.Obift.RTP) // Innovaphone RTP-File
        {
          var orgFile = archiveFile;
          if (!forceAudio)
          {
            archiveFile = ConvertFaxToPdf(archiveFile);
          }
          if (archiveFile != orgFile)
          {
            // we have now a PDF File
          }
          else if (!ConvertInnoRtp(archiveFile, null))
          {
            archiveFile = null;
          }
        }
        else if (!forceAudio)
        {
          // check for converted fax otherwise try to play audio
          archiveFile = CheckAndConvertToPdf(archiveFile, callType, true);
        }
      }

      // A null or empty result means the user declined or a conversion failed, and nothing is
      // opened.
      if (!string.IsNullOrEmpty(archiveFile))
      {
        ExecuteFile(archiveFile);
      }
    }


    /// <summary>
    /// Compares the first maxLen bytes of two arrays. If either array is shorter than maxLen, both
    /// must have equal length and are compared whole. Example: ("RIF", "RIFF", 4) gives false
    /// because the lengths 3 and 4 differ, while two 4-byte arrays are compared on all four bytes.
    /// </summary>
    private static bool ByteArrayCompare(byte[] a1, byte[] a2, int maxLen)
    {
      var success = true;
      if (a1.Length < 0 || a2.Length < 0)
      {
        return false;
      }

      if (a1.Length < maxLen || a2.Length < maxLen)
      {
        if (a1.Length != a2.Length)
        {
          success = false;
          maxLen = 0;
        }
        else
        {
          maxLen = a1.Length;
        }
      }

      for (var i = 0; i < maxLen; i++)
      {
        if (a1[i] != a2[i])
        {
          success = false;
          break;
        }
      }

      return success;
    }

    /// <summary>
    /// Walks the RIFF chunk list and returns the size of the first "data" chunk, or 0 if the file
    /// is not RIFF or has no data chunk. Chunks start at offset 12, after the "RIFF" tag, the
    /// overall size and the form type; each has a 4-byte id and a 4-byte little-endian size.
    /// Example: a "fmt " chunk of size 16 at offset 12 moves the position to 12+8+16 = 36, where
    /// "data" is read next.
    /// </summary>
    private static int GetDataChunkSize(string filename)
    {
      var result = 0;

      // wait a bit for a possible rename operation to be finished
      for (var attempt = 0; attempt < 20; attempt++)
      {
        try
        {
          // Opening or reading can throw while the file is still being renamed. The catch below
          // then waits 50 ms and retries, up to 20 attempts.
          using var fileStream = new FileStream(filename, FileMode.Open);

          var buffer = new byte[4];
          var n = fileStream.Read(buffer, 0, 4);
          if (n == 4 && ByteArrayCompare(buffer, Encoding.ASCII.GetBytes("RIFF"), 4))
          {
            var chunkSize = 12;
            while (true)
            {
              fileStream.Position = chunkSize;

              n = fileStream.Read(buffer, 0, 4);
              if (n != 4)
              {
                break;
              }
              chunkSize += n;

              var dataChunk = ByteArrayCompare(buffer, Encoding.ASCII.GetBytes("data"), 4);

              n = fileStream.Read(buffer, 0, 4);
              if (n != 4)
              {
                break;
              }
              chunkSize += n;

              // Little-endian assembly: the bytes 10 00 00 00 give 16.
              var chunkDataSize = (buffer[3] << 24) + (buffer[2] << 16) + (buffer[1] << 8) + (buffer[0]);
              if (dataChunk)
              {
                result = chunkDataSize;
                break;
              }
              chunkSize += chunkDataSize;
            }
          }
        }
        catch
        {
          // -1 marks a failed attempt so that the loop retries. It is reset to 0 afterwards, so 20
          // failed attempts return 0.
          result = -1;
          Thread.Sleep(50);
        }

        if (result != -1)
        {
          break;
        }
        result = 0;
      }

      return result;
    }

    /// <summary>
    /// Lists the obift types handled as encrypted; when left encrypted they download with the "vaw"
    /// extension.
    /// </summary>
    private static bool IsEncryptedCall(ColumnDefinition.Obift obift)
    {
      bool ret;

      if ((obift == ColumnDefinition.Obift.RC4) ||
          (obift == ColumnDefinition.Obift.VAW_MP3) ||
          (obift == ColumnDefinition.Obift.VAW_MP3HQ) ||
          (obift == ColumnDefinition.Obift.VAW_G711) ||
          (obift == ColumnDefinition.Obift.VAW_GSM) ||
          (obift == ColumnDefinition.Obift.VAW_PCM) ||
          (obift == ColumnDefinition.Obift.VAW_RTP)) //Innovaphone RTP-File
      {
        ret = true;
      }
      else
      {
        ret = false;
      }

      return ret;
    }

    /// <summary>
    /// Reads the obift value from the grid row with error display enabled and classifies it.
    /// </summary>
    private bool IsEncryptedCall(ulong uid)
    {
      var rowObject = (EnumAndFlagsValue<ColumnDefinition.Obift, ColumnDefinition.ObiftFlags>)listGrid.GetRowObject(uid, "obift", true);
      return IsEncryptedCall((ColumnDefinition.Obift)rowObject);
    }

    private delegate PassphraseResult MustDecryptDelegate(ulong uid, PassphraseResult lastDecision);

    /// <summary>
    /// Returns NotEncrypted for unencrypted calls. For encrypted ones, a lastDecision of DoDecrypt
    /// or LeaveEncrypted is reused without asking; any other value shows the question. There, No
    /// leaves the file encrypted, Cancel aborts and any other answer decrypts. The default
    /// DoDecrypt means callers that omit the argument never ask; buttonArchive_Click passes Unknown
    /// to force the question.
    /// </summary>
    private PassphraseResult MustDecrypt(ulong uid, PassphraseResult lastDecision = PassphraseResult.DoDecrypt)
    {
      var result = PassphraseResult.NotEncrypted;
      if (IsEncryptedCall(uid))
      {
        if (lastDecision == PassphraseResult.DoDecrypt || lastDecision == PassphraseResult.LeaveEncrypted)
        {
          result = lastDecision;
        }
        else
        {
          switch (MessageSheet.Show(cb, Localization.SOf("Do you want to decrypt encrypted recordings before archiving?"),
                                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
          {
            case DialogResult.No:
              result = PassphraseResult.LeaveEncrypted;
              break;

            case DialogResult.Cancel:
              result = PassphraseResult.Abort;
              break;

            default:
              result = PassphraseResult.DoDecrypt;
              break;
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Called by the downloader when it needs a passphrase, possibly from another thread, so it
    /// re-runs itself on the UI thread. The dialog skips its password check. Cancelling returns
    /// null and clears rememberPassphrase.
    /// </summary>
    private string AskForPassphrase(string message, ref bool rememberPassphrase)
    {
      string passphrase = null;

      if (InvokeRequired)
      {
        // Invoke gets the flag inside an object array, and the updated value is read back from
        // that array after the call returns.
        var parameters = new object[] { message, rememberPassphrase };
        passphrase = (string)Invoke(new AskPassphraseDelegate(AskForPassphrase), parameters);
        rememberPassphrase = (bool)parameters[1];
      }
      else
      {
        using (var passwordForm = new PasswordForm(cb, "", Localization.SOf("Encrypted Recording, Enter Passphrase"), cb.HelpBrowser))
        {
          passwordForm.DontCheck = true;
          passwordForm.ShowRememberPassword = true;
          passwordForm.RememberPassword = rememberPassphrase;
          passwordForm.RememberPasswordText = Localization.SOf("Remember passphrase during this session");
          if (passwordForm.ShowDialog(cb) == DialogResult.OK)
          {
            passphrase = passwordForm.Password;
            rememberPassphrase = passwordForm.RememberPassword;
          }
          else
          {
            rememberPassphrase = false;
          }
        }
      }

      return passphrase;
    }

    private delegate DialogResult DecryptErrorMessageDelegate();

    /// <summary>
    /// Called by the downloader after a wrong passphrase. It runs on the UI thread and returns
    /// Abort, Retry or Ignore, with Retry as the default button. The parent form is the owner when
    /// there is one, otherwise the main form.
    /// </summary>
    private DialogResult ShowDecryptErrorMessage()
    {
      var dlgResult = DialogResult.None;
      if (InvokeRequired)
      {
        dlgResult = (DialogResult)Invoke(new DecryptErrorMessageDelegate(ShowDecryptErrorMessage));
      }
      else
      {
        dlgResult = MessageSheet.Show(ParentForm ?? (Form)cb, Localization.SOf(
          "The provided passphrase seems not to be correct. Press 'Ignore', if you want to use the decrypted recording anyway. Press 'Retry' in order to enter another passphrase. Press 'Abort' to abort the whole operation."),
                                      MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
      }

      return dlgResult;
    }
    #endregion

    /// <summary>
    /// Stores a copy of the new filter marked Modified and saves it to the history, so the
    /// following UpdateView pushes it to the grid; a null filter only refreshes the view.
    /// EffectiveObjectChanged passes an empty Filter when the button holds none, which removes the
    /// user filter.
    /// </summary>
    private bool ApplyFilter(Filter newFilter)
    {
      // deactivate old filter
      if (newFilter != null)
      {
        currentFilter = new Filter(newFilter) { Modified = true };
        session.SaveDisplayFilterHistory(newFilter);
      }

      return UpdateView(false);
    }

    /// <summary>
    /// Used both directly and as the delete progress-form worker. It parses the uid strings,
    /// skipping those that do not parse, and deletes all of them in one grid call. A broken
    /// connection returns false.
    /// </summary>
    private bool DeleteFilePtr(object callerContext, ArrayList uidStrs)
    {
      var success = true;

      List<ulong> uids = new List<ulong>();
      foreach (string uidStr in uidStrs)
      {
        try
        {
          ulong uid = ulong.Parse(uidStr);
          uids.Add(uid);
        }
        catch
        {
          // ignore errors
        }
      }

      try
      {
        listGrid.DeleteRecord(uids);
      }
      catch (BrokenConnectionException)
      {
        success = false;
      }

      return success;
    }

    /// <summary>
    /// Completion callback of the delete progress form: switches grid invalidation back on, showing
    /// the wait cursor while that runs.
    /// </summary>
    private void ReEnableListUpdate(object callerContext)
    {
      if (listGrid != null)
      {
        UseWaitCursor = true;
        listGrid.InvalidateEnabled = true;
        UseWaitCursor = false;
      }
    }

    /// <summary>
    /// Completion callback of the mail download; the uid sits at index 1 of the array built by
    /// buttonMail_Click. The file is renamed and converted with PDF conversion and questions
    /// allowed. The mail dialog is then posted to the UI thread with the subject "setupTime: from
    /// -&gt; to".
    /// </summary>
    private void MailCb(string filename, string fileExtension, bool handledErrors, byte[] md5Hash, object[] args)
    {
      var uid = (ulong)args[1];

      if (filename == null)
      {
        if (!handledErrors)
        {
          // no matching file
          ShowMessageBoxMissingFile();
        }

        return;
      }

      var file = ConvertToExportableFile(filename, fileExtension, uid, true, true);
      if (file != null)
      {
        string from = listGrid.GetRowValue(uid, "_from", false);
        string to = listGrid.GetRowValue(uid, "_to", false);
        string subject = listGrid.GetRowValue(uid, "setupTime", false) + ": " + from + " -> " + to;

        if (!string.IsNullOrEmpty(file))
        {
          BeginInvoke(new ShowMailDialogDelegate(ShowMailDialog), file, subject);
        }
      }
    }

    /// <summary>
    /// Renames the download to LocalFileName in its folder, deleting any existing target first. If
    /// the move fails, the download is deleted and null returned. RTP obift types are then
    /// converted to WAV in place, with the undecoded-file question only when GUI interaction is
    /// allowed; other types may become PDFs when allowPdfConversion is set. Returns the final path
    /// or null.
    /// </summary>
    private string ConvertToExportableFile(string filename, string fileExtension, ulong uid, bool allowPdfConversion, bool allowGuiInteraction)
    {
      var dir = Path.GetDirectoryName(filename);
      var archiveFile = dir + Path.DirectorySeparatorChar + LocalFileName(uid, fileExtension);
      try
      {
        System.IO.File.Delete(archiveFile);
      }
      catch
      {
      }

      try
      {
        System.IO.File.Move(filename, archiveFile);
      }
      catch
      {
        try
        {
          System.IO.File.Delete(filename);
        }
        catch
        {
        }
        return null;
      }

      var callType = listGrid.GetRowValue(uid, "callType", true);
      var obift = (EnumAndFlagsValue<ColumnDefinition.Obift, ColumnDefinition.ObiftFlags>)listGrid.GetRowObject(uid, "obift", false);
      if ((ColumnDefinition.Obift)obift == ColumnDefinition.Obift.VAW_RTP || (ColumnDefinition.Obift)obift == ColumnDefinition.Obift.RTP) // Innovaphone RTP-File
      {
        const string questionText = "Do you want to send the undecoded audio file instead?";
        var errorQuestion = allowGuiInteraction ? Localization.SOf(questionText) : null;
        if (!ConvertInnoRtp(archiveFile, errorQuestion))
        {
          archiveFile = null;
        }
      }
      else if (allowPdfConversion)
      {
        // check for converted fax
        archiveFile = CheckAndConvertToPdf(archiveFile, callType, allowGuiInteraction);
      }
      return archiveFile;
    }

    /// <summary>
    /// Completion callback of a single save. Unlike the other callbacks, it takes the uid from
    /// index 0. It posts the save dialog with the downloaded file, proposed name and obift to the
    /// UI thread.
    /// </summary>
    private void ArchiveByUidCb(string filename, string toExtension, bool handledErrors, byte[] md5Hash, object[] args)
    {
      if (filename == null)
      {
        if (!handledErrors)
        {
          // no matching file
          ShowMessageBoxMissingFile();
        }
      }
      else
      {
        var uid = (ulong)args[0];
        var archiveFile = LocalFileName(uid, toExtension);
        var obift = (EnumAndFlagsValue<ColumnDefinition.Obift, ColumnDefinition.ObiftFlags>)listGrid.GetRowObject(uid, "obift", true);
        BeginInvoke(new ShowArchiveDialogDelegate(ShowArchiveDialog),
          filename, archiveFile, uid, obift);
      }
    }

    /// <summary>
    /// Abort callback of the bulk-save progress form; it aborts the download currently running.
    /// </summary>
    private void AbortRetrieveFile(object callerContext)
    {
      downloader.Abort();
    }



    /// <summary>
    /// Bulk-save worker for one recording; only the last uid in the list is used. It downloads the
    /// file, repeating on Retry; Ignore skips this recording with true, and Abort returns false.
    /// The file is then written to destinationDir under LocalFileName, converted for RTP types or
    /// copied otherwise, again with Abort/Retry/Ignore on errors. Returns false only for Abort or a
    /// broken connection.
    /// </summary>
    private bool RetrieveFile(object callerContext, ArrayList uidStrs)
    {
      DialogResult dlgResult;

      // Other file is always only one
      var uid = 0UL;
      // The loop leaves uid at the last parsed entry.
      foreach (var uidStr in uidStrs)
      {
        uid = ulong.Parse((string)uidStr);
      }

      string file = null;
      var obift = new EnumAndFlagsValue<ColumnDefinition.Obift, ColumnDefinition.ObiftFlags>(ColumnDefinition.Obift.NONE, 0);
      var archiveFileName = "";
      dlgResult = DialogResult.None;

      do
      {
        dlgResult = DialogResult.None;
        try
        {
          obift = (EnumAndFlagsValue<ColumnDefinition.Obift, ColumnDefinition.ObiftFlags>)listGrid.GetRowObject(uid, "obift", true);
          var serial = (string)listGrid.GetRowObject(uid, "serial", true);
          var port = (int)listGrid.GetRowObject(uid, "port", true);
          var fingerprint = (string)listGrid.GetRowObject(uid, "fingerprint", true);
          // MustDecrypt may show a dialog, so it runs on the UI thread when the worker does not.
          // lastPassphraseDecision lets the first answer apply to the rest of the batch.
          var decision = InvokeRequired ? (PassphraseResult)Invoke(new MustDecryptDelegate((myUid, lastDecision) => MustDecrypt(myUid, lastDecision)), uid, lastPassphraseDecision) : MustDecrypt(uid, lastPassphraseDecision);
          if (decision == PassphraseResult.Abort)
          {
            return false;
          }

          if (decision == PassphraseResult.DoDecrypt || decision == PassphraseResult.LeaveEncrypted)
          {
            lastPassphraseDecision = decision;
          }

          file = downloader.GetByUid(uid, string.Format("{0}-{1}", serial, port), fingerprint,
            decision == PassphraseResult.LeaveEncrypted ? "vaw" : "wav",
            decision == PassphraseResult.DoDecrypt ? new FileDownloader.AskPassphraseDelegate(AskForPassphrase) : null,
            ShowDecryptErrorMessage);
        }
        catch (BrokenConnectionException)
        {
          return false;
        }
        catch
        {
          file = null;
        }

        if (file == null)
        {
          // no matching file
          dlgResult = MessageSheet.Show(cb, Localization.SOf("File not found.\n"), MessageBoxButtons.AbortRetryIgnore,
            MessageBoxIcon.Exclamation);
        }
      } while (dlgResult == DialogResult.Retry);

      if (dlgResult == DialogResult.Ignore)
      {
        return true;
      }

      if (dlgResult == DialogResult.Abort || string.IsNullOrEmpty(file))
      {
        return false;
      }

      // The extension follows the remembered decision: "vaw" only for encrypted calls that are
      // left encrypted.
      var fileExtension = IsEncryptedCall(uid) ? (lastPassphraseDecision == PassphraseResult.LeaveEncrypted ? "vaw" : "wav") : "wav";
      archiveFileName = LocalFileName(uid, fileExtension);

      // archive file - will be succeed or aborted in any case
      dlgResult = DialogResult.None;
      do
      {
        dlgResult = DialogResult.None;
        try
        {
          // The file name within the target folder is the same LocalFileName used by single saves
          // and playback.
          var archiveFile = destinationDir + Path.DirectorySeparatorChar + archiveFileName;

          if ((ColumnDefinition.Obift)obift == ColumnDefinition.Obift.VAW_RTP || (ColumnDefinition.Obift)obift == ColumnDefinition.Obift.RTP) // Innovaphone RTP-File
          {
            var options = "-i \"" + file + "\" -F \"" + archiveFile + "\"";
            if (G729License.HaveValidG729License())
            {
              options += " -l " + G729License.GetHash(G729License.HashTime.Now);
            }

            var process = new ExternalProcess(cb.Store.AudioToolExecutable, options, true);
            var retcode = process.WaitForExit(-1);
            if (retcode != 0)
            {
              var errMsgText = retcode == -8 ? Localization.SOf("Do you want to save the undecoded audio file instead?") : Localization.SOf("Do you want to save the undecoded audio file instead?");
              // If the audio tool fails, the user may keep the undecoded file. Any other answer
              // writes nothing, and the loop ends without a retry.
              if (ShowMessageBoxAudioToolFailure(retcode, errMsgText) == DialogResult.Yes)
              {
                System.IO.File.Copy(file, archiveFile, true);
              }
            }
          }
          else
          {
            System.IO.File.Copy(file, archiveFile, true);
          }
        }
        catch (System.IO.FileNotFoundException)
        {
          dlgResult = MessageSheet.Show(cb, Localization.SOf("File not found.\n") + "\n" + file, MessageBoxButtons.AbortRetryIgnore,
            MessageBoxIcon.Exclamation);
        }
        catch (System.IO.IOException)
        {
          dlgResult = MessageSheet.Show(cb, Localization.SOf("File not found.\n") + "\n" + file, MessageBoxButtons.AbortRetryIgnore,
            MessageBoxIcon.Exclamation);
        }
        catch (UnauthorizedAccessException x)
        {
          dlgResult = MessageSheet.Show(cb, x.Message, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Exclamation);
        }

        // remove temporary files
        try
        {
          // The temporary download is deleted after each attempt, whatever its outcome; deletion
          // errors are ignored.
          System.IO.File.Delete(file);
        }
        catch (System.IO.IOException)
        {
          // don't care file is not longer in a consistent state.
        }
        catch (UnauthorizedAccessException)
        {
          // don't care file is not longer in a consistent state.
        }
      } while (dlgResult == DialogResult.Retry);

      return dlgResult != DialogResult.Abort;
    }

    #region Helper
    /// <summary>
    /// Builds name-yyyyMMdd-HHmmss-callingParty-calledParty-uid.ext from the row, then replaces
    /// spaces and each listed character with "_". Example: name "A B", parties 100 and 200, uid 7
    /// and ext "wav" give "A_B-&lt;date&gt;-&lt;time&gt;-100-200-7.wav". Returns null if the name
    /// or the setup time is missing.
    /// </summary>
    private string LocalFileName(ulong uid, string ext)
    {
      string name = listGrid.GetRowValue(uid, "name", true);
      if (name != null)
      {
        object setupTime = listGrid.GetRowObject(uid, "setupTime", true);
        if (setupTime == null)
        {
          name = null;
        }
        else
        {
          var time = (DateTime)setupTime;
          name += "-" + time.Year.ToString("0000") + time.Month.ToString("00") + time.Day.ToString("00");
          name += "-" + time.Hour.ToString("00") + time.Minute.ToString("00") + time.Second.ToString("00");
          name += "-" + listGrid.GetRowValue(uid, "callingParty", true);
          name += "-" + listGrid.GetRowValue(uid, "calledParty", true);
          name += "-" + listGrid.GetRowValue(uid, "uid", true);
          name += "." + ext;

          // replace characters which are not allowed or unwanted in file names
          foreach (char invalidChar in " \\/:*?\"<>|[]=+;,")
          {
            name = name.Replace(invalidChar.ToString(), "_");
          }
        }
      }

      return name;
    }
    #endregion

    #region Helper
    /// <summary>
    /// Splits on every invalid file-name character and joins the pieces with "_"; on Windows
    /// "Q1/Q2" becomes "Q1_Q2".
    /// </summary>
    private string GetSafeFilename(string filename)
    {
      return string.Join("_", filename.Split(System.IO.Path.GetInvalidFileNameChars()));
    }
    #endregion

    #region Audio Player - Helper
    /// <summary>
    /// Reports whether the player is active; a player error is shown and counts as inactive.
    /// </summary>
    private bool PlayerActive
    {
      get
      {
        try
        {
          return audioPlayer.Active;
        }
        catch (AudioPlayerException x)
        {
          MessageSheet.Show(cb, string.Format("{0}", x.Message));
        }
        return false;
      }
    }

    /// <summary>
    /// A null player is allowed; player errors are shown in a message instead of being thrown.
    /// </summary>
    internal void PlayerStop()
    {
      try
      {
        audioPlayer?.Stop();
      }
      catch (AudioPlayerException x)
      {
        MessageSheet.Show(cb, string.Format("{0}", x.Message));
      }
    }

    private void PlayerPauseResume()
    {
      try
      {
        audioPlayer?.PauseResume();
      }
      catch (AudioPlayerException x)
      {
        MessageSheet.Show(cb, string.Format("{0}", x.Message));
      }
    }

    /// <summary>
    /// Detaches and disposes any existing player, then creates the one chosen in the stored
    /// settings, using the external player for any type other than Internal and System. It attaches
    /// the state and volume-meter events and shows only the sliders the player supports. A player
    /// error is shown but still returns true; any other exception returns false.
    /// </summary>
    private bool PlayerInit()
    {
      var success = true;

      try
      {
        if (audioPlayer != null)
        {
          audioPlayer.StateEvent -= audioPlayer_StateEvent;
          audioPlayer.VolumeMeterEvent -= new AudioPlayerVolumeMeterDelegate(audioPlayer_VolumeMeterEvent);
          audioPlayer.Dispose();
          audioPlayer = null;
        }

        var settings = cb.Store.AudioPlayerSettings;
        switch (settings.AudioPlayerType)
        {
          default:
            audioPlayer = AudioPlayer.GetExternalPlayer(settings.ExternalAudioPlayerExecutable);
            break;

          case AudioPlayerSettingsModel.AudioPlayerTypeEnum.Internal:
            audioPlayer = AudioPlayer.GetInternalPlayer();
            break;

          case AudioPlayerSettingsModel.AudioPlayerTypeEnum.System:
            audioPlayer = AudioPlayer.GetSystemPlayer();
            break;
        }

        audioPlayer.StateEvent += audioPlayer_StateEvent;
        audioPlayer.VolumeMeterEvent += audioPlayer_VolumeMeterEvent;

        panSlider.Visible = audioPlayer.CanPan;
        volumeSlider.Visible = audioPlayer.CanVolume;
        toolStripSeparator1.Visible = panSlider.Visible || volumeSlider.Visible;
        audioPositionSlider.Visible = audioPlayer.CanSeek;
        // The position slider stays disabled until the player reports Playing.
        audioPositionSlider.Enabled = false;
        toolStripSeparator2.Visible = audioPositionSlider.Visible;
        volumeSlider.Volume = 31;   // set slider and player's volume
      }
      catch (AudioPlayerException x)
      {
        MessageSheet.Show(cb, string.Format("{0}", x.Message));
      }
      catch
      {
        success = false;
      }
      return success;
    }

    private delegate void PlayerStartDelegate(string file);

    private void PlayerStart(string localFile)
    {
      try
      {
        audioPlayer.Start(localFile);
      }
      catch (AudioPlayerException x)
      {
        MessageSheet.Show(cb, string.Format("{0}", x.Message));
      }
    }

    /// <summary>
    /// Called from UpdateTimer; the position slider follows the player only while it is active.
    /// </summary>
    private void PlayerUpdate()
    {
      try
      {
        // Polled also when no longer active, so a player whose playback ended by itself raises Stopped.
        audioPlayer.UpdateState();
        if (audioPlayer.Active)
        {
          audioPositionSlider.CurrentTime = audioPlayer.CurrentTime;
        }
      }
      catch (AudioPlayerException x)
      {
        MessageSheet.Show(cb, string.Format("{0}", x.Message));
      }
    }
    #endregion

    #region Update state information
    /// <summary>
    /// Sets the button image and texts for the new state and stores the state in the grid.
    /// Switching on first forces a where-clause update, so the view catches up at once.
    /// LanguageChanged reuses it to rewrite the localized texts.
    /// </summary>
    private void SetAutoRefresh(bool autoRefresh)
    {
      if (autoRefresh)
      {
        buttonAuto.Image = imageListRefreshMode.Images[0];
        buttonAuto.Text = Localization.SOf("Freeze screen");
        buttonAuto.ToolTipText = Localization.SOf("Stop automatic refresh");

        SetWhereClause(true);
      }
      else
      {
        buttonAuto.Image = imageListRefreshMode.Images[1];
        buttonAuto.Text = Localization.SOf("Unfreeze screen");
        buttonAuto.ToolTipText = Localization.SOf("Start automatic refresh");
      }
      listGrid.AutoRefresh = autoRefresh;
    }

    /// <summary>
    /// Each click opens a further independent window, which is tracked so it can be closed later.
    /// </summary>
    private void OpenNewStatisticsForm()
    {
      var frm = new StatisticsForm(cb);
      statisticsForms.Add(frm);
      frm.Show();
    }

    /// <summary>
    /// Closes every tracked statistics window and drops those whose FormClosed fired during Close;
    /// windows that stay open remain tracked. Returns true when none are left.
    /// </summary>
    private bool CloseStatisticsForms()
    {
      if (closingStatisticsForms)
      {
        return true;
      }
      closingStatisticsForms = true;

      List<StatisticsForm> remove = new List<StatisticsForm>();
      foreach (StatisticsForm form in statisticsForms)
      {
        bool closed = false;
        // The handler sets a local flag, so a form counts as closed only if FormClosed runs inside
        // this Close call.
        form.FormClosed += (sender, e) =>
          {
            closed = true;
          };
        form.Close();
        if (closed)
        {
          remove.Add(form);
        }
      }

      foreach (StatisticsForm form in remove)
      {
        statisticsForms.Remove(form);
      }
      closingStatisticsForms = false;

      return statisticsForms.Count == 0;
    }
    #endregion

    #region Event Handling
    /// <summary>
    /// Always aborts a running download first, which is what the button does in its abort state.
    /// Then an active player is paused or resumed; otherwise the active recording is downloaded and
    /// played. A failed start leads to InvokeLogin.
    /// </summary>
    private void buttonOpen_Click(object sender, EventArgs e)
    {
      DownloadStop();
      if (PlayerActive)
      {
        PlayerPauseResume();
      }
      else
      {
        if (!ExecuteActiveRecording(false, false, true))
        {
          InvokeLogin();
        }
      }
    }

    private void buttonDelete_Click(object sender, EventArgs e)
    {
      if (!DeleteSelectedRecordings())
      {
        InvokeLogin();
      }
    }

    /// <summary>
    /// Saves the selected recordings, or the focused row when none is selected. A single recording
    /// is downloaded asynchronously, always asking about decryption, and finished by
    /// ArchiveByUidCb. Several recordings need a destination folder and are processed by
    /// RetrieveFile through a ProgressForm.
    /// </summary>
    private void buttonArchive_Click(object sender, EventArgs e)
    {
      // get list of selected files UIDs List
      ArrayList uidStrs = listGrid.GetSelectedRowsValue("uid");
      if (uidStrs.Count == 0)
      {
        // no file selected, try active (aka focused) row
        string uidStr = listGrid.GetActiveRowValue("uid", false);
        if (!string.IsNullOrEmpty(uidStr))
        {
          uidStrs.Add(uidStr);
        }
      }

      if (uidStrs.Count == 1)
      {
        // A one-entry list holds the uid string of either the selected or the focused row.
        ulong uid = ulong.Parse((string)uidStrs[0]);

        var serial = (string)listGrid.GetRowObject(uid, "serial", false);
        var port = (int)listGrid.GetRowObject(uid, "port", false);
        var fingerprint = (string)listGrid.GetRowObject(uid, "fingerprint", false);

        PassphraseResult decision = MustDecrypt(uid, PassphraseResult.Unknown);
        if (decision != PassphraseResult.Abort)
        {
          FileDownloader.AskPassphraseDelegate passphraseQuestionCb = decision == PassphraseResult.DoDecrypt ? new FileDownloader.AskPassphraseDelegate(AskForPassphrase) : null;

          try
          {
            // start listing and retrieval
            downloader.AsyncGetByUid(uid, string.Format("{0}-{1}", serial, port), fingerprint,
              decision == PassphraseResult.LeaveEncrypted ? "vaw" : "wav", passphraseQuestionCb,
              ShowDecryptErrorMessage, ArchiveByUidCb, new object[] { uid }, cb.InvokeLogin);
          }
          catch (BrokenConnectionException)
          {
            InvokeLogin();
          }
        }
      }
      else if (uidStrs.Count == 0)
      {
        MessageSheet.Show(cb, Localization.SOf("No file selected.\n"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      else if (uidStrs.Count > 1)
      {
        // select destination dir
        using var dirDlg = new PersistentFolderBrowserDialog(cb.Store, "archiveRecording");
        dirDlg.Description = Localization.SOf("Select storage location for archive");
        dirDlg.RootFolder = System.Environment.SpecialFolder.MyComputer;
        dirDlg.SelectedPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        dirDlg.ShowNewFolderButton = true;

        if (dirDlg.ShowDialog() == DialogResult.OK)
        {
          destinationDir = dirDlg.SelectedPath;

          // Resetting the remembered decision makes the first encrypted recording of this run ask
          // again.
          lastPassphraseDecision = PassphraseResult.Unknown;
          using (var frm = new ProgressForm(cb, Localization.SOf("Retrieving selected recordings..."), RetrieveFile, null, AbortRetrieveFile, this, uidStrs, 1))
          {
            frm.ShowDialog(cb);
          }
        }
      }
    }

    /// <summary>
    /// Mails exactly one recording; an empty or multiple selection only shows a message. Encrypted
    /// recordings are decrypted without asking, because MustDecrypt runs with its default.
    /// </summary>
    private void buttonMail_Click(object sender, EventArgs e)
    {
      // get list of selected files UIDs List
      ArrayList uidStrs = listGrid.GetSelectedRowsValue("uid");
      if (uidStrs.Count == 0)
      {
        // no file selected, try active (aka focused) row
        string uidStr = listGrid.GetActiveRowValue("uid", false);
        if (!string.IsNullOrEmpty(uidStr))
        {
          uidStrs.Add(uidStr);
        }
      }

      if (uidStrs.Count == 1)
      {
        var uid = 0UL;
        // With exactly one entry, the loop just parses that uid.
        foreach (string uidStr in uidStrs)
        {
          uid = ulong.Parse(uidStr);
        }

        PassphraseResult decision = MustDecrypt(uid);
        if (decision != PassphraseResult.Abort)
        {
          var serial = (string)listGrid.GetRowObject(uid, "serial", false);
          var port = (int)listGrid.GetRowObject(uid, "port", false);
          var fingerprint = (string)listGrid.GetRowObject(uid, "fingerprint", false);

          try
          {
            // start listing and retrieving
            downloader.AsyncGetByUid(uid, string.Format("{0}-{1}", serial, port), fingerprint,
              decision == PassphraseResult.LeaveEncrypted ? "vaw" : "wav",
              decision == PassphraseResult.DoDecrypt ? new FileDownloader.AskPassphraseDelegate(AskForPassphrase) : null,
              ShowDecryptErrorMessage, MailCb, new object[] { this, uid }, cb.InvokeLogin);
          }
          catch (BrokenConnectionException)
          {
            InvokeLogin();
          }
        }
      }
      else if (uidStrs.Count == 0)
      {
        MessageSheet.Show(cb, Localization.SOf("No recording selected."), MessageBoxButtons.OK);
        return;
      }
      else if (uidStrs.Count > 1)
      {
        MessageSheet.Show(cb, Localization.SOf("More than one recording selected."), MessageBoxButtons.OK);
        return;
      }
    }

    private void buttonStatistics_Click(object sender, EventArgs e)
    {
      OpenNewStatisticsForm();
    }

    /// <summary>
    /// Toggles the grid's auto-refresh state together with the button's image and texts.
    /// </summary>
    private void buttonAuto_Click(object sender, EventArgs e)
    {
      SetAutoRefresh(!listGrid.AutoRefresh);
    }

    /// <summary>
    /// Prepares a new filter with a generated name and a new color for the dialog; e.Object is set
    /// only when the dialog is confirmed.
    /// </summary>
    private void coloredHistoryButtonFilter_AddingNewItem(object sender, ColoredHistoryItemEventArgs e)
    {
      using (var dlg = new DisplayFilterForm(session.ColumnDefinitions, session.ExtensionFields, false, false))
      {
        Filter filter = new Filter();
        filter.Name = coloredHistoryButtonFilter.Items.CreateNewDisplayText(Localization.SOf("filter name template", "Filter"));
        filter.Color = coloredHistoryButtonFilter.Items.CreateNewColor();
        dlg.Filter = filter;
        if (dlg.ShowDialog(cb) == DialogResult.OK)
        {
          e.Object = dlg.Filter;
        }
      }
    }

    /// <summary>
    /// Same dialog for an existing filter; cancelling leaves e.Object as it was.
    /// </summary>
    private void coloredHistoryButtonFilter_EditingItem(object sender, ColoredHistoryItemEventArgs e)
    {
      using (var dlg = new DisplayFilterForm(session.ColumnDefinitions, session.ExtensionFields, false, false))
      {
        Filter filter = (Filter)e.Object;
        dlg.Filter = filter;
        if (dlg.ShowDialog(cb) == DialogResult.OK)
        {
          e.Object = dlg.Filter;
        }
      }
    }

    /// <summary>
    /// The filter commands that need a current filter are enabled only while one exists.
    /// </summary>
    private void coloredHistoryButtonFilter_DefaultObjectChanged(object sender, ColoredHistoryItemEventArgs e)
    {
      menuEditFilterDisable.Enabled = menuEditFilterEnable.Enabled = menuEditFilterModify.Enabled = menuEditFilterRemove.Enabled = menuEditFilterSave.Enabled = e.Object != null;
    }

    /// <summary>
    /// Follows the button's active state so that exactly one of Enable and Disable is visible.
    /// </summary>
    private void coloredHistoryButtonFilter_DefaultObjectActiveChanged(object sender, ColoredHistoryItemEventArgs e)
    {
      menuEditFilterDisable.Visible = e.Active;
      menuEditFilterEnable.Visible = !e.Active;
    }

    /// <summary>
    /// Runs when the filter in effect changes; the absence of a filter is applied as an empty
    /// Filter.
    /// </summary>
    private void coloredHistoryButtonFilter_EffectiveObjectChanged(object sender, ColoredHistoryItemEventArgs e)
    {
      var filter = e.Object as Filter;
      ApplyFilter(filter ?? new Filter());
    }

    /// <summary>
    /// Passes the slider value to the player; player errors are shown.
    /// </summary>
    private void volumeSlider_VolumeChanged(object sender, EventArgs e)
    {
      try
      {
        audioPlayer.Volume = volumeSlider.Volume;
      }
      catch (AudioPlayerException x)
      {
        MessageSheet.Show(cb, string.Format("{0}", x.Message));
      }
    }

    private void audioPositionSlider_PositionChanged(object sender, EventArgs e)
    {
      try
      {
        audioPlayer.CurrentTime = audioPositionSlider.CurrentTime;
      }
      catch (AudioPlayerException x)
      {
        MessageSheet.Show(cb, string.Format("{0}", x.Message));
      }
    }

    private void panSlider_PanChanged(object sender, EventArgs e)
    {
      try
      {
        audioPlayer.Pan = panSlider.Pan;
      }
      catch (AudioPlayerException x)
      {
        MessageSheet.Show(cb, string.Format("{0}", x.Message));
      }
    }

    private void menuFileOpen_Click(object sender, EventArgs e)
    {
      buttonOpen_Click(sender, e);
    }

    private void menuFileDelete_Click(object sender, EventArgs e)
    {
      buttonDelete_Click(sender, e);
    }

    private void menuFileArchive_Click(object sender, EventArgs e)
    {
      buttonArchive_Click(sender, e);
    }

    /// <summary>
    /// Asks for a target file, then retries creating it until it opens or the user cancels; an
    /// IOException is reported as the file being in use. The open stream is handed to CsvExportForm
    /// and closed afterwards.
    /// </summary>
    private void menuFileExportCSV_Click(object sender, EventArgs e)
    {
      using (var csvDlg = new PersistentSaveFileDialog(cb.Store, "csvExport"))
      {
        csvDlg.AddExtension = true;
        csvDlg.CheckPathExists = true;
        csvDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        csvDlg.DefaultExt = "csv";
        csvDlg.Filter = Localization.SOf("CSV Files (*.csv)|*.csv");
        csvDlg.Title = Localization.SOf("Export CDR Data as CSV");

        var dlgResult = csvDlg.ShowDialog();
        if (dlgResult == DialogResult.OK)
        {
          // Stays null if the user cancels after a failure, and then nothing is exported.
          FileStream fileStream = null;
          do
          {
            dlgResult = DialogResult.None;
            try
            {
              fileStream = new System.IO.FileStream(csvDlg.FileName, System.IO.FileMode.Create);
            }
            catch (System.IO.IOException)
            {
              dlgResult = MessageSheet.Show(cb, Localization.SOf("File can not be deleted because it is used by an application.\n"), MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
            }
            catch
            {
              dlgResult = MessageSheet.Show(cb, Localization.SOf("File not found.\n"), MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
            }
          } while (dlgResult == DialogResult.Retry);

          if (fileStream != null)
          {
            using (var csvExportForm = new CsvExportForm(fileStream, listGrid, session.ColumnDefinitions))
            {
              csvExportForm.ShowDialog(cb);
            }
            fileStream.Close();
          }
        }
      }
    }

    private void menuEditEdit_Click(object sender, EventArgs e)
    {
      ShowRecordEditingControl(true);
    }

    /// <summary>
    /// Manual refresh; a failed counter update leads to InvokeLogin.
    /// </summary>
    private void menuEditRefresh_Click(object sender, EventArgs e)
    {
      if (listGrid != null)
      {
        listGrid.ManualRefresh();
        if (!UpdateStatusBarCounters())
        {
          InvokeLogin();
        }
      }
    }

    private void menuEditFilterEnable_Click(object sender, EventArgs e)
    {
      coloredHistoryButtonFilter.DefaultObjectActive = true;
    }

    private void menuEditFilterDisable_Click(object sender, EventArgs e)
    {
      coloredHistoryButtonFilter.DefaultObjectActive = false;
    }

    /// <summary>
    /// The confirmed filter's name is made unique among the existing items, then the filter becomes
    /// current and active.
    /// </summary>
    private void menuEditFilterAdd_Click(object sender, EventArgs e)
    {
      using (var dlg = new DisplayFilterForm(session.ColumnDefinitions, session.ExtensionFields, false, false))
      {
        Filter filter = new Filter();
        filter.Name = coloredHistoryButtonFilter.Items.CreateNewDisplayText(Localization.SOf("filter name template", "Filter"));
        filter.Color = coloredHistoryButtonFilter.Items.CreateNewColor();
        dlg.Filter = filter;
        if (dlg.ShowDialog(cb) == DialogResult.OK)
        {
          filter = dlg.Filter;
          filter.Name = coloredHistoryButtonFilter.Items.MakeDisplayTextUnique(filter.Name);
          coloredHistoryButtonFilter.DefaultObject = filter;
          coloredHistoryButtonFilter.DefaultObjectActive = true;
        }
      }
    }

    /// <summary>
    /// The old instance is removed from the session history before the edited one is set, so the
    /// history does not keep both versions.
    /// </summary>
    private void menuEditFilterModify_Click(object sender, EventArgs e)
    {
      if (coloredHistoryButtonFilter.DefaultObject is Filter filter)
      {
        using (var dlg = new DisplayFilterForm(session.ColumnDefinitions, session.ExtensionFields, false, false))
        {
          dlg.Filter = filter;
          if (dlg.ShowDialog(cb) == DialogResult.OK)
          {
            session.FilterHistoryItems.Remove(filter);

            filter = dlg.Filter;
            filter.Name = coloredHistoryButtonFilter.Items.MakeDisplayTextUnique(filter.Name);
            coloredHistoryButtonFilter.DefaultObject = filter;
            coloredHistoryButtonFilter.DefaultObjectActive = true;
          }
        }
      }
    }

    /// <summary>
    /// Removes the current filter from the history and deactivates filtering.
    /// </summary>
    private void menuEditFilterRemove_Click(object sender, EventArgs e)
    {
      if (coloredHistoryButtonFilter.DefaultObject is Filter filter)
      {
        session.FilterHistoryItems.Remove(filter);
        coloredHistoryButtonFilter.DefaultObject = null;
        coloredHistoryButtonFilter.DefaultObjectActive = false;
      }
    }

    /// <summary>
    /// Reads a filter from XML with XmlSerializer, makes its name unique and activates it. Any
    /// error, including unreadable XML, only shows a message.
    /// </summary>
    private void menuEditFilterLoad_Click(object sender, EventArgs e)
    {
      using (var openDialog = new PersistentOpenFileDialog(cb.Store, "displayFilter"))
      {
        openDialog.AddExtension = true;
        openDialog.CheckPathExists = true;
        openDialog.DefaultExt = "flt";
        openDialog.Multiselect = false;
        openDialog.Filter = Localization.SOf("Filter Files (*.flt)|*.flt");
        openDialog.Title = Localization.SOf("Import Filter");
        openDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        if (openDialog.ShowDialog() == DialogResult.OK)
        {
          try
          {
            using (var sourceStream = new System.IO.FileStream(openDialog.FileName, System.IO.FileMode.Open))
            {
              var serializer = new XmlSerializer(typeof(Filter));
              var newFilter = (Filter)serializer.Deserialize(sourceStream);
              newFilter.Name = coloredHistoryButtonFilter.Items.MakeDisplayTextUnique(newFilter.Name);
              coloredHistoryButtonFilter.DefaultObject = newFilter;
              coloredHistoryButtonFilter.DefaultObjectActive = true;
            }
          }
          catch
          {
            MessageSheet.Show(cb, Localization.SOf("Could not load the filter."), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
      }
    }

    /// <summary>
    /// Empties the whole filter history and deactivates filtering.
    /// </summary>
    private void menuEditFilterClear_Click(object sender, EventArgs e)
    {
      session.FilterHistoryItems.Clear();
      coloredHistoryButtonFilter.DefaultObject = null;
      coloredHistoryButtonFilter.DefaultObjectActive = false;
    }

    /// <summary>
    /// Writes the current filter as XML and proposes its name, with invalid file-name characters
    /// replaced by GetSafeFilename, as the file name.
    /// </summary>
    private void menuEditFilterSave_Click(object sender, EventArgs e)
    {
      if (coloredHistoryButtonFilter.DefaultObject is Filter filter)
      {
        using (var saveDialog = new PersistentSaveFileDialog(cb.Store, "displayFilter"))
        {
          saveDialog.AddExtension = true;
          saveDialog.CheckPathExists = true;
          saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
          saveDialog.DefaultExt = "flt";
          saveDialog.FileName = GetSafeFilename(filter.Name);
          saveDialog.Filter = Localization.SOf("Filter Files (*.flt)|*.flt");
          saveDialog.Title = Localization.SOf("Export Filter");

          if (saveDialog.ShowDialog() == DialogResult.OK)
          {
            try
            {
              using (var destinationStream = new System.IO.FileStream(saveDialog.FileName, System.IO.FileMode.Create))
              {
                var serializer = new XmlSerializer(filter.GetType());
                serializer.Serialize(destinationStream, filter);
              }
            }
            catch
            {
              MessageSheet.Show(cb, Localization.SOf("Could not save the filter."), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
        }
      }
    }

    /// <summary>
    /// Suspends the grid while the dialog is open and resumes it in finally, also when InvokeLogin
    /// follows a failed InitView. Confirmed columns become the shown set in dialog order, and
    /// custom captions are set or cleared per column. The definitions are then saved and the view
    /// rebuilt.
    /// </summary>
    private void menuSettingsConfigureColumns_Click(object sender, EventArgs e)
    {
      if (listGrid != null)
      {
        listGrid.Suspend();
        try
        {
          var currentColumns = new List<SelectColumnsForm.Column>();
          foreach (var col in session.ColumnDefinitions.ShowColumns)
          {
            currentColumns.Add(new SelectColumnsForm.Column(col, session.ColumnDefinitions.ColText(col), session.ColumnDefinitions.ColCustomText(col)));
          }
          using (var columnDialog = new SelectColumnsForm(session.ColumnDefinitions, currentColumns.ToArray(), true))
          {
            var success = columnDialog.ShowDialog(cb) == DialogResult.OK;

            if (success)
            {
              var shownColumns = new List<ColumnDefinition.ColumnNames>();
              foreach (var col in columnDialog.Columns)
              {
                shownColumns.Add(col.Id);

                if (!string.IsNullOrEmpty(col.CustomText))
                {
                  session.ColumnDefinitions.SetCustomText(col.Id, col.CustomText);
                }
                else
                {
                  session.ColumnDefinitions.ClearCustomText(col.Id);
                }
              }
              session.ColumnDefinitions.ShowColumns = shownColumns.ToArray();
              cb.SaveColumnDefinitions();

              if (!InitView())
              {
                InvokeLogin();
              }
            }
          }
        }
        finally
        {
          listGrid?.Resume();
        }
      }
    }

    /// <summary>
    /// Prefills the dialog from the stored settings and saves the chosen type and executable. The
    /// player is rebuilt so the change applies at once.
    /// </summary>
    private void menuSettingsAudioPlayer_Click(object sender, EventArgs e)
    {
      using (var dlg = new AudioPlayerConfigForm(cb.Store))
      {
        var settings = cb.Store.AudioPlayerSettings;
        dlg.ExternalPlayer = settings.ExternalAudioPlayerExecutable;
        switch (settings.AudioPlayerType)
        {
          default:
            dlg.PlayerType = AudioPlayerConfigForm.PlayerTypes.External;
            break;

          case AudioPlayerSettingsModel.AudioPlayerTypeEnum.Internal:
            dlg.PlayerType = AudioPlayerConfigForm.PlayerTypes.Internal;
            break;

          case AudioPlayerSettingsModel.AudioPlayerTypeEnum.System:
            dlg.PlayerType = AudioPlayerConfigForm.PlayerTypes.System;
            break;
        }
        if (dlg.ShowDialog(cb) == DialogResult.OK)
        {
          settings = new AudioPlayerSettingsModel()
          {
            ExternalAudioPlayerExecutable = dlg.ExternalPlayer,
            AudioPlayerType = dlg.PlayerType == AudioPlayerConfigForm.PlayerTypes.Internal ? AudioPlayerSettingsModel.AudioPlayerTypeEnum.Internal :
              dlg.PlayerType == AudioPlayerConfigForm.PlayerTypes.System ? AudioPlayerSettingsModel.AudioPlayerTypeEnum.System : AudioPlayerSettingsModel.AudioPlayerTypeEnum.External
          };
          cb.Store.AudioPlayerSettings = settings;

          if (!PlayerInit())
          {
            InvokeLogin();
          }
        }
      }
    }

    /// <summary>
    /// Stores only the extension that was entered; a missing setting prefills nothing.
    /// </summary>
    private void menuSettingsWorkplace_Click(object sender, EventArgs e)
    {
      using (var dlgTmp = new WorkplaceConfigForm())
      {
        var settings = cb.Store.WorkPlaceSettings;
        dlgTmp.Extension = settings?.Extension;

        if (dlgTmp.ShowDialog(cb) == DialogResult.OK)
        {
          settings = new WorkPlaceSettingsModel(dlgTmp.Extension);
          cb.Store.WorkPlaceSettings = settings;
        }
      }
    }

    private void menuItemNotificationFlag_Click(object sender, EventArgs e)
    {
      cb.menuNotificationFlag_Click(sender, e);
    }

    // context menu in datagrid
    private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The menu is cancelled when there is no grid or no row. "Play Fax as audio" is shown only
      // for callType "f".
      if (listGrid != null)
      {
        if (listGrid.GetListRowCount() > 0)
        {
          var type = listGrid.GetActiveRowValue("callType", true);
          toolStripMenuItemPlayFaxAsAudio.Visible = type == "f";
        }
        else
        {
          e.Cancel = true;
        }
      }
      else
      {
        e.Cancel = true;
      }
    }

    private void toolStripMenuItemOpen_Click(object sender, EventArgs e)
    {
      buttonOpen_Click(sender, e);
    }

    private void toolStripMenuItemEdit_Click(object sender, EventArgs e)
    {
      menuEditEdit_Click(sender, e);
    }

    private void toolStripMenuItemArchive_Click(object sender, EventArgs e)
    {
      buttonArchive_Click(sender, e);
    }

    private void toolStripMenuItemDelete_Click(object sender, EventArgs e)
    {
      buttonDelete_Click(sender, e);
    }

    private void toolStripMenuItemConvertFaxToPDF_Click(object sender, EventArgs e)
    {
      if (!ExecuteActiveRecording(true, false, true))
      {
        InvokeLogin();
      }
    }

    private void toolStripMenuItemPlayFaxAsAudio_Click(object sender, EventArgs e)
    {
      if (!ExecuteActiveRecording(false, true, true))
      {
        InvokeLogin();
      }
    }

    /// <summary>
    /// Builds a filter with two expressions, one per direction between the active row's parties.
    /// Example: calling 100 and called 200 give 100 to 200 and 200 to 100, and the filter is named
    /// "100 &lt;-&gt; 200". An origination of "&lt;--" makes the first expression inbound. A copy
    /// is set in the filter button and activated.
    /// </summary>
    private void toolStripMenuItemShowConversationHistory_Click(object sender, EventArgs e)
    {
      var callingParty = listGrid.GetActiveRowValue("callingParty", true);
      var calledParty = listGrid.GetActiveRowValue("calledParty", false);
      var origination = listGrid.GetActiveRowValue("origination", false);

      var firstExpression = new Filter.Expression();
      var secondExpression = new Filter.Expression();
      if (origination == "<--")
      {
        firstExpression.Name = Localization.SOf("Inbound calls");
        firstExpression.CallDir = CallOrigination.Direction.In;

        secondExpression.Name = Localization.SOf("Outbound calls");
        secondExpression.CallDir = CallOrigination.Direction.Out;
      }
      else
      {
        firstExpression.Name = Localization.SOf("Outbound calls");
        firstExpression.CallDir = CallOrigination.Direction.Out;

        secondExpression.Name = Localization.SOf("Inbound calls");
        secondExpression.CallDir = CallOrigination.Direction.In;
      }

      firstExpression.CallsFromIncl = callingParty;
      firstExpression.CallsToIncl = calledParty;

      secondExpression.CallsFromIncl = calledParty;
      secondExpression.CallsToIncl = callingParty;

      var filter = new Filter { Name = (string.IsNullOrEmpty(callingParty) ? Localization.SOf("anonymous") : callingParty) + " <-> " + (string.IsNullOrEmpty(calledParty) ? Localization.SOf("anonymous") : calledParty) };
      filter.expressions.Add(firstExpression);
      filter.expressions.Add(secondExpression);

      coloredHistoryButtonFilter.DefaultObject = new Filter(filter);
      coloredHistoryButtonFilter.DefaultObjectActive = true;
    }
    #endregion

    #region KeyDown
    /// <summary>
    /// Handles only unmodified keys: Return plays the active row without error dialogs and Delete
    /// deletes; other keys pass on. A false result from either leads to InvokeLogin.
    /// </summary>
    private void RecordingsControl_KeyDown(object sender, KeyEventArgs e)
    {
      var success = true;

      if (e.Alt || e.Control || e.Shift)
      {
        e.Handled = false;
        return;
      }

      switch (e.KeyCode)
      {
        case Keys.Return: // play recording
          success = ExecuteActiveRecording(false, false, false);
          e.Handled = true;
          break;

        case Keys.Delete: // delete recording
          success = DeleteSelectedRecordings();
          e.Handled = true;
          break;

        default:
          e.Handled = false;
          break;
      }

      if (!success)
      {
        InvokeLogin();
      }
    }
    #endregion

    #region AudioPlayerEvents
    /// <summary>
    /// Player events may arrive on another thread, so the handler re-runs itself on the UI thread;
    /// exceptions during this are swallowed.
    /// </summary>
    private void audioPlayer_VolumeMeterEvent(float left, float right)
    {
      try
      {
        if (InvokeRequired)
        {
          Invoke(new MethodInvoker(() =>
            {
              audioPlayer_VolumeMeterEvent(left, right);
            }));
        }
        else
        {
          panSlider.LeftAmplitude = left;
          panSlider.RightAmplitude = right;
        }
      }
      catch
      {
        // ignore multithreading errors
      }
    }

    /// <summary>
    /// Maps player state onto the play button. Playing shows pause and enables seeking when the
    /// player supports it. Stopped and Paused show play, and Stopped also disables the slider.
    /// Together with buttonOpen_Click, the button thus toggles between pause and resume.
    /// </summary>
    private void audioPlayer_StateEvent(AudioPlayerState state)
    {
      try
      {
        if (InvokeRequired)
        {
          Invoke(new MethodInvoker(() =>
            {
              audioPlayer_StateEvent(state);
            }));
        }
        else
        {
          switch (state)
          {
            case AudioPlayerState.Stopped:
              SetButtonOpen(PlayStopAction.play);
              audioPositionSlider.Enabled = false;
              break;

            case AudioPlayerState.Playing:
              SetButtonOpen(PlayStopAction.pause);
              if (audioPlayer.CanSeek)
              {
                audioPositionSlider.Enabled = true;
                audioPositionSlider.TotalTime = audioPlayer.TotalTime;
              }
              break;

            case AudioPlayerState.Paused:
              SetButtonOpen(PlayStopAction.play);
              break;
          }
        }
      }
      catch
      {
        // ignore multithreading errors
      }
    }
    #endregion

    #region Dispose
    /// <summary>
    /// Disposes the designer components; the grid is disposed in Deinit.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Designer container that owns the image lists and the context menu.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;
    private DNDDataGridView dataGridView;
    private RecordEditingControl recordEditingControl;
    private ThemedMenuStrip menuStrip;
    private ThemedToolStripMenuItem menuItemFile;
    private ThemedToolStripMenuItem menuFileOpen;
    private ThemedToolStripMenuItem menuFileDelete;
    private ThemedToolStripMenuItem menuFileArchive;
    private ThemedToolStripMenuItem menuFileExportCSV;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorFile1;
    private ThemedToolStripMenuItem menuFileExit;
    private ThemedToolStripMenuItem menuFileLogout;
    private ThemedToolStripMenuItem menuItemEdit;
    private ThemedToolStripMenuItem menuEditEdit;
    private ThemedToolStripMenuItem menuEditRefresh;
    private ThemedToolStripMenuItem menuEditFilter;
    private ThemedToolStripMenuItem menuEditPhoneBook;
    private ThemedToolStripMenuItem menuItemSettings;
    private ThemedToolStripMenuItem menuSettingsDevice;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSettings;
    private ThemedToolStripMenuItem menuSettingsLanguage;
    private ThemedToolStripMenuItem menuSettingsRestrictedUI;
    private ThemedToolStripMenuItem menuSettingsUnrestrictUI;
    private ThemedToolStripMenuItem menuSettingsDefinePassword;
    private ThemedToolStripMenuItem menuSettingsConfigureColumns;
    private ThemedToolStripMenuItem menuSettingsAudioPlayer;
    private ThemedToolStripMenuItem menuSettingsWorkplace;
    private ThemedToolStripMenuItem menuItemHelp;
    private ThemedToolStripMenuItem menuHelpContent;
    private ThemedToolStripMenuItem menuHelpAbout;
    private ThemedToolStripMenuItem menuHelpWebsite;
    private ThemedStatusStrip statusStrip;
    private ThemedToolStripStatusLabel toolStripStatusLabelTotalFiltered;
    private ThemedToolStripStatusLabel toolStripStatusValueTotalFiltered;
    private ThemedToolStripStatusLabel toolStripStatusLabelView;
    private ThemedToolStripStatusLabel toolStripStatusValueView;
    private ThemedToolStripStatusLabel toolStripStatusLabelSelected;
    private ThemedToolStripStatusLabel toolStripStatusValueSelected;
    private ThemedToolStripStatusLabel toolStripStatusLabelDummyProgress;
    private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
    private ThemedToolStrip toolStripButtons;
    private ThemedToolStripButton buttonOpen;
    private ThemedToolStripButton buttonArchive;
    private ThemedToolStripButton buttonDelete;
    private ThemedToolStripButton buttonAuto;
    private ThemedToolStripButton buttonMail;
    private ThemedContextMenuStrip contextMenuStrip;
    private ThemedToolStripMenuItem toolStripMenuItemOpen;
    private ThemedToolStripMenuItem toolStripMenuItemEdit;
    private ThemedToolStripMenuItem toolStripMenuItemArchive;
    private ThemedToolStripMenuItem toolStripMenuItemDelete;
    private ThemedToolStripMenuItem toolStripMenuItemConvertFaxToPdf;
    private ThemedToolStripMenuItem toolStripMenuItemShowConversationHistory;
    private System.Windows.Forms.ImageList imageListRefreshMode;
    private ThemedToolStripColoredHistoryButton coloredHistoryButtonFilter;
    private ThemedToolStripMenuItem menuEditFilterEnable;
    private ThemedToolStripMenuItem menuEditFilterDisable;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private ThemedToolStripMenuItem menuEditFilterAdd;
    private ThemedToolStripMenuItem menuEditFilterModify;
    private ThemedToolStripMenuItem menuEditFilterRemove;
    private ThemedToolStripMenuItem menuEditFilterLoad;
    private ThemedToolStripMenuItem menuEditFilterSave;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ImageList imageListPlayStop;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private ToolStripPanSliderControl panSlider;
    private ToolStripVolumeSliderControl volumeSlider;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private ToolStripAudioPositionSliderControl audioPositionSlider;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorFile2;
    private ThemedToolStripMenuItem menuFileLiveMonitor;
    private ThemedToolStripMenuItem toolStripMenuItemPlayFaxAsAudio;
    private ThemedToolStripStatusLabel toolStripStatusLabelFingerprint;
    private ThemedToolStripMenuItem menuEditFilterClear;
    private System.Windows.Forms.ToolStripMenuItem menuItemNotificationFlag;
    private ThemedToolStripComboBox menuDatabases;
    private ThemedToolStripButton buttonStatistics;
    private ThemedPictureBox pictureBoxLine;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNoDataAvailable;
    private System.Windows.Forms.Label labelNoDataAvailable;
    private ThemedPictureBox pictureBoxNodataAvailable;

    /// <summary>
    /// tableLayoutPanelContent has four rows: grid in row 0, no-data panel in row 1, separator line
    /// in row 2 and record editor in row 3. HideDataGridIfEmpty resizes rows 0 and 1. The grid is
    /// read-only, uses virtual mode and selects full rows.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      contextMenuStrip = new ThemedContextMenuStrip(components);
      toolStripMenuItemOpen = new ThemedToolStripMenuItem();
      toolStripMenuItemEdit = new ThemedToolStripMenuItem();
      toolStripMenuItemArchive = new ThemedToolStripMenuItem();
      toolStripMenuItemDelete = new ThemedToolStripMenuItem();
      toolStripMenuItemConvertFaxToPdf = new ThemedToolStripMenuItem();
      toolStripMenuItemPlayFaxAsAudio = new ThemedToolStripMenuItem();
      toolStripMenuItemShowConversationHistory = new ThemedToolStripMenuItem();
      imageListRefreshMode = new System.Windows.Forms.ImageList(components);
      imageListPlayStop = new System.Windows.Forms.ImageList(components);
      tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
      pictureBoxLine = new ThemedPictureBox();
      dataGridView = new DNDDataGridView();
      recordEditingControl = new RecordEditingControl();
      tableLayoutPanelNoDataAvailable = new System.Windows.Forms.TableLayoutPanel();
      labelNoDataAvailable = new System.Windows.Forms.Label();
      pictureBoxNodataAvailable = new ThemedPictureBox();
      toolStripButtons = new ThemedToolStrip();
      buttonOpen = new ThemedToolStripButton();
      coloredHistoryButtonFilter = new ThemedToolStripColoredHistoryButton();
      buttonArchive = new ThemedToolStripButton();
      buttonDelete = new ThemedToolStripButton();
      buttonAuto = new ThemedToolStripButton();
      buttonMail = new ThemedToolStripButton();
      audioPositionSlider = new ToolStripAudioPositionSliderControl();
      toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      panSlider = new ToolStripPanSliderControl();
      volumeSlider = new ToolStripVolumeSliderControl();
      toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      buttonStatistics = new ThemedToolStripButton();
      statusStrip = new ThemedStatusStrip();
      toolStripStatusLabelTotalFiltered = new ThemedToolStripStatusLabel();
      toolStripStatusValueTotalFiltered = new ThemedToolStripStatusLabel();
      toolStripStatusLabelView = new ThemedToolStripStatusLabel();
      toolStripStatusValueView = new ThemedToolStripStatusLabel();
      toolStripStatusLabelSelected = new ThemedToolStripStatusLabel();
      toolStripStatusValueSelected = new ThemedToolStripStatusLabel();
      toolStripStatusLabelFingerprint = new ThemedToolStripStatusLabel();
      toolStripStatusLabelDummyProgress = new ThemedToolStripStatusLabel();
      toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
      menuStrip = new ThemedMenuStrip();
      menuItemFile = new ThemedToolStripMenuItem();
      menuFileOpen = new ThemedToolStripMenuItem();
      menuFileDelete = new ThemedToolStripMenuItem();
      menuFileArchive = new ThemedToolStripMenuItem();
      menuFileExportCSV = new ThemedToolStripMenuItem();
      toolStripSeparatorFile1 = new System.Windows.Forms.ToolStripSeparator();
      menuFileLiveMonitor = new ThemedToolStripMenuItem();
      toolStripSeparatorFile2 = new System.Windows.Forms.ToolStripSeparator();
      menuFileExit = new ThemedToolStripMenuItem();
      menuFileLogout = new ThemedToolStripMenuItem();
      menuItemEdit = new ThemedToolStripMenuItem();
      menuEditEdit = new ThemedToolStripMenuItem();
      menuEditRefresh = new ThemedToolStripMenuItem();
      menuEditFilter = new ThemedToolStripMenuItem();
      menuEditFilterEnable = new ThemedToolStripMenuItem();
      menuEditFilterDisable = new ThemedToolStripMenuItem();
      toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      menuEditFilterAdd = new ThemedToolStripMenuItem();
      menuEditFilterModify = new ThemedToolStripMenuItem();
      menuEditFilterRemove = new ThemedToolStripMenuItem();
      toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      menuEditFilterLoad = new ThemedToolStripMenuItem();
      menuEditFilterSave = new ThemedToolStripMenuItem();
      menuEditFilterClear = new ThemedToolStripMenuItem();
      menuEditPhoneBook = new ThemedToolStripMenuItem();
      menuItemSettings = new ThemedToolStripMenuItem();
      menuSettingsDevice = new ThemedToolStripMenuItem();
      toolStripSeparatorSettings = new System.Windows.Forms.ToolStripSeparator();
      menuSettingsLanguage = new ThemedToolStripMenuItem();
      menuSettingsRestrictedUI = new ThemedToolStripMenuItem();
      menuSettingsUnrestrictUI = new ThemedToolStripMenuItem();
      menuSettingsDefinePassword = new ThemedToolStripMenuItem();
      menuSettingsConfigureColumns = new ThemedToolStripMenuItem();
      menuSettingsAudioPlayer = new ThemedToolStripMenuItem();
      menuSettingsWorkplace = new ThemedToolStripMenuItem();
      menuDatabases = new ThemedToolStripComboBox();
      menuItemHelp = new ThemedToolStripMenuItem();
      menuHelpContent = new ThemedToolStripMenuItem();
      menuHelpAbout = new ThemedToolStripMenuItem();
      menuHelpWebsite = new ThemedToolStripMenuItem();
      menuItemNotificationFlag = new System.Windows.Forms.ToolStripMenuItem();
      contextMenuStrip.SuspendLayout();
      tableLayoutPanelContent.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)pictureBoxLine).BeginInit();
      ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
      tableLayoutPanelNoDataAvailable.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)pictureBoxNodataAvailable).BeginInit();
      toolStripButtons.SuspendLayout();
      statusStrip.SuspendLayout();
      menuStrip.SuspendLayout();
      SuspendLayout();
      // 
      // contextMenuStrip
      // 
      contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        toolStripMenuItemOpen,
        toolStripMenuItemEdit,
        toolStripMenuItemArchive,
        toolStripMenuItemDelete,
        toolStripMenuItemConvertFaxToPdf,
        toolStripMenuItemPlayFaxAsAudio,
        toolStripMenuItemShowConversationHistory});
      contextMenuStrip.Name = "contextMenuStrip1";
      contextMenuStrip.Size = new System.Drawing.Size(214, 158);
      contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip_Opening);
      // 
      // toolStripMenuItemOpen
      // 
      toolStripMenuItemOpen.Image = DefaultResources.multimedia_playback_start;
      toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
      toolStripMenuItemOpen.Size = new System.Drawing.Size(213, 22);
      toolStripMenuItemOpen.Text = "Open selected items";
      toolStripMenuItemOpen.Click += new System.EventHandler(toolStripMenuItemOpen_Click);
      // 
      // toolStripMenuItemEdit
      // 
      toolStripMenuItemEdit.Image = DefaultResources.edit;
      toolStripMenuItemEdit.Name = "toolStripMenuItemEdit";
      toolStripMenuItemEdit.Size = new System.Drawing.Size(213, 22);
      toolStripMenuItemEdit.Text = "Edit selected item";
      toolStripMenuItemEdit.Click += new System.EventHandler(toolStripMenuItemEdit_Click);
      // 
      // toolStripMenuItemArchive
      // 
      toolStripMenuItemArchive.Image = DefaultResources.document_save;
      toolStripMenuItemArchive.Name = "toolStripMenuItemArchive";
      toolStripMenuItemArchive.Size = new System.Drawing.Size(213, 22);
      toolStripMenuItemArchive.Text = "Archive selected items";
      toolStripMenuItemArchive.Click += new System.EventHandler(toolStripMenuItemArchive_Click);
      // 
      // toolStripMenuItemDelete
      // 
      toolStripMenuItemDelete.Image = DefaultResources.document_delete;
      toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
      toolStripMenuItemDelete.Size = new System.Drawing.Size(213, 22);
      toolStripMenuItemDelete.Text = "Delete selected items";
      toolStripMenuItemDelete.Click += new System.EventHandler(toolStripMenuItemDelete_Click);
      // 
      // toolStripMenuItemConvertFaxToPdf
      // 
      toolStripMenuItemConvertFaxToPdf.Image = DefaultResources.fax;
      toolStripMenuItemConvertFaxToPdf.Name = "toolStripMenuItemConvertFaxToPdf";
      toolStripMenuItemConvertFaxToPdf.Size = new System.Drawing.Size(213, 22);
      toolStripMenuItemConvertFaxToPdf.Text = "Convert Fax to PDF";
      toolStripMenuItemConvertFaxToPdf.Click += new System.EventHandler(toolStripMenuItemConvertFaxToPDF_Click);
      // 
      // toolStripMenuItemPlayFaxAsAudio
      // 
      toolStripMenuItemPlayFaxAsAudio.Image = DefaultResources.preferences_audio;
      toolStripMenuItemPlayFaxAsAudio.Name = "toolStripMenuItemPlayFaxAsAudio";
      toolStripMenuItemPlayFaxAsAudio.Size = new System.Drawing.Size(213, 22);
      toolStripMenuItemPlayFaxAsAudio.Text = "Play Fax as audio";
      toolStripMenuItemPlayFaxAsAudio.Click += new System.EventHandler(toolStripMenuItemPlayFaxAsAudio_Click);
      // 
      // toolStripMenuItemShowConversationHistory
      // 
      toolStripMenuItemShowConversationHistory.Image = DefaultResources.conversation;
      toolStripMenuItemShowConversationHistory.Name = "toolStripMenuItemShowConversationHistory";
      toolStripMenuItemShowConversationHistory.Size = new System.Drawing.Size(213, 22);
      toolStripMenuItemShowConversationHistory.Text = "Show conversation history";
      toolStripMenuItemShowConversationHistory.Click += new System.EventHandler(toolStripMenuItemShowConversationHistory_Click);
      // 
      // imageListRefreshMode
      // 
      imageListRefreshMode.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      imageListRefreshMode.ImageSize = new System.Drawing.Size(16, 16);
      imageListRefreshMode.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // imageListPlayStop
      // 
      imageListPlayStop.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      imageListPlayStop.ImageSize = new System.Drawing.Size(16, 16);
      imageListPlayStop.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // tableLayoutPanelContent
      // 
      tableLayoutPanelContent.ColumnCount = 1;
      tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelContent.Controls.Add(pictureBoxLine, 0, 2);
      tableLayoutPanelContent.Controls.Add(dataGridView, 0, 0);
      tableLayoutPanelContent.Controls.Add(recordEditingControl, 0, 3);
      tableLayoutPanelContent.Controls.Add(tableLayoutPanelNoDataAvailable, 0, 1);
      tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanelContent.Location = new System.Drawing.Point(0, 75);
      tableLayoutPanelContent.Margin = new System.Windows.Forms.Padding(0);
      tableLayoutPanelContent.Name = "tableLayoutPanelContent";
      tableLayoutPanelContent.RowCount = 4;
      tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanelContent.Size = new System.Drawing.Size(919, 402);
      tableLayoutPanelContent.TabIndex = 3;
      // 
      // pictureBoxLine
      // 
      pictureBoxLine.BackColor = System.Drawing.SystemColors.ControlDark;
      pictureBoxLine.Dock = System.Windows.Forms.DockStyle.Fill;
      pictureBoxLine.Font = new System.Drawing.Font("Segoe UI", 8.25F);
      pictureBoxLine.Image = null;
      pictureBoxLine.Location = new System.Drawing.Point(0, 484);
      pictureBoxLine.Margin = new System.Windows.Forms.Padding(0);
      pictureBoxLine.MaximumSize = new System.Drawing.Size(0, 1);
      pictureBoxLine.Name = "pictureBoxLine";
      pictureBoxLine.Size = new System.Drawing.Size(919, 1);
      pictureBoxLine.TabIndex = 11;
      pictureBoxLine.TabStop = false;
      // 
      // dataGridView
      // 
      dataGridView.AllowMultiRowDrag = false;
      dataGridView.AllowUserToAddRows = false;
      dataGridView.AllowUserToDeleteRows = false;
      dataGridView.AllowUserToResizeRows = false;
      dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
      dataGridView.CausesValidation = false;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(232, 232, 232);
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridView.ContextMenuStrip = contextMenuStrip;
      dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
      dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
      dataGridView.GridColor = System.Drawing.Color.Gainsboro;
      dataGridView.Location = new System.Drawing.Point(0, 0);
      dataGridView.Margin = new System.Windows.Forms.Padding(0);
      dataGridView.Name = "dataGridView";
      dataGridView.ReadOnly = true;
      dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      dataGridView.ShowCellErrors = false;
      dataGridView.ShowCellToolTips = false;
      dataGridView.ShowEditingIcon = false;
      dataGridView.ShowRowErrors = false;
      dataGridView.Size = new System.Drawing.Size(919, 213);
      dataGridView.StandardTab = true;
      dataGridView.TabIndex = 1;
      dataGridView.VirtualMode = true;
      dataGridView.Visible = false;
      // 
      // recordEditingControl
      // 
      recordEditingControl.AutoScroll = true;
      recordEditingControl.AutoSize = true;
      recordEditingControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      recordEditingControl.BackColor = System.Drawing.SystemColors.ControlLight;
      recordEditingControl.CanModifyDictionary = false;
      recordEditingControl.CanModifyRecording = false;
      recordEditingControl.Dock = System.Windows.Forms.DockStyle.Fill;
      recordEditingControl.ForeColor = System.Drawing.SystemColors.InfoText;
      recordEditingControl.Location = new System.Drawing.Point(0, 485);
      recordEditingControl.Margin = new System.Windows.Forms.Padding(0);
      recordEditingControl.Name = "recordEditingControl";
      recordEditingControl.Size = new System.Drawing.Size(919, 182);
      recordEditingControl.TabIndex = 0;
      recordEditingControl.Visible = false;
      // 
      // tableLayoutPanelNoDataAvailable
      // 
      tableLayoutPanelNoDataAvailable.AutoSize = true;
      tableLayoutPanelNoDataAvailable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tableLayoutPanelNoDataAvailable.BackColor = System.Drawing.SystemColors.ControlLightLight;
      tableLayoutPanelNoDataAvailable.ColumnCount = 5;
      tableLayoutPanelNoDataAvailable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      tableLayoutPanelNoDataAvailable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanelNoDataAvailable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanelNoDataAvailable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tableLayoutPanelNoDataAvailable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      tableLayoutPanelNoDataAvailable.Controls.Add(labelNoDataAvailable, 1, 2);
      tableLayoutPanelNoDataAvailable.Controls.Add(pictureBoxNodataAvailable, 2, 1);
      tableLayoutPanelNoDataAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanelNoDataAvailable.Location = new System.Drawing.Point(0, 213);
      tableLayoutPanelNoDataAvailable.Margin = new System.Windows.Forms.Padding(0);
      tableLayoutPanelNoDataAvailable.Name = "tableLayoutPanelNoDataAvailable";
      tableLayoutPanelNoDataAvailable.RowCount = 4;
      tableLayoutPanelNoDataAvailable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      tableLayoutPanelNoDataAvailable.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanelNoDataAvailable.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tableLayoutPanelNoDataAvailable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      tableLayoutPanelNoDataAvailable.Size = new System.Drawing.Size(919, 271);
      tableLayoutPanelNoDataAvailable.TabIndex = 12;
      // 
      // labelNoDataAvailable
      // 
      labelNoDataAvailable.AutoSize = true;
      tableLayoutPanelNoDataAvailable.SetColumnSpan(labelNoDataAvailable, 3);
      labelNoDataAvailable.Font = new System.Drawing.Font("Segoe UI Semibold", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      labelNoDataAvailable.ForeColor = System.Drawing.SystemColors.ControlLight;
      labelNoDataAvailable.Location = new System.Drawing.Point(250, 206);
      labelNoDataAvailable.Name = "labelNoDataAvailable";
      labelNoDataAvailable.Size = new System.Drawing.Size(419, 65);
      labelNoDataAvailable.TabIndex = 0;
      labelNoDataAvailable.Text = "No Data Available";
      // 
      // pictureBoxNodataAvailable
      // 
      pictureBoxNodataAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
      pictureBoxNodataAvailable.Image = DefaultResources.database_empty;
      pictureBoxNodataAvailable.Location = new System.Drawing.Point(359, 3);
      pictureBoxNodataAvailable.Name = "pictureBoxNodataAvailable";
      pictureBoxNodataAvailable.Size = new System.Drawing.Size(200, 200);
      pictureBoxNodataAvailable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      pictureBoxNodataAvailable.TabIndex = 1;
      pictureBoxNodataAvailable.TabStop = false;
      // 
      // toolStripButtons
      // 
      toolStripButtons.AutoWrapText = false;
      toolStripButtons.CanOverflow = false;
      toolStripButtons.EqualButtonSize = true;
      toolStripButtons.Font = new System.Drawing.Font("Segoe UI", 8F);
      toolStripButtons.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      toolStripButtons.ImageScalingSize = new System.Drawing.Size(28, 28);
      toolStripButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        buttonOpen,
        coloredHistoryButtonFilter,
        buttonArchive,
        buttonDelete,
        buttonAuto,
        buttonMail,
        audioPositionSlider,
        toolStripSeparator2,
        panSlider,
        volumeSlider,
        toolStripSeparator1,
        buttonStatistics});
      toolStripButtons.Location = new System.Drawing.Point(0, 27);
      toolStripButtons.Name = "toolStripButtons";
      toolStripButtons.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      toolStripButtons.Size = new System.Drawing.Size(919, 48);
      toolStripButtons.TabIndex = 24;
      toolStripButtons.Text = "toolStrip1";
      // 
      // buttonOpen
      // 
      buttonOpen.Image = DefaultResources.multimedia_playback_start;
      buttonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
      buttonOpen.Name = "buttonOpen";
      buttonOpen.Size = new System.Drawing.Size(40, 45);
      buttonOpen.SizeType = ToolStripItemSizeType.Equalized;
      buttonOpen.Text = "Open";
      buttonOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      buttonOpen.Click += new System.EventHandler(buttonOpen_Click);
      // 
      // coloredHistoryButtonFilter
      // 
      coloredHistoryButtonFilter.AddNewItemEntryText = "Add new item";
      coloredHistoryButtonFilter.ClearItemsText = "Clear";
      coloredHistoryButtonFilter.DefaultObject = null;
      coloredHistoryButtonFilter.DefaultObjectActive = false;
      coloredHistoryButtonFilter.DisableButtonText = "Disable item";
      coloredHistoryButtonFilter.DisableImage = null;
      coloredHistoryButtonFilter.DisableToolTipText = null;
      coloredHistoryButtonFilter.DropDownButtonWidth = 18;
      coloredHistoryButtonFilter.EditCurrentItemText = "Edit";
      coloredHistoryButtonFilter.Image = DefaultResources.edit_find;
      coloredHistoryButtonFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
      coloredHistoryButtonFilter.Name = "coloredHistoryButtonFilter";
      coloredHistoryButtonFilter.NewItemButtonText = "New item";
      coloredHistoryButtonFilter.NewItemTemplateText = "Item";
      coloredHistoryButtonFilter.NewItemToolTipText = null;
      coloredHistoryButtonFilter.NormalButtonText = "Enable item";
      coloredHistoryButtonFilter.NormalImage = DefaultResources.edit_find;
      coloredHistoryButtonFilter.NormalToolTipText = null;
      coloredHistoryButtonFilter.RemoveCurrentItemText = "Remove";
      coloredHistoryButtonFilter.ShowColors = false;
      coloredHistoryButtonFilter.Size = new System.Drawing.Size(78, 45);
      coloredHistoryButtonFilter.SizeType = ToolStripItemSizeType.Equalized;
      coloredHistoryButtonFilter.Text = "New item";
      coloredHistoryButtonFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      coloredHistoryButtonFilter.DefaultObjectChanged += coloredHistoryButtonFilter_DefaultObjectChanged;
      coloredHistoryButtonFilter.DefaultObjectActiveChanged += coloredHistoryButtonFilter_DefaultObjectActiveChanged;
      coloredHistoryButtonFilter.EffectiveObjectChanged += coloredHistoryButtonFilter_EffectiveObjectChanged;
      coloredHistoryButtonFilter.AddingNewItem += coloredHistoryButtonFilter_AddingNewItem;
      coloredHistoryButtonFilter.EditingItem += coloredHistoryButtonFilter_EditingItem;
      // 
      // buttonArchive
      // 
      buttonArchive.Image = DefaultResources.document_save;
      buttonArchive.ImageTransparentColor = System.Drawing.Color.Magenta;
      buttonArchive.Name = "buttonArchive";
      buttonArchive.Size = new System.Drawing.Size(48, 45);
      buttonArchive.SizeType = ToolStripItemSizeType.Equalized;
      buttonArchive.Text = "Archive";
      buttonArchive.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      buttonArchive.Click += new System.EventHandler(buttonArchive_Click);
      // 
      // buttonDelete
      // 
      buttonDelete.Image = DefaultResources.document_delete;
      buttonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
      buttonDelete.Name = "buttonDelete";
      buttonDelete.Size = new System.Drawing.Size(44, 45);
      buttonDelete.SizeType = ToolStripItemSizeType.Equalized;
      buttonDelete.Text = "Delete";
      buttonDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      buttonDelete.Click += new System.EventHandler(buttonDelete_Click);
      // 
      // buttonAuto
      // 
      buttonAuto.Image = null;
      buttonAuto.ImageTransparentColor = System.Drawing.Color.Magenta;
      buttonAuto.Name = "buttonAuto";
      buttonAuto.Size = new System.Drawing.Size(82, 45);
      buttonAuto.SizeType = ToolStripItemSizeType.Equalized;
      buttonAuto.Text = "Refresh mode";
      buttonAuto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      buttonAuto.Click += new System.EventHandler(buttonAuto_Click);
      // 
      // buttonMail
      // 
      buttonMail.Image = DefaultResources.mail_send;
      buttonMail.ImageTransparentColor = System.Drawing.Color.Magenta;
      buttonMail.Name = "buttonMail";
      buttonMail.Size = new System.Drawing.Size(33, 45);
      buttonMail.SizeType = ToolStripItemSizeType.Equalized;
      buttonMail.Text = "Mail";
      buttonMail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      buttonMail.Click += new System.EventHandler(buttonMail_Click);
      // 
      // audioPositionSlider
      // 
      audioPositionSlider.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      audioPositionSlider.BackColor = System.Drawing.Color.Transparent;
      audioPositionSlider.CurrentTime = System.TimeSpan.Parse("00:00:00");
      audioPositionSlider.Name = "audioPositionSlider";
      audioPositionSlider.Size = new System.Drawing.Size(351, 45);
      audioPositionSlider.Text = "Playback Position";
      audioPositionSlider.TotalTime = System.TimeSpan.Parse("00:00:00");
      audioPositionSlider.PositionChanged += new System.EventHandler(audioPositionSlider_PositionChanged);
      // 
      // toolStripSeparator2
      // 
      toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      toolStripSeparator2.ForeColor = System.Drawing.SystemColors.ControlLight;
      toolStripSeparator2.Name = "toolStripSeparator2";
      toolStripSeparator2.Size = new System.Drawing.Size(6, 48);
      // 
      // panSlider
      // 
      panSlider.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      panSlider.BackColor = System.Drawing.Color.Transparent;
      panSlider.Name = "panSlider";
      panSlider.Size = new System.Drawing.Size(80, 45);
      panSlider.Text = "Balance";
      panSlider.PanChanged += new System.EventHandler(panSlider_PanChanged);
      // 
      // volumeSlider
      // 
      volumeSlider.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      volumeSlider.BackColor = System.Drawing.Color.Transparent;
      volumeSlider.Name = "volumeSlider";
      volumeSlider.Size = new System.Drawing.Size(60, 45);
      volumeSlider.Text = "Volume";
      volumeSlider.VolumeChanged += new System.EventHandler(volumeSlider_VolumeChanged);
      // 
      // toolStripSeparator1
      // 
      toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      toolStripSeparator1.ForeColor = System.Drawing.SystemColors.ControlLight;
      toolStripSeparator1.Name = "toolStripSeparator1";
      toolStripSeparator1.Size = new System.Drawing.Size(6, 48);
      // 
      // buttonStatistics
      // 
      buttonStatistics.Image = DefaultResources.statistics;
      buttonStatistics.ImageTransparentColor = System.Drawing.Color.Magenta;
      buttonStatistics.Name = "buttonStatistics";
      buttonStatistics.Size = new System.Drawing.Size(56, 45);
      buttonStatistics.SizeType = ToolStripItemSizeType.Equalized;
      buttonStatistics.Text = "Statistics";
      buttonStatistics.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      buttonStatistics.Click += new System.EventHandler(buttonStatistics_Click);
      // 
      // statusStrip
      // 
      statusStrip.BackgroundImage = DefaultResources.themeStatusStripBackgroundImage;
      statusStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      statusStrip.Font = new System.Drawing.Font("Segoe UI", 8F);
      statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        toolStripStatusLabelTotalFiltered,
        toolStripStatusValueTotalFiltered,
        toolStripStatusLabelView,
        toolStripStatusValueView,
        toolStripStatusLabelSelected,
        toolStripStatusValueSelected,
        toolStripStatusLabelFingerprint,
        toolStripStatusLabelDummyProgress,
        toolStripProgressBar});
      statusStrip.Location = new System.Drawing.Point(0, 477);
      statusStrip.Name = "statusStrip";
      statusStrip.OverwriteTheming = false;
      statusStrip.ShowItemToolTips = true;
      statusStrip.Size = new System.Drawing.Size(919, 22);
      statusStrip.TabIndex = 20;
      statusStrip.Text = "statusStrip";
      // 
      // toolStripStatusLabelTotalFiltered
      // 
      toolStripStatusLabelTotalFiltered.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      toolStripStatusLabelTotalFiltered.Margin = new System.Windows.Forms.Padding(0);
      toolStripStatusLabelTotalFiltered.Name = "toolStripStatusLabelTotalFiltered";
      toolStripStatusLabelTotalFiltered.Size = new System.Drawing.Size(35, 22);
      toolStripStatusLabelTotalFiltered.Text = "Total:";
      toolStripStatusLabelTotalFiltered.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // toolStripStatusValueTotalFiltered
      // 
      toolStripStatusValueTotalFiltered.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      toolStripStatusValueTotalFiltered.Margin = new System.Windows.Forms.Padding(0);
      toolStripStatusValueTotalFiltered.Name = "toolStripStatusValueTotalFiltered";
      toolStripStatusValueTotalFiltered.Size = new System.Drawing.Size(218, 22);
      toolStripStatusValueTotalFiltered.Spring = true;
      toolStripStatusValueTotalFiltered.Text = "0";
      toolStripStatusValueTotalFiltered.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // toolStripStatusLabelView
      // 
      toolStripStatusLabelView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      toolStripStatusLabelView.Margin = new System.Windows.Forms.Padding(0);
      toolStripStatusLabelView.Name = "toolStripStatusLabelView";
      toolStripStatusLabelView.Size = new System.Drawing.Size(35, 22);
      toolStripStatusLabelView.Text = "View:";
      toolStripStatusLabelView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // toolStripStatusValueView
      // 
      toolStripStatusValueView.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
      toolStripStatusValueView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      toolStripStatusValueView.Margin = new System.Windows.Forms.Padding(0);
      toolStripStatusValueView.Name = "toolStripStatusValueView";
      toolStripStatusValueView.Size = new System.Drawing.Size(218, 22);
      toolStripStatusValueView.Spring = true;
      toolStripStatusValueView.Text = "0";
      toolStripStatusValueView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // toolStripStatusLabelSelected
      // 
      toolStripStatusLabelSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      toolStripStatusLabelSelected.Margin = new System.Windows.Forms.Padding(0);
      toolStripStatusLabelSelected.Name = "toolStripStatusLabelSelected";
      toolStripStatusLabelSelected.Size = new System.Drawing.Size(53, 22);
      toolStripStatusLabelSelected.Text = "Selected:";
      toolStripStatusLabelSelected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // toolStripStatusValueSelected
      // 
      toolStripStatusValueSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      toolStripStatusValueSelected.Margin = new System.Windows.Forms.Padding(0);
      toolStripStatusValueSelected.Name = "toolStripStatusValueSelected";
      toolStripStatusValueSelected.Size = new System.Drawing.Size(218, 22);
      toolStripStatusValueSelected.Spring = true;
      toolStripStatusValueSelected.Text = "0";
      toolStripStatusValueSelected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // toolStripStatusLabelFingerprint
      // 
      toolStripStatusLabelFingerprint.AutoSize = false;
      toolStripStatusLabelFingerprint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      toolStripStatusLabelFingerprint.Margin = new System.Windows.Forms.Padding(0);
      toolStripStatusLabelFingerprint.Name = "toolStripStatusLabelFingerprint";
      toolStripStatusLabelFingerprint.Size = new System.Drawing.Size(24, 22);
      // 
      // toolStripStatusLabelDummyProgress
      // 
      toolStripStatusLabelDummyProgress.AutoSize = false;
      toolStripStatusLabelDummyProgress.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      toolStripStatusLabelDummyProgress.Margin = new System.Windows.Forms.Padding(0);
      toolStripStatusLabelDummyProgress.Name = "toolStripStatusLabelDummyProgress";
      toolStripStatusLabelDummyProgress.Size = new System.Drawing.Size(50, 22);
      // 
      // toolStripProgressBar
      // 
      toolStripProgressBar.AutoSize = false;
      toolStripProgressBar.Name = "toolStripProgressBar";
      toolStripProgressBar.Size = new System.Drawing.Size(50, 16);
      toolStripProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
      // 
      // menuStrip
      // 
      menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        menuItemFile,
        menuItemEdit,
        menuItemSettings,
        menuDatabases,
        menuItemHelp,
        menuItemNotificationFlag});
      menuStrip.Location = new System.Drawing.Point(0, 0);
      menuStrip.Name = "menuStrip";
      menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      menuStrip.ShowItemToolTips = true;
      menuStrip.Size = new System.Drawing.Size(919, 27);
      menuStrip.TabIndex = 19;
      menuStrip.Text = "menuStrip1";
      // 
      // menuItemFile
      // 
      menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        menuFileOpen,
        menuFileDelete,
        menuFileArchive,
        menuFileExportCSV,
        toolStripSeparatorFile1,
        menuFileLiveMonitor,
        toolStripSeparatorFile2,
        menuFileExit,
        menuFileLogout});
      menuItemFile.ForeColor = System.Drawing.SystemColors.ControlText;
      menuItemFile.Image = null;
      menuItemFile.Name = "menuItemFile";
      menuItemFile.Size = new System.Drawing.Size(37, 23);
      menuItemFile.Text = "File";
      // 
      // menuFileOpen
      // 
      menuFileOpen.Image = DefaultResources.multimedia_playback_start;
      menuFileOpen.Name = "menuFileOpen";
      menuFileOpen.Size = new System.Drawing.Size(141, 22);
      menuFileOpen.Text = "Open";
      menuFileOpen.Click += new System.EventHandler(menuFileOpen_Click);
      // 
      // menuFileDelete
      // 
      menuFileDelete.Image = DefaultResources.document_delete;
      menuFileDelete.Name = "menuFileDelete";
      menuFileDelete.Size = new System.Drawing.Size(141, 22);
      menuFileDelete.Text = "Delete";
      menuFileDelete.Click += new System.EventHandler(menuFileDelete_Click);
      // 
      // menuFileArchive
      // 
      menuFileArchive.Image = DefaultResources.document_save;
      menuFileArchive.Name = "menuFileArchive";
      menuFileArchive.Size = new System.Drawing.Size(141, 22);
      menuFileArchive.Text = "Archive";
      menuFileArchive.Click += new System.EventHandler(menuFileArchive_Click);
      // 
      // menuFileExportCSV
      // 
      menuFileExportCSV.Image = DefaultResources.document_csv_export;
      menuFileExportCSV.Name = "menuFileExportCSV";
      menuFileExportCSV.Size = new System.Drawing.Size(141, 22);
      menuFileExportCSV.Text = "Export CSV";
      menuFileExportCSV.Click += new System.EventHandler(menuFileExportCSV_Click);
      // 
      // toolStripSeparatorFile1
      // 
      toolStripSeparatorFile1.Name = "toolStripSeparatorFile1";
      toolStripSeparatorFile1.Size = new System.Drawing.Size(138, 6);
      // 
      // menuFileLiveMonitor
      // 
      menuFileLiveMonitor.Image = DefaultResources.app_livemonitor_32x32;
      menuFileLiveMonitor.Name = "menuFileLiveMonitor";
      menuFileLiveMonitor.Size = new System.Drawing.Size(141, 22);
      menuFileLiveMonitor.Text = "Live Monitor";
      // 
      // toolStripSeparatorFile2
      // 
      toolStripSeparatorFile2.Name = "toolStripSeparatorFile2";
      toolStripSeparatorFile2.Size = new System.Drawing.Size(138, 6);
      // 
      // menuFileExit
      // 
      menuFileExit.Image = DefaultResources.application_exit;
      menuFileExit.Name = "menuFileExit";
      menuFileExit.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4;
      menuFileExit.Size = new System.Drawing.Size(141, 22);
      menuFileExit.Text = "Exit";
      // 
      // menuFileLogout
      // 
      menuFileLogout.Image = DefaultResources.application_logout;
      menuFileLogout.Name = "menuFileLogout";
      menuFileLogout.Size = new System.Drawing.Size(141, 22);
      menuFileLogout.Text = "Logout";
      // 
      // menuItemEdit
      // 
      menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        menuEditEdit,
        menuEditRefresh,
        menuEditFilter,
        menuEditPhoneBook});
      menuItemEdit.ForeColor = System.Drawing.SystemColors.ControlText;
      menuItemEdit.Image = null;
      menuItemEdit.Name = "menuItemEdit";
      menuItemEdit.Size = new System.Drawing.Size(39, 23);
      menuItemEdit.Text = "Edit";
      // 
      // menuEditEdit
      // 
      menuEditEdit.Image = DefaultResources.edit;
      menuEditEdit.Name = "menuEditEdit";
      menuEditEdit.ShortcutKeys = System.Windows.Forms.Keys.F2;
      menuEditEdit.Size = new System.Drawing.Size(187, 22);
      menuEditEdit.Text = "Edit Selected Item";
      menuEditEdit.Click += new System.EventHandler(menuEditEdit_Click);
      // 
      // menuEditRefresh
      // 
      menuEditRefresh.Image = DefaultResources.view_refresh;
      menuEditRefresh.Name = "menuEditRefresh";
      menuEditRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
      menuEditRefresh.Size = new System.Drawing.Size(187, 22);
      menuEditRefresh.Text = "Refresh";
      menuEditRefresh.Click += new System.EventHandler(menuEditRefresh_Click);
      // 
      // menuEditFilter
      // 
      menuEditFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        menuEditFilterEnable,
        menuEditFilterDisable,
        toolStripMenuItem1,
        menuEditFilterAdd,
        menuEditFilterModify,
        menuEditFilterRemove,
        toolStripMenuItem2,
        menuEditFilterLoad,
        menuEditFilterSave,
        menuEditFilterClear});
      menuEditFilter.ForeColor = System.Drawing.SystemColors.ControlText;
      menuEditFilter.Image = DefaultResources.edit_find;
      menuEditFilter.Name = "menuEditFilter";
      menuEditFilter.Size = new System.Drawing.Size(187, 22);
      menuEditFilter.Text = "Filter";
      // 
      // menuEditFilterEnable
      // 
      menuEditFilterEnable.Image = null;
      menuEditFilterEnable.Name = "menuEditFilterEnable";
      menuEditFilterEnable.Size = new System.Drawing.Size(184, 22);
      menuEditFilterEnable.Text = "Enable previous filter";
      menuEditFilterEnable.Click += new System.EventHandler(menuEditFilterEnable_Click);
      // 
      // menuEditFilterDisable
      // 
      menuEditFilterDisable.Image = null;
      menuEditFilterDisable.Name = "menuEditFilterDisable";
      menuEditFilterDisable.Size = new System.Drawing.Size(184, 22);
      menuEditFilterDisable.Text = "Disable";
      menuEditFilterDisable.Click += new System.EventHandler(menuEditFilterDisable_Click);
      // 
      // toolStripMenuItem1
      // 
      toolStripMenuItem1.Name = "toolStripMenuItem1";
      toolStripMenuItem1.Size = new System.Drawing.Size(181, 6);
      // 
      // menuEditFilterAdd
      // 
      menuEditFilterAdd.Image = null;
      menuEditFilterAdd.Name = "menuEditFilterAdd";
      menuEditFilterAdd.Size = new System.Drawing.Size(184, 22);
      menuEditFilterAdd.Text = "Add";
      menuEditFilterAdd.Click += new System.EventHandler(menuEditFilterAdd_Click);
      // 
      // menuEditFilterModify
      // 
      menuEditFilterModify.Image = null;
      menuEditFilterModify.Name = "menuEditFilterModify";
      menuEditFilterModify.Size = new System.Drawing.Size(184, 22);
      menuEditFilterModify.Text = "Modify";
      menuEditFilterModify.Click += new System.EventHandler(menuEditFilterModify_Click);
      // 
      // menuEditFilterRemove
      // 
      menuEditFilterRemove.Image = null;
      menuEditFilterRemove.Name = "menuEditFilterRemove";
      menuEditFilterRemove.Size = new System.Drawing.Size(184, 22);
      menuEditFilterRemove.Text = "Remove";
      menuEditFilterRemove.Click += new System.EventHandler(menuEditFilterRemove_Click);
      // 
      // toolStripMenuItem2
      // 
      toolStripMenuItem2.Name = "toolStripMenuItem2";
      toolStripMenuItem2.Size = new System.Drawing.Size(181, 6);
      // 
      // menuEditFilterLoad
      // 
      menuEditFilterLoad.Image = null;
      menuEditFilterLoad.Name = "menuEditFilterLoad";
      menuEditFilterLoad.Size = new System.Drawing.Size(184, 22);
      menuEditFilterLoad.Text = "Load";
      menuEditFilterLoad.Click += new System.EventHandler(menuEditFilterLoad_Click);
      // 
      // menuEditFilterSave
      // 
      menuEditFilterSave.Image = null;
      menuEditFilterSave.Name = "menuEditFilterSave";
      menuEditFilterSave.Size = new System.Drawing.Size(184, 22);
      menuEditFilterSave.Text = "Save";
      menuEditFilterSave.Click += new System.EventHandler(menuEditFilterSave_Click);
      // 
      // menuEditFilterClear
      // 
      menuEditFilterClear.Image = null;
      menuEditFilterClear.Name = "menuEditFilterClear";
      menuEditFilterClear.Size = new System.Drawing.Size(184, 22);
      menuEditFilterClear.Text = "Clear";
      menuEditFilterClear.Click += new System.EventHandler(menuEditFilterClear_Click);
      // 
      // menuEditPhoneBook
      // 
      menuEditPhoneBook.Image = DefaultResources.edit_phonebook;
      menuEditPhoneBook.Name = "menuEditPhoneBook";
      menuEditPhoneBook.Size = new System.Drawing.Size(187, 22);
      menuEditPhoneBook.Text = "Phone Book";
      // 
      // menuItemSettings
      // 
      menuItemSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        menuSettingsDevice,
        toolStripSeparatorSettings,
        menuSettingsLanguage,
        menuSettingsRestrictedUI,
        menuSettingsUnrestrictUI,
        menuSettingsDefinePassword,
        menuSettingsConfigureColumns,
        menuSettingsAudioPlayer,
        menuSettingsWorkplace});
      menuItemSettings.ForeColor = System.Drawing.SystemColors.ControlText;
      menuItemSettings.Image = null;
      menuItemSettings.Name = "menuItemSettings";
      menuItemSettings.Size = new System.Drawing.Size(61, 23);
      menuItemSettings.Text = "Settings";
      // 
      // menuSettingsDevice
      // 
      menuSettingsDevice.Image = DefaultResources.preferences_system;
      menuSettingsDevice.Name = "menuSettingsDevice";
      menuSettingsDevice.Size = new System.Drawing.Size(201, 22);
      menuSettingsDevice.Text = "Configure Probes";
      // 
      // toolStripSeparatorSettings
      // 
      toolStripSeparatorSettings.Name = "toolStripSeparatorSettings";
      toolStripSeparatorSettings.Size = new System.Drawing.Size(198, 6);
      // 
      // menuSettingsLanguage
      // 
      menuSettingsLanguage.Image = DefaultResources.preferences_language;
      menuSettingsLanguage.Name = "menuSettingsLanguage";
      menuSettingsLanguage.Size = new System.Drawing.Size(201, 22);
      menuSettingsLanguage.Text = "Language";
      // 
      // menuSettingsRestrictedUI
      // 
      menuSettingsRestrictedUI.Image = DefaultResources.preferences_restrict_ui;
      menuSettingsRestrictedUI.Name = "menuSettingsRestrictedUI";
      menuSettingsRestrictedUI.Size = new System.Drawing.Size(201, 22);
      menuSettingsRestrictedUI.Text = "Restricted User Interface";
      // 
      // menuSettingsUnrestrictUI
      // 
      menuSettingsUnrestrictUI.Image = null;
      menuSettingsUnrestrictUI.Name = "menuSettingsUnrestrictUI";
      menuSettingsUnrestrictUI.Size = new System.Drawing.Size(201, 22);
      menuSettingsUnrestrictUI.Text = "Unrestrict User Interface";
      menuSettingsUnrestrictUI.Visible = false;
      // 
      // menuSettingsDefinePassword
      // 
      menuSettingsDefinePassword.Image = DefaultResources.preferences_password;
      menuSettingsDefinePassword.Name = "menuSettingsDefinePassword";
      menuSettingsDefinePassword.Size = new System.Drawing.Size(201, 22);
      menuSettingsDefinePassword.Text = "Set Main Password";
      // 
      // menuSettingsConfigureColumns
      // 
      menuSettingsConfigureColumns.Image = DefaultResources.preferences_columns;
      menuSettingsConfigureColumns.Name = "menuSettingsConfigureColumns";
      menuSettingsConfigureColumns.Size = new System.Drawing.Size(201, 22);
      menuSettingsConfigureColumns.Text = "Configure Columns";
      menuSettingsConfigureColumns.Click += new System.EventHandler(menuSettingsConfigureColumns_Click);
      // 
      // menuSettingsAudioPlayer
      // 
      menuSettingsAudioPlayer.Image = DefaultResources.preferences_audio;
      menuSettingsAudioPlayer.Name = "menuSettingsAudioPlayer";
      menuSettingsAudioPlayer.Size = new System.Drawing.Size(201, 22);
      menuSettingsAudioPlayer.Text = "Audio Player";
      menuSettingsAudioPlayer.Click += new System.EventHandler(menuSettingsAudioPlayer_Click);
      // 
      // menuSettingsWorkplace
      // 
      menuSettingsWorkplace.ForeColor = System.Drawing.SystemColors.ControlText;
      menuSettingsWorkplace.Image = DefaultResources.workplace;
      menuSettingsWorkplace.Name = "menuSettingsWorkplace";
      menuSettingsWorkplace.Size = new System.Drawing.Size(201, 22);
      menuSettingsWorkplace.Text = "Workplace";
      menuSettingsWorkplace.Click += new System.EventHandler(menuSettingsWorkplace_Click);
      // 
      // menuDatabases
      // 
      menuDatabases.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      menuDatabases.BackColor = System.Drawing.SystemColors.MenuBar;
      menuDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      menuDatabases.Name = "menuDatabases";
      menuDatabases.Size = new System.Drawing.Size(300, 23);
      // 
      // menuItemHelp
      // 
      menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        menuHelpContent,
        menuHelpAbout,
        menuHelpWebsite});
      menuItemHelp.Image = null;
      menuItemHelp.Name = "menuItemHelp";
      menuItemHelp.Size = new System.Drawing.Size(44, 23);
      menuItemHelp.Text = "Help";
      // 
      // menuHelpContent
      // 
      menuHelpContent.Image = DefaultResources.help_content;
      menuHelpContent.Name = "menuHelpContent";
      menuHelpContent.ShortcutKeys = System.Windows.Forms.Keys.F1;
      menuHelpContent.Size = new System.Drawing.Size(136, 22);
      menuHelpContent.Text = "Content";
      // 
      // menuHelpAbout
      // 
      menuHelpAbout.Image = DefaultResources.help_about;
      menuHelpAbout.Name = "menuHelpAbout";
      menuHelpAbout.Size = new System.Drawing.Size(136, 22);
      menuHelpAbout.Text = "About";
      // 
      // menuHelpWebsite
      // 
      menuHelpWebsite.Image = DefaultResources.help_website;
      menuHelpWebsite.Name = "menuHelpWebsite";
      menuHelpWebsite.Size = new System.Drawing.Size(136, 22);
      menuHelpWebsite.Text = "Website";
      // 
      // menuItemNotificationFlag
      // 
      menuItemNotificationFlag.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      menuItemNotificationFlag.Image = DefaultResources.flag;
      menuItemNotificationFlag.Name = "menuItemNotificationFlag";
      menuItemNotificationFlag.Size = new System.Drawing.Size(28, 23);
      menuItemNotificationFlag.Visible = false;
      menuItemNotificationFlag.Click += new System.EventHandler(menuItemNotificationFlag_Click);
      // 
      // RecordingsControl
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(tableLayoutPanelContent);
      Controls.Add(toolStripButtons);
      Controls.Add(statusStrip);
      Controls.Add(menuStrip);
      Name = "RecordingsControl";
      Size = new System.Drawing.Size(919, 499);
      contextMenuStrip.ResumeLayout(false);
      tableLayoutPanelContent.ResumeLayout(false);
      tableLayoutPanelContent.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)pictureBoxLine).EndInit();
      ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
      tableLayoutPanelNoDataAvailable.ResumeLayout(false);
      tableLayoutPanelNoDataAvailable.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)pictureBoxNodataAvailable).EndInit();
      toolStripButtons.ResumeLayout(false);
      toolStripButtons.PerformLayout();
      statusStrip.ResumeLayout(false);
      statusStrip.PerformLayout();
      menuStrip.ResumeLayout(false);
      menuStrip.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
    #endregion
  }
}
