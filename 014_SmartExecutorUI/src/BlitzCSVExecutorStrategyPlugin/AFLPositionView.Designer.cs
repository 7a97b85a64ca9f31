namespace BlitzCSVExecutorStrategyPlugin
{
    partial class AFLPositionView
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dg_Positions = new System.Windows.Forms.DataGridView();
            this.AFL_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Position = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.sqrOffButton = new System.Windows.Forms.Button();
            this.comboBoxAFLList = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxNetPL = new System.Windows.Forms.TextBox();
            this.textBoxNetPosition = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Positions)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dg_Positions
            // 
            this.dg_Positions.AllowUserToAddRows = false;
            this.dg_Positions.AllowUserToDeleteRows = false;
            this.dg_Positions.AllowUserToResizeRows = false;
            this.dg_Positions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dg_Positions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dg_Positions.BackgroundColor = System.Drawing.Color.Azure;
            this.dg_Positions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_Positions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AFL_Name,
            this.Symbol,
            this.Position,
            this.PL});
            this.dg_Positions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_Positions.Location = new System.Drawing.Point(0, 54);
            this.dg_Positions.MultiSelect = false;
            this.dg_Positions.Name = "dg_Positions";
            this.dg_Positions.ReadOnly = true;
            this.dg_Positions.RowHeadersVisible = false;
            this.dg_Positions.RowTemplate.Height = 31;
            this.dg_Positions.Size = new System.Drawing.Size(814, 396);
            this.dg_Positions.TabIndex = 0;
            // 
            // AFL_Name
            // 
            this.AFL_Name.HeaderText = "AFL_Name";
            this.AFL_Name.Name = "AFL_Name";
            this.AFL_Name.ReadOnly = true;
            // 
            // Symbol
            // 
            this.Symbol.HeaderText = "Symbol";
            this.Symbol.Name = "Symbol";
            this.Symbol.ReadOnly = true;
            // 
            // Position
            // 
            dataGridViewCellStyle1.Format = "N0";
            dataGridViewCellStyle1.NullValue = null;
            this.Position.DefaultCellStyle = dataGridViewCellStyle1;
            this.Position.HeaderText = "Position";
            this.Position.Name = "Position";
            this.Position.ReadOnly = true;
            // 
            // PL
            // 
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = null;
            this.PL.DefaultCellStyle = dataGridViewCellStyle2;
            this.PL.HeaderText = "PL";
            this.PL.Name = "PL";
            this.PL.ReadOnly = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.sqrOffButton);
            this.panel2.Controls.Add(this.comboBoxAFLList);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(814, 54);
            this.panel2.TabIndex = 2;
            // 
            // sqrOffButton
            // 
            this.sqrOffButton.Location = new System.Drawing.Point(461, 6);
            this.sqrOffButton.Name = "sqrOffButton";
            this.sqrOffButton.Size = new System.Drawing.Size(138, 37);
            this.sqrOffButton.TabIndex = 2;
            this.sqrOffButton.Text = "SqaureOff";
            this.sqrOffButton.UseVisualStyleBackColor = true;
            this.sqrOffButton.Click += new System.EventHandler(this.sqrOffButton_Click);
            // 
            // comboBoxAFLList
            // 
            this.comboBoxAFLList.FormattingEnabled = true;
            this.comboBoxAFLList.Location = new System.Drawing.Point(115, 9);
            this.comboBoxAFLList.Name = "comboBoxAFLList";
            this.comboBoxAFLList.Size = new System.Drawing.Size(156, 32);
            this.comboBoxAFLList.TabIndex = 1;
            this.comboBoxAFLList.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "AFL Name";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxNetPL);
            this.panel1.Controls.Add(this.textBoxNetPosition);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 391);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(814, 59);
            this.panel1.TabIndex = 3;
            // 
            // textBoxNetPL
            // 
            this.textBoxNetPL.Location = new System.Drawing.Point(609, 18);
            this.textBoxNetPL.Name = "textBoxNetPL";
            this.textBoxNetPL.ReadOnly = true;
            this.textBoxNetPL.Size = new System.Drawing.Size(171, 29);
            this.textBoxNetPL.TabIndex = 6;
            // 
            // textBoxNetPosition
            // 
            this.textBoxNetPosition.Location = new System.Drawing.Point(410, 19);
            this.textBoxNetPosition.Name = "textBoxNetPosition";
            this.textBoxNetPosition.ReadOnly = true;
            this.textBoxNetPosition.Size = new System.Drawing.Size(122, 29);
            this.textBoxNetPosition.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(232, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(108, 25);
            this.label4.TabIndex = 4;
            this.label4.Text = "Net Values";
            // 
            // AFLPositionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(814, 450);
            this.Controls.Add(this.dg_Positions);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "AFLPositionView";
            this.Text = "AFLPositionView";
            ((System.ComponentModel.ISupportInitialize)(this.dg_Positions)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dg_Positions;
        private System.Windows.Forms.DataGridViewTextBoxColumn AFL_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Symbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn Position;
        private System.Windows.Forms.DataGridViewTextBoxColumn PL;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxAFLList;
        private System.Windows.Forms.Button sqrOffButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBoxNetPL;
        private System.Windows.Forms.TextBox textBoxNetPosition;
        private System.Windows.Forms.Label label4;
    }
}
