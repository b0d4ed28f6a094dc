/*
 * Read-only shape of a stored pair: key, version and bytes.
 */
namespace Obravel.Storage.Common
{
    public interface IStoragePair
    {
        long Key { get; }

        int Version { get; }

        byte[] Value { get; }
    }
}
