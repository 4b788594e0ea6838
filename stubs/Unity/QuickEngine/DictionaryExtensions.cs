// Stand-in for QuickEngine's dictionary extensions (QuickEngine.Extensions, shipped with DoozyUI): TryAddKey.
using System.Collections.Generic;

namespace QuickEngine.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>Adds the pair unless the key is already there; returns whether it was added.</summary>
        public static bool TryAddKey<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary.ContainsKey(key))
            {
                return false;
            }
            dictionary.Add(key, value);
            return true;
        }
    }
}
