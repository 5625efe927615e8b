namespace ESxxx_Series_Tools
{
    partial class FrmSelectConfig
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置失控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼
        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Radio_English = new System.Windows.Forms.RadioButton();
            this.Radio_Chinese = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txt_gateway = new System.Windows.Forms.TextBox();
            this.txt_mask = new System.Windows.Forms.TextBox();
            this.btn_submit = new System.Windows.Forms.Button();
            this.lbl_gateway = new System.Windows.Forms.Label();
            this.lbl_mask = new System.Windows.Forms.Label();
            this.lbl_IP = new System.Windows.Forms.Label();
            this.cb_ip = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Radio_English);
            this.groupBox1.Controls.Add(this.Radio_Chinese);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(292, 50);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select Language / 選取語言";
            // 
            // Radio_English
            // 
            this.Radio_English.AutoSize = true;
            this.Radio_English.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Radio_English.Location = new System.Drawing.Point(172, 18);
            this.Radio_English.Name = "Radio_English";
            this.Radio_English.Size = new System.Drawing.Size(85, 23);
            this.Radio_English.TabIndex = 1;
            this.Radio_English.TabStop = true;
            this.Radio_English.Text = "English";
            this.Radio_English.UseVisualStyleBackColor = true;
            this.Radio_English.CheckedChanged += new System.EventHandler(this.Radio_English_CheckedChanged);
            // 
            // Radio_Chinese
            // 
            this.Radio_Chinese.AutoSize = true;
            this.Radio_Chinese.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Radio_Chinese.Location = new System.Drawing.Point(43, 18);
            this.Radio_Chinese.Name = "Radio_Chinese";
            this.Radio_Chinese.Size = new System.Drawing.Size(61, 23);
            this.Radio_Chinese.TabIndex = 0;
            this.Radio_Chinese.TabStop = true;
            this.Radio_Chinese.Text = "中文";
            this.Radio_Chinese.UseVisualStyleBackColor = true;
            this.Radio_Chinese.CheckedChanged += new System.EventHandler(this.Radio_Chinese_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txt_gateway);
            this.groupBox2.Controls.Add(this.txt_mask);
            this.groupBox2.Controls.Add(this.btn_submit);
            this.groupBox2.Controls.Add(this.lbl_gateway);
            this.groupBox2.Controls.Add(this.lbl_mask);
            this.groupBox2.Controls.Add(this.lbl_IP);
            this.groupBox2.Controls.Add(this.cb_ip);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.groupBox2.Location = new System.Drawing.Point(12, 65);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(292, 216);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Select Factory IP / 選擇出廠IP";
            // 
            // txt_gateway
            // 
            this.txt_gateway.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_gateway.Location = new System.Drawing.Point(108, 122);
            this.txt_gateway.Name = "txt_gateway";
            this.txt_gateway.ReadOnly = true;
            this.txt_gateway.Size = new System.Drawing.Size(172, 26);
            this.txt_gateway.TabIndex = 6;
            // 
            // txt_mask
            // 
            this.txt_mask.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_mask.Location = new System.Drawing.Point(109, 83);
            this.txt_mask.Name = "txt_mask";
            this.txt_mask.ReadOnly = true;
            this.txt_mask.Size = new System.Drawing.Size(171, 26);
            this.txt_mask.TabIndex = 5;
            // 
            // btn_submit
            // 
            this.btn_submit.Location = new System.Drawing.Point(185, 163);
            this.btn_submit.Name = "btn_submit";
            this.btn_submit.Size = new System.Drawing.Size(95, 37);
            this.btn_submit.TabIndex = 4;
            this.btn_submit.Text = "確定";
            this.btn_submit.UseVisualStyleBackColor = true;
            this.btn_submit.Click += new System.EventHandler(this.btn_submit_Click);
            // 
            // lbl_gateway
            // 
            this.lbl_gateway.AutoSize = true;
            this.lbl_gateway.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lbl_gateway.Location = new System.Drawing.Point(17, 125);
            this.lbl_gateway.Name = "lbl_gateway";
            this.lbl_gateway.Size = new System.Drawing.Size(85, 19);
            this.lbl_gateway.TabIndex = 3;
            this.lbl_gateway.Text = "Gateway :";
            // 
            // lbl_mask
            // 
            this.lbl_mask.AutoSize = true;
            this.lbl_mask.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lbl_mask.Location = new System.Drawing.Point(36, 86);
            this.lbl_mask.Name = "lbl_mask";
            this.lbl_mask.Size = new System.Drawing.Size(59, 19);
            this.lbl_mask.TabIndex = 2;
            this.lbl_mask.Text = "Mask :";
            // 
            // lbl_IP
            // 
            this.lbl_IP.AutoSize = true;
            this.lbl_IP.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_IP.Location = new System.Drawing.Point(6, 43);
            this.lbl_IP.Name = "lbl_IP";
            this.lbl_IP.Size = new System.Drawing.Size(96, 19);
            this.lbl_IP.TabIndex = 1;
            this.lbl_IP.Text = "Factory IP :";
            // 
            // cb_ip
            // 
            this.cb_ip.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ip.FormattingEnabled = true;
            this.cb_ip.Location = new System.Drawing.Point(108, 40);
            this.cb_ip.Name = "cb_ip";
            this.cb_ip.Size = new System.Drawing.Size(172, 27);
            this.cb_ip.TabIndex = 0;
            this.cb_ip.TextChanged += new System.EventHandler(this.cb_ip_TextChanged);
            // 
            // FrmSelectConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 290);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "FrmSelectConfig";
            this.Text = "FrmSelectConfig";
            this.Load += new System.EventHandler(this.FrmSelectConfig_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton Radio_English;
        private System.Windows.Forms.RadioButton Radio_Chinese;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lbl_gateway;
        private System.Windows.Forms.Label lbl_mask;
        private System.Windows.Forms.Label lbl_IP;
        private System.Windows.Forms.ComboBox cb_ip;
        private System.Windows.Forms.TextBox txt_gateway;
        private System.Windows.Forms.TextBox txt_mask;
        private System.Windows.Forms.Button btn_submit;
    }
}
