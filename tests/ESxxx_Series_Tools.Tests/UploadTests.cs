/*
 * Tests Factory Setting, Update cfg, Open web and the FTP class against the scanned device at
 * Global.IP. The uploaded files come from the config folder beside the exe. The tests check
 * sum.md5 against an MD5 computed here and download the files back to compare their bytes. FTP
 * failures come from setting Global.FTPPassword wrong after Submit, once the settings load has set
 * it.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using Xunit;

namespace ESxxx_Series_Tools.Tests
{
    /// <summary>
    /// Factory Setting, Update cfg, Open web and the FTP calls against the device stand-in.
    /// </summary>
    public class UploadTests
    {
        /// <summary>
        /// Holds the files that Factory Setting and Update cfg upload, sum.md5 among them.
        /// </summary>
        private static readonly string Config = Path.Combine(Application.StartupPath, "config");

        [Fact]
        public void FactorySetting_WithoutMac_AsksForOne()
        {
            using (App app = new App())
            {
                Form1 main = app.Submit(false, "10.0.50.100");
                // Call passes (main, EventArgs.Empty) because the name ends in _Click; it is
                // posted because the handler shows a MessageBox.
                app.Post(main, () => App.Call(main, "btnSendCmd_Click"));

                // Chinese was submitted, so the message comes in Chinese.
                Assert.Equal("請輸入 MAC address !! ", App.MessageBoxText());
            }
        }

        [Theory]
        [InlineData("10.0.50.100", "255.255.0.0", "10.0.0.254")]
        [InlineData("192.168.0.100", "255.255.255.0", "192.168.0.254")]
        public void FactorySetting_UploadsSetsReloadsAndPasses(string ip, string mask, string gateway)
        {
            using (App app = new App())
            {
                Form1 main = app.Submit(true, ip);
                app.Scan();
                app.On(main, () => App.Get<TextBox>(main, "txtSetMac").Text = "0060E9A1B2C3");
                app.Post(main, () => App.Get<Button>(main, "btnSendCmd").PerformClick());

                // Uploading, sending each setting and reloading can take long, so the wait is 90
                // s.
                App.WaitFor(() => app.Text("txt_result") != "", 90);

                Assert.Equal("PASS", app.Text("txt_result"));
                Assert.Equal(System.Drawing.Color.Green, app.On(main, () => App.Get<TextBox>(main, "txt_result").ForeColor));
                // After the reload, the fields show the submitted IP, the mask and gateway of its
                // factory row, and the MAC typed in.
                Assert.Equal(new[] { ip, mask, gateway, "0060E9A1B2C3" },
                    new[] { app.Text("txt_scanip"), app.Text("txt_scanmask"), app.Text("txt_scangateway"), app.Text("txt_scanmac") });
                var log = app.Log();
                // The countdown writes over the last line, that of PSWD.
                foreach (string key in new[] { "MAC", "IP", "NETMASK", "GATEWAY", "DNS", "DHCP", "USERN" })
                {
                    // Each of these lines ends with a space after OK.
                    Assert.Contains("Setting " + key + "...OK ", log);
                }
                Assert.Contains("Reload...OK", log);
                // The first line of sum.md5 must equal SumLine, so the program must have rewritten
                // it for the current proj_parameter.cfg.
                Assert.Equal(SumLine(), File.ReadAllLines(Path.Combine(Config, "sum.md5"))[0]);
                AssertOnDevice(Path.Combine(Config, "proj_parameter.cfg"));
            }
        }

        [Fact]
        public void FactorySetting_FtpLoginRefused_FailsWithItsMessage_AndSendsNoSetting()
        {
            using (App app = new App())
            {
                Form1 main = app.Submit(true, "10.0.50.100");
                app.Scan();
                Global.FTPPassword = "wrong";
                app.On(main, () => App.Get<TextBox>(main, "txtSetMac").Text = "0060E9A1B2C3");
                app.Post(main, () => App.Get<Button>(main, "btnSendCmd").PerformClick());

                // Two boxes follow: first one whose text starts with FTP, which may take up to 60
                // s, and then the upload failure.
                Assert.StartsWith("FTP", App.MessageBoxText(60));
                Assert.Equal("Ftp upload Fail", App.MessageBoxText());
                Assert.Contains("Upload fail", app.Log());
                // The failed upload stops Factory Setting before any setting is sent.
                Assert.DoesNotContain(app.Log(), a => a.StartsWith("Setting "));
            }
        }

        [Fact]
        public void UpdateCfg_RewritesSumAndUploads_ReportingOkOnlyWhenItWentUp()
        {
            using (App app = new App())
            {
                Form1 main = app.Submit(true, "10.0.50.100");
                app.Scan();
                // A stale sum lets the check below show that the program rewrote the file.
                File.WriteAllText(Path.Combine(Config, "sum.md5"), "stale\n");
                app.Post(main, () => App.Get<Button>(main, "btn_sendcfg").PerformClick());

                App.WaitFor(() => app.Log().Contains("cfg upload....OK"), 30);
                Assert.Equal(SumLine(), File.ReadAllLines(Path.Combine(Config, "sum.md5"))[0]);
                // Every file in config, sum.md5 included, must be on the device with the same
                // bytes.
                foreach (string file in Directory.GetFiles(Config))
                {
                    AssertOnDevice(file);
                }

                Global.FTPPassword = "wrong";
                app.Post(main, () => App.Get<Button>(main, "btn_sendcfg").PerformClick());
                // The text of the first box is not checked here.
                App.MessageBoxText(60);
                Assert.Equal("Ftp upload Fail", App.MessageBoxText());
                Assert.DoesNotContain("cfg upload....OK", app.Log());
            }
        }

        [Fact]
        public void OpenWeb_AsksTheBrowserForTheDevice()
        {
            string opened = Path.GetTempFileName();
            // Set before App starts the program, so the processes it launches inherit it; the file
            // it names is then expected to hold the scanned IP and a newline.
            Environment.SetEnvironmentVariable("IEXPLORE_LOG", opened);
            using (App app = new App())
            {
                Form1 main = app.Submit(true, "10.0.50.100");
                app.Scan();
                app.On(main, () => App.Get<Button>(main, "btnOpenWeb").PerformClick());

                // GetTempFileName makes an empty file, so a non-empty one means something was
                // written to it.
                App.WaitFor(() => File.ReadAllText(opened).Length > 0);
                Assert.Equal(app.Text("txt_scanip") + "\n", File.ReadAllText(opened));
            }
        }

        [Fact]
        public void Ftp_DownloadGivesTheBytesBack_AndDeleteRemovesTheFile()
        {
            using (App app = new App())
            {
                // Submit and Scan leave the device address and the FTP values in the static
                // Global, which outlives the closed program.
                app.Submit(true, "10.0.50.100");
                app.Scan();
            }
            string file = Path.GetTempFileName();
            // 5000 bytes that count 0 to 255 over and over, since the cast wraps 256 back to 0.
            byte[] bytes = Enumerable.Range(0, 5000).Select(a => (byte)a).ToArray();
            File.WriteAllBytes(file, bytes);
            FTP ftp = new FTP(Global.IP, Global.FTPUserName, Global.FTPPassword);
            ftp.uploadFile(file, Global.FtpFolder);

            // FtpFolder ends in '/', so the remote path is jffs2/ followed by the temp file's
            // name.
            ftp.Download(Global.FtpFolder + Path.GetFileName(file), file + ".back");
            Assert.Equal(bytes, File.ReadAllBytes(file + ".back"));

            ftp.uploadFile(file + ".back", Global.FtpFolder);
            ftp.delete(Global.FtpFolder + Path.GetFileName(file));
            // The name of the file left on the device holds that of the file deleted.
            Assert.False(ftp.checkFile(file, Global.FtpFolder));
        }

        /// <summary>
        /// A checksum line: the MD5 of proj_parameter.cfg as 32 lower-case hex digits with
        /// BitConverter's dashes removed, then two spaces, then the file's path on the device.
        /// </summary>
        private static string SumLine()
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(File.ReadAllBytes(Path.Combine(Config, "proj_parameter.cfg")));
                return BitConverter.ToString(hash).Replace("-", "").ToLower() + "  /jffs2/proj_parameter.cfg";
            }
        }

        /// <summary>
        /// Checks that the file is listed in FtpFolder, then downloads it to a new temp file and
        /// compares its bytes with the local file.
        /// </summary>
        private static void AssertOnDevice(string file)
        {
            FTP ftp = new FTP(Global.IP, Global.FTPUserName, Global.FTPPassword);
            Assert.True(ftp.checkFile(file, Global.FtpFolder));
            string back = Path.GetTempFileName();
            ftp.Download(Global.FtpFolder + Path.GetFileName(file), back);
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(back));
        }
    }
}
