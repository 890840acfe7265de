/*
 * Passes objects between activities as JSON strings stored in intent extras, keyed by the type's
 * simple name. The request and result pairs behave identically. The writers use shared serialiser
 * settings, built once in the static constructor with type-name metadata switched off.
 */
using Android.Content;
using Newtonsoft.Json;
using DorriBex.Common.TransportLib.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Extensions
{
	public static class IntentExtensions
	{
		static IntentExtensions()
		{
			_serialiserSettings = new JsonSerializerSettings();
			_serialiserSettings.ApplyCustomSettings(false);
			_serialiserSettings.TypeNameHandling = TypeNameHandling.None;
			_serialiserSettings.SerializationBinder = null;
		}

		private static readonly JsonSerializerSettings _serialiserSettings;

		/// <summary>
		/// Keying by typeof(T).Name allows one value per type per intent, and two types sharing a
		/// simple name overwrite each other.
		/// </summary>
		public static Intent PutRequest<T>(this Intent intent, T value)
		{
			string json = JsonConvert.SerializeObject(value, _serialiserSettings);
			string name = typeof(T).Name;

			return intent.PutExtra(name, json);
		}

		public static Intent PutResult<T>(this Intent intent, T value)
		{
			string json = JsonConvert.SerializeObject(value, _serialiserSettings);
			string name = typeof(T).Name;

			return intent.PutExtra(name, json);
		}

		/// <summary>
		/// A missing extras bundle, a missing key or an empty string yields null. Reading uses
		/// JsonConvert's default settings; only the writers use _serialiserSettings.
		/// </summary>
		public static T GetRequest<T>(this Intent intent)
			where T : class
		{
			string name = typeof(T).Name;
			string json = intent.Extras?.GetString(name, "");
			if (string.IsNullOrEmpty(json))
			{
				return null;
			}

			return JsonConvert.DeserializeObject<T>(json);
		}

		public static T GetResult<T>(this Intent intent)
			where T : class
		{
			string name = typeof(T).Name;
			string json = intent.Extras?.GetString(name, "");
			if (string.IsNullOrEmpty(json))
			{
				return null;
			}

			return JsonConvert.DeserializeObject<T>(json);
		}
	}
}
