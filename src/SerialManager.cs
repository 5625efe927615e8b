using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace ESxxx_Series_Tools
{
    /// <summary>
    /// 實體介面: search and network change of the devices over UDP broadcast.
    /// A datagram is ASCII, fields split by ';': "SEARCH" asks every device to answer with
    /// "INFO;MODEL=..;MAC=..;IP=..;MASK=..;GATEWAY=..;HOST=..;AP=..", and
    /// "CHANGE;MAC=..;USER=..;PASSWORD=..;IP=..;MASK=..;GATEWAY=..;HOST=.." changes the device
    /// whose MAC and credentials match.
    /// </summary>
    public class SerialManager
    {
        /// <summary>
        /// UDP port of the search, on the PC and on the device.
        /// </summary>
        public const int SearchPort = 55954;

        /// <summary>
        /// NIC 的 IP 位址 that the UDP client binds to.
        /// </summary>
        public string Form1_NIC_IP { get; set; }

        /// <summary>
        /// Every device that answered the search.
        /// </summary>
        public List<ModelInfo> ModelList { get; set; }

        private UdpClient client;

        public bool PortInUse(int port)
        {
            return IPGlobalProperties.GetIPGlobalProperties().GetActiveUdpListeners().Any(a => a.Port == port);
        }

        public void CreatUDPClient()
        {
            client = new UdpClient(new IPEndPoint(IPAddress.Parse(Form1_NIC_IP), SearchPort));
            client.EnableBroadcast = true;
        }

        /// <summary>
        /// 廣播搜尋裝置
        /// </summary>
        public void SendSelectIP()
        {
            byte[] data = Encoding.ASCII.GetBytes("SEARCH");
            client.Send(data, data.Length, new IPEndPoint(IPAddress.Broadcast, SearchPort));
        }

        /// <summary>
        /// Adds each device's answer to ModelList until finds holds count devices (when
        /// stopAtCount) or Close ends the wait; returns the devices in finds.
        /// </summary>
        public List<ModelInfo> ReceiveBroadcast(IEnumerable<ModelInfo> finds, int count, bool stopAtCount)
        {
            UdpClient receiving = client;
            try
            {
                while (receiving != null && (!stopAtCount || finds.Count() < count))
                {
                    IPEndPoint remote = null;
                    ModelInfo info = Parse(Encoding.ASCII.GetString(receiving.Receive(ref remote)));
                    if (info != null)
                    {
                        ModelList.Add(info);
                    }
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
            {
                // Close ended the wait.
            }
            return finds.ToList();
        }

        public void Close()
        {
            UdpClient closing = client;
            client = null;
            if (closing != null)
            {
                closing.Close();
            }
        }

        /// <summary>
        /// Sends the device found as current the settings of changed, with the device's user
        /// name and password.
        /// </summary>
        public void ChangeNetwork(ModelInfo current, ModelInfo changed, string user, string password)
        {
            string message = string.Format("CHANGE;MAC={0};USER={1};PASSWORD={2};IP={3};MASK={4};GATEWAY={5};HOST={6}",
                current.MACAddress, user, password, changed.IPAddress, changed.NetMask, changed.Gateway, changed.HostName);
            byte[] data = Encoding.ASCII.GetBytes(message);
            using (UdpClient sender = new UdpClient(new IPEndPoint(IPAddress.Parse(Form1_NIC_IP), 0)))
            {
                sender.EnableBroadcast = true;
                sender.Send(data, data.Length, new IPEndPoint(IPAddress.Broadcast, SearchPort));
            }
        }

        /// <summary>
        /// An INFO answer as a ModelInfo, the MAC in its 12-digit form; null for any other
        /// datagram, such as the search itself.
        /// </summary>
        private static ModelInfo Parse(string message)
        {
            string[] fields = message.Split(';');
            if (fields[0] != "INFO")
            {
                return null;
            }
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string field in fields.Skip(1))
            {
                int split = field.IndexOf('=');
                if (split > 0)
                {
                    values[field.Substring(0, split)] = field.Substring(split + 1);
                }
            }
            Func<string, string> value = key => values.ContainsKey(key) ? values[key] : "";
            return new ModelInfo
            {
                Model = value("MODEL"),
                MACAddress = value("MAC").Replace(":", "").Replace("-", "").ToUpper(),
                IPAddress = value("IP"),
                NetMask = value("MASK"),
                Gateway = value("GATEWAY"),
                HostName = value("HOST"),
                AP = value("AP")
            };
        }
    }
}
