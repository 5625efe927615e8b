/*
 * Runs Form1's scan and MAC Delete against the device on the LAN. Each test submits the start
 * form, then scans as App.Scan does: it chooses the PC's NIC, clicks btnInvite and waits for the
 * versions. Clicks that may end in a MessageBox are posted, and results are read back through
 * App.Text and App.Log. Tests that change the device end with Restore, so the expected values are
 * the device's defaults.
 */
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ESxxx_Series_Tools.Tests
{
    /// <summary>
    /// Scan and MAC Delete against the device stand-in.
    /// </summary>
    public class ScanTests
    {
        [Fact]
        public void Scan_ShowsTheDevice_ItsVersions_AndRenamesIt()
        {
            using (App app = new App())
            {
                Form1 main = app.Submit(true, "10.0.50.100");
                app.Scan();
                // Restore sends MAC Delete and then sleeps a second while the device moves to its
                // default address, so the second scan sees the defaults.
                app.Restore();

                app.Scan();

                Assert.Equal(new[] { "ES-100", "0060E9000001", "10.0.21.100", "255.255.0.0", "10.0.0.254", "1.0", "1.0" },
                    new[] { "txt_model", "txt_scanmac", "txt_scanip", "txt_scanmask", "txt_scangateway", "txt_ConfigVersion", "txt_LanVersion" }.Select(app.Text));
                Assert.Contains("Scan...Success!!", app.Log());
                Assert.True(app.On(main, () => App.Get<Button>(main, "btnSendCmd").Enabled && App.Get<Button>(main, "btn_sendcfg").Enabled && App.Get<Button>(main, "btnOpenWeb").Enabled));
                // App.Call passes no arguments because the name ends neither in _Click nor in
                // Changed; Scan runs here on the test thread, and the ModelInfo it returns is
                // checked directly.
                ModelInfo again = (ModelInfo)App.Call(main, "Scan");
                Assert.Equal("^_^vendor", again.HostName);
            }
        }

        [Fact]
        public void Scan_NoDeviceOfTheModel_BindsTheChosenNic_AndSaysNotFound()
        {
            using (App app = new App())
            {
                Form1 main = app.Submit(true, "10.0.50.100");
                // Set after Submit so that Form1's load can't overwrite it; no device answers as
                // this model.
                Global.Model = "ES-999";
                app.On(main, () => App.Get<ComboBox>(main, "comBox_NIC").SelectedItem = App.PcAddress);
                app.Post(main, () => App.Get<Button>(main, "btnInvite").PerformClick());

                App.WaitFor(() => IPGlobalProperties.GetIPGlobalProperties().GetActiveUdpListeners().Any(a => a.ToString() == App.PcAddress + ":" + SerialManager.SearchPort));
                Assert.Equal("No find Model : ES-999", App.MessageBoxText());
                Assert.Equal("", app.Text("txt_scanip"));
            }
        }

        [Fact]
        public void Scan_WithoutAChosenNic_IgnoresItsOwnBroadcast_AndFindsTheDevice()
        {
            using (App app = new App())
            {
                Form1 main = app.Submit(true, "10.0.50.100");
                app.Post(main, () => App.Get<Button>(main, "btnInvite").PerformClick());

                App.WaitFor(() => app.Text("txt_LanVersion") != "");
                Assert.Equal("0.0.0.0", main.SManager.Form1_NIC_IP);
                Assert.Equal("ES-100", app.Text("txt_model"));
            }
        }

        [Fact]
        public void Scan_PortAlreadyBound_GivesUpAtOnce()
        {
            // The second using holds the search port on the PC's address before Form1 tries to
            // bind it, and it is disposed before the app closes.
            using (App app = new App())
            using (new UdpClient(new IPEndPoint(IPAddress.Parse(App.PcAddress), SerialManager.SearchPort)))
            {
                Form1 main = app.Submit(true, "10.0.50.100");
                app.Post(main, () => App.Get<Button>(main, "btnInvite").PerformClick());

                // MessageBoxText waits only 3 s here, so the not-found message must come soon
                // after the click.
                Assert.Equal("No find Model : ES-100", App.MessageBoxText(3));
            }
        }

        [Fact]
        public void MacDelete_DeviceNotAnswering_SaysFail()
        {
            using (App app = new App())
            {
                Form1 main = app.Submit(true, "10.0.50.100");
                app.Scan();
                // Nothing takes SET_DEF commands at the PC's own address.
                Global.IP = App.PcAddress;
                // The same steps as App.Restore, but only the log is waited on, since nothing at
                // Global.IP answers.
                app.Post(main, () =>
                {
                    App.Call(main, "txt_Botton_Click");
                    App.Get<Button>(main, "butMACDelete").PerformClick();
                });

                App.WaitFor(() => app.Log().Contains("MAC Deleting ...Fail"));
                // A failed delete marks txt_scangateway in red.
                Assert.Equal(Color.Red, app.On(main, () => App.Get<TextBox>(main, "txt_scangateway").ForeColor));
            }
        }

        [Fact]
        public void MacDelete_RestoresTheDeviceDefaults_ShownInGrey()
        {
            using (App app = new App())
            {
                Form1 main = app.Submit(true, "10.0.50.100");
                app.Scan();
                TCPclient tcp = new TCPclient();
                // Moves the device off its defaults directly; Connect returns the device's whole
                // reply.
                Assert.Contains("MAC OK", tcp.Connect(Global.IP, "SET_DEF MAC 00:60:E9:12:34:56"));
                Assert.Contains("IP OK", tcp.Connect(Global.IP, "SET_DEF IP 192.168.10.100"));
                // Send reads no reply, because the device restarts on RELOAD; the sleep gives it
                // time before the rescan.
                tcp.Send(Global.IP, "SET_DEF RELOAD");
                Thread.Sleep(1000);
                app.Scan();
                Assert.Equal("192.168.10.100", app.Text("txt_scanip"));
                // butMACDelete is hidden after scanning the changed device, and it is visible
                // again after Restore.
                Assert.False(app.On(main, () => App.Get<Button>(main, "butMACDelete").Visible));

                app.Restore();

                Assert.True(app.On(main, () => App.Get<Button>(main, "butMACDelete").Visible));
                Assert.Equal(new[] { "10.0.21.100", "0060E9000001" }, new[] { app.Text("txt_scanip"), app.Text("txt_scanmac") });
                // The grey is checked right after the delete; the scan that follows shows the
                // device itself now reports the defaults.
                Assert.Equal(Color.Gray, app.On(main, () => App.Get<TextBox>(main, "txt_scanip").ForeColor));
                Assert.Equal(Color.Gray, app.On(main, () => App.Get<TextBox>(main, "txt_scanmac").ForeColor));
                app.Scan();
                Assert.Equal(new[] { "10.0.21.100", "0060E9000001" }, new[] { app.Text("txt_scanip"), app.Text("txt_scanmac") });
            }
        }
    }
}
