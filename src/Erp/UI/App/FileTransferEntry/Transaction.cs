/*
 * Drives file downloads from a server folder to a local folder through a one-row table exposed to
 * the form as the "FileTransfer" view. OnButtonClick sends each button to its handler: the server
 * dialog fills ServerFile and the selected files, the folder dialog fills ClientPath, and OK
 * copies each selected file on a worker thread. A change to DirectoryType switches the server
 * folder and clears the file text and sub path. A row rule keeps OK disabled until both ServerFile
 * and ClientPath hold text. TransactionLoad builds the table and view, which the other members
 * read.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Epicor.ServiceModel.Channels;
using Epicor.ServiceModel.Utilities;

using Ice.Lib;
using Ice.Lib.Framework;
using Ice.Lib.ExtendedProps;
using Ice.Contracts;
using Ice.Proxy.Lib;

namespace Erp.UI.App.FileTransferEntry
{
    public class Transaction : EpiTransaction
    {
      DataTable fileTransferDT;
      Ice.Lib.FileTransfer fileTransferLib;
      internal EpiDataView fileTransferView = new EpiDataView();
      /// <summary>
      /// Starts as User to match the DirectoryType value that initTable writes into the row.
      /// </summary>
      SpecialFolder specialFolder = SpecialFolder.User;

      /// <summary>
      /// Path of the chosen files relative to the special folder's root, shared by the server
      /// dialog and downloadFile.
      /// </summary>
      private string selectedSubPath = string.Empty;
      private string[] selectedFiles = new string[0];

        public Transaction( object Sender) : base( Sender) 
        {
        }

 #region Transaction Load
        public override void TransactionLoad()
        {
           fileTransferLib = new Ice.Lib.FileTransfer(Session);
           AutomateAttachments = false;
           //Init Dataset
            initTable();

            // The view wraps the single row from initTable, so HasRow is true and Row points at
            // that row.
            fileTransferView.dataView = new DataView(this.fileTransferDT);
            
            //Add Data Objects
            Add("FileTransfer", fileTransferView);
            
            setupRowRules();

            fileTransferDT.ColumnChanged += new DataColumnChangeEventHandler(fileTransferDT_ColumnChanged);
            fileTransferDT.ColumnChanging += new DataColumnChangeEventHandler(fileTransferDT_ColumnChanging);

            // Keeps the file list from being typed into, so ServerFile and selectedFiles change
            // together through the server dialog.
            ExtendedProperties.SetProperty(fileTransferDT.Columns["ServerFile"], "ReadOnly", true);
        }

        private void setupRowRules()
        {
            RowRule okButtonRule = new RowRule(null, new RowRuleConditionDelegate2(disableOkButton), null);
            // While disableOkButton returns true, the control bound to FileTransfer.OkButton is
            // disabled.
            okButtonRule.AddAction(RuleAction.AddControlSettings(this, "FileTransfer.OkButton", SettingStyle.DisabledOnly));

            fileTransferView.AddRowRule(okButtonRule);
        }

        private string ServerFile
        {
            get
            {
                // With no current row the getter returns "" instead of indexing a missing row.
                if (fileTransferView.HasRow) 
                {
                    return ((string)fileTransferView.dataView[fileTransferView.Row]["ServerFile"]);
                }

                return "";		
            }
            set
            {
                if (fileTransferView.HasRow) 
                {
                    fileTransferView.dataView[fileTransferView.Row]["ServerFile"] = value;
                    // Notifies the view so the controls bound to it pick up the new value.
                    fileTransferView.Notify(new EpiNotifyArgs(this, fileTransferView.Row, fileTransferView.Column));
                }
            }
        }

        private string ClientPath
        {
            get
            {
                if (fileTransferView.HasRow) 
                {
                    return ((string)fileTransferView.dataView[fileTransferView.Row]["ClientPath"]);
                }

                return "";		
            }
            set
            {
                if (fileTransferView.HasRow) 
                {
                    fileTransferView.dataView[fileTransferView.Row]["ClientPath"] = value;
                    fileTransferView.Notify(new EpiNotifyArgs(this, fileTransferView.Row, fileTransferView.Column));
                }
            }
        }

        /// <summary>
        /// Example: with ClientPath "C:\Temp" and ServerFile "  ", IsNullOrWhiteSpace is true, so
        /// OK stays disabled.
        /// </summary>
        private bool disableOkButton(RowRuleDelegateArgs args)
        {
            return string.IsNullOrWhiteSpace(ServerFile) || string.IsNullOrWhiteSpace(ClientPath);
        }

 #endregion

        public override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Unhooks the handlers attached in TransactionLoad; a failure here shows a
                    // message with this transaction's name and disposal continues.
                    fileTransferDT.ColumnChanging -= new DataColumnChangeEventHandler(fileTransferDT_ColumnChanging);
                    fileTransferDT.ColumnChanged -= new DataColumnChangeEventHandler(fileTransferDT_ColumnChanged);
                }
            	catch
            	{
            		EpiMessageBox.Show(EpiString.GetString("EventDeregError") + this.Name);
            	}
            }
            base.Dispose(disposing);
        }

        protected override void OnButtonClick(string EpiBinding)
        {
            // Both btnPath and txtClientPath carry the FileTransfer.ClientPath binding, so a click
            // on either opens the folder dialog.
            switch (EpiBinding)
            {
                case "FileTransfer.ClientPath":
                    {
                        this.selectClientPath();
                        break;
                    }
                case "FileTransfer.SelectFiles":
                    {
                        this.selectServerFiles();
                        break;
                    }
                case "FileTransfer.OkButton":
                    {
                        this.downloadFile();
                        break;
                    }
                case "FileTransfer.CancelButton":
                    {
                        this.cancel();
                        break;
                    }
                default:
                    break;
            }

        }

        private string getSubPath(SpecialFolder spFolder, string path)
        {
            ServerPathImpl serverPath = WCFServiceSupport.CreateImpl<ServerPathImpl>(Session, ImplBase<ServerPathSvcContract>.UriPath); 
            // Asks the server for the root of the current special folder; the specialFolder field
            // is used here, not the spFolder argument.
            var paths = serverPath.GetPaths(this.specialFolder, ".", false);
            
            // grab full path, remove dot on end
            var fullPath = paths[0].FullName.TrimEnd('.');
            var subPath = path.Replace(fullPath + "\\", "");
            // Example: with root R and path R\a\b\f.txt, Replace leaves a\b\f.txt and cutting the
            // six characters of f.txt leaves a\b\. A file in the root gives "".
            subPath = subPath.Substring(0, subPath.Length - Path.GetFileName(path).Length);

            return subPath;
        }

        private void downloadFile()
        {
            
            // An empty or nonexistent ClientPath fails this check and only shows a message.
            if (Directory.Exists(ClientPath))
            {
                this.PushStatusText(EpiString.GetString("TransferringFile"), true);
                Thread thread = new Thread(() => {
                Exception error = null;
                try
                {
                    foreach (string file in this.selectedFiles)
                    {
                        // Source is relative to the special folder (sub path plus file name);
                        // destination is the same file name inside ClientPath.
                        fileTransferLib.DownloadFile(this.specialFolder, Path.Combine(this.selectedSubPath, Path.GetFileName(file)), Path.Combine(ClientPath, Path.GetFileName(file)));
                    }
                }
                catch (Exception ex)
                {
                    // The first failure ends the loop; files copied before it stay on disk.
                    error = ex;
                }
                
                // Status, message box and field updates must run on the UI thread, so they are
                // marshalled back through Invoke once every file is copied or one has failed.
                this.EpiBaseForm.Invoke(new MethodInvoker(() => 
                    {
                        this.EpiBaseForm.IsEpiReadOnly = false;
                        this.PopStatus();
                        if (error != null)
                        {
                            // The selection stays so the download can be tried again.
                            EpiMessageBox.Show(this.EpiBaseForm, error.Message, EpiString.GetString("DownloadStatus"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        EpiMessageBox.Show(this.EpiBaseForm, EpiString.GetString("DownloadComplete"), EpiString.GetString("DownloadStatus"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Clearing the text makes the row rule disable OK again.
                        ServerFile = "";
                    })
                );
                });
                thread.Start();
                // Invoke waits for the UI thread, which is still running this method, so the form
                // is made read-only before the completion callback can clear it.
                this.EpiBaseForm.IsEpiReadOnly = true;
                
            }
            else
            {
               EpiMessageBox.ShowLocale("InvalidClientPath");
            }
        }
        private void cancel()
        {
            EpiBaseForm.DialogResult = DialogResult.Cancel;
            EpiBaseForm.Close();
        }
        private void selectClientPath()
        {
           using (FolderBrowserDialog folderDlg = new FolderBrowserDialog())
           {
              // SelectedPath is written whatever the dialog returns; downloadFile checks that the
              // folder exists.
              folderDlg.ShowDialog();
              ClientPath = folderDlg.SelectedPath;
           }
        }
        private void selectServerFiles()
        {
            // The dialog opens in the current special folder at the last selected sub path.
            var serverDialog = new Ice.Lib.ServerDialogs.OpenFileDialog(
                this.Session, this.specialFolder, this.selectedSubPath);
            serverDialog.StartPosition = FormStartPosition.CenterParent;
            serverDialog.Multiselect = true;

            serverDialog.ShowPseudoModal(this.EpiBaseForm, dr =>
            {
                if (dr == DialogResult.OK)
                {
                    // The sub path is taken from the first file, and downloadFile applies it to
                    // every selected file.
                    selectedSubPath = getSubPath(this.specialFolder, serverDialog.FileNames[0]);
                
                    string sourceFiles = string.Empty;
                    foreach(var sFile in serverDialog.FileNames)
                    {
                        // Names are joined with ", " for the box alone; downloadFile copies
                        // selectedFiles, so commas and spaces in a name do no harm.
                        sourceFiles += string.IsNullOrEmpty(sourceFiles) ? Path.GetFileName(sFile) : ", " + Path.GetFileName(sFile);
                    }
                    ServerFile = sourceFiles;
                    // Full names are kept; downloadFile uses only their file name parts.
                    selectedFiles = serverDialog.FileNames;

                    serverDialog.Close();
                    serverDialog.Dispose();
                }
            });

        }
 #region Load Dataset

private void initTable()
{
   fileTransferDT = new DataTable();
   fileTransferDT.Columns.Add("ServerFile", typeof(string));
   fileTransferDT.Columns.Add("ClientPath", typeof(string));
   fileTransferDT.Columns.Add("DirectoryType", typeof(string));
   fileTransferDT.Columns.Add("SysRowID", typeof(Guid));
   // The single row every view accessor reads; DirectoryType starts as User, matching
   // specialFolder.
   DataRow fileTransferRow = fileTransferDT.NewRow();
   fileTransferRow["ServerFile"] = "";
   fileTransferRow["ClientPath"] = "";
   fileTransferRow["DirectoryType"] = "User";
   fileTransferRow["SysRowID"] = Guid.NewGuid();
   fileTransferDT.Rows.Add(fileTransferRow);
}
#endregion

        public delegate void GetDetailsCompleteHandler(bool success);
        
        /// <summary>
        /// Returns a status scope that pops the retrieving-data text when disposed.
        /// </summary>
        private EpiTransaction.StatusDisposer pushRetrieving()
        {
            return this.PushDisposableStatusText( EpiString.GetString("retrievingData"), true );
        }
#region Column Events
        void fileTransferDT_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
        }
        
        void fileTransferDT_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Ends the edit so the change is committed in the row at once.
            e.Row.EndEdit();
            
            string columnName = e.Column.ColumnName;
            if (columnName == "DirectoryType")
            {
                // Comparison is case-insensitive, so "reports" selects Reports; any unknown value
                // falls back to User.
                switch (e.ProposedValue.ToString().ToUpperInvariant())
                {
                    case "USER":
                        this.specialFolder = SpecialFolder.User;
                        break;
                    case "REPORTS":
                        this.specialFolder = SpecialFolder.Reports;
                        break;
                    case "COMPANY":
                        this.specialFolder = SpecialFolder.Company;
                        break;
                    default:
                        this.specialFolder = SpecialFolder.User;
                        break;
                }
                // A new folder type makes the previous file text and sub path meaningless, so both
                // are cleared.
                ServerFile = "";
                selectedSubPath = "";
            }
        }
#endregion
        private delegate void PushDelegate(string Text, bool ShowHourGlass);
        /// <summary>
        /// BeginInvoke posts the push to the UI thread without waiting, so it can be called from a
        /// worker thread.
        /// </summary>
        private void pushStatus()
        {
            this.EpiBaseForm.BeginInvoke( 
               new Transaction.PushDelegate( PushStatusText ),
               new object[ ] { EpiString.GetString("retrievingData"), true } );
        }

        private delegate void PopDelegate();
        private void popStatus()
        {
            // Posts PopStatus to the UI thread without waiting, pairing with pushStatus.
            this.EpiBaseForm.BeginInvoke( new Transaction.PopDelegate(this.PopStatus) );
        }
    }
}
