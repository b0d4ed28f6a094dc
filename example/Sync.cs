#:project ../src/Obravel.Storage.CAL.csproj
#:property PublishAot=false
using System;
using System.Collections.Generic;
using System.Linq;
using Enyim.Caching;
using Obravel.Storage.CAL;
using Obravel.Storage.CAL.Services;

MemcachedClient client = new MemcachedClient();
// Inner key 1 gets versions 3 and 1, inner key 2 versions 4 and 2; each pair's key and value are its version.
for (int key = 1; key <= 2; key++)
{
    StorageCache.Instance.Set(key, new[] { key + 2, key }.Select(v => new StoragePairCache { Key = v, Version = v, Value = new byte[] { (byte) v } }).ToList(), client);
}
IDictionary<long, byte[]> updatedValues;
StorageCacheService.SyncStorage(int.Parse(args[0]), out updatedValues, client);
foreach (KeyValuePair<long, byte[]> value in updatedValues)
{
    Console.WriteLine(value.Key + ": " + value.Value[0]);
}
