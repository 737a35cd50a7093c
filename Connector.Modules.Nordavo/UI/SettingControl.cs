/*
 * Windows Forms control that shows and edits NordavoSettings through an enable checkbox and a
 * read-only folder path picked with a folder dialog.
 */
using System;
using System.Windows.Forms;

namespace Connector.Modules.Nordavo.UI
{
    public partial class SettingControl : UserControl
    {
        #region Fields and Properties
        private NordavoSettings _setting;

        public SettingControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Writes into the same object passed to Init, so Init must come first; the caller receives
        /// that instance.
        /// </summary>
        public NordavoSettings GetSettings()
        {
            _setting.EnableUploadAgreement = chbEnableUpload.Checked;
            _setting.SourceFilePath = txtFolder.Text;
            return _setting;
        }
        public void Init(NordavoSettings setting)
        {
            _setting = setting;
            LoadSettings();
        }
        /// <summary>
        /// The folder controls are usable only while the box is checked; loading a checked setting
        /// raises this handler and enables them.
        /// </summary>
        private void CheckBoxEnableUploadCheckedChanged(object sender, EventArgs e)
        {
            this.lblFolder.Enabled = chbEnableUpload.Checked;
            this.txtFolder.Enabled = chbEnableUpload.Checked;
            this.btnSelectFolder.Enabled = chbEnableUpload.Checked;
        }
        private void LoadSettings()
        {
            chbEnableUpload.Checked = _setting.EnableUploadAgreement;
            txtFolder.Text = _setting.SourceFilePath;
        }
        private void SelectFolderClick(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            // Cancelling the dialog leaves the path unchanged.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                txtFolder.Text = folderBrowserDialog.SelectedPath;
            }
        }
        #endregion
    }
}
