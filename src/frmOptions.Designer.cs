namespace Mobius
{
    partial class frmOptions
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.chkDynamicPopulation = new System.Windows.Forms.CheckBox();
            this.chkCopyAppUsers = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkDynamicPopulation
            // 
            this.chkDynamicPopulation.AutoSize = true;
            this.chkDynamicPopulation.Location = new System.Drawing.Point(12, 12);
            this.chkDynamicPopulation.Name = "chkDynamicPopulation";
            this.chkDynamicPopulation.TabIndex = 0;
            this.chkDynamicPopulation.Text = "Load folders when they are selected (dynamic population)";
            // 
            // chkCopyAppUsers
            // 
            this.chkCopyAppUsers.AutoSize = true;
            this.chkCopyAppUsers.Location = new System.Drawing.Point(12, 38);
            this.chkCopyAppUsers.Name = "chkCopyAppUsers";
            this.chkCopyAppUsers.TabIndex = 1;
            this.chkCopyAppUsers.Text = "Copy users and groups with applications";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(219, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(300, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmOptions
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(387, 107);
            this.Controls.Add(this.chkDynamicPopulation);
            this.Controls.Add(this.chkCopyAppUsers);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chkDynamicPopulation;
        private System.Windows.Forms.CheckBox chkCopyAppUsers;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
