using System.Collections.Generic;

namespace DorriBex.CommonLib.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Moves the value under oldKey to newKey (replacing any value there); does nothing when
        /// oldKey is absent.
        /// </summary>
        public static void ChangeKey<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey oldKey, TKey newKey)
        {
            if (!dictionary.Remove(oldKey, out TValue value))
                return;

            dictionary[newKey] = value;
        }
    }
}
