namespace Strategy
{
    partial class JobbingForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobbingForm));
            this.browseBtn = new System.Windows.Forms.Button();
            this.SelectFileText = new System.Windows.Forms.TextBox();
            this.startBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxProductType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // browseBtn
            // 
            this.browseBtn.BackColor = System.Drawing.Color.White;
            this.browseBtn.Location = new System.Drawing.Point(309, 45);
            this.browseBtn.Name = "browseBtn";
            this.browseBtn.Size = new System.Drawing.Size(89, 25);
            this.browseBtn.TabIndex = 2;
            this.browseBtn.Text = "BrowseFile";
            this.browseBtn.UseVisualStyleBackColor = false;
            this.browseBtn.Click += new System.EventHandler(this.button1_Click);
            // 
            // SelectFileText
            // 
            this.SelectFileText.BackColor = System.Drawing.Color.AliceBlue;
            this.SelectFileText.Location = new System.Drawing.Point(156, 50);
            this.SelectFileText.Name = "SelectFileText";
            this.SelectFileText.Size = new System.Drawing.Size(122, 22);
            this.SelectFileText.TabIndex = 1;
            this.SelectFileText.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // startBtn
            // 
            this.startBtn.BackColor = System.Drawing.Color.White;
            this.startBtn.Location = new System.Drawing.Point(713, 47);
            this.startBtn.Name = "startBtn";
            this.startBtn.Size = new System.Drawing.Size(89, 25);
            this.startBtn.TabIndex = 10;
            this.startBtn.Text = "LOAD";
            this.startBtn.UseVisualStyleBackColor = false;
            this.startBtn.Click += new System.EventHandler(this.start_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(26, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 17);
            this.label1.TabIndex = 22;
            this.label1.Text = "Symbol Input File:-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(443, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 17);
            this.label2.TabIndex = 26;
            this.label2.Text = "ProductType:";
            // 
            // comboBoxProductType
            // 
            this.comboBoxProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProductType.FormattingEnabled = true;
            this.comboBoxProductType.Items.AddRange(new object[] {
            "NRML",
            "MIS"});
            this.comboBoxProductType.SelectedIndex = 0;
            this.comboBoxProductType.Location = new System.Drawing.Point(543, 45);
            this.comboBoxProductType.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxProductType.Name = "comboBoxProductType";
            this.comboBoxProductType.Size = new System.Drawing.Size(87, 24);
            this.comboBoxProductType.TabIndex = 25;
            // 
            // JobbingForm
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.ScrollBar;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(884, 99);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxProductType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.startBtn);
            this.Controls.Add(this.SelectFileText);
            this.Controls.Add(this.browseBtn);
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JobbingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "OHL Strategy Instance Creator";
            this.TransparencyKey = System.Drawing.SystemColors.Menu;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button browseBtn;
        private System.Windows.Forms.TextBox SelectFileText;
        private System.Windows.Forms.Button startBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxProductType;
    }
}
