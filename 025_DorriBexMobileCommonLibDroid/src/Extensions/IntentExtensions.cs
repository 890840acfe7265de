/*
 * Passes objects between activities as JSON strings stored in Intent extras. Each value is keyed
 * by its type's short name. Requests and results use the same scheme, so the Put and Get pairs are
 * interchangeable.
 */
using Android.Content;

using Newtonsoft.Json;

using DorriBex.Common.TransportLib.Extensions;

namespace DorriBex.Mobile.CommonLib.Droid.Extensions
{
  public static class IntentExtensions
  {
    /// <summary>
    /// Built once in the static constructor and shared by every Put call.
    /// </summary>
    static readonly JsonSerializerSettings _serialiserSettings;

    static IntentExtensions()
    {
      _serialiserSettings = new JsonSerializerSettings();
      // The custom settings are applied first, then type-name handling and the binder are switched
      // off, so no type names are written into the JSON.
      _serialiserSettings.ApplyCustomSettings(false);
      _serialiserSettings.TypeNameHandling = TypeNameHandling.None;
	  _serialiserSettings.SerializationBinder = null;
    }

    /// <summary>
    /// This is used to pass requests between Activities, typically used to pass a message to a dialog
    /// </summary>
    public static Intent PutRequest<T>(this Intent intent, T value)
    {
      var json = JsonConvert.SerializeObject(value, _serialiserSettings);
      // Because the key is the short type name, a second value of the same type overwrites the
      // first, and same-named types from different namespaces share one key.
      var className = typeof(T).Name;

      return intent.PutExtra(className, json);
    }

    /// <summary>
    /// This is used to return the results of the dialog Response.
    /// </summary>
    public static Intent PutResult<T>(this Intent intent, T value)
    {
      var json = JsonConvert.SerializeObject(value, _serialiserSettings);
      var className = typeof(T).Name;

      return intent.PutExtra(className, json);
    }

    public static T? GetRequest<T>(this Intent intent) where T : class
    {
      var className = typeof(T).Name;

      // A missing Extras bundle, a missing key or an empty string all give null instead of an
      // exception.
      var json = intent.Extras?.GetString(className) ?? "";
      if (string.IsNullOrEmpty(json))
      {
        return null;
      }

      return JsonConvert.DeserializeObject<T>(json);
    }

    public static T? GetResult<T>(this Intent intent) where T : class
    {
      // PutRequest uses the same key, so a request and a result of the same type cannot both be
      // held in one Intent.
      var className = typeof(T).Name;

      var json = intent.Extras?.GetString(className) ?? "";
      if (string.IsNullOrEmpty(json))
      {
        return null;
      }

      return JsonConvert.DeserializeObject<T>(json);
    }
  }
}
