/*
 * Collects every cached storage pair whose version is newer than a given version, keyed by pair
 * key. It walks the inner keys that StorageCache.Instance reports and fetches each key's pair list
 * through the same memcached client.
 */
using Obravel.Core.Caching;
using Obravel.Storage.CAL;
using System.Collections.Generic;
using Enyim.Caching;

namespace Obravel.Storage.CAL.Services
{
    public static class StorageCacheService
    {
        /// <summary>
        /// Collect all values updated after the given version
        /// </summary>
        /// <param name="version">Latest version</param>
        public static void SyncStorage(int version, out IDictionary<long, byte[]> updatedValues, MemcachedClient cacheClient)
        {
            updatedValues = new Dictionary<long, byte[]>();

            //Sync cache
            foreach (long innerKey in StorageCache.Instance.GetInnerKeys(cacheClient))
            {
                List<StoragePairCache> storagePairs;
                // Inner keys whose lookup fails are skipped, not treated as errors.
                if (StorageCache.Instance.TryGet(innerKey, out storagePairs, cacheClient))
                {
                    foreach (StoragePairCache storagePair in storagePairs)
                    {
                        // The comparison is strict: with version 5, a pair at version 5 is
                        // excluded and a pair at version 6 is included.
                        if (storagePair.Version > version)
                        {
                            // Dictionary.Add throws if the same pair key appears in two lists.
                            updatedValues.Add(storagePair.Key, storagePair.Value);
                        }                               
                    }
                }
            }        
        }        
    }

}
