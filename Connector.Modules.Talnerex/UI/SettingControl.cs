/*
 * A settings panel that shows a TalnerexSettings object in a checkbox and two text boxes and
 * writes the user's edits back into that same object. Init stores the object and copies its fields
 * into the controls, and GetSettings copies the controls back and returns the same instance, so
 * the caller's own object sees the changes.
 */
using System;
using System.Windows.Forms;
using Connector.Common;

namespace Connector.Modules.Talnerex.UI
{
    public class SettingControl : UserControl
    {
        /// <summary>
        /// The object handed to Init; GetSettings mutates and returns this instance rather than
        /// building a new one.
        /// </summary>
        private TalnerexSettings _setting;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chbEnableProcess;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Button btnSelectFolder;
        private System.Windows.Forms.Label lblMask;
        private System.Windows.Forms.TextBox txtMask;

        public SettingControl(IClientWrapper clientWrapper)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before GetSettings, which writes back into the object passed here.
        /// </summary>
        public void Init(TalnerexSettings setting)
        {
            _setting = setting;
            LoadSettings();
        }

        private void LoadSettings()
        {
            chbEnableProcess.Checked = _setting.EnableProcess;
            txtFolder.Text = _setting.DownLoadFilePath;
            txtMask.Text = _setting.TicketNameMask;
        }

        public TalnerexSettings GetSettings()
        {
            _setting.EnableProcess = chbEnableProcess.Checked;
            _setting.DownLoadFilePath = txtFolder.Text;
            _setting.TicketNameMask = txtMask.Text;
            return _setting;
        }

        private void SelectFolderClick(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            // Only an OK result changes the path; cancelling the dialog keeps the previous text.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // The text box is read-only, so the path changes only through this dialog or the
                // saved settings.
                txtFolder.Text = folderBrowserDialog.SelectedPath;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, makes txtFolder read-only and wires the button's Click to
        /// SelectFolderClick; the mask label lists the placeholders the ticket name mask accepts.
        /// </summary>
        private void InitializeComponent()
        {
            this.chbEnableProcess = new System.Windows.Forms.CheckBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.lblMask = new System.Windows.Forms.Label();
            this.txtMask = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // chbEnableProcess
            // 
            this.chbEnableProcess.AutoSize = true;
            this.chbEnableProcess.Location = new System.Drawing.Point(16, 16);
            this.chbEnableProcess.Name = "chbEnableProcess";
            this.chbEnableProcess.Size = new System.Drawing.Size(137, 17);
            this.chbEnableProcess.TabIndex = 0;
            this.chbEnableProcess.Text = "Активировать модуль";
            this.chbEnableProcess.UseVisualStyleBackColor = true;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new System.Drawing.Point(13, 48);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(180, 13);
            this.lblFolder.TabIndex = 1;
            this.lblFolder.Text = "Путь сохранения квитанций";
            // 
            // txtFolder
            // 
            this.txtFolder.Location = new System.Drawing.Point(13, 67);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.ReadOnly = true;
            this.txtFolder.Size = new System.Drawing.Size(338, 20);
            this.txtFolder.TabIndex = 2;
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Location = new System.Drawing.Point(357, 65);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(75, 23);
            this.btnSelectFolder.TabIndex = 3;
            this.btnSelectFolder.Text = "Выбрать папку";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.SelectFolderClick);
            // 
            // lblMask
            // 
            this.lblMask.AutoSize = true;
            this.lblMask.Location = new System.Drawing.Point(13, 100);
            this.lblMask.Name = "lblMask";
            this.lblMask.Size = new System.Drawing.Size(340, 26);
            this.lblMask.TabIndex = 4;
            this.lblMask.Text = "Маска имени файла квитанции: {id} номер, {0} дата, {1} документ,\r\n{2} направление, {3} тип, {4} расширенный тип";
            // 
            // txtMask
            // 
            this.txtMask.Location = new System.Drawing.Point(13, 132);
            this.txtMask.Name = "txtMask";
            this.txtMask.Size = new System.Drawing.Size(338, 20);
            this.txtMask.TabIndex = 5;
            // 
            // SettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtMask);
            this.Controls.Add(this.lblMask);
            this.Controls.Add(this.btnSelectFolder);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.chbEnableProcess);
            this.Name = "SettingControl";
            this.Size = new System.Drawing.Size(483, 526);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
