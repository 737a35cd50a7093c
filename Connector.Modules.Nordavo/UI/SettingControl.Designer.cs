namespace Connector.Modules.Nordavo.UI
{
    partial class SettingControl
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.chbEnableUpload = new System.Windows.Forms.CheckBox();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Enabled = false;
            this.btnSelectFolder.Location = new System.Drawing.Point(357, 65);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(75, 23);
            this.btnSelectFolder.TabIndex = 0;
            this.btnSelectFolder.Text = "Выбрать папку";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.SelectFolderClick);
            // 
            // chbEnableUpload
            // 
            this.chbEnableUpload.AutoSize = true;
            this.chbEnableUpload.Location = new System.Drawing.Point(15, 15);
            this.chbEnableUpload.Name = "chbEnableUpload";
            this.chbEnableUpload.Size = new System.Drawing.Size(100, 17);
            this.chbEnableUpload.TabIndex = 2;
            this.chbEnableUpload.Text = "Активировать ";
            this.chbEnableUpload.UseVisualStyleBackColor = true;
            this.chbEnableUpload.CheckedChanged += new System.EventHandler(this.CheckBoxEnableUploadCheckedChanged);
            // 
            // txtFolder
            // 
            this.txtFolder.BackColor = System.Drawing.SystemColors.Control;
            this.txtFolder.Enabled = false;
            this.txtFolder.Location = new System.Drawing.Point(13, 67);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.ReadOnly = true;
            this.txtFolder.Size = new System.Drawing.Size(338, 20);
            this.txtFolder.TabIndex = 3;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Enabled = false;
            this.lblFolder.Location = new System.Drawing.Point(13, 48);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(275, 13);
            this.lblFolder.TabIndex = 4;
            this.lblFolder.Text = "Путь исходных данных для формирования рассылки";
            // 
            // SettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.chbEnableUpload);
            this.Controls.Add(this.btnSelectFolder);
            this.Name = "SettingControl";
            this.Size = new System.Drawing.Size(480, 299);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSelectFolder;
        private System.Windows.Forms.CheckBox chbEnableUpload;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Label lblFolder;
    }
}
