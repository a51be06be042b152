/*
 * Client-side model of live-monitor permissions. The copy constructor copies every flag, the party
 * filters, the direction filter, the filter source and the additional-info field name from the
 * service object, and a null source gets a fixed default set instead. Equality and hashing compare
 * the flags, the two party filters, the direction filter and the field name in one shared order.
 */
using com.selraren.ServiceAPI;
using System.Runtime.Serialization;

namespace com.selraren
{
  [DataContract]
  public class LiveMonitorPermissionsModel : LiveMonitorPermissions
  {
    #region Constructors

    /// <summary>
    /// Nothing is set here, unlike the copy constructor's null case.
    /// </summary>
    public LiveMonitorPermissionsModel()
    {
    }

    public LiveMonitorPermissionsModel(LiveMonitorPermissions permissions)
    {
      if (permissions != null)
      {
        CanConnectAudio = permissions.CanConnectAudio;
        CanConnectLineState = permissions.CanConnectLineState;
        CanControlRecording = permissions.CanControlRecording;
        CanEditFilter = permissions.CanEditFilter;
        CanMuteRecording = permissions.CanMuteRecording;
        CanProvideCallMatchingInfo = permissions.CanProvideCallMatchingInfo;
        CanSaveAudio = permissions.CanSaveAudio;
        LocalPartyFilter = permissions.LocalPartyFilter;
        RemotePartyFilter = permissions.RemotePartyFilter;
        CallDirectionFilter = permissions.CallDirectionFilter;
        LocalPartyFilterSource = permissions.LocalPartyFilterSource;
        AdditionalInfoFieldName = permissions.AdditionalInfoFieldName;
      }
      else
      {
        // Set default values
        CanConnectAudio = true;
        // Of the flags, only connecting audio and muting recordings default to on.
        CanConnectLineState = false;
        CanControlRecording = false;
        CanEditFilter = false;
        CanMuteRecording = true;
        CanProvideCallMatchingInfo = false;
        CanSaveAudio = false;
        LocalPartyFilter = null;
        RemotePartyFilter = null;
        // All is the no-direction-filter value the default set uses; with no local party filter
        // there is no source for it either.
        CallDirectionFilter = CallOrigination.Direction.All;
        LocalPartyFilterSource = LocalPartyFilterSourceEnum.None;
        AdditionalInfoFieldName = null;
      }
    }

    #endregion Constructors

    #region Public methods

    public override bool Equals( object obj )
    {
      var result = false;

      if (obj is LiveMonitorPermissionsModel object_to_compare)
      {
        result = true;

        result = result && CanConnectLineState == object_to_compare.CanConnectLineState;
        result = result && CanConnectAudio == object_to_compare.CanConnectAudio;
        result = result && CanSaveAudio == object_to_compare.CanSaveAudio;
        result = result && CanControlRecording == object_to_compare.CanControlRecording;
        result = result && CanMuteRecording == object_to_compare.CanMuteRecording;
        result = result && CanProvideCallMatchingInfo == object_to_compare.CanProvideCallMatchingInfo;
        result = result && CanEditFilter == object_to_compare.CanEditFilter;
        // String == compares by content, so null and "" are different filters here, unlike the
        // name rule in DatabasePermissionsModel.
        result = result && LocalPartyFilter == object_to_compare.LocalPartyFilter;
        result = result && RemotePartyFilter == object_to_compare.RemotePartyFilter;
        result = result && CallDirectionFilter == object_to_compare.CallDirectionFilter;
        result = result && AdditionalInfoFieldName == object_to_compare.AdditionalInfoFieldName;
      }

      return result;
    }

    /// <summary>
    /// Starts from 13 * 7 = 91 and for each field, in the order Equals uses, multiplies by 7 and
    /// adds that field's hash.
    /// </summary>
    public override int GetHashCode()
    {
      // A null filter string or field name, which is the default value, contributes zero to the
      // hash.
      return ((((((((((unchecked(13 * 7) + CanConnectLineState.GetHashCode()) * 7 + CanConnectAudio.GetHashCode()) * 7 + CanSaveAudio.GetHashCode()) * 7 + CanControlRecording.GetHashCode()) * 7 + CanMuteRecording.GetHashCode()) * 7 + CanProvideCallMatchingInfo.GetHashCode()) * 7 + CanEditFilter.GetHashCode()) * 7 + (LocalPartyFilter?.GetHashCode() ?? 0)) * 7 + (RemotePartyFilter?.GetHashCode() ?? 0)) * 7 + CallDirectionFilter.GetHashCode()) * 7 + (AdditionalInfoFieldName?.GetHashCode() ?? 0);
    }

    #endregion Public methods
  } // LiveMonitorPermissionsModel
}
