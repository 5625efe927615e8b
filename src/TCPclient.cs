using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace ESxxx_Series_Tools
{
    /// <summary>
    /// SET_DEF commands to the device's TCP port, one command a connection.
    /// </summary>
    public class TCPclient
    {
        /// <summary>
        /// TCP port on which the device takes SET_DEF commands.
        /// </summary>
        public const int Port = 55955;

        /// <summary>
        /// Sends the command and returns the whole reply, read until the device closes the
        /// connection. A device that can't be reached gives "", so the caller's retry goes on.
        /// </summary>
        public string Connect(string ip, string command)
        {
            try
            {
                using (TcpClient client = Open(ip, command))
                using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is IOException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Sends the command without reading a reply, for commands after which the device
        /// restarts (RELOAD).
        /// </summary>
        public void Send(string ip, string command)
        {
            try
            {
                Open(ip, command).Close();
            }
            catch (Exception ex) when (ex is SocketException || ex is IOException)
            {
            }
        }

        private TcpClient Open(string ip, string command)
        {
            TcpClient client = new TcpClient();
            client.ReceiveTimeout = 5000;
            client.SendTimeout = 5000;
            client.Connect(ip, Port);
            byte[] data = Encoding.ASCII.GetBytes(command + "\r\n");
            client.GetStream().Write(data, 0, data.Length);
            return client;
        }
    }
}
