/*
 * Provides one shared cache that maps long keys to lists of StoragePairCache entries.
 */
using System.Collections.Generic;
using Obravel.Cache.Base;

namespace Obravel.Storage.CAL {
    public class StorageCache : BaseCache<long, List<StoragePairCache>> {
        private static StorageCache _instance;

        protected override byte Key {
            get { return 9; }
        }

        public static StorageCache Instance {
            // The instance is created on first access, and the same one is returned afterwards.
            get { return _instance ?? (_instance = new StorageCache()); }
        }
    }
}
