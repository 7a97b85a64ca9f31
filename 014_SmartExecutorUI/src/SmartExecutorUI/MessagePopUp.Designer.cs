namespace SmartExecutorUI
{
    partial class MessagePopUp
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelIP = new System.Windows.Forms.Label();
            this.isOTI = new System.Windows.Forms.CheckBox();
            this.textIPaddress = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.textPort = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(413, 179);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textPort);
            this.groupBox1.Controls.Add(this.lblPort);
            this.groupBox1.Controls.Add(this.textIPaddress);
            this.groupBox1.Controls.Add(this.labelIP);
            this.groupBox1.Controls.Add(this.isOTI);
            this.groupBox1.Location = new System.Drawing.Point(10, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(390, 145);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Esb Connection Parameters";
            // 
            // labelIP
            // 
            this.labelIP.AutoSize = true;
            this.labelIP.Location = new System.Drawing.Point(16, 68);
            this.labelIP.Name = "labelIP";
            this.labelIP.Size = new System.Drawing.Size(82, 13);
            this.labelIP.TabIndex = 3;
            this.labelIP.Text = "Enter Server IP:";

            // 
            // isOTI
            // 
            this.isOTI.AutoSize = true;
            this.isOTI.Location = new System.Drawing.Point(115, 29);
            this.isOTI.Name = "isOTI";
            this.isOTI.Size = new System.Drawing.Size(153, 17);
            this.isOTI.TabIndex = 2;
            this.isOTI.Text = "Connect Over The Internet";
            this.isOTI.UseVisualStyleBackColor = true;
            this.isOTI.CheckedChanged += new System.EventHandler(this.isOTI_CheckedChanged);
            // 
            // textIPaddress
            // 
            this.textIPaddress.BackColor = System.Drawing.Color.White;
            this.textIPaddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textIPaddress.ForeColor = System.Drawing.Color.Gray;
            this.textIPaddress.Location = new System.Drawing.Point(104, 61);
            this.textIPaddress.Name = "textIPaddress";
            this.textIPaddress.Size = new System.Drawing.Size(164, 20);
            this.textIPaddress.TabIndex = 4;
            this.textIPaddress.Text = "e.g. 192.168.55.10";
            this.textIPaddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textIPaddress.TextChanged += new System.EventHandler(this.textIPaddress_TextChanged);
            this.textIPaddress.Enter += new System.EventHandler(this.textIPaddress_Enter);
            this.textIPaddress.Leave += new System.EventHandler(this.textIPaddress_Leave);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(16, 101);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(57, 13);
            this.lblPort.TabIndex = 6;
            this.lblPort.Text = "Enter Port:";
            // 
            // textPort
            // 
            this.textPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textPort.ForeColor = System.Drawing.Color.Gray;
            this.textPort.Location = new System.Drawing.Point(104, 99);
            this.textPort.Name = "textPort";
            this.textPort.Size = new System.Drawing.Size(126, 20);
            this.textPort.TabIndex = 5;
            this.textPort.Text = "e.g. 9100";
            this.textPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textPort.TextChanged += new System.EventHandler(this.textPort_TextChanged);
            this.textPort.Enter += new System.EventHandler(this.textPort_Enter);
            this.textPort.Leave += new System.EventHandler(this.textPort_Leave);
            // 
            // MessagePopUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 182);
            this.Controls.Add(this.panel1);
            this.Name = "MessagePopUp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enter Values";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelIP;
        private System.Windows.Forms.CheckBox isOTI;
        private System.Windows.Forms.TextBox textIPaddress;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox textPort;
    }
}
