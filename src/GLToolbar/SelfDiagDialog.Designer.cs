namespace HMI
{
    partial class SelfDiagDialog
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new EvteNex.ButtonEx.ButtonEx();
            this.SelfDiagnosisTimer = new System.Windows.Forms.Timer(this.components);
            this.lVSelfDiagnosis = new EvteNex.ListViewNF.ListViewNF();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(236, 12);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(158, 35);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "Self-Diagnosis";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Image = global::HMI.Properties.Resources.quick_start_delete;
            this.btnClose.Location = new System.Drawing.Point(535, 18);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(29, 29);
            this.btnClose.TabIndex = 8;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // SelfDiagnosisTimer
            // 
            this.SelfDiagnosisTimer.Interval = 1000;
            this.SelfDiagnosisTimer.Tick += new System.EventHandler(this.SelfDiagnosisTimer_Tick);
            // 
            // lVSelfDiagnosis
            // 
            this.lVSelfDiagnosis.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lVSelfDiagnosis.BackColor = System.Drawing.Color.Black;
            this.lVSelfDiagnosis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lVSelfDiagnosis.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderValue});
            this.lVSelfDiagnosis.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lVSelfDiagnosis.ForeColor = System.Drawing.Color.White;
            this.lVSelfDiagnosis.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lVSelfDiagnosis.Location = new System.Drawing.Point(28, 62);
            this.lVSelfDiagnosis.MultiSelect = false;
            this.lVSelfDiagnosis.Name = "lVSelfDiagnosis";
            this.lVSelfDiagnosis.OwnerDraw = true;
            this.lVSelfDiagnosis.ShowGroups = false;
            this.lVSelfDiagnosis.Size = new System.Drawing.Size(536, 248);
            this.lVSelfDiagnosis.TabIndex = 9;
            this.lVSelfDiagnosis.UseCompatibleStateImageBehavior = false;
            this.lVSelfDiagnosis.View = System.Windows.Forms.View.Details;
            this.lVSelfDiagnosis.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lVSelfDiagnosis_DrawColumnHeader);
            this.lVSelfDiagnosis.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lVSelfDiagnosis_DrawSubItem);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = "Value";
            // 
            // SelfDiagDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(591, 623);
            this.Controls.Add(this.lVSelfDiagnosis);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblTitle);
            this.Name = "SelfDiagDialog";
            this.Opacity = (double)global::HMI.Properties.Settings.Default.Opacity;
            this.Load += new System.EventHandler(this.SelfDiagDialog_Load);
            this.Move += new System.EventHandler(this.SelfDiagDialog_Move);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private EvteNex.ButtonEx.ButtonEx btnClose;
        private System.Windows.Forms.Timer SelfDiagnosisTimer;
        private EvteNex.ListViewNF.ListViewNF lVSelfDiagnosis;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderValue;
    }
}
