// Replacement for the Zeroconf package (not served here): a minimal mDNS browser (RFC 6762/6763)
// that sends one PTR query for a service type and follows PTR -> SRV -> A in the answers.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Zeroconf
{
    /// <summary>
    /// The real Zeroconf IZeroconfHost also exposes Id, IPAddresses and Services (each service with
    /// its port and TXT properties); this stub has only DisplayName and IPAddress.
    /// </summary>
    public interface IZeroconfHost
    {
        string DisplayName { get; }
        string IPAddress { get; }
    }

    public class ZeroconfHost : IZeroconfHost
    {
        public string DisplayName { get; set; }
        public string IPAddress { get; set; }
    }

    public static class ZeroconfResolver
    {
        private const int TypeA = 1;
        private const int TypePtr = 12;
        private const int TypeSrv = 33;

        /// <summary>
        /// The real ResolveAsync also takes optional scan time, retry count, retry delay, callback,
        /// cancellation token and network interfaces; this stub takes only the protocol, sends one
        /// query, and listens for a fixed two seconds.
        /// </summary>
        public static async Task<IReadOnlyList<IZeroconfHost>> ResolveAsync(string protocol)
        {
            string service = Normalize(protocol);

            // name -> target names, per record type
            Dictionary<string, List<string>> ptr = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, string> srv = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, string> a = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            using (UdpClient client = new UdpClient(new IPEndPoint(System.Net.IPAddress.Any, 0)))
            {
                client.MulticastLoopback = true;
                client.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 255);
                byte[] query = BuildQuery(service);
                try
                {
                    await client.SendAsync(query, query.Length, new IPEndPoint(System.Net.IPAddress.Parse("224.0.0.251"), 5353));
                }
                catch (SocketException)
                {
                    // no route for multicast: no host can answer
                    return new List<IZeroconfHost>();
                }

                DateTime end = DateTime.UtcNow + TimeSpan.FromSeconds(2);
                while (true)
                {
                    TimeSpan left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        break;
                    }
                    Task<UdpReceiveResult> receive = client.ReceiveAsync();
                    if (await Task.WhenAny(receive, Task.Delay(left)) != receive)
                    {
                        break;
                    }
                    try
                    {
                        Parse(receive.Result.Buffer, ptr, srv, a);
                    }
                    catch (Exception)
                    {
                        // ignore malformed packets
                    }
                }
            }

            List<IZeroconfHost> hosts = new List<IZeroconfHost>();
            List<string> instances;
            if (!ptr.TryGetValue(service, out instances))
            {
                return hosts;
            }
            foreach (string instance in instances)
            {
                string target;
                string ip;
                if (!srv.TryGetValue(instance, out target) || !a.TryGetValue(target, out ip))
                {
                    continue;
                }
                string name = instance;
                if (name.EndsWith("." + service, StringComparison.OrdinalIgnoreCase))
                {
                    name = name.Substring(0, name.Length - service.Length - 1);
                }
                hosts.Add(new ZeroconfHost { DisplayName = name, IPAddress = ip });
            }
            return hosts;
        }

        // Name without the trailing dot, used as dictionary key (keys compare ignoring case).
        private static string Normalize(string name)
        {
            return name.TrimEnd('.');
        }

        private static byte[] BuildQuery(string name)
        {
            List<byte> b = new List<byte>();
            // header: id 0, flags 0, 1 question, no records
            b.AddRange(new byte[] { 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0 });
            foreach (string label in name.Split('.'))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(label);
                b.Add((byte)bytes.Length);
                b.AddRange(bytes);
            }
            b.Add(0);
            b.AddRange(new byte[] { 0, TypePtr, 0, 1 });
            return b.ToArray();
        }

        private static void Parse(byte[] msg, Dictionary<string, List<string>> ptr, Dictionary<string, string> srv, Dictionary<string, string> a)
        {
            if ((msg[2] & 0x80) == 0)
            {
                return; // a query, not a response
            }
            int questions = ReadUInt16(msg, 4);
            int records = ReadUInt16(msg, 6) + ReadUInt16(msg, 8) + ReadUInt16(msg, 10);
            int pos = 12;
            for (int i = 0; i < questions; i++)
            {
                ReadName(msg, ref pos);
                pos += 4;
            }
            for (int i = 0; i < records; i++)
            {
                string name = Normalize(ReadName(msg, ref pos));
                int type = ReadUInt16(msg, pos);
                int length = ReadUInt16(msg, pos + 8);
                int data = pos + 10;
                pos = data + length;
                if (type == TypePtr)
                {
                    int p = data;
                    string instance = Normalize(ReadName(msg, ref p));
                    List<string> list;
                    if (!ptr.TryGetValue(name, out list))
                    {
                        list = new List<string>();
                        ptr[name] = list;
                    }
                    if (!list.Exists(x => string.Equals(x, instance, StringComparison.OrdinalIgnoreCase)))
                    {
                        list.Add(instance);
                    }
                }
                else if (type == TypeSrv)
                {
                    // priority, weight, port, then target
                    int p = data + 6;
                    srv[name] = Normalize(ReadName(msg, ref p));
                }
                else if (type == TypeA && length == 4)
                {
                    a[name] = msg[data] + "." + msg[data + 1] + "." + msg[data + 2] + "." + msg[data + 3];
                }
            }
        }

        private static int ReadUInt16(byte[] msg, int pos)
        {
            return (msg[pos] << 8) | msg[pos + 1];
        }

        // Reads a possibly compressed name; pos ends after the name at its original place.
        private static string ReadName(byte[] msg, ref int pos)
        {
            StringBuilder sb = new StringBuilder();
            int p = pos;
            bool jumped = false;
            int jumps = 0;
            while (true)
            {
                int len = msg[p];
                if (len == 0)
                {
                    p++;
                    break;
                }
                if ((len & 0xC0) == 0xC0)
                {
                    if (!jumped)
                    {
                        pos = p + 2;
                        jumped = true;
                    }
                    if (++jumps > 64)
                    {
                        throw new FormatException("name loop");
                    }
                    p = ((len & 0x3F) << 8) | msg[p + 1];
                    continue;
                }
                sb.Append(Encoding.UTF8.GetString(msg, p + 1, len)).Append('.');
                p += len + 1;
            }
            if (!jumped)
            {
                pos = p;
            }
            return sb.ToString();
        }
    }
}
