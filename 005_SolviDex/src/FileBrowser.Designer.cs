namespace SolviDex
{
    partial class FileBrowser
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button startBtn;
        private System.Windows.Forms.TextBox SelectFileText;
        private System.Windows.Forms.Button browseBtn;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.startBtn = new System.Windows.Forms.Button();
            this.SelectFileText = new System.Windows.Forms.TextBox();
            this.browseBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Location = new System.Drawing.Point(45, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 17);
            this.label1.TabIndex = 26;
            this.label1.Text = "Symbol Input File:-";
            // 
            // startBtn
            // 
            this.startBtn.BackColor = System.Drawing.Color.White;
            this.startBtn.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.startBtn.Location = new System.Drawing.Point(442, 26);
            this.startBtn.Name = "startBtn";
            this.startBtn.Size = new System.Drawing.Size(89, 25);
            this.startBtn.TabIndex = 25;
            this.startBtn.Text = "LOAD";
            this.startBtn.UseVisualStyleBackColor = false;
            this.startBtn.Click += new System.EventHandler(this.startBtn_Click);
            // 
            // SelectFileText
            // 
            this.SelectFileText.BackColor = System.Drawing.Color.AliceBlue;
            this.SelectFileText.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.SelectFileText.Location = new System.Drawing.Point(175, 24);
            this.SelectFileText.Name = "SelectFileText";
            this.SelectFileText.Size = new System.Drawing.Size(122, 22);
            this.SelectFileText.TabIndex = 23;
            // 
            // browseBtn
            // 
            this.browseBtn.BackColor = System.Drawing.Color.White;
            this.browseBtn.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.browseBtn.Location = new System.Drawing.Point(319, 23);
            this.browseBtn.Name = "browseBtn";
            this.browseBtn.Size = new System.Drawing.Size(89, 25);
            this.browseBtn.TabIndex = 24;
            this.browseBtn.Text = "BrowseFile";
            this.browseBtn.UseVisualStyleBackColor = false;
            this.browseBtn.Click += new System.EventHandler(this.browseBtn_Click);
            // 
            // FileBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 77);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.startBtn);
            this.Controls.Add(this.SelectFileText);
            this.Controls.Add(this.browseBtn);
            this.Name = "JobbingForm";
            this.Text = "File Browser";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
