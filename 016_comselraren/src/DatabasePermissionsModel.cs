/*
 * Client-side model of one database's permissions that keeps visible columns and display filter as
 * JSON tokens on the base type and exposes them as typed models. The copy constructor re-parses
 * the source's JSON with the error-tolerant serializer and copies every flag; a null source gets a
 * fixed default set instead. Equality compares the name, each flag and both typed models by value,
 * and hashing folds the same fields.
 */
using com.selraren.ServiceAPI;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;

namespace com.selraren
{
  [DataContract]
  public class DatabasePermissionsModel : DatabasePermissions
  {

    #region Constructors

    /// <summary>
    /// Only the two typed models are created here; Name and the flags are not set.
    /// </summary>
    public DatabasePermissionsModel()
    {
      VisibleColumns = new VisibleColumnsModel();
      DisplayFilter = new DisplayFilterModel();
    }

    public DatabasePermissionsModel(DatabasePermissions permissions)
    {
      if (permissions != null)
      {
        // A missing JSON token leaves the property null, and GetHashCode below then throws on it.
        VisibleColumns = permissions.VisibleColumnsJson?.ToObject<VisibleColumnsModel>(JsonSerializerHelper.ErrorTolerantSerializer);
        DisplayFilter = permissions.DisplayFilterJson?.ToObject<DisplayFilterModel>(JsonSerializerHelper.ErrorTolerantSerializer);

        // Copy the permission values
        Name = permissions.Name;
        CanAccessRecordings = permissions.CanAccessRecordings;
        CanConfigureColumns = permissions.CanConfigureColumns;
        CanEditFilter = permissions.CanEditFilter;
        CanDeleteRecordings = permissions.CanDeleteRecordings;
        CanEmailRecordings = permissions.CanEmailRecordings;
        CanExportRecordingsList = permissions.CanExportRecordingsList;
        CanModifyRecordings = permissions.CanModifyRecordings;
        CanPlayRecordings = permissions.CanPlayRecordings;
        CanSaveRecordings = permissions.CanSaveRecordings;
        CanUseExternalAudioPlayer = permissions.CanUseExternalAudioPlayer;
      }
      else
      {
        // Unlike the parameterless constructor, this builds the column list from a fresh
        // ColumnDefinition, so the default columns up to the first separator are visible.
        VisibleColumns = new VisibleColumnsModel(null);
        DisplayFilter = new DisplayFilterModel();

        // Internal default values
        Name = null;
        // Of the defaults, only access, playback and filter editing are on.
        CanAccessRecordings = true;
        CanConfigureColumns = false;
        CanEditFilter = true;
        CanDeleteRecordings = false;
        CanEmailRecordings = false;
        CanExportRecordingsList = false;
        CanModifyRecordings = false;
        CanPlayRecordings = true;
        CanSaveRecordings = false;
        CanUseExternalAudioPlayer = false;
      }
    }

    #endregion Constructors

    #region Public properties

    [DataMember(Name = "visibleColumns")]
    public VisibleColumnsModel VisibleColumns
    {
      // Each read deserializes a new object, so changes made to the returned model are lost unless
      // it is assigned back; VisibleColumns.Items.Add(...) alone stores nothing.
      get => VisibleColumnsJson?.ToObject<VisibleColumnsModel>(JsonSerializerHelper.ErrorTolerantSerializer);
      // Assigning null clears the stored token instead of serializing an empty model.
      set => VisibleColumnsJson = value == null ? null : JToken.FromObject(value);
    }

    [DataMember(Name = "displayFilter")]
    public DisplayFilterModel DisplayFilter
    {
      // As with VisibleColumns, each read returns a fresh copy that must be assigned back for
      // edits to stick.
      get => DisplayFilterJson?.ToObject<DisplayFilterModel>(JsonSerializerHelper.ErrorTolerantSerializer);
      set => DisplayFilterJson = value == null ? null : JToken.FromObject(value);
    }

    #endregion Public properties

    #region Public methods

    public override bool Equals(object obj)
    {
      var result = false;
      var object_to_compare = obj as DatabasePermissionsModel;

      if (object_to_compare != null)
      {
        result = true;

        // && binds tighter than ||, so null and "" count as the same name: null vs "" is true, "A"
        // vs "A" is true, "A" vs "" is false.
        result = result && (string.IsNullOrEmpty(Name) && string.IsNullOrEmpty(object_to_compare.Name) || Name == object_to_compare.Name);
        result = result && CanAccessRecordings == object_to_compare.CanAccessRecordings;
        result = result && CanPlayRecordings == object_to_compare.CanPlayRecordings;
        result = result && CanSaveRecordings == object_to_compare.CanSaveRecordings;
        result = result && CanEmailRecordings == object_to_compare.CanEmailRecordings;
        result = result && CanModifyRecordings == object_to_compare.CanModifyRecordings;
        result = result && CanDeleteRecordings == object_to_compare.CanDeleteRecordings;
        result = result && CanExportRecordingsList == object_to_compare.CanExportRecordingsList;
        result = result && CanUseExternalAudioPlayer == object_to_compare.CanUseExternalAudioPlayer;
        result = result && CanConfigureColumns == object_to_compare.CanConfigureColumns;
        result = result && CanEditFilter == object_to_compare.CanEditFilter;
        // object.Equals treats two nulls as equal and otherwise uses VisibleColumnsModel.Equals,
        // which is order-sensitive.
        result = result && object.Equals(VisibleColumns, object_to_compare.VisibleColumns);
        result = result && object.Equals(DisplayFilter, object_to_compare.DisplayFilter);
      }

      return result;
    }

    public override int GetHashCode()
    {
      // Starts from 13 * 7 = 91 and for each field, in the order Equals uses, multiplies by 7 and
      // adds that field's hash; the two typed models are deserialized again for this.
      return ((((((((((((unchecked(13 * 7) + (Name != null ? Name.GetHashCode() : 0)) * 7 + CanAccessRecordings.GetHashCode()) * 7 + CanPlayRecordings.GetHashCode()) * 7 + CanSaveRecordings.GetHashCode()) * 7 + CanEmailRecordings.GetHashCode()) * 7 + CanModifyRecordings.GetHashCode()) * 7 + CanDeleteRecordings.GetHashCode()) * 7 + CanExportRecordingsList.GetHashCode()) * 7 + CanUseExternalAudioPlayer.GetHashCode()) * 7 + CanConfigureColumns.GetHashCode()) * 7 + CanEditFilter.GetHashCode()) * 7 + VisibleColumns.GetHashCode()) * 7 + DisplayFilter.GetHashCode();
    }

    #endregion Public methods

  } // DatabasePermissionsModel
}
