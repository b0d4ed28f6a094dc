/*
 * Tests run against a memcached server through the client, with version and value bytes derived
 * from the stored numbers.
 */
using System.Collections.Generic;
using System.Linq;
using Enyim.Caching;
using Obravel.Storage.CAL.Services;
using Xunit;

namespace Obravel.Storage.CAL.Tests
{
    public class StorageCacheServiceTests
    {
        private readonly MemcachedClient _client = new MemcachedClient();

        [Fact]
        public void SyncStorageCollectsEveryPairNewerThanTheVersion()
        {
            // Pair keys are key * 10 + version, so versions 5, 4 and 3 give 115, 114 and 113.
            Store(11, 5, 4, 3);
            IDictionary<long, byte[]> updatedValues;
            StorageCacheService.SyncStorage(3, out updatedValues, _client);
            // Emptied for the example.
            Store(11);
            Assert.Equal(new byte[] { 5 }, updatedValues[115]);
            Assert.Equal(new byte[] { 4 }, updatedValues[114]);
            // Version 3 equals the version given, so pair 113 is expected to be left out.
            Assert.False(updatedValues.ContainsKey(113));
        }

        [Fact]
        public void TryGetOfAnInnerKeyNeverStoredIsFalse()
        {
            List<StoragePairCache> storagePairs;
            // Store in this class never writes inner key -1.
            Assert.False(StorageCache.Instance.TryGet(-1, out storagePairs, _client));
        }

        private void Store(long key, params int[] versions)
        {
            StorageCache.Instance.Set(key, versions.Select(v => new StoragePairCache { Key = key * 10 + v, Version = v, Value = new byte[] { (byte) v } }).ToList(), _client);
        }
    }
}
