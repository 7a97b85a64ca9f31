namespace SmartExecutorUI
{
    partial class ChangePara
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
            this.label1 = new System.Windows.Forms.Label();
            this.textExitQty = new System.Windows.Forms.TextBox();
            this.comboBoxFinalAction = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textAttempt = new System.Windows.Forms.TextBox();
            this.Attempt = new System.Windows.Forms.Label();
            this.textTimeOut = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBiddingTick = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.saveBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.sendBtn = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new System.Drawing.Point(1, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(484, 172);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.sendBtn);
            this.groupBox1.Controls.Add(this.cancelBtn);
            this.groupBox1.Controls.Add(this.saveBtn);
            this.groupBox1.Controls.Add(this.comboBoxFinalAction);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.textAttempt);
            this.groupBox1.Controls.Add(this.Attempt);
            this.groupBox1.Controls.Add(this.textTimeOut);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBiddingTick);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textExitQty);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(10, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(459, 146);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ChangeParameter";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(350, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Exit Quantity";
            // 
            // textExitQty
            // 
            this.textExitQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textExitQty.Location = new System.Drawing.Point(353, 57);
            this.textExitQty.Name = "textExitQty";
            this.textExitQty.Size = new System.Drawing.Size(58, 20);
            this.textExitQty.TabIndex = 5;
            this.textExitQty.Text = "0";
            this.textExitQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // comboBoxFinalAction
            // 
            this.comboBoxFinalAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFinalAction.FormattingEnabled = true;
            this.comboBoxFinalAction.Items.AddRange(new object[] {
            "Market",
            "Cancel"});
            this.comboBoxFinalAction.Location = new System.Drawing.Point(267, 56);
            this.comboBoxFinalAction.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxFinalAction.Name = "comboBoxFinalAction";
            this.comboBoxFinalAction.Size = new System.Drawing.Size(60, 21);
            this.comboBoxFinalAction.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(268, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "FinalAction";
            // 
            // textAttempt
            // 
            this.textAttempt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textAttempt.Location = new System.Drawing.Point(191, 57);
            this.textAttempt.Multiline = true;
            this.textAttempt.Name = "textAttempt";
            this.textAttempt.Size = new System.Drawing.Size(52, 18);
            this.textAttempt.TabIndex = 3;
            this.textAttempt.Text = "3";
            this.textAttempt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Attempt
            // 
            this.Attempt.AutoSize = true;
            this.Attempt.Location = new System.Drawing.Point(194, 31);
            this.Attempt.Name = "Attempt";
            this.Attempt.Size = new System.Drawing.Size(43, 13);
            this.Attempt.TabIndex = 10;
            this.Attempt.Text = "Attempt";
            // 
            // textTimeOut
            // 
            this.textTimeOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textTimeOut.Location = new System.Drawing.Point(108, 57);
            this.textTimeOut.Multiline = true;
            this.textTimeOut.Name = "textTimeOut";
            this.textTimeOut.Size = new System.Drawing.Size(54, 18);
            this.textTimeOut.TabIndex = 2;
            this.textTimeOut.Text = "5";
            this.textTimeOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(105, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "TimeOut";
            // 
            // textBiddingTick
            // 
            this.textBiddingTick.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBiddingTick.Location = new System.Drawing.Point(24, 57);
            this.textBiddingTick.Multiline = true;
            this.textBiddingTick.Name = "textBiddingTick";
            this.textBiddingTick.Size = new System.Drawing.Size(58, 18);
            this.textBiddingTick.TabIndex = 1;
            this.textBiddingTick.Text = "1";
            this.textBiddingTick.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "BiddingTick";
            // 
            // saveBtn
            // 
            this.saveBtn.Location = new System.Drawing.Point(267, 106);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(60, 23);
            this.saveBtn.TabIndex = 7;
            this.saveBtn.Text = "Save";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Location = new System.Drawing.Point(353, 106);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(63, 23);
            this.cancelBtn.TabIndex = 8;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.button2_Click);
            // 
            // sendBtn
            // 
            this.sendBtn.Location = new System.Drawing.Point(24, 106);
            this.sendBtn.Name = "sendBtn";
            this.sendBtn.Size = new System.Drawing.Size(122, 23);
            this.sendBtn.TabIndex = 6;
            this.sendBtn.Text = "Send Manual Order";
            this.sendBtn.UseVisualStyleBackColor = true;
            this.sendBtn.Click += new System.EventHandler(this.sendBtn_Click);
            // 
            // ChangePara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 171);
            this.Controls.Add(this.panel1);
            this.Name = "ChangePara";
            this.Text = "ChangePara";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textExitQty;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxFinalAction;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textAttempt;
        private System.Windows.Forms.Label Attempt;
        private System.Windows.Forms.TextBox textTimeOut;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBiddingTick;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button sendBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button saveBtn;
    }
}
