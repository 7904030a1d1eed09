namespace List_Verify_Jeet
{
    partial class Main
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
            this.lblHeading = new System.Windows.Forms.Label();
            this.btnAddList = new System.Windows.Forms.Button();
            this.chkHeader = new System.Windows.Forms.CheckBox();
            this.lblDelimiter = new System.Windows.Forms.Label();
            this.txtDelimiter = new System.Windows.Forms.TextBox();
            this.lblFile = new System.Windows.Forms.Label();
            this.chkDuplicates = new System.Windows.Forms.CheckBox();
            this.chkInvalid = new System.Windows.Forms.CheckBox();
            this.chkRoles = new System.Windows.Forms.CheckBox();
            this.chkVerify = new System.Windows.Forms.CheckBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.numPort = new System.Windows.Forms.NumericUpDown();
            this.btnClean = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblProgress = new System.Windows.Forms.Label();
            this.lblResult = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeading
            // 
            this.lblHeading.AutoSize = true;
            this.lblHeading.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeading.Location = new System.Drawing.Point(12, 9);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(178, 29);
            this.lblHeading.Text = "Clean a list";
            this.lblHeading.TabIndex = 0;
            // 
            // btnAddList
            // 
            this.btnAddList.Location = new System.Drawing.Point(20, 55);
            this.btnAddList.Name = "btnAddList";
            this.btnAddList.Size = new System.Drawing.Size(120, 30);
            this.btnAddList.Text = "Add a list";
            this.btnAddList.TabIndex = 1;
            this.btnAddList.Click += new System.EventHandler(this.btnAddList_Click);
            // 
            // chkHeader
            // 
            this.chkHeader.AutoSize = true;
            this.chkHeader.Checked = true;
            this.chkHeader.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHeader.Location = new System.Drawing.Point(155, 61);
            this.chkHeader.Name = "chkHeader";
            this.chkHeader.Text = "First row is a header";
            this.chkHeader.TabIndex = 2;
            // 
            // lblDelimiter
            // 
            this.lblDelimiter.AutoSize = true;
            this.lblDelimiter.Location = new System.Drawing.Point(340, 62);
            this.lblDelimiter.Name = "lblDelimiter";
            this.lblDelimiter.Text = "Delimiter :";
            this.lblDelimiter.TabIndex = 3;
            // 
            // txtDelimiter
            // 
            this.txtDelimiter.Location = new System.Drawing.Point(425, 59);
            this.txtDelimiter.Name = "txtDelimiter";
            this.txtDelimiter.Size = new System.Drawing.Size(25, 23);
            this.txtDelimiter.Text = ",";
            this.txtDelimiter.TabIndex = 4;
            // 
            // lblFile
            // 
            this.lblFile.Location = new System.Drawing.Point(20, 95);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(430, 20);
            this.lblFile.Text = "No list added";
            this.lblFile.TabIndex = 5;
            // 
            // chkDuplicates
            // 
            this.chkDuplicates.AutoSize = true;
            this.chkDuplicates.Checked = true;
            this.chkDuplicates.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDuplicates.Location = new System.Drawing.Point(20, 130);
            this.chkDuplicates.Name = "chkDuplicates";
            this.chkDuplicates.Text = "Remove duplicates";
            this.chkDuplicates.TabIndex = 6;
            // 
            // chkInvalid
            // 
            this.chkInvalid.AutoSize = true;
            this.chkInvalid.Checked = true;
            this.chkInvalid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInvalid.Location = new System.Drawing.Point(20, 155);
            this.chkInvalid.Name = "chkInvalid";
            this.chkInvalid.Text = "Remove invalid addresses";
            this.chkInvalid.TabIndex = 7;
            // 
            // chkRoles
            // 
            this.chkRoles.AutoSize = true;
            this.chkRoles.Checked = true;
            this.chkRoles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRoles.Location = new System.Drawing.Point(20, 180);
            this.chkRoles.Name = "chkRoles";
            this.chkRoles.Text = "Remove role addresses";
            this.chkRoles.TabIndex = 8;
            // 
            // chkVerify
            // 
            this.chkVerify.AutoSize = true;
            this.chkVerify.Location = new System.Drawing.Point(20, 205);
            this.chkVerify.Name = "chkVerify";
            this.chkVerify.Text = "Verify over SMTP";
            this.chkVerify.TabIndex = 9;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(250, 206);
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = "SMTP port :";
            this.lblPort.TabIndex = 10;
            // 
            // numPort
            // 
            this.numPort.Location = new System.Drawing.Point(350, 204);
            this.numPort.Name = "numPort";
            this.numPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPort.Size = new System.Drawing.Size(100, 23);
            this.numPort.Value = new decimal(new int[] { 25, 0, 0, 0 });
            this.numPort.TabIndex = 11;
            // 
            // btnClean
            // 
            this.btnClean.Enabled = false;
            this.btnClean.Location = new System.Drawing.Point(20, 245);
            this.btnClean.Name = "btnClean";
            this.btnClean.Size = new System.Drawing.Size(120, 30);
            this.btnClean.Text = "Clean";
            this.btnClean.TabIndex = 12;
            this.btnClean.Click += new System.EventHandler(this.btnClean_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(150, 245);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(120, 30);
            this.btnSave.Text = "Save";
            this.btnSave.TabIndex = 13;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblProgress
            // 
            this.lblProgress.Location = new System.Drawing.Point(20, 290);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(430, 20);
            this.lblProgress.TabIndex = 14;
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(20, 315);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(430, 20);
            this.lblResult.TabIndex = 15;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(470, 345);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClean);
            this.Controls.Add(this.numPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.chkVerify);
            this.Controls.Add(this.chkRoles);
            this.Controls.Add(this.chkInvalid);
            this.Controls.Add(this.chkDuplicates);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtDelimiter);
            this.Controls.Add(this.lblDelimiter);
            this.Controls.Add(this.chkHeader);
            this.Controls.Add(this.btnAddList);
            this.Controls.Add(this.lblHeading);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Main";
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.Button btnAddList;
        private System.Windows.Forms.CheckBox chkHeader;
        private System.Windows.Forms.Label lblDelimiter;
        private System.Windows.Forms.TextBox txtDelimiter;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.CheckBox chkDuplicates;
        private System.Windows.Forms.CheckBox chkInvalid;
        private System.Windows.Forms.CheckBox chkRoles;
        private System.Windows.Forms.CheckBox chkVerify;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.NumericUpDown numPort;
        private System.Windows.Forms.Button btnClean;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Label lblResult;
    }
}
