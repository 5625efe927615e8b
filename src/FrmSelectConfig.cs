/*
 * Startup dialog where the user picks a language and one of four preset factory addresses, each of
 * which fills fixed mask and gateway boxes. Submit copies the choice into Global's shared settings
 * along with a fixed DNS value, then opens Form1 with the language code "zh" or "en".
 */
using System;
using System.Windows.Forms;
namespace ESxxx_Series_Tools
{
    public partial class FrmSelectConfig : Form
    {
        public static string Select_Country;
        public FrmSelectConfig()
        {
            InitializeComponent();
        }
        private void FrmSelectConfig_Load(object sender, EventArgs e)
        {
            this.cb_ip.Items.Add("10.0.50.100");
            this.cb_ip.Items.Add("192.168.0.100");
            this.cb_ip.Items.Add("192.168.10.100");
            this.cb_ip.Items.Add("192.168.100.10");
            // Selecting index 0 changes the combo's text, which fires cb_ip_TextChanged to fill
            // mask and gateway before the user acts; checking Chinese likewise sets Select_Country
            // through its handler.
            this.cb_ip.SelectedIndex = 0;
            Radio_Chinese.Checked = true;
        }
        private void cb_ip_TextChanged(object sender, EventArgs e)
        {
            if (this.cb_ip.SelectedItem == null)
                return;
            switch (this.cb_ip.SelectedItem.ToString())
            {
                case "10.0.50.100":
                    this.txt_mask.Text = "255.255.0.0";
                    this.txt_gateway.Text = "10.0.0.254";
                    break;
                case "192.168.0.100":
                    this.txt_mask.Text = "255.255.255.0";
                    this.txt_gateway.Text = "192.168.0.254";
                    break;
                case "192.168.10.100":
                    this.txt_mask.Text = "255.255.255.0";
                    this.txt_gateway.Text = "192.168.10.254";
                    break;
                case "192.168.100.10":
                    this.txt_mask.Text = "255.255.255.0";
                    this.txt_gateway.Text = "192.168.100.254";
                    break;
            }
        }
        /// <summary>
        /// This form is the one Application.Run started, so closing it when Form1 closes ends the
        /// message loop and the program.
        /// </summary>
        private void Frm_main_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Close();
        }
        private void Radio_Chinese_CheckedChanged(object sender, EventArgs e)
        {
            Select_Country = "zh";
            btn_submit.Text = "確定";
        }
        private void Radio_English_CheckedChanged(object sender, EventArgs e)
        {
            Select_Country = "en";
            btn_submit.Text = "Submit";
        }
        private void btn_submit_Click(object sender, EventArgs e)
        {
            if (cb_ip.SelectedItem == null)
                return;
            // The selection form is only hidden, not closed, because closing it would end the
            // application while Form1 is still needed.
            this.Hide();
            Global.setIP = cb_ip.SelectedItem.ToString();
            Global.setMask = txt_mask.Text.Trim();
            Global.setGateway = txt_gateway.Text.Trim();
            Global.setDNS = "168.95.1.1";

            Form1 Frm_main = new Form1(Select_Country);
            Frm_main.Show();
            Frm_main.FormClosed += new FormClosedEventHandler(Frm_main_FormClosed);
        }
    }
}
