/*
 * Converts IGuidTyped values to and from JSON, writing each as the result of its ToGuid and
 * reading by binding a new instance to the token's string value.
 */
using Newtonsoft.Json;
using DorriBex.CommonLib.Interfaces;


namespace DorriBex.CommonLib.Serialization
{

    public class GuidTypedJsonConverter<T> : JsonConverter
       where T : IGuidTyped, new()
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The cast relies on CanConvert having matched, so value is a T.
            var xe = (T)value;
            writer.WriteValue(xe.ToGuid());
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            var result = new T();
            // A null token passes null to Bind.
            result.Bind((string)reader.Value);
            return result;
        }

        public override bool CanConvert(System.Type objectType)
        {
            // Only an exact match counts, so subclasses of T are not handled.
            return objectType == typeof(T);
        }

    }
}
