/*
 * A serializable cache copy of a storage pair that holds its key, version and byte value, which
 * the copying constructor takes from any IStoragePair.
 */
using System;
using Obravel.Storage.Common;

namespace Obravel.Storage.CAL
{
    [Serializable]
    public class StoragePairCache : IStoragePair
    {
        public long Key { get; set; }

        public int Version { get; set; }

        public byte[] Value { get; set; }

        public StoragePairCache()
        {
        }

        public StoragePairCache(IStoragePair pair)
        {
            Key = pair.Key;
            Version = pair.Version;
            Value = pair.Value;
        }
    }
}
