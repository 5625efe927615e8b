/*
 * Checks what Form1 does once the start form is submitted, with no scan: the settings file read
 * into Global, the NIC list and the MAC entry. Each test starts the program through App and closes
 * it when its using block ends.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ESxxx_Series_Tools.Tests
{
    /// <summary>
    /// Settings, NIC list and MAC entry: Form1 on its own, no device needed.
    /// </summary>
    public class Form1Tests
    {
        [Fact]
        public void Load_ReadsSysconfigIntoGlobal_SkippingCommentsAndBlankLines()
        {
            using (App app = new App())
            {
                app.Submit(true, "10.0.50.100");

                // Submit returns only once Form1 is visible, after its Load has run, so Global
                // already holds the values read from the file.
                Assert.Equal(new[] { "ES-100", "ftpuser", "ftppass", "jffs2/", "admin", "admin" },
                    new[] { Global.Model, Global.FTPUserName, Global.FTPPassword, Global.FtpFolder, Global.UserName, Global.Password });
                // The six keys of the file and the four factory values of the start form, nothing else.
                Assert.Equal(10, Global.DicSetting.Count);
            }
        }

        [Fact]
        public void Load_MalformedSettingsLine_ShowsItsMessage()
        {
            string file = Path.Combine(Application.StartupPath, "settings", "sysconfig.cfg");
            // Every run shares this file, so its text is kept here and written back in finally
            // even when an assertion fails; test parallelization is off, so no other test reads
            // the added line.
            string kept = File.ReadAllText(file);
            try
            {
                File.AppendAllText(file, "model\n");
                using (App app = new App())
                {
                    // Posted rather than run through On, because the click shows a MessageBox
                    // whose modal loop would hold On past its 30 s wait.
                    app.Post(app.Start, () => App.Get<Button>(app.Start, "btn_submit").PerformClick());

                    Assert.Contains("index", App.MessageBoxText().ToLower());
                    // Global.Model still holds the file's value despite the failing line.
                    Assert.Equal("ES-100", Global.Model);
                }
            }
            finally
            {
                File.WriteAllText(file, kept);
            }
        }

        [Fact]
        public void NicList_HasThePcAddressWithoutLoopback_AndTheChosenOneIsUsed()
        {
            using (App app = new App())
            {
                Form1 main = app.Submit(true, "10.0.50.100");
                var items = app.On(main, () => App.Get<ComboBox>(main, "comBox_NIC").Items.Cast<string>().ToList());

                Assert.Contains(App.PcAddress, items);
                Assert.DoesNotContain("127.0.0.1", items);

                // The selection is made on the UI thread, so NIC_IP already reflects it when On
                // returns.
                app.On(main, () => App.Get<ComboBox>(main, "comBox_NIC").SelectedItem = App.PcAddress);
                Assert.Equal(App.PcAddress, main.NIC_IP);
            }
        }

        [Fact]
        public void MacEntry_TwelveHexDigitsUpperCased_ShorterClears_NonHexRefused()
        {
            using (App app = new App())
            {
                Form1 main = app.Submit(true, "10.0.50.100");
                TextBox entry = App.Get<TextBox>(main, "txtSetMac");

                app.On(main, () => entry.Text = "0060e9abcdef");
                // Text reads txt_setmac, a separate control from the entry txtSetMac; twelve hex
                // digits show there in upper case.
                Assert.Equal("0060E9ABCDEF", app.Text("txt_setmac"));

                app.On(main, () => entry.Text = "0060e9abcde");
                Assert.Equal("", app.Text("txt_setmac"));

                // The non-hex 'g' brings up a MessageBox, so the change is posted; after the box
                // closes, the shown MAC stays empty.
                app.Post(main, () => entry.Text = "0060e9abcdeg");
                Assert.Equal("MAC setting fail!!!", App.MessageBoxText());
                Assert.Equal("", app.Text("txt_setmac"));
            }
        }
    }
}
