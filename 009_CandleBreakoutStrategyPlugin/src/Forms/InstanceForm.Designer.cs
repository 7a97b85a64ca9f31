namespace CandleBreakoutStrategyPlugin.Forms
{
    partial class InstanceForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelClient = new System.Windows.Forms.Label();
            this.cBxClient = new System.Windows.Forms.ComboBox();
            this.labelStartTime = new System.Windows.Forms.Label();
            this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // labelClient
            // 
            this.labelClient.AutoSize = true;
            this.labelClient.Location = new System.Drawing.Point(12, 15);
            this.labelClient.Name = "labelClient";
            this.labelClient.Text = "Client";
            // 
            // cBxClient
            // 
            this.cBxClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBxClient.Location = new System.Drawing.Point(90, 12);
            this.cBxClient.Name = "cBxClient";
            this.cBxClient.Size = new System.Drawing.Size(150, 21);
            this.cBxClient.TabIndex = 0;
            // 
            // labelStartTime
            // 
            this.labelStartTime.AutoSize = true;
            this.labelStartTime.Location = new System.Drawing.Point(12, 45);
            this.labelStartTime.Name = "labelStartTime";
            this.labelStartTime.Text = "Start Time";
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            this.dateTimePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStart.Location = new System.Drawing.Point(90, 42);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.ShowUpDown = true;
            this.dateTimePickerStart.Size = new System.Drawing.Size(180, 20);
            this.dateTimePickerStart.TabIndex = 1;
            // 
            // InstanceForm
            // 
            this.Controls.Add(this.labelClient);
            this.Controls.Add(this.cBxClient);
            this.Controls.Add(this.labelStartTime);
            this.Controls.Add(this.dateTimePickerStart);
            this.Name = "InstanceForm";
            this.Text = "Candle Breakout Instance";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelClient;
        private System.Windows.Forms.ComboBox cBxClient;
        private System.Windows.Forms.Label labelStartTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerStart;
    }
}
