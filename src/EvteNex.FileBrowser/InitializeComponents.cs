/*
 * Designer layout for FileBrowser: a three-row table with the path label on top, the drive list in
 * a fixed 103-pixel column beside the file list, and a status bar with status and count labels. It
 * wires the click handlers of both lists and the border painter.
 */
namespace EvteNex.FileBrowser
{
    partial class FileBrowser
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
        /// 修改此方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.layoutStatusBar = new System.Windows.Forms.TableLayoutPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblPath = new System.Windows.Forms.Label();
            this.pnlDrives = new System.Windows.Forms.Panel();
            this.lvDrives = new System.Windows.Forms.ListView();
            this.pnlFile = new System.Windows.Forms.Panel();
            this.lvFile = new System.Windows.Forms.ListView();
            this.layoutMain.SuspendLayout();
            this.layoutStatusBar.SuspendLayout();
            this.pnlDrives.SuspendLayout();
            this.pnlFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutMain
            // 
            this.layoutMain.ColumnCount = 2;
            this.layoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.layoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutMain.Controls.Add(this.layoutStatusBar, 0, 2);
            this.layoutMain.Controls.Add(this.lblPath, 0, 0);
            this.layoutMain.Controls.Add(this.pnlDrives, 0, 1);
            this.layoutMain.Controls.Add(this.pnlFile, 1, 1);
            this.layoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutMain.Font = new System.Drawing.Font("PMingLiU", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.layoutMain.Location = new System.Drawing.Point(0, 0);
            this.layoutMain.Name = "layoutMain";
            this.layoutMain.RowCount = 3;
            this.layoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.layoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.layoutMain.Size = new System.Drawing.Size(548, 330);
            this.layoutMain.TabIndex = 0;
            // 
            // layoutStatusBar
            // 
            this.layoutStatusBar.ColumnCount = 2;
            this.layoutMain.SetColumnSpan(this.layoutStatusBar, 2);
            this.layoutStatusBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutStatusBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutStatusBar.Controls.Add(this.lblStatus, 0, 0);
            this.layoutStatusBar.Controls.Add(this.lblMsg, 1, 0);
            this.layoutStatusBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutStatusBar.Location = new System.Drawing.Point(0, 282);
            this.layoutStatusBar.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.layoutStatusBar.Name = "layoutStatusBar";
            this.layoutStatusBar.RowCount = 1;
            this.layoutStatusBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutStatusBar.Size = new System.Drawing.Size(548, 45);
            this.layoutStatusBar.TabIndex = 0;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.Black;
            this.lblStatus.Location = new System.Drawing.Point(12, 6);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(12, 6, 0, 12);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(262, 27);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Ready";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.lblMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMsg.Font = new System.Drawing.Font("Segoe UI Semibold", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.ForeColor = System.Drawing.Color.Black;
            this.lblMsg.Location = new System.Drawing.Point(274, 6);
            this.lblMsg.Margin = new System.Windows.Forms.Padding(0, 6, 12, 12);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(262, 27);
            this.lblMsg.TabIndex = 1;
            this.lblMsg.Text = "Has No Items";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.layoutMain.SetColumnSpan(this.lblPath, 2);
            this.lblPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPath.Font = new System.Drawing.Font("Segoe UI Semibold", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPath.ForeColor = System.Drawing.Color.Black;
            this.lblPath.Location = new System.Drawing.Point(12, 12);
            this.lblPath.Margin = new System.Windows.Forms.Padding(12, 12, 12, 6);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(524, 27);
            this.lblPath.TabIndex = 3;
            this.lblPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDrives
            // 
            this.pnlDrives.AutoSize = true;
            this.pnlDrives.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.pnlDrives.Controls.Add(this.lvDrives);
            this.pnlDrives.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDrives.Location = new System.Drawing.Point(12, 51);
            this.pnlDrives.Margin = new System.Windows.Forms.Padding(12, 6, 6, 6);
            this.pnlDrives.Name = "pnlDrives";
            this.pnlDrives.Padding = new System.Windows.Forms.Padding(2);
            this.pnlDrives.Size = new System.Drawing.Size(85, 222);
            this.pnlDrives.TabIndex = 6;
            // 
            // lvDrives
            // 
            this.lvDrives.AutoArrange = false;
            this.lvDrives.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lvDrives.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvDrives.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDrives.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvDrives.Location = new System.Drawing.Point(2, 2);
            this.lvDrives.Margin = new System.Windows.Forms.Padding(0);
            this.lvDrives.Name = "lvDrives";
            this.lvDrives.Scrollable = false;
            this.lvDrives.Size = new System.Drawing.Size(81, 218);
            this.lvDrives.TabIndex = 4;
            this.lvDrives.UseCompatibleStateImageBehavior = false;
            this.lvDrives.Click += new System.EventHandler(this.lvDrives_Click);
            // 
            // pnlFile
            // 
            this.pnlFile.AutoSize = true;
            this.pnlFile.BackColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.pnlFile.Controls.Add(this.lvFile);
            this.pnlFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFile.Location = new System.Drawing.Point(109, 51);
            this.pnlFile.Margin = new System.Windows.Forms.Padding(6, 6, 12, 6);
            this.pnlFile.Name = "pnlFile";
            this.pnlFile.Padding = new System.Windows.Forms.Padding(2);
            this.pnlFile.Size = new System.Drawing.Size(427, 222);
            this.pnlFile.TabIndex = 7;
            // 
            // lvFile
            // 
            this.lvFile.AutoArrange = false;
            this.lvFile.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lvFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFile.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvFile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lvFile.Location = new System.Drawing.Point(2, 2);
            this.lvFile.Margin = new System.Windows.Forms.Padding(0);
            this.lvFile.MultiSelect = false;
            this.lvFile.Name = "lvFile";
            this.lvFile.ShowGroups = false;
            this.lvFile.Size = new System.Drawing.Size(423, 218);
            this.lvFile.TabIndex = 5;
            this.lvFile.UseCompatibleStateImageBehavior = false;
            this.lvFile.Click += new System.EventHandler(this.lvFile_Click);
            // 
            // FileBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.layoutMain);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "FileBrowser";
            this.Size = new System.Drawing.Size(548, 330);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FileBrowser_Paint);
            this.layoutMain.ResumeLayout(false);
            this.layoutMain.PerformLayout();
            this.layoutStatusBar.ResumeLayout(false);
            this.layoutStatusBar.PerformLayout();
            this.pnlDrives.ResumeLayout(false);
            this.pnlFile.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel layoutStatusBar;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.ListView lvDrives;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.ListView lvFile;
        public System.Windows.Forms.TableLayoutPanel layoutMain;
        private System.Windows.Forms.Panel pnlDrives;
        private System.Windows.Forms.Panel pnlFile;
    }
}
