// Stand-in for the Enyim.Caching client, over memcached's text protocol, values as JSON.
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Enyim.Caching.Memcached;

namespace Enyim.Caching.Memcached
{
    /// <summary>
    /// Enyim's StoreMode also has Add and Replace; this stub has only Set.
    /// </summary>
    public enum StoreMode { Set }
}

namespace Enyim.Caching
{
    public class MemcachedClient
    {
        public string Host { get; set; } = "localhost";

        public int Port { get; set; } = 11211;

        public T Get<T>(string key)
        {
            using StreamReader reply = Send("get " + key);
            return reply.ReadLine().StartsWith("VALUE") ? JsonSerializer.Deserialize<T>(reply.ReadLine()) : default;
        }

        public bool Store(StoreMode mode, string key, object value)
        {
            string data = JsonSerializer.Serialize(value);
            using StreamReader reply = Send(mode.ToString().ToLower() + " " + key + " 0 0 " + Encoding.UTF8.GetByteCount(data) + "\r\n" + data);
            return reply.ReadLine() == "STORED";
        }

        /// <summary>
        /// Each call opens a new connection, whereas Enyim pools its sockets.
        /// </summary>
        private StreamReader Send(string request)
        {
            Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
            socket.Connect(Host, Port);
            socket.Send(Encoding.UTF8.GetBytes(request + "\r\n"));
            return new StreamReader(new NetworkStream(socket, true));
        }
    }
}
