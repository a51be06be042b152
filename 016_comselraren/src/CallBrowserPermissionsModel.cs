/*
 * Wraps a service permission object's database list as a list of DatabasePermissionsModel,
 * converting each entry in the copy constructor, and hands it back as a base-typed list through
 * the overridden Databases getter. Equality and hashing walk that list in order, entry by entry.
 */
using com.selraren.ServiceAPI;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace com.selraren
{
  [DataContract]
  public class CallBrowserPermissionsModel : CallBrowserPermissions
  {
    #region Constructors

    public CallBrowserPermissionsModel()
    {
      databases = new List<DatabasePermissionsModel>();
    }

    /// <summary>
    /// A null source or a source with a null Databases list gives an empty list rather than null.
    /// </summary>
    public CallBrowserPermissionsModel(CallBrowserPermissions permissions)
    {
      if (permissions?.Databases != null)
      {
        databases = permissions.Databases.ConvertAll<DatabasePermissionsModel>(item => new DatabasePermissionsModel(item));
      }
      else
      {
        databases = new List<DatabasePermissionsModel>();
      }
    }

    #endregion Constructors

    #region Public properties

    public List<DatabasePermissionsModel> DatabasePermissionsModels
    {
      get
      {
        // When the field is null, for example after the setter stored null, it is filled from
        // base.Databases; if that is null too, null is returned.
        if (databases == null)
        {
          databases = base.Databases?.ConvertAll<DatabasePermissionsModel>(item => new DatabasePermissionsModel(item));
        }
        return databases;
      }
      set { databases = value; }
    }

    public override List<DatabasePermissions> Databases {
      // ConvertAll builds a new list on every read, so adding or removing through Databases does
      // not change the stored models; only the items are shared.
      get => DatabasePermissionsModels?.ConvertAll<DatabasePermissions>(item => item);
      // A value set here goes to the base storage and is read back only while the field is null.
      protected set => base.Databases = value;
    }

    #endregion Public properties

    #region Private attributes

    private List<DatabasePermissionsModel> databases;

    #endregion Private attributes

    #region Public methods

    public override bool Equals( object obj )
    {
      bool result = false;

      if (obj is CallBrowserPermissionsModel o)
      {
        result = true;

        // The comparison is order-sensitive: the same entries in a different order make the models
        // unequal.
        if (Databases.Count != o.Databases.Count)
        {
          result = false;
        }
        else
        {
          for (int i = 0; i < Databases.Count; i++)
          {
            if (!Databases[i].Equals(o.Databases[i]))
            {
              result = false;
              break;
            }
          }
        }
      }

      return result;
    }

    public override int GetHashCode()
    {
      int h = 13;

      foreach (DatabasePermissions entry in Databases)
      {
        // With no entries the hash is 13; one entry hashing to 5 gives 13 * 7 + 5 = 96.
        h = h * 7 + entry.GetHashCode();
      }

      return h;
    }

    #endregion Public methods

  } // CallBrowserPermissionsModel
}
