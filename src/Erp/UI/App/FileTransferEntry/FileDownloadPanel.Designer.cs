namespace Erp.UI.App.FileTransferEntry
{
    public class FileDownloadPanel : Ice.Lib.Framework.EpiBasePanel
    {
        internal Ice.Lib.Framework.EpiButton btnCancel;
        internal Ice.Lib.Framework.EpiButton btnOk;
        private Ice.Lib.Framework.EpiGroupBox grpDownload;
        private Ice.Lib.Framework.EpiButton btnSelectFile;
        private Ice.Lib.Framework.EpiGroupBox grpDestination;
        private Ice.Lib.Framework.EpiTextBox txtClientPath;
        private Ice.Lib.Framework.EpiButton btnPath;
        private Ice.Lib.Framework.EpiTextBox txtSourceFiles;
        private Ice.Lib.Framework.EpiLabel lblDirectoryType;
        private Ice.Lib.Framework.EpiCombo cmbDirectoryType;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FileDownloadPanel()
        {
            InitializeComponent();
        }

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileDownloadPanel));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.btnCancel = new Ice.Lib.Framework.EpiButton();
            this.btnOk = new Ice.Lib.Framework.EpiButton();
            this.grpDownload = new Ice.Lib.Framework.EpiGroupBox();
            this.txtSourceFiles = new Ice.Lib.Framework.EpiTextBox();
            this.btnSelectFile = new Ice.Lib.Framework.EpiButton();
            this.grpDestination = new Ice.Lib.Framework.EpiGroupBox();
            this.txtClientPath = new Ice.Lib.Framework.EpiTextBox();
            this.btnPath = new Ice.Lib.Framework.EpiButton();
            this.cmbDirectoryType = new Ice.Lib.Framework.EpiCombo();
            this.lblDirectoryType = new Ice.Lib.Framework.EpiLabel();
            ((System.ComponentModel.ISupportInitialize)(this.grpDownload)).BeginInit();
            this.grpDownload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSourceFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDestination)).BeginInit();
            this.grpDestination.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtClientPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDirectoryType)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DBColumn = "CancelButton";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.EpiBinding = "FileTransfer.CancelButton";
            this.btnCancel.EpiGuid = "837132fe-5870-4c72-a859-0e4a0c3c2a8a";
            this.btnCancel.Location = new System.Drawing.Point(91, 205);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 154;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.DBColumn = "OkButton";
            this.btnOk.EpiBinding = "FileTransfer.OkButton";
            this.btnOk.EpiGuid = "8bcf064b-ae5f-46d3-89fd-560a225dae22";
            this.btnOk.Location = new System.Drawing.Point(10, 205);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 22);
            this.btnOk.TabIndex = 153;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            // 
            // grpDownload
            // 
            this.grpDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDownload.Controls.Add(this.lblDirectoryType);
            this.grpDownload.Controls.Add(this.cmbDirectoryType);
            this.grpDownload.Controls.Add(this.txtSourceFiles);
            this.grpDownload.Controls.Add(this.btnSelectFile);
            this.grpDownload.EpiGuid = "8f893098-7956-4af3-b499-01107d9b58ce";
            this.grpDownload.Location = new System.Drawing.Point(10, 15);
            this.grpDownload.Name = "grpDownload";
            this.grpDownload.Size = new System.Drawing.Size(487, 90);
            this.grpDownload.TabIndex = 155;
            resources.ApplyResources(this.grpDownload, "grpDownload");
            // 
            // txtSourceFiles
            // 
            this.txtSourceFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            resources.ApplyResources(appearance2, "appearance2");
            this.txtSourceFiles.Appearance = appearance2;
            this.txtSourceFiles.AutoSize = false;
            this.txtSourceFiles.DBColumn = "ServerFile";
            this.txtSourceFiles.EpiBinding = "FileTransfer.ServerFile";
            this.txtSourceFiles.EpiGuid = "1d9111f5-f334-4827-b083-5cfbe0005b2a";
            this.txtSourceFiles.EpiLabel = "btnSelectFile";
            this.txtSourceFiles.Location = new System.Drawing.Point(154, 47);
            this.txtSourceFiles.Name = "txtSourceFiles";
            this.txtSourceFiles.Size = new System.Drawing.Size(315, 21);
            this.txtSourceFiles.TabIndex = 1;
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.DBColumn = "SelectFiles";
            this.btnSelectFile.EpiBinding = "FileTransfer.SelectFiles";
            this.btnSelectFile.EpiGuid = "57df02d4-c912-4316-92a0-61ac44b90c7e";
            this.btnSelectFile.Location = new System.Drawing.Point(20, 46);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(128, 22);
            this.btnSelectFile.TabIndex = 0;
            resources.ApplyResources(this.btnSelectFile, "btnSelectFile");
            // 
            // grpDestination
            // 
            this.grpDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDestination.Controls.Add(this.txtClientPath);
            this.grpDestination.Controls.Add(this.btnPath);
            this.grpDestination.EpiGuid = "f93de466-4b5b-4fdf-b7dc-41f863ffbaa0";
            this.grpDestination.Location = new System.Drawing.Point(10, 111);
            this.grpDestination.Name = "grpDestination";
            this.grpDestination.Size = new System.Drawing.Size(487, 77);
            this.grpDestination.TabIndex = 156;
            resources.ApplyResources(this.grpDestination, "grpDestination");
            // 
            // txtClientPath
            // 
            this.txtClientPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            resources.ApplyResources(appearance3, "appearance3");
            this.txtClientPath.Appearance = appearance3;
            this.txtClientPath.AutoSize = false;
            this.txtClientPath.DBColumn = "ClientPath";
            this.txtClientPath.EpiBinding = "FileTransfer.ClientPath";
            this.txtClientPath.EpiGuid = "df96b758-a1ee-4b75-8132-94c0423e1b73";
            this.txtClientPath.EpiLabel = "btnPath";
            this.txtClientPath.Location = new System.Drawing.Point(154, 31);
            this.txtClientPath.Name = "txtClientPath";
            this.txtClientPath.Size = new System.Drawing.Size(315, 21);
            this.txtClientPath.TabIndex = 1;
            // 
            // btnPath
            // 
            this.btnPath.DBColumn = "ClientPath";
            this.btnPath.EpiBinding = "FileTransfer.ClientPath";
            this.btnPath.EpiGuid = "d7fd840c-e0f4-4a2a-abf0-45a4dd193b31";
            this.btnPath.Location = new System.Drawing.Point(20, 30);
            this.btnPath.Name = "btnPath";
            this.btnPath.Size = new System.Drawing.Size(128, 22);
            this.btnPath.TabIndex = 0;
            resources.ApplyResources(this.btnPath, "btnPath");
            // 
            // cmbDirectoryType
            // 
            this.cmbDirectoryType.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            this.cmbDirectoryType.DBColumn = "DirectoryType";
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridBand1.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            ultraGridBand1.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.cmbDirectoryType.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.cmbDirectoryType.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbDirectoryType.DisplayMember = "Code";
            this.cmbDirectoryType.EpiAltSearchMethod = null;
            this.cmbDirectoryType.EpiBinding = "FileTransfer.DirectoryType";
            this.cmbDirectoryType.EpiColumns = new string[] {
        "Code",
        "Desc"};
            this.cmbDirectoryType.EpiGuid = "0ecea810-9843-471c-9bda-7b1ab00b600a";
            this.cmbDirectoryType.EpiLabel = "lblDirectoryType";
            this.cmbDirectoryType.EpiStaticDataList = new string[] {
        "Code~Desc",
        "User~User",
        "Company~Company",
        "Reports~Reports"};
            this.cmbDirectoryType.Location = new System.Drawing.Point(154, 19);
            this.cmbDirectoryType.Name = "cmbDirectoryType";
            this.cmbDirectoryType.RetrieveOnActivate = false;
            this.cmbDirectoryType.Size = new System.Drawing.Size(146, 22);
            this.cmbDirectoryType.TabIndex = 157;
            // 
            // lblDirectoryType
            // 
            resources.ApplyResources(appearance1, "appearance1");
            this.lblDirectoryType.Appearance = appearance1;
            this.lblDirectoryType.EpiGuid = "58a89481-0e45-4346-9c59-4664ea4e3344";
            this.lblDirectoryType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblDirectoryType.Location = new System.Drawing.Point(6, 19);
            this.lblDirectoryType.Name = "lblDirectoryType";
            this.lblDirectoryType.Size = new System.Drawing.Size(142, 20);
            this.lblDirectoryType.TabIndex = 158;
            resources.ApplyResources(this.lblDirectoryType, "lblDirectoryType");
            // 
            // FileDownloadPanel
            // 
            this.Controls.Add(this.grpDestination);
            this.Controls.Add(this.grpDownload);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.MinimumSize = new System.Drawing.Size(519, 218);
            this.Name = "FileDownloadPanel";
            this.Size = new System.Drawing.Size(519, 236);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.grpDownload, 0);
            this.Controls.SetChildIndex(this.grpDestination, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grpDownload)).EndInit();
            this.grpDownload.ResumeLayout(false);
            this.grpDownload.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSourceFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDestination)).EndInit();
            this.grpDestination.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtClientPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDirectoryType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
