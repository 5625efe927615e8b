/*
 * Checks the start form's table of factory values, and that submitting the form opens Form1 in the
 * chosen language with those values and that closing Form1 ends the program.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace ESxxx_Series_Tools.Tests
{
    public class StartFormTests
    {
        [Theory]
        [InlineData(false, "掃描裝置")]
        [InlineData(true, "Scan")]
        public void SubmitOpensForm1InLanguageWithFactoryValues_AndClosingItEnds(bool english, string scanText)
        {
            var expected = new Dictionary<string, string[]>
            {
                { "10.0.50.100", new[] { "255.255.0.0", "10.0.0.254" } },
                { "192.168.0.100", new[] { "255.255.255.0", "192.168.0.254" } },
                { "192.168.10.100", new[] { "255.255.255.0", "192.168.10.254" } },
                { "192.168.100.10", new[] { "255.255.255.0", "192.168.100.254" } },
            };
            using (App app = new App())
            {
                foreach (var ip in expected)
                {
                    // Selecting and reading in one On call lets the selection's handlers run on
                    // the UI thread before the boxes are read.
                    string[] shown = app.On(app.Start, () =>
                    {
                        App.Get<ComboBox>(app.Start, "cb_ip").SelectedItem = ip.Key;
                        return new[] { App.Get<TextBox>(app.Start, "txt_mask").Text, App.Get<TextBox>(app.Start, "txt_gateway").Text };
                    });
                    Assert.Equal(ip.Value, shown);
                }

                app.Submit(english, "192.168.10.100");

                // Submit hides the start form rather than closing it.
                Assert.False(app.On(app.Start, () => app.Start.Visible));
                Assert.Equal(scanText, app.Text("btnInvite"));
                Assert.Equal(new[] { "192.168.10.100", "255.255.255.0", "192.168.10.254", "168.95.1.1" },
                    new[] { app.Text("txt_setip"), app.Text("txt_setmask"), app.Text("txt_setgateway"), app.Text("txt_setdns") });
                // Close returns true only if the UI thread ends within 10 s, that is, only if
                // Application.Run returned after Form1 closed.
                Assert.True(app.Close());
            }
        }
    }
}
