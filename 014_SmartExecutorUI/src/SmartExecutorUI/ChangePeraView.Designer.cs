namespace SmartExecutorUI
{
    partial class ChangePeraView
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.buttonSubmit= new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBiddingTick = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textTimeOut = new System.Windows.Forms.TextBox();
            this.Attempt = new System.Windows.Forms.Label();
            this.textAttempt = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxFinalAction = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // buttonSubmit
            // 
            this.buttonSubmit.Location = new System.Drawing.Point(492, 11);
            this.buttonSubmit.Name = "buttonSubmit";
            this.buttonSubmit.Size = new System.Drawing.Size(75, 23);
            this.buttonSubmit.TabIndex = 0;
            this.buttonSubmit.Text = "Submit";
            this.buttonSubmit.UseVisualStyleBackColor = true;
            this.buttonSubmit.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "BiddingTick";
            // 
            // textBiddingTick
            // 
            this.textBiddingTick.Location = new System.Drawing.Point(95, 13);
            this.textBiddingTick.Multiline = true;
            this.textBiddingTick.Name = "textBiddingTick";
            this.textBiddingTick.Size = new System.Drawing.Size(46, 16);
            this.textBiddingTick.TabIndex = 2;
            this.textBiddingTick.Text = "1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(147, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "TimeOut";
            // 
            // textTimeOut
            // 
            this.textTimeOut.Location = new System.Drawing.Point(200, 13);
            this.textTimeOut.Multiline = true;
            this.textTimeOut.Name = "textTimeOut";
            this.textTimeOut.Size = new System.Drawing.Size(46, 16);
            this.textTimeOut.TabIndex = 4;
            this.textTimeOut.Text = "5";
            // 
            // Attempt
            // 
            this.Attempt.AutoSize = true;
            this.Attempt.Location = new System.Drawing.Point(252, 13);
            this.Attempt.Name = "Attempt";
            this.Attempt.Size = new System.Drawing.Size(43, 13);
            this.Attempt.TabIndex = 3;
            this.Attempt.Text = "Attempt";
            // 
            // textAttempt
            // 
            this.textAttempt.Location = new System.Drawing.Point(301, 13);
            this.textAttempt.Multiline = true;
            this.textAttempt.Name = "textAttempt";
            this.textAttempt.Size = new System.Drawing.Size(46, 16);
            this.textAttempt.TabIndex = 5;
            this.textAttempt.Text = "3";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(352, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "FinalAction";
            // 
            // comboBoxFinalAction
            // 
            this.comboBoxFinalAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFinalAction.FormattingEnabled = true;
            this.comboBoxFinalAction.Items.AddRange(new object[] {
            "Market",
            "Cancel"});
            this.comboBoxFinalAction.Location = new System.Drawing.Point(416, 10);
            this.comboBoxFinalAction.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxFinalAction.Name = "comboBoxFinalAction";
            this.comboBoxFinalAction.Size = new System.Drawing.Size(60, 21);
            this.comboBoxFinalAction.TabIndex = 7;
            // 
            // ChangePeraView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 48);
            this.Controls.Add(this.comboBoxFinalAction);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textAttempt);
            this.Controls.Add(this.Attempt);
            this.Controls.Add(this.textTimeOut);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBiddingTick);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonSubmit);
            this.Name = "ChangePeraView";
            this.Text = "ChangePera";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonSubmit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBiddingTick;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textTimeOut;
        private System.Windows.Forms.Label Attempt;
        private System.Windows.Forms.TextBox textAttempt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxFinalAction;
    }
}
