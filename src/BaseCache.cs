/*
 * Keeps values of one category in memcached under keys formed as Key, an underscore and the inner
 * key, and keeps a list of that category's inner keys under Key alone. Set writes the value and
 * then adds its inner key to that list if it is not yet there.
 */
using System.Collections.Generic;
using Enyim.Caching;
using Enyim.Caching.Memcached;

namespace Obravel.Core.Caching { }

namespace Obravel.Cache.Base
{
    /// <summary>
    /// Memcached can't list keys, so each category lists its inner keys under its own key.
    /// </summary>
    public abstract class BaseCache<TKey, TValue>
    {
        protected abstract byte Key { get; }

        public List<TKey> GetInnerKeys(MemcachedClient client)
        {
            // With no list stored yet, an empty list is returned.
            return client.Get<List<TKey>>(Key.ToString()) ?? new List<TKey>();
        }

        public bool TryGet(TKey innerKey, out TValue value, MemcachedClient client)
        {
            // A byte Key of 7 and inner key 3 give the key "7_3".
            value = client.Get<TValue>(Key + "_" + innerKey);
            return value != null;
        }

        public void Set(TKey innerKey, TValue value, MemcachedClient client)
        {
            // The value is written first, and the list of inner keys is then rewritten only when
            // the inner key is new.
            client.Store(StoreMode.Set, Key + "_" + innerKey, value);
            List<TKey> innerKeys = GetInnerKeys(client);
            if (!innerKeys.Contains(innerKey))
            {
                innerKeys.Add(innerKey);
                client.Store(StoreMode.Set, Key.ToString(), innerKeys);
            }
        }
    }
}
