/*
 * A WinForms control for editing the module settings: a checkbox for turning processing on and a
 * combo box of subscription tokens fetched from the server. Init must be called before
 * GetSettings, which writes the control values back into the settings object it was given and
 * returns that same object.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Connector.Common;
using NLog;

namespace Connector.Modules.MirerelSubscription.UI
{
    public class SettingControl : UserControl
    {
        private MirerelSettings _setting;
        private IClientWrapper _clientWrapper;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chbEnableProcess;
        private System.Windows.Forms.ComboBox SubscriptionList;
        private System.Windows.Forms.Label label1;

        public Logger Logger => Core.MirerelLogger.Logger;

        public SettingControl(IClientWrapper clientWrapper)
        {
            InitializeComponent();
            _clientWrapper = clientWrapper;
        }

        public void Init(MirerelSettings setting)
        {
            _setting = setting;
            LoadSettings();
        }

        private void LoadSettings()
        {
            chbEnableProcess.Checked = _setting.EnableProcess;
            // Tokens are appended, not replaced, so calling Init a second time would list each
            // token twice.
            foreach (var subs in _clientWrapper.ComClient.GetSubscriptions())
            {
                SubscriptionList.Items.Add(subs.Token);
            }
            // If the server no longer lists the saved token, nothing is selected, and GetSettings
            // then returns a null token.
            SubscriptionList.SelectedItem = _setting.SubscriptionToken;
        }

        public MirerelSettings GetSettings()
        {
            // Mutates the object passed to Init, so the caller's reference sees these values even
            // before the settings are saved.
            _setting.EnableProcess = chbEnableProcess.Checked;
            _setting.SubscriptionToken = SubscriptionList.SelectedItem?.ToString();
            return _setting;
        }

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
            this.chbEnableProcess = new System.Windows.Forms.CheckBox();
            this.SubscriptionList = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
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
            // SubscriptionList
            // 
            this.SubscriptionList.FormattingEnabled = true;
            this.SubscriptionList.Location = new System.Drawing.Point(111, 61);
            this.SubscriptionList.Name = "SubscriptionList";
            this.SubscriptionList.Size = new System.Drawing.Size(324, 21);
            this.SubscriptionList.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Токен подписки";
            // 
            // SettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SubscriptionList);
            this.Controls.Add(this.chbEnableProcess);
            this.Name = "SettingControl";
            this.Size = new System.Drawing.Size(483, 526);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
