/*
 * Extends the service-side GroupPermissions type by hiding its CallBrowser and LiveMonitor members
 * with model-typed properties. Each hidden property keeps a cached wrapper that its getter builds
 * on first read from the base value. Its setter writes both the cache and the base member. The
 * copy constructor copies the flags and the raw base sections, or applies fixed defaults when
 * given null. Equality and hashing cover three of the flags and both sections.
 */
using com.selraren.ServiceAPI;
using System.Runtime.Serialization;

namespace com.selraren
{
  [DataContract]
  public class GroupPermissionsModel : GroupPermissions
  {
    /// <summary>
    /// A null cache means the getter will wrap the current base value on next read.
    /// </summary>
    private CallBrowserPermissionsModel callBrowserPermissionsModel = null;
    private LiveMonitorPermissionsModel liveMonitorPermissionsModel = null;

    public GroupPermissionsModel()
      : base()
    {
      // These assignments go through the new setters, so the base members and the caches hold the
      // same new objects.
      this.CallBrowser = new CallBrowserPermissionsModel();
      this.LiveMonitor = new LiveMonitorPermissionsModel();
    }

    public GroupPermissionsModel(GroupPermissions permissions)
    {
      if (permissions != null)
      {
        this.CanChangePassword = permissions.CanChangePassword;
        this.CanConnectConfig = permissions.CanConnectConfig;
        this.CanEditPhoneBook = permissions.CanEditPhoneBook;
        this.CanModifyConfig = permissions.CanModifyConfig;

        // Writing through base bypasses the new setters and leaves the caches null. The first read
        // of CallBrowser or LiveMonitor then wraps these copied values.
        base.CallBrowser = permissions.CallBrowser;
        base.LiveMonitor = permissions.LiveMonitor;
      }
      else
      {
        this.CanChangePassword = true;
        this.CanConnectConfig = false;
        this.CanEditPhoneBook = true;
        this.CanModifyConfig = false;

        this.CallBrowser = new CallBrowserPermissionsModel(null);
        this.LiveMonitor = new LiveMonitorPermissionsModel(null);
      }
    }

    /// <summary>
    /// Code holding a GroupPermissions-typed reference reads the base member instead. After the
    /// copy constructor, that member still holds the original object, not the wrapper this getter
    /// builds.
    /// </summary>
    public new CallBrowserPermissionsModel CallBrowser
    {
      get
      {
        if (callBrowserPermissionsModel == null)
        {
          callBrowserPermissionsModel = new CallBrowserPermissionsModel(base.CallBrowser);
        }
        return callBrowserPermissionsModel;
      }

      set
      {
        this.callBrowserPermissionsModel = value;
        // Storing the value in the base member too keeps base-typed readers in step with this
        // property.
        base.CallBrowser = value;
      }
    }

    public new LiveMonitorPermissionsModel LiveMonitor
    {
      get
      {
        if (liveMonitorPermissionsModel == null)
        {
          liveMonitorPermissionsModel = new LiveMonitorPermissionsModel(base.LiveMonitor);
        }
        return liveMonitorPermissionsModel;
      }

      set
      {
        this.liveMonitorPermissionsModel = value;
        base.LiveMonitor = value;
      }
    }

    /// <summary>
    /// CanEditPhoneBook is not part of equality or of the hash; the section comparisons go through
    /// the model getters, which may build wrappers.
    /// </summary>
    public override bool Equals(object obj)
    {
      var result = false;

      var other = obj as GroupPermissionsModel;
      if (other != null)
      {
        result = true;
        result = result && this.CanConnectConfig == other.CanConnectConfig;
        result = result && this.CanModifyConfig == other.CanModifyConfig;
        result = result && this.CanChangePassword == other.CanChangePassword;
        result = result && CallBrowser.Equals(other.CallBrowser);
        result = result && LiveMonitor.Equals(other.LiveMonitor);
      }

      return result;
    }

    public override int GetHashCode()
    {
      return unchecked(((((13 * 7) + this.CanConnectConfig.GetHashCode()) * 7 + this.CanModifyConfig.GetHashCode()) * 7 + this.CanChangePassword.GetHashCode()) * 7 + this.CallBrowser.GetHashCode()) * 7 + this.LiveMonitor.GetHashCode();
    }
  }
}
