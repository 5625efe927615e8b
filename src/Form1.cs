/*
 * Finds one device of the configured model by UDP broadcast from a chosen local address, shows its
 * network values, and writes factory defaults to it. A scan runs on a worker task and stores its
 * result in ManagermentInfo and the static Global values, which every later TCP command, FTP
 * upload and web action uses as its target. The factory-setting path writes sum.md5, uploads every
 * file in the config folder by FTP, sends SET_DEF commands with retries, asks the device to
 * reload, waits, rescans and compares the rescanned values with the expected ones. A scan has to
 * come first, because the action buttons start disabled and only a successful scan enables them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ESxxx_Series_Tools
{
    /// <summary>
    /// Main window for all device actions; state passes through Global and ManagermentInfo rather
    /// than through method arguments, so the order of scan and action clicks decides which device
    /// each command reaches.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// 設定出廠值
        /// </summary>
        public ModelInfo SetModel;

        /// <summary>
        /// 廣播掃描值
        /// </summary>
        public ModelInfo InviteModel;

        /// <summary>
        /// CultureInfo
        /// </summary>
        private System.Globalization.CultureInfo Culture;

        /// <summary>
        /// 掃描裝置
        /// </summary>
        private Button btnInvite;

        /// <summary>
        /// 輸入MAC
        /// </summary>
        private TextBox txtSetMac;

        /// <summary>
        /// Label4
        /// </summary>
        private Label label4;

        /// <summary>
        /// 開啟網頁
        /// </summary>
        private Button btnOpenWeb;

        /// <summary>
        /// 出廠設定(更新)
        /// </summary>
        private Button btnSendCmd;

        /// <summary>
        /// 出廠設定
        /// </summary>
        private GroupBox groupBox5;

        /// <summary>
        /// Log訊息
        /// </summary>
        private ListBox txt_msg;

        /// <summary>
        /// 出廠設定值
        /// </summary>
        private GroupBox groupBox1;

        /// <summary>
        /// 設定的 DNS
        /// </summary>
        private TextBox txt_setdns;

        /// <summary>
        /// 設定的 Gateway
        /// </summary>
        private TextBox txt_setgateway;

        /// <summary>
        /// 設定的 Mask
        /// </summary>
        private TextBox txt_setmask;

        /// <summary>
        /// 設定的 IP
        /// </summary>
        private TextBox txt_setip;

        /// <summary>
        /// 設定的 MAC
        /// </summary>
        private TextBox txt_setmac;

        /// <summary>
        /// Lbl設定檔 DNS
        /// </summary>
        private Label label8;

        /// <summary>
        /// Lbl設定檔 Gateway
        /// </summary>
        private Label label7;

        /// <summary>
        /// Lbl設定檔 Mask
        /// </summary>
        private Label label6;

        /// <summary>
        /// Lbl設定檔 IP
        /// </summary>
        private Label label2;

        /// <summary>
        /// Lbl設定檔 MAC
        /// </summary>
        private Label label1;

        /// <summary>
        /// 掃描裝置資訊
        /// </summary>
        private GroupBox groupBox3;

        /// <summary>
        /// 掃描到的 Gateway
        /// </summary>
        private TextBox txt_scangateway;

        /// <summary>
        /// 掃描到的 Mask
        /// </summary>
        private TextBox txt_scanmask;

        /// <summary>
        /// 掃描到的 IP
        /// </summary>
        private TextBox txt_scanip;

        /// <summary>
        /// 掃描到的 MAC
        /// </summary>
        private TextBox txt_scanmac;

        /// <summary>
        /// Lbl 掃描 Gateway
        /// </summary>
        private Label lbl_scangateway;

        /// <summary>
        /// Lbl 掃描 Mask
        /// </summary>
        private Label lbl_scanmask;

        /// <summary>
        /// Lbl 掃描 IP
        /// </summary>
        private Label lbl_scanip;

        /// <summary>
        /// Lbl 掃描 MAC
        /// </summary>
        private Label lbl_scanmac;

        /// <summary>
        /// 設置結果
        /// </summary>
        private TextBox txt_result;

        /// <summary>
        /// Lbl設置結果
        /// </summary>
        private Label label14;

        /// <summary>
        /// 掃描機種
        /// </summary>
        private TextBox txt_model;

        /// <summary>
        /// 掃描機種
        /// </summary>
        private Label lbl_model;

        /// <summary>
        /// 設定檔更新
        /// </summary>
        private Button btn_sendcfg;

        /// <summary>
        /// 網卡選擇
        /// </summary>
        private Label label3;

        /// <summary>
        /// 網卡
        /// </summary>
        private ComboBox comBox_NIC;

        /// <summary>
        /// Lan版本號
        /// </summary>
        private TextBox txt_LanVersion;

        /// <summary>
        /// Config版本號
        /// </summary>
        private TextBox txt_ConfigVersion;

        /// <summary>
        /// Lbl Lan版本號
        /// </summary>
        private Label label9;

        /// <summary>
        /// Lbl Config版本號
        /// </summary>
        private Label label5;

        /// <summary>
        /// 刪除 MAC
        /// </summary>
        private Button butMACDelete;

        /// <summary>
        /// 顯示刪除 MAC 按鈕
        /// </summary>
        private Label txt_Botton;

        /// <summary>
        /// 機種資訊
        /// </summary>
        private ModelInfo ManagermentInfo { get; set; }

        /// <summary>
        /// 實體介面
        /// </summary>
        public SerialManager SManager = new SerialManager();

        /// <summary>
        /// 網路設定
        /// </summary>
        private Setting CSetting = new Setting();

        /// <summary>
        /// NIC 的 IP 位址
        /// </summary>
        public string NIC_IP = "0.0.0.0";

        /// <summary>
        /// Designer component container; InitializeComponent never assigns it, so Dispose skips it
        /// while it stays null.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// MAC 10XX0100XXXX
        /// </summary>
        public long MacStart { get; set; }

        /// <summary>
        /// MAC 10XX01FFXXXX
        /// </summary>
        public long MacEnd { get; set; }

        /// <summary>
        /// Builds the controls, then disables the hidden MAC delete button so that it does nothing
        /// until txt_Botton_Click enables it.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            butMACDelete.Enabled = false;
        }

        /// <summary>
        /// 指定語言別
        /// </summary>
        /// <param name="_CultureName"></param>
        public Form1(string _CultureName)
        {
            // The CultureInfo constructor throws for an unknown culture name, and it does so
            // before any control exists.
            Culture = new System.Globalization.CultureInfo(_CultureName);
            // The UI culture is set on the calling thread before InitializeComponent runs;
            // FormMain_Load then tests Culture.Name for exactly "zh", so a name such as "zh-TW"
            // gets the English texts.
            Thread.CurrentThread.CurrentUICulture = Culture;

            InitializeComponent();
        }

        /// <summary>
        /// 初始設定
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            Version version = new Version(Application.ProductVersion);

            if (Culture.Name == "zh")
            {
                groupBox1.Text = "出廠設定值";
                label4.Text = "請輸入 MAC Address:";
                btnInvite.Text = "掃描裝置";
                btn_sendcfg.Text = "設定檔更新";
                btnOpenWeb.Text = "開啟網頁";
                btnSendCmd.Text = "出廠設定(更新)";
                groupBox3.Text = "裝置資訊";
                label14.Text = "出廠設定結果:";
            }
            else
            {
                groupBox1.Text = "Factory Setting";
                label4.Text = "Input MAC Address:";
                btnInvite.Text = "Scan";
                btnOpenWeb.Text = "Open web";
                btn_sendcfg.Text = "update cfg";
                btnSendCmd.Text = "Factory Setting (Upgrade)";
                groupBox3.Text = "Device info";
                label14.Text = "Factory Setting result:";
            }

            //讀取出廠設定值
            txt_setip.Text = Global.setIP;
            // These read-only boxes hold the expected values; the check after a factory setting
            // compares the rescanned values with these texts, and the SET_DEF commands send the
            // same Global values.
            txt_setmask.Text = Global.setMask;
            txt_setgateway.Text = Global.setGateway;
            txt_setdns.Text = Global.setDNS;

            ReadTestItemTxt();
            GetNICInfo();
        }

        /// <summary>
        /// 掃描裝置
        /// </summary>
        private void btnInvite_Click(object sender, EventArgs e)
        {
            // Empties the log, the scanned fields and the typed MAC and hides the MAC delete
            // button, so no value from an earlier scan stays on screen.
            ClearStatus();
            ClearScan();

            if (butMACDelete.Visible == true)
            {
                butMACDelete.Visible = false;
            }

            // The action buttons stay disabled until the continuation below finds a device; if the
            // scan finds none, they remain disabled.
            btnOpenWeb.Enabled = false;
            btnSendCmd.Enabled = false;
            btn_sendcfg.Enabled = false;

            txt_msg.Items.Add("Scan...");
            // Update repaints the list at once, so "Scan..." shows before the worker starts.
            txt_msg.Update();

            // ScanModel blocks while it waits for broadcast replies, for up to about five seconds
            // because of the watchdog in Scan, so it runs on a pool task to keep the window
            // responsive.
            Task.Factory.StartNew(() =>
            {
                //以Model 名稱掃描到device 的IP/MAC/Gateway/Mask
                if (!ScanModel())
                {
                    MessageBox.Show("No find Model : " + Global.Model);
                }
                else
                    btnInvite.Enabled = true;
            }).ContinueWith((t) =>
            {
                // This continuation is scheduled on the UI synchronization context, so it uses
                // controls directly; ManagermentInfo was set on the worker and is null when no
                // matching device answered.
                if (ManagermentInfo != null)
                {
                    txt_msg.Items.Add("Scan...Success!!");
                    txt_msg.Update();

                    // The Global values become the target of every later TCP, FTP and web action,
                    // so they are copied before the buttons are enabled.
                    Global.IP = ManagermentInfo.IPAddress;
                    Global.Mask = ManagermentInfo.NetMask;
                    Global.Gateway = ManagermentInfo.Gateway;
                    Global.MAC = ManagermentInfo.MACAddress;
                    Global.AP = ManagermentInfo.AP;

                    txt_scanip.Text = Global.IP;
                    txt_scanmask.Text = Global.Mask;
                    txt_scangateway.Text = Global.Gateway;
                    txt_scanmac.Text = Global.MAC;
                    txt_model.Text = ManagermentInfo.Model;

                    btnOpenWeb.Enabled = true;
                    btnSendCmd.Enabled = true;
                    btn_sendcfg.Enabled = true;

                    //取得config及lan的Ver
                    TCP_Get_INFO();
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// 取得 LAN & Config Version
        /// </summary>
        public void TCP_Get_INFO()
        {
            // Sends "SET_DEF INFO " to the scanned address and reads the reply on the calling
            // thread, which is the UI thread at both call sites.
            TCPclient client_tcp = new TCPclient();

            string recv_data = client_tcp.Connect(Global.IP, "SET_DEF INFO ");
            // Splitting on carriage return and space turns each label and its value into adjacent
            // tokens; for example "Cfgver 1.2\rLanver 3.4" gives Cfgver, 1.2, Lanver, 3.4, and the
            // token after each label is shown.
            char[] Delimiter = new char[] { '\r' , ' '};

            string[] strArry;
            strArry = recv_data.Split(Delimiter);

            // Both boxes are cleared first, so a label missing from the reply leaves its box empty
            // instead of showing an earlier device's version.
            txt_ConfigVersion.Clear();
            txt_LanVersion.Clear();
            for (int ii = 0; ii < strArry.Length; ii++)
            {
                // Contains is used rather than equality, so any token that holds the label text
                // matches, and a later match overwrites an earlier one.
                if (strArry[ii].Contains("Cfgver"))
                {
                    txt_ConfigVersion.Text = strArry[ii + 1];
                }
                else if (strArry[ii].Contains("Lanver"))
                {
                    txt_LanVersion.Text = strArry[ii + 1];
                }
            }
        }

        /// <summary>
        /// Resets the scanned fields, the result box and the typed MAC to empty, black and
        /// read-only, which undoes the green or red marks set by the check after a factory setting.
        /// </summary>
        private void ClearScan()
        {
            txt_scanip.Clear();
            txt_scanmask.Clear();
            txt_scangateway.Clear();
            txt_scanmac.Clear();
            txt_model.Clear();
            // Clearing txtSetMac fires txtSetMac_TextChanged, and with fewer than 12 characters
            // that handler also clears txt_setmac.
            txtSetMac.Clear();
            txt_result.Clear();
            txt_LanVersion.Clear();
            txt_ConfigVersion.Clear();

            txt_scanip.BackColor = SystemColors.Control;
            txt_scanip.ForeColor = Color.Black;
            txt_scanip.ReadOnly = true;
            txt_scanmask.BackColor = SystemColors.Control;
            txt_scanmask.ForeColor = Color.Black;
            txt_scanmask.ReadOnly = true;
            txt_scangateway.BackColor = SystemColors.Control;
            txt_scangateway.ForeColor = Color.Black;
            txt_scangateway.ReadOnly = true;
            txt_scanmac.BackColor = SystemColors.Control;
            txt_scanmac.ForeColor = Color.Black;
            txt_scanmac.ReadOnly = true;
            txt_result.BackColor = SystemColors.Control;
            txt_result.ForeColor = Color.Black;
            txt_result.ReadOnly = true;
        }

        /// <summary>
        ///  Clear初始值
        /// </summary>
        private void ClearStatus()
        {
            // Empties only the log list; ClearScan resets the scanned fields separately.
            txt_msg.Items.Clear();
        }

        /// <summary>
        /// 關閉視窗
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
         
        }

        /// <summary>
        /// 開啟web
        /// </summary>
        private void btnOpenWeb_Click(object sender, EventArgs e)
        {
            // Only a Global.IP that parses as an address starts the browser process, with the
            // address text as its argument; any other value does nothing.
            IPAddress address;
            if (IPAddress.TryParse(Global.IP, out address))
            {
                System.Diagnostics.Process.Start("IExplore.exe", address.ToString());
            }
        }

        /// <summary>
        /// 出廠設定(更新)
        /// </summary>
        private void btnSendCmd_Click(object sender, EventArgs e)
        {
            // txt_setmac is empty unless txtSetMac_TextChanged accepted a 12-digit MAC, so nothing
            // is written or sent in that case and a message in the current language asks for one.
            if (txt_setmac.Text == "")
            {
                if (Culture.Name == "zh")
                {
                    MessageBox.Show("請輸入 MAC address !! ");
                }
                else
                {
                    MessageBox.Show("Please input MAC address !!");
                }
            }
            else
            {
                // One TCPclient instance serves every command below; each Connect call gets the
                // address and the command text.
                TCPclient TCPclient = new TCPclient();

                txt_msg.Items.Add("Setting... ");
                txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;

                string recv_data = string.Empty;

                #region --Update md5 to sum.md5--
                // Only proj_parameter.cfg is hashed; each line is the lower-case hex MD5, two
                // spaces and the device path under /jffs2/, the layout md5sum reads, and WriteLine
                // adds a line break after the "\n" already written.
                string[] files = new string[] { "proj_parameter.cfg" };

                // sum.md5 lives in the config folder, so it is rewritten before the upload below,
                // which sends every file in that folder, this one included.
                FileInfo fi = new FileInfo(Application.StartupPath + "/config/" + "sum.md5");
                if (!fi.Exists)
                {
                    // FileMode.Truncate needs an existing file, so a missing sum.md5 is first
                    // created and its stream disposed, and then reopened.
                    fi.Create().Dispose();
                    using (TextWriter tw = new StreamWriter(fi.Open(FileMode.Truncate)))
                    {
                        for (int fa = 0; fa < files.Count(); fa++)
                        {
                            string hash = BitConverter.ToString(ComputeHash(Application.StartupPath + "/config/" + files[fa])).Replace("-", String.Empty);
                            tw.WriteLine(hash.ToLower() + "  " + "/jffs2/" + files[fa] + "\n");
                        }
                        tw.Close();
                    }
                }
                else if (fi.Exists)
                {
                    // An existing sum.md5 is truncated to empty before the hashes are written, so
                    // no stale line remains.
                    using (TextWriter tw = new StreamWriter(fi.Open(FileMode.Truncate)))
                    {
                        tw.Flush();
                        for (int fa = 0; fa < files.Count(); fa++)
                        {
                            string hash = BitConverter.ToString(ComputeHash(Application.StartupPath + "/config/" + files[fa])).Replace("-", String.Empty);
                            tw.WriteLine(hash.ToLower() + "  " + "/jffs2/" + files[fa] + "\n");
                        }
                        tw.Close();
                    }
                }
                #endregion

                // Set on the worker and read in the first continuation, which runs only after the
                // worker has ended.
                bool IsFTPOK = false;

                // The FTP upload waits on a ping and on retries, so it runs off the UI thread;
                // both continuations below run on pool threads as well, which is why they reach
                // controls through Invoke.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if (!FtpUploadFile())
                        {
                            MessageBox.Show("Ftp upload Fail");
                            return;
                        }
                        IsFTPOK = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        IsFTPOK = false;
                    }
                }).ContinueWith((prevTask) =>
                {
                    // Nothing is sent to the device unless every file was uploaded.
                    if (IsFTPOK)
                    {
                        //設定 MAC
                        if (txt_setmac.Text.Trim() != "")
                        {
                            String ColonMac = "";
                            // The loop moves two characters per pass (the for step plus z = z + 1)
                            // and adds a colon after each pair except the last; for example
                            // A1B2C3D4E5F6 becomes A1:B2:C3:D4:E5:F6.
                            for (int z = 0; z < txt_setmac.Text.Trim().Length; z++)
                            {
                                if (((txt_setmac.Text.Trim().Length) - z) == 2)
                                {
                                    ColonMac += txt_setmac.Text.Trim().Substring(z, 2);
                                }
                                else
                                {
                                    ColonMac += txt_setmac.Text.Trim().Substring(z, 2) + ":";
                                }
                                z = z + 1;
                            }

                            // A reply counts as success when it contains "ok" in any case; a
                            // failed MAC write ends the sequence before any other setting is sent.
                            recv_data = TCPclient.Connect(Global.IP, "SET_DEF MAC " + ColonMac);

                            if (recv_data.ToLower().Contains("ok"))
                            {
                                Invoke(new MethodInvoker(() =>
                                {
                                    txt_msg.Items.Add("Setting MAC...OK ");
                                    txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                                }));
                            }
                            else
                            {
                                Invoke(new MethodInvoker(() =>
                                {
                                    txt_msg.Items.Add("Setting MAC...Fail ");
                                    txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                                }));
                                return;
                            }
                        }

                        // Settings are sent in this order, each as its own SET_DEF command; IP
                        // through DNS take the expected values from Global, while DHCP, USERN and
                        // PSWD send fixed values.
                        string[] factory_set = new string[] { "IP", "NETMASK", "GATEWAY", "DNS", "DHCP", "USERN", "PSWD" };

                        for (int j = 0; j < factory_set.Length; ++j)
                        {
                            bool IsWriteOK = false;
                            // Each setting gets three sends: every failure logs a retry, lowers
                            // the count and waits 100 ms, and once the count reaches 0 the next
                            // pass logs the failure, shows a message and ends the whole sequence.
                            int Error_ctn = 3;

                            while (!IsWriteOK)
                            {
                                if (Error_ctn == 0)
                                {
                                    Invoke(new MethodInvoker(() =>
                                    {
                                        txt_msg.Items.Add("Setting " + factory_set[j] + "...Fail!!");
                                        txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                                    }));
                                    MessageBox.Show("Setting fail,please restart the factory settings.");
                                    return;
                                }

                                // Every name in factory_set has a case here, so each pass sends a
                                // command and refreshes recv_data.
                                switch (factory_set[j])
                                {
                                    case "IP":
                                        recv_data = TCPclient.Connect(Global.IP, "SET_DEF IP " + Global.setIP);
                                        break;
                                    case "NETMASK":
                                        recv_data = TCPclient.Connect(Global.IP, "SET_DEF NETMASK " + Global.setMask);
                                        break;
                                    case "GATEWAY":
                                        recv_data = TCPclient.Connect(Global.IP, "SET_DEF GATEWAY " + Global.setGateway);
                                        break;
                                    case "DNS":
                                        recv_data = TCPclient.Connect(Global.IP, "SET_DEF DNS " + Global.setDNS);
                                        break;
                                    case "DHCP":
                                        recv_data = TCPclient.Connect(Global.IP, "SET_DEF DHCP 0");
                                        break;
                                    case "USERN":
                                        recv_data = TCPclient.Connect(Global.IP, "SET_DEF USERN admin");
                                        break;
                                    case "PSWD":
                                        recv_data = TCPclient.Connect(Global.IP, "SET_DEF PSWD admin");
                                        break;
                                };

                                if (recv_data.ToLower().Contains("ok"))
                                {
                                    Invoke(new MethodInvoker(() =>
                                    {
                                        txt_msg.Items.Add("Setting " + factory_set[j] + "...OK ");
                                        txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                                    }));
                                    // break leaves the while loop at once; IsWriteOK is set as
                                    // well, so the loop condition agrees with it.
                                    IsWriteOK = true;
                                    break;
                                }
                                else
                                {
                                    Invoke(new MethodInvoker(() =>
                                    {
                                        txt_msg.Items.Add("Setting " + factory_set[j] + "...fail...retry");
                                        txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                                    }));
                                }
                                Error_ctn--;
                                Thread.Sleep(100);
                            }//end of while
                        }//end of for

                        //Reload
                        TCPclient.Send(Global.IP, "SET_DEF RELOAD");

                        // RELOAD goes out through Send and its reply is not checked; the worker
                        // then counts down 15 one-second steps, rewriting the last log entry in
                        // place each second, so the first pass overwrites the last setting's OK
                        // line.
                        int timer = 15;
                        while (timer > 0)
                        {
                            Invoke(new MethodInvoker(() =>
                            {
                                // Invoke blocks until the UI thread has run the delegate, so the
                                // delegate reads the current timer value.
                                txt_msg.Items[txt_msg.Items.Count - 1] = string.Format("Reload...wait {0} secs", timer);
                                txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                            }));

                            Thread.Sleep(1000);
                            timer--;
                        }

                        Invoke(new MethodInvoker(() =>
                        {
                            txt_msg.Items[txt_msg.Items.Count - 1] = "Reload...OK";
                            txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                        }));

                        Invoke(new MethodInvoker(() =>
                        {
                            txt_msg.Items.Add("Rescan");
                            txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                        }));
                    }
                }).ContinueWith((prevTask) =>
                {
                    // This continuation runs whenever the previous one ends, by any path, so a
                    // rescan and the checks follow even after an early return above; ScanModel
                    // here runs on a pool thread.
                    if (!ScanModel())
                    {
                        MessageBox.Show("No find Model : " + Global.Model);
                    }
                    else if (ManagermentInfo != null)
                    {
                        // Global is refreshed from the rescan, so later actions use the address
                        // the device reports after the reload.
                        Global.IP = ManagermentInfo.IPAddress;
                        Global.Mask = ManagermentInfo.NetMask;
                        Global.Gateway = ManagermentInfo.Gateway;
                        Global.MAC = ManagermentInfo.MACAddress;

                        Invoke(new MethodInvoker(() =>
                        {
                            //設定檔驗證
                            txt_scanip.Text = Global.IP;
                            txt_scanmask.Text = Global.Mask;
                            txt_scangateway.Text = Global.Gateway;
                            txt_scanmac.Text = Global.MAC;
                            txt_model.Text = ManagermentInfo.Model;

                            //取得config及lan的Ver
                            TCP_Get_INFO();

                            // flag turns false on any mismatch; the four checks compare by exact
                            // string equality, so case and separators in the device's reply must
                            // match the typed MAC and the expected texts.
                            bool flag = true;

                            //檢查MAC
                            if (txt_scanmac.Text != txt_setmac.Text)
                            {
                                txt_scanmac.BackColor = SystemColors.Control;
                                txt_scanmac.ForeColor = Color.Red;
                                txt_scanmac.ReadOnly = true;
                                flag = false;
                                txt_msg.Items.Add("Check MAC...Fail");
                                txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                            }
                            else
                            {
                                txt_scanmac.BackColor = SystemColors.Control;
                                txt_scanmac.ForeColor = Color.Green;
                                txt_scanmac.ReadOnly = true;
                                txt_msg.Items.Add("Check MAC...OK");
                                txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                            }

                            //檢查IP
                            if (txt_scanip.Text != txt_setip.Text)
                            {
                                txt_scanip.BackColor = SystemColors.Control;
                                txt_scanip.ForeColor = Color.Red;
                                txt_scanip.ReadOnly = true;
                                flag = false;
                                txt_msg.Items.Add("Check IP...Fail");
                                txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                            }
                            else
                            {
                                txt_scanip.BackColor = SystemColors.Control;
                                txt_scanip.ForeColor = Color.Green;
                                txt_scanip.ReadOnly = true;
                                txt_msg.Items.Add("Check IP...OK");
                                txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                            }
                            //檢查Mask
                            if (txt_scanmask.Text != txt_setmask.Text)
                            {
                                txt_scanmask.BackColor = SystemColors.Control;
                                txt_scanmask.ForeColor = Color.Red;
                                txt_scanmask.ReadOnly = true;
                                flag = false;
                                txt_msg.Items.Add("Check Mask...Fail");
                                txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                            }
                            else
                            {
                                txt_scanmask.BackColor = SystemColors.Control;
                                txt_scanmask.ForeColor = Color.Green;
                                txt_scanmask.ReadOnly = true;
                                txt_msg.Items.Add("Check Mask...OK");
                                txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                            }

                            //檢查Gateway
                            if (txt_scangateway.Text != txt_setgateway.Text)
                            {
                                txt_scangateway.BackColor = SystemColors.Control;
                                txt_scangateway.ForeColor = Color.Red;
                                txt_scangateway.ReadOnly = true;
                                flag = false;
                                txt_msg.Items.Add("Check Gateway...Fail");
                                txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                            }
                            else
                            {
                                txt_scangateway.BackColor = SystemColors.Control;
                                txt_scangateway.ForeColor = Color.Green;
                                txt_scangateway.ReadOnly = true;
                                txt_msg.Items.Add("Check Gateway...OK");
                                txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                            }

                            // PASS needs all four of MAC, IP, mask and gateway to match; any
                            // single mismatch shows Fail in red.
                            if (flag)
                            {
                                txt_result.BackColor = SystemColors.Control;
                                txt_result.ForeColor = Color.Green;
                                txt_result.ReadOnly = true;
                                txt_result.Text = "PASS";
                                txt_msg.Items.Add("Check ...PASS!!");
                                txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                            }
                            else
                            {
                                txt_result.Text = "Fail";
                                txt_result.BackColor = SystemColors.Control;
                                txt_result.ForeColor = Color.Red;
                                txt_result.ReadOnly = true;
                                txt_msg.Items.Add("Check ...FAIL!!");
                                txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                            }
                        }));
                    }
                });
            }
        }

        /// <summary>
        /// 更新MD5
        /// </summary>
        private byte[] ComputeHash(string filePath)
        {
            // Reads the whole file into memory and returns its 16-byte MD5 digest;
            // File.ReadAllBytes throws if the file is missing.
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(File.ReadAllBytes(filePath));
            }
        }

        /// <summary>
        /// FTP Upload
        /// </summary>
        /// <returns></returns>
        private bool FtpUploadFile()
        {
            try
            {
                // The ping comes first, so an unreachable device fails at once with a log entry
                // instead of going through the upload retries.
                FTP ftp = new FTP(Global.IP, Global.FTPUserName, Global.FTPPassword);
                if (!FTP.Ping(Global.IP))
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        txt_msg.Items.Add("【!!ERROR!!】Can't ping IP " + Global.IP);
                        txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                    }));
                    return false;
                }
                // An exception that FTPUpload rethrows after its last attempt ends up in the catch
                // below, as a message box and a false result.
                return FTPUpload(ftp);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "cmd_FTP_Click Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// 讀取 Test Item text file
        /// </summary>
        private void ReadTestItemTxt()
        {
            try
            {
                using (StreamReader sr = new StreamReader(Application.StartupPath + "/settings/" + "sysconfig.cfg"))
                {
                    string readText = "";
                    while ((readText = sr.ReadLine()) != null)
                    {
                        if (readText.StartsWith("//") ||
                            string.IsNullOrWhiteSpace(readText))
                        {
                            continue;
                        }

                        var keyArray = readText.Split('=');
                        // A line without '=' throws on keyArray[1]; any exception, a missing file
                        // included, stops reading at that point and shows its message, while
                        // entries already added stay.
                        Global.DicSetting.Add(keyArray[0].Trim().ToLower(), keyArray[1].Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 從裝置廣播掃描到所有裝置
        /// </summary>
        /// <returns></returns>
        private bool ScanModel()
        {
            // Scan returns null when the search port is busy or no matching device replied;
            // ScanModel then reports false and leaves ManagermentInfo null, which its callers
            // check.
            ManagermentInfo = Scan();
            if (ManagermentInfo == null)
            {
                return false;
            }

            // The change request gets a copy of the found record with only HostName replaced,
            // passed together with the original record and the Global credentials.
            var changed = ManagermentInfo.copy();
            changed.HostName = "^_^vendor";

            Shell.Start("arp-d.bat", ""); //刪除arp table資料緩衝

            SManager.ChangeNetwork(ManagermentInfo, changed, Global.UserName, Global.Password);

            return true;
        }

        /// <summary>
        /// 取得網卡位址
        /// </summary>
        private void GetNICInfo()
        {
            string LinkLocalOctet = "169";

            // The list is rebuilt from scratch; NIC_IP keeps its old value until a selection event
            // changes it.
            this.comBox_NIC.Items.Clear();
            foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (IPAddressInformation a in n.GetIPProperties().UnicastAddresses)
                {
                    if (!IPAddress.IsLoopback(a.Address) && a.Address.AddressFamily != System.Net.Sockets.AddressFamily.InterNetworkV6)
                    {
                        string[] octets = a.Address.ToString().Split('.');

                        if (octets[0] != LinkLocalOctet)
                            comBox_NIC.Items.Add(a.Address.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 掃描裝置(包含 ipaddress mac gateway netmaszk)
        /// 使用model名稱去掃描
        /// </summary>
        private ModelInfo Scan()
        {
            // A busy search port makes the scan return null at once, without creating a client.
            if (SManager.PortInUse(SerialManager.SearchPort))
            {
                return null;
            }

            SManager.Form1_NIC_IP = NIC_IP;
            SManager.CreatUDPClient();

            // ModelList is replaced with an empty list before the broadcast, so replies from
            // earlier scans can't match.
            SManager.ModelList = new List<ModelInfo>();
            SManager.SendSelectIP();
            // Where is deferred, so finds filters ModelList only when ReceiveBroadcast enumerates
            // it, and replies added after this line are seen; Model must equal Global.Model
            // exactly.
            var finds = SManager.ModelList.Where(a => a.Model == Global.Model);

            Shell.Start("arp-d.bat", ""); //刪除ARP暫存

            // This is a watchdog. After 5 seconds it closes the client, which ends
            // ReceiveBroadcast if no matching reply has come. Once this scan has ended it leaves
            // the client alone, for that may be a later scan's.
            bool scanEnded = false;
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(5000);
                if (!scanEnded)
                    SManager.Close();
            });

            var lists = SManager.ReceiveBroadcast(finds, 1, true);
            scanEnded = true;
            SManager.Close();

            // When no reply matched, FirstOrDefault yields null, which ScanModel treats as not
            // found.
            return lists.FirstOrDefault();
        }

        /// <summary>
        /// 上傳檔案
        /// </summary>
        /// <param name="ftp"></param>
        /// <returns></returns>
        private bool FTPUpload(FTP ftp)
        {
            // Uploads every file in the config folder in the order GetFiles returns them, each
            // with up to six attempts (j from 0 to 5); each retry logs its number and waits 5
            // seconds first.
            var files = Directory.GetFiles(Application.StartupPath + "/config/");

            for (int i = 0; i < files.Length; i++)
            {
                //Assigned to file name that transfers the file
                string FileName = files[i];

                int times = 5;
                for (int j = 0; j <= times; j++)
                {
                    if (j != 0)
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            txt_msg.Items.Add("Waiting to retry : " + j);
                            txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                        }));
                        Thread.Sleep(5000);
                    }

                    Invoke(new MethodInvoker(() =>
                    {
                        txt_msg.Items.Add("FTP Upload " + Path.GetFileName(FileName));
                        txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                    }));

                    try
                    {
                        ftp.uploadFile(FileName, Global.FtpFolder); //上傳檔案
                        #region --Check file successfully--
                        // A failed checkFile after an upload that raised no exception ends the
                        // whole upload at once, with no retry and no later files.
                        if (!ftp.checkFile(FileName, Global.FtpFolder))
                        {
                            MessageBox.Show("Can't upload " + FileName + " successfully.");
                            return false; //當上傳失敗時，跳出不執行了
                        }
                        #endregion
                    }
                    catch (Exception)
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            txt_msg.Items.Add("Upload fail");
                            txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                        }));
                        // After the sixth failed attempt the exception is rethrown to
                        // FtpUploadFile; earlier failures go on to the next attempt.
                        if (j == times)
                        {
                            throw;
                        }
                        continue;
                    }
                    // Reached only after a checked upload, so the next file starts.
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// MAC轉換文字改變執行
        /// </summary>
        private void txtSetMac_TextChanged(object sender, EventArgs e)
        {
            // Validation runs only at 12 characters, the box's MaxLength; at that length the
            // pattern matches only 12 hex digits, because each optional : or - would push the
            // length past 12.
            if (txtSetMac.Text.Length == 12)
            {
                Regex r = new Regex("^([0-9a-fA-F]{2}(?:[:-]?[0-9a-fA-F]{2}){5})$");

                if (r.IsMatch(txtSetMac.Text.Trim()))
                {
                    // txt_setmac gets the upper-cased text, for example a1b2c3d4e5f6 becomes
                    // A1B2C3D4E5F6, and the check after a factory setting compares it with the
                    // scanned MAC.
                    txt_setmac.Text = txtSetMac.Text.ToUpper();
                }
                else
                {
                    if (Culture.Name == "zh")
                    {
                        MessageBox.Show("MAC 設定有誤!!!");
                    }
                    else
                    {
                        MessageBox.Show("MAC setting fail!!!");
                    }
                }
            }

            // Falling below 12 characters clears txt_setmac, so btnSendCmd_Click refuses to run
            // until a valid MAC is typed again.
            if (txtSetMac.Text.Length < 12)
            {
                txt_setmac.Clear();
            }
        }

        /// <summary>
        /// 設定文件更新
        /// </summary>
        private void btn_sendcfg_Click(object sender, EventArgs e)
        {
            // Rebuilds sum.md5 and uploads the config folder just as the factory setting does, but
            // sends no SET_DEF command and does no rescan.
            ClearStatus();

            txt_msg.Items.Add("cfg upload....");
            txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;

            #region --Update md5 to sum.md5--
            string[] files = new string[] { "proj_parameter.cfg" };

            FileInfo fi = new FileInfo(Application.StartupPath + "/config/" + "sum.md5");
            if (!fi.Exists)
            {
                fi.Create().Dispose();
                using (TextWriter tw = new StreamWriter(fi.Open(FileMode.Truncate)))
                {
                    for (int fa = 0; fa < files.Count(); fa++)
                    {
                        string hash = BitConverter.ToString(ComputeHash(Application.StartupPath + "/config/" + files[fa])).Replace("-", String.Empty);
                        tw.WriteLine(hash.ToLower() + "  " + "/jffs2/" + files[fa] + "\n");
                    }
                    tw.Close();
                }
            }
            else if (fi.Exists)
            {
                using (TextWriter tw = new StreamWriter(fi.Open(FileMode.Truncate)))
                {
                    tw.Flush();
                    for (int fa = 0; fa < files.Count(); fa++)
                    {
                        string hash = BitConverter.ToString(ComputeHash(Application.StartupPath + "/config/" + files[fa])).Replace("-", String.Empty);
                        tw.WriteLine(hash.ToLower() + "  " + "/jffs2/" + files[fa] + "\n");
                    }
                    tw.Close();
                }
            }
            #endregion

            // "cfg upload....OK" is logged in the continuation only when the upload went up, as
            // IsFTPOK tells.
            bool IsFTPOK = false;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    if (!FtpUploadFile())
                    {
                        MessageBox.Show("Ftp upload Fail");
                        return;
                    }
                    IsFTPOK = true;
                }
                catch (Exception ex)
                {
                    // An exception from FtpUploadFile ends up here as a message box and leaves
                    // IsFTPOK false.
                    MessageBox.Show(ex.Message);
                }
            }).ContinueWith((prevTask) =>
            {
                if (!IsFTPOK)
                    return;
                // The continuation runs on a pool thread, so it adds the log line through Invoke.
                Invoke(new MethodInvoker(() =>
                {
                    txt_msg.Items.Add("cfg upload....OK");
                    txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                }));
            });
        }

        /// <summary>
        /// 選取其中一張網卡
        /// </summary>
        private void comBox_NIC_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Takes the combo text, one of the addresses GetNICInfo listed; Scan passes it on at
            // the next scan.
            NIC_IP = comBox_NIC.Text;
        }

        /// <summary>
        /// 刪除 MACaddress
        /// </summary>
        private void butMACDelete_Click(object sender, EventArgs e)
        {
            // Once the device confirms RESTOREALL, Global.IP and Global.MAC are set to these fixed
            // values, so later commands target this address without a rescan.
            string ClearIP = "10.0.21.100"; //回復預設IP值
            string ClearMAC = "0060E9000001"; //回復預設MAC值

            try
            {
                // The button is disabled at once and stays disabled after the click, on success or
                // failure, until txt_Botton is clicked again.
                butMACDelete.Enabled = false;
                TCPclient TCPclient = new TCPclient();
                
                txt_msg.Items.Add("MAC Deleting... ");
                txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;

                // Runs on the UI thread, so the window does not respond until Connect returns.
                string recv_data = TCPclient.Connect(Global.IP, "SET_DEF RESTOREALL ");

                // Success needs the exact text "RESTOREALL OK" in the reply, matched with case,
                // unlike the case-free "ok" test used for the SET_DEF settings.
                if (recv_data.Contains("RESTOREALL OK"))
                {
                    if (recv_data.Contains("RESTOREALL OK"))
                    {
                        // 回復預設值
                        txt_scanip.Clear();
                        txt_scanmac.Clear();
                        Global.IP = ClearIP;
                        Global.MAC = ClearMAC;
                        txt_scanip.Text = Global.IP;
                        // Gray sets these values apart from the black or green values that a scan
                        // or a check shows.
                        txt_scanip.ForeColor = Color.Gray;
                        txt_scanmac.Text = Global.MAC;
                        txt_scanmac.ForeColor = Color.Gray;
                    }

                    txt_msg.Items.Add("MAC Deleting complete... ");
                    txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                }
                else
                {
                    txt_scangateway.BackColor = SystemColors.Control;
                    txt_scangateway.ForeColor = Color.Red;
                    txt_scangateway.ReadOnly = true;
                    txt_msg.Items.Add("MAC Deleting ...Fail");
                    txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
                }
            }
            catch (Exception)
            {
                // Any exception, such as one from Connect, is logged as a failure, and the button
                // stays disabled.
                txt_msg.Items.Add("MAC Deleting ...Fail");
                txt_msg.Update(); txt_msg.TopIndex = txt_msg.Items.Count - 1;
            }

        }

        /// <summary>
        /// 顯示MACDelete Button
        /// </summary>
        private void txt_Botton_Click(object sender, EventArgs e)
        {
            // 按下隱藏後，先鎖住功能，確定功能不會被誤作動。
            butMACDelete.Enabled = true; //新增Botton 之後啟動
            // A new scan hides the button again through btnInvite_Click but leaves it enabled.
            butMACDelete.Visible = true; //顯示Botton

        }

        /// <summary>
        /// Disposes the designer components only when called with disposing true, then lets Form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires the Load, FormClosing, click, TextChanged and
        /// SelectedIndexChanged handlers; txtSetMac gets MaxLength 12, the length
        /// txtSetMac_TextChanged validates, and btnOpenWeb, btnSendCmd and btn_sendcfg start
        /// disabled while butMACDelete starts hidden and disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnInvite = new System.Windows.Forms.Button();
            this.txtSetMac = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnOpenWeb = new System.Windows.Forms.Button();
            this.btnSendCmd = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btn_sendcfg = new System.Windows.Forms.Button();
            this.txt_msg = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txt_setdns = new System.Windows.Forms.TextBox();
            this.txt_setgateway = new System.Windows.Forms.TextBox();
            this.txt_setmask = new System.Windows.Forms.TextBox();
            this.txt_setip = new System.Windows.Forms.TextBox();
            this.txt_setmac = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txt_LanVersion = new System.Windows.Forms.TextBox();
            this.txt_ConfigVersion = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_model = new System.Windows.Forms.TextBox();
            this.lbl_model = new System.Windows.Forms.Label();
            this.txt_scangateway = new System.Windows.Forms.TextBox();
            this.txt_scanmask = new System.Windows.Forms.TextBox();
            this.txt_scanip = new System.Windows.Forms.TextBox();
            this.txt_scanmac = new System.Windows.Forms.TextBox();
            this.lbl_scangateway = new System.Windows.Forms.Label();
            this.lbl_scanmask = new System.Windows.Forms.Label();
            this.lbl_scanip = new System.Windows.Forms.Label();
            this.lbl_scanmac = new System.Windows.Forms.Label();
            this.txt_result = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comBox_NIC = new System.Windows.Forms.ComboBox();
            this.butMACDelete = new System.Windows.Forms.Button();
            this.txt_Botton = new System.Windows.Forms.Label();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnInvite
            // 
            this.btnInvite.Location = new System.Drawing.Point(17, 26);
            this.btnInvite.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnInvite.Name = "btnInvite";
            this.btnInvite.Size = new System.Drawing.Size(132, 46);
            this.btnInvite.TabIndex = 4;
            this.btnInvite.Text = "Scan";
            this.btnInvite.UseVisualStyleBackColor = true;
            this.btnInvite.Click += new System.EventHandler(this.btnInvite_Click);
            // 
            // txtSetMac
            // 
            this.txtSetMac.Location = new System.Drawing.Point(28, 53);
            this.txtSetMac.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSetMac.MaxLength = 12;
            this.txtSetMac.Name = "txtSetMac";
            this.txtSetMac.Size = new System.Drawing.Size(294, 26);
            this.txtSetMac.TabIndex = 9;
            this.txtSetMac.TextChanged += new System.EventHandler(this.txtSetMac_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 21);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(173, 19);
            this.label4.TabIndex = 8;
            this.label4.Text = "請輸入 MAC Address:";
            // 
            // btnOpenWeb
            // 
            this.btnOpenWeb.Enabled = false;
            this.btnOpenWeb.Location = new System.Drawing.Point(17, 79);
            this.btnOpenWeb.Name = "btnOpenWeb";
            this.btnOpenWeb.Size = new System.Drawing.Size(131, 46);
            this.btnOpenWeb.TabIndex = 17;
            this.btnOpenWeb.Text = "Open web";
            this.btnOpenWeb.UseVisualStyleBackColor = true;
            this.btnOpenWeb.Click += new System.EventHandler(this.btnOpenWeb_Click);
            // 
            // btnSendCmd
            // 
            this.btnSendCmd.Enabled = false;
            this.btnSendCmd.Location = new System.Drawing.Point(156, 26);
            this.btnSendCmd.Name = "btnSendCmd";
            this.btnSendCmd.Size = new System.Drawing.Size(155, 46);
            this.btnSendCmd.TabIndex = 16;
            this.btnSendCmd.Text = "Setting (upgrade)";
            this.btnSendCmd.UseVisualStyleBackColor = true;
            this.btnSendCmd.Click += new System.EventHandler(this.btnSendCmd_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btn_sendcfg);
            this.groupBox5.Controls.Add(this.btnSendCmd);
            this.groupBox5.Controls.Add(this.btnInvite);
            this.groupBox5.Controls.Add(this.btnOpenWeb);
            this.groupBox5.Location = new System.Drawing.Point(11, 434);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(329, 142);
            this.groupBox5.TabIndex = 22;
            this.groupBox5.TabStop = false;
            // 
            // btn_sendcfg
            // 
            this.btn_sendcfg.Enabled = false;
            this.btn_sendcfg.Location = new System.Drawing.Point(156, 79);
            this.btn_sendcfg.Name = "btn_sendcfg";
            this.btn_sendcfg.Size = new System.Drawing.Size(155, 46);
            this.btn_sendcfg.TabIndex = 18;
            this.btn_sendcfg.Text = "button1";
            this.btn_sendcfg.UseVisualStyleBackColor = true;
            this.btn_sendcfg.Click += new System.EventHandler(this.btn_sendcfg_Click);
            // 
            // txt_msg
            // 
            this.txt_msg.FormattingEnabled = true;
            this.txt_msg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txt_msg.ItemHeight = 19;
            this.txt_msg.Location = new System.Drawing.Point(358, 413);
            this.txt_msg.Name = "txt_msg";
            this.txt_msg.Size = new System.Drawing.Size(322, 137);
            this.txt_msg.TabIndex = 23;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txt_setdns);
            this.groupBox1.Controls.Add(this.txt_setgateway);
            this.groupBox1.Controls.Add(this.txt_setmask);
            this.groupBox1.Controls.Add(this.txt_setip);
            this.groupBox1.Controls.Add(this.txt_setmac);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(11, 105);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(328, 196);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "出廠設定值";
            // 
            // txt_setdns
            // 
            this.txt_setdns.Location = new System.Drawing.Point(101, 155);
            this.txt_setdns.Name = "txt_setdns";
            this.txt_setdns.ReadOnly = true;
            this.txt_setdns.Size = new System.Drawing.Size(192, 26);
            this.txt_setdns.TabIndex = 9;
            // 
            // txt_setgateway
            // 
            this.txt_setgateway.Location = new System.Drawing.Point(102, 123);
            this.txt_setgateway.Name = "txt_setgateway";
            this.txt_setgateway.ReadOnly = true;
            this.txt_setgateway.Size = new System.Drawing.Size(192, 26);
            this.txt_setgateway.TabIndex = 8;
            // 
            // txt_setmask
            // 
            this.txt_setmask.Location = new System.Drawing.Point(101, 91);
            this.txt_setmask.Name = "txt_setmask";
            this.txt_setmask.ReadOnly = true;
            this.txt_setmask.Size = new System.Drawing.Size(192, 26);
            this.txt_setmask.TabIndex = 7;
            // 
            // txt_setip
            // 
            this.txt_setip.Location = new System.Drawing.Point(101, 59);
            this.txt_setip.Name = "txt_setip";
            this.txt_setip.ReadOnly = true;
            this.txt_setip.Size = new System.Drawing.Size(192, 26);
            this.txt_setip.TabIndex = 6;
            // 
            // txt_setmac
            // 
            this.txt_setmac.Location = new System.Drawing.Point(102, 27);
            this.txt_setmac.Name = "txt_setmac";
            this.txt_setmac.ReadOnly = true;
            this.txt_setmac.Size = new System.Drawing.Size(192, 26);
            this.txt_setmac.TabIndex = 5;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(41, 158);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(54, 19);
            this.label8.TabIndex = 4;
            this.label8.Text = "DNS :";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 126);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(85, 19);
            this.label7.TabIndex = 3;
            this.label7.Text = "Gateway :";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(36, 94);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 19);
            this.label6.TabIndex = 2;
            this.label6.Text = "Mask :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(61, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 19);
            this.label2.TabIndex = 1;
            this.label2.Text = "IP :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "MAC :";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txt_LanVersion);
            this.groupBox3.Controls.Add(this.txt_ConfigVersion);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.txt_model);
            this.groupBox3.Controls.Add(this.lbl_model);
            this.groupBox3.Controls.Add(this.txt_scangateway);
            this.groupBox3.Controls.Add(this.txt_scanmask);
            this.groupBox3.Controls.Add(this.txt_scanip);
            this.groupBox3.Controls.Add(this.txt_scanmac);
            this.groupBox3.Controls.Add(this.lbl_scangateway);
            this.groupBox3.Controls.Add(this.lbl_scanmask);
            this.groupBox3.Controls.Add(this.lbl_scanip);
            this.groupBox3.Controls.Add(this.lbl_scanmac);
            this.groupBox3.Location = new System.Drawing.Point(358, 11);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(328, 290);
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "掃描裝置資訊";
            // 
            // txt_LanVersion
            // 
            this.txt_LanVersion.Location = new System.Drawing.Point(143, 217);
            this.txt_LanVersion.Name = "txt_LanVersion";
            this.txt_LanVersion.ReadOnly = true;
            this.txt_LanVersion.Size = new System.Drawing.Size(171, 26);
            this.txt_LanVersion.TabIndex = 14;
            // 
            // txt_ConfigVersion
            // 
            this.txt_ConfigVersion.Location = new System.Drawing.Point(143, 188);
            this.txt_ConfigVersion.Name = "txt_ConfigVersion";
            this.txt_ConfigVersion.ReadOnly = true;
            this.txt_ConfigVersion.Size = new System.Drawing.Size(171, 26);
            this.txt_ConfigVersion.TabIndex = 13;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(27, 220);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(110, 19);
            this.label9.TabIndex = 12;
            this.label9.Text = "Lan Version :";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 188);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(132, 19);
            this.label5.TabIndex = 11;
            this.label5.Text = "Config Version :";
            // 
            // txt_model
            // 
            this.txt_model.Location = new System.Drawing.Point(122, 29);
            this.txt_model.Name = "txt_model";
            this.txt_model.ReadOnly = true;
            this.txt_model.Size = new System.Drawing.Size(192, 26);
            this.txt_model.TabIndex = 10;
            // 
            // lbl_model
            // 
            this.lbl_model.AutoSize = true;
            this.lbl_model.Location = new System.Drawing.Point(3, 32);
            this.lbl_model.Name = "lbl_model";
            this.lbl_model.Size = new System.Drawing.Size(113, 19);
            this.lbl_model.TabIndex = 9;
            this.lbl_model.Text = "Model Name :";
            // 
            // txt_scangateway
            // 
            this.txt_scangateway.Location = new System.Drawing.Point(122, 156);
            this.txt_scangateway.Name = "txt_scangateway";
            this.txt_scangateway.ReadOnly = true;
            this.txt_scangateway.Size = new System.Drawing.Size(192, 26);
            this.txt_scangateway.TabIndex = 8;
            // 
            // txt_scanmask
            // 
            this.txt_scanmask.Location = new System.Drawing.Point(122, 123);
            this.txt_scanmask.Name = "txt_scanmask";
            this.txt_scanmask.ReadOnly = true;
            this.txt_scanmask.Size = new System.Drawing.Size(192, 26);
            this.txt_scanmask.TabIndex = 7;
            // 
            // txt_scanip
            // 
            this.txt_scanip.Location = new System.Drawing.Point(122, 91);
            this.txt_scanip.Name = "txt_scanip";
            this.txt_scanip.ReadOnly = true;
            this.txt_scanip.Size = new System.Drawing.Size(192, 26);
            this.txt_scanip.TabIndex = 6;
            // 
            // txt_scanmac
            // 
            this.txt_scanmac.Location = new System.Drawing.Point(122, 59);
            this.txt_scanmac.Name = "txt_scanmac";
            this.txt_scanmac.ReadOnly = true;
            this.txt_scanmac.Size = new System.Drawing.Size(192, 26);
            this.txt_scanmac.TabIndex = 5;
            // 
            // lbl_scangateway
            // 
            this.lbl_scangateway.AutoSize = true;
            this.lbl_scangateway.Location = new System.Drawing.Point(31, 159);
            this.lbl_scangateway.Name = "lbl_scangateway";
            this.lbl_scangateway.Size = new System.Drawing.Size(85, 19);
            this.lbl_scangateway.TabIndex = 3;
            this.lbl_scangateway.Text = "Gateway :";
            // 
            // lbl_scanmask
            // 
            this.lbl_scanmask.AutoSize = true;
            this.lbl_scanmask.Location = new System.Drawing.Point(57, 128);
            this.lbl_scanmask.Name = "lbl_scanmask";
            this.lbl_scanmask.Size = new System.Drawing.Size(59, 19);
            this.lbl_scanmask.TabIndex = 2;
            this.lbl_scanmask.Text = "Mask :";
            // 
            // lbl_scanip
            // 
            this.lbl_scanip.AutoSize = true;
            this.lbl_scanip.Location = new System.Drawing.Point(82, 94);
            this.lbl_scanip.Name = "lbl_scanip";
            this.lbl_scanip.Size = new System.Drawing.Size(34, 19);
            this.lbl_scanip.TabIndex = 1;
            this.lbl_scanip.Text = "IP :";
            // 
            // lbl_scanmac
            // 
            this.lbl_scanmac.AutoSize = true;
            this.lbl_scanmac.Location = new System.Drawing.Point(61, 62);
            this.lbl_scanmac.Name = "lbl_scanmac";
            this.lbl_scanmac.Size = new System.Drawing.Size(55, 19);
            this.lbl_scanmac.TabIndex = 0;
            this.lbl_scanmac.Text = "MAC :";
            // 
            // txt_result
            // 
            this.txt_result.Font = new System.Drawing.Font("Arimo", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_result.Location = new System.Drawing.Point(358, 349);
            this.txt_result.Multiline = true;
            this.txt_result.Name = "txt_result";
            this.txt_result.ReadOnly = true;
            this.txt_result.Size = new System.Drawing.Size(323, 44);
            this.txt_result.TabIndex = 26;
            this.txt_result.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(364, 314);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(83, 19);
            this.label14.TabIndex = 27;
            this.label14.Text = "設定結果:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 325);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 19);
            this.label3.TabIndex = 28;
            this.label3.Text = "網卡選擇:";
            // 
            // comBox_NIC
            // 
            this.comBox_NIC.FormattingEnabled = true;
            this.comBox_NIC.Location = new System.Drawing.Point(16, 364);
            this.comBox_NIC.Name = "comBox_NIC";
            this.comBox_NIC.Size = new System.Drawing.Size(240, 27);
            this.comBox_NIC.TabIndex = 29;
            this.comBox_NIC.SelectedIndexChanged += new System.EventHandler(this.comBox_NIC_SelectedIndexChanged);
            // 
            // butMACDelete
            // 
            this.butMACDelete.Enabled = false;
            this.butMACDelete.Location = new System.Drawing.Point(550, 553);
            this.butMACDelete.Name = "butMACDelete";
            this.butMACDelete.Size = new System.Drawing.Size(130, 38);
            this.butMACDelete.TabIndex = 30;
            this.butMACDelete.Text = "MACDelete";
            this.butMACDelete.UseVisualStyleBackColor = true;
            this.butMACDelete.Visible = false;
            this.butMACDelete.Click += new System.EventHandler(this.butMACDelete_Click);
            // 
            // txt_Botton
            // 
            this.txt_Botton.AutoSize = true;
            this.txt_Botton.Location = new System.Drawing.Point(476, 553);
            this.txt_Botton.Name = "txt_Botton";
            this.txt_Botton.Size = new System.Drawing.Size(61, 19);
            this.txt_Botton.TabIndex = 15;
            this.txt_Botton.Text = "Botton";
            this.txt_Botton.Click += new System.EventHandler(this.txt_Botton_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(703, 608);
            this.Controls.Add(this.txt_Botton);
            this.Controls.Add(this.butMACDelete);
            this.Controls.Add(this.comBox_NIC);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSetMac);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txt_result);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.txt_msg);
            this.Font = new System.Drawing.Font("Arimo", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Form1";
            this.Text = "ESxxx Series Tools v1.5";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.groupBox5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
