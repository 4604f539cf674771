/*
 * Finds cameras on the local network in two ways: one ICMP ping with a 1000 ms timeout to a given
 * address, or a Zeroconf browse for the _quatador._tcp service. The browse result is held in a
 * static list that every instance shares, and the name and address lookups read that list, so
 * ProbeForQuatadorCameras must have completed before either lookup is called.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

using Zeroconf;

namespace DalteLio
{
    class CupolaCameraFinder
    {
        private static IReadOnlyList<IZeroconfHost> cupola_list;

        public bool TryPingDirectModeCamera(string direct_mode_ip)
        {
            IPAddress ip = IPAddress.Parse(direct_mode_ip);
            PingReply reply;
            using (Ping ping_sender = new Ping())
            {
                reply = ping_sender.Send(ip, 1000);
            }
            if(reply.Status != IPStatus.Success)
            {
                return false;
            }
            return true;
        }

        public async Task ProbeForQuatadorCameras()
        {
            cupola_list = await ZeroconfResolver.ResolveAsync("_quatador._tcp.local.");
        }

        public List<string> GetCupolaNameList()
        {
            List<string> res = new List<string>();

            foreach(IZeroconfHost host in cupola_list)
            {
                res.Add(host.DisplayName);
            }

            return res;
        }

        /// <summary>
        /// Returns the address of the first host whose display name matches exactly and
        /// case-sensitively, and returns an empty string when no host matches.
        /// </summary>
        public string GetIPByName(string name)
        {
            string res = "";

            foreach (IZeroconfHost host in cupola_list)
            {
                if (host.DisplayName.Equals(name))
                {
                    res = host.IPAddress;
                    break;
                }
            }

            return res;
        }
    }
}
