namespace com.selraren.CallBrowser
{
  /// <summary>
  /// What the logged-in user may do in the current database, from the server's group permissions
  /// or from the local restricted user interface.
  /// </summary>
  public class EffectivePermissionsModel
  {
    public bool CanAccessRecordings { get; set; }
    public bool CanConfigureColumns { get; set; }
    public bool CanEditFilter { get; set; }
    public bool CanConfigureDevices { get; set; }
    public bool CanConfigurePassword { get; set; }
    public bool CanDeleteRecordings { get; set; }
    public bool CanEmailRecordings { get; set; }
    public bool CanExportRecordingsList { get; set; }
    public bool CanModifyRecordings { get; set; }
    public bool CanPlayRecordings { get; set; }
    public bool CanSaveRecordings { get; set; }
    public bool CanUseExternalAudioPlayer { get; set; }
    public bool CanRestrictUI { get; set; }
    public bool CanUnrestrictUI { get; set; }
    public bool CanEditPhoneBook { get; set; }
    public bool CanConnectLineState { get; set; }
    public DisplayFilterModel RestrictionFilter { get; set; }
    public VisibleColumnsModel VisibleColumns { get; set; }
  }
}
