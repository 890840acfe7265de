/*
 * Stores GUIDs in an Android Bundle as strings and reads them back, for both plain Guid values and
 * IGuidTyped values. When the key is missing or holds an empty string, reads return a default:
 * Guid.Empty, a caller-given value, or a new T. For IGuidTyped, the text is turned back into a
 * value by calling Bind on a fresh instance.
 */
using Android.OS;

using DorriBex.CommonLib.Interfaces;

using System;

namespace DorriBex.Mobile.CommonLib.Droid.Extensions
{
  public static class BundleExtensions
  {
    public static void PutGuid(this Bundle bundle, string name, Guid guid)
    {
      bundle.PutString(name, guid.ToString());
    }
    public static Guid GetGuid(this Bundle bundle, string name)
    {
      return bundle.GetGuid(name, Guid.Empty);
    }
    public static Guid GetGuid(this Bundle bundle, string name, Guid defaultGuid)
    {
      var boundString = bundle.GetString(name) ?? "";
      if (string.IsNullOrEmpty(boundString))
      {
        return defaultGuid;
      }

      // A non-empty string that is not a valid GUID makes the Guid constructor throw
      // FormatException; this overload has no fallback for bad text.
      return new Guid(boundString);
    }


    public static void PutGuid(this Bundle bundle, string name, IGuidTyped guid)
    {
      // The stored text is whatever the value's ToString returns; GetGuid<T> later passes that
      // text to Bind.
      bundle.PutString(name, guid.ToString());
    }
    public static T GetGuid<T>(this Bundle bundle, string name) where T : IGuidTyped, new()
    {
      var boundString = bundle.GetString(name) ?? "";
      if (string.IsNullOrEmpty(boundString))
      {
        return new T();
      }

      var result = new T();
      // If Bind rejects the text, a fresh T is returned rather than the instance Bind was called
      // on.
      if (!result.Bind(boundString))
      {
        return new T();
      }
      return result;
    }
    public static T GetGuid<T>(this Bundle bundle, string name, T defaultGuid) where T : IGuidTyped, new()
    {
      var boundString = bundle.GetString(name) ?? "";
      if (string.IsNullOrEmpty(boundString))
      {
        return defaultGuid;
      }

      var result = new T();
      if (!result.Bind(boundString))
      {
        return defaultGuid;
      }
      return result;
    }
  }
}
