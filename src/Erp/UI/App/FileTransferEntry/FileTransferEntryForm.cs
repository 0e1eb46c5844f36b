/*
 * A fixed-size dialog hosts a file download panel that fills its client area, tied to a
 * transaction passed in by its launcher. The transaction constructor takes the search form name
 * from the transaction's primary adapter and sends status text to the form's status bar. On close,
 * any callback in the launch options receives "GetDetailsOk" when DialogResult is OK and "Cancel"
 * otherwise.
 */
namespace Erp.UI.App.FileTransferEntry
{
   using Ice.Core;
   using Ice.Lib.Framework;
   using Ice.Lib.ExtendedProps;

   using System;
   using System.Drawing;
   using System.Windows.Forms;
   using System.Xml.Schema;
   using Ice.Contracts;


   public class FileTransferEntryForm : Ice.Lib.Framework.EpiBaseForm
   {
      Infragistics.Win.UltraWinStatusBar.UltraStatusBar baseStatusBar;
      Infragistics.Win.UltraWinDock.UltraDockManager baseDockManager;
      Infragistics.Win.UltraWinDock.UnpinnedTabArea _SonomaFormUnpinnedTabAreaLeft;
      Infragistics.Win.UltraWinDock.UnpinnedTabArea _SonomaFormUnpinnedTabAreaRight;
      Infragistics.Win.UltraWinDock.UnpinnedTabArea _SonomaFormUnpinnedTabAreaTop;
      Infragistics.Win.UltraWinDock.UnpinnedTabArea _SonomaFormUnpinnedTabAreaBottom;
      Infragistics.Win.UltraWinDock.AutoHideControl _SonomaFormAutoHideControl;
      private System.ComponentModel.IContainer components;
      private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
      private EpiUltraComboPlus navControl;
      private Transaction trans;
      private FileDownloadPanel fileDownloadPanel1;

      /// <summary>
      /// No transaction reaches the base class here, so trans stays null.
      /// </summary>
      public FileTransferEntryForm(Ice.Lib.Framework.Win2WebArgs args) 
      {
         this.InitializeComponent();
      }

      public FileTransferEntryForm(Ice.Lib.Framework.EpiTransaction iTrans)
          : base (iTrans)
      {
          InitializeComponent();
          // The cast throws if iTrans is not this namespace's Transaction type.
          this.trans = (Transaction)iTrans;

          if (this.trans.PrimaryAdapter != null)
          {
              this.SearchName = this.trans.PrimaryAdapter.PrimarySearchForm;
          }
          // This must follow InitializeComponent, which creates the status bar and its "sbpStatus"
          // panel; before that call baseStatusBar is null.
          trans.StatusPanel = baseStatusBar.Panels["sbpStatus"];
      }

      protected override void OnClosed(EventArgs e)
      {
          // The callback runs only when launch options carry one, and each close sends exactly one
          // of the two strings.
          if (LaunchFormOpts != null && LaunchFormOpts.CallBackMethod != null)
          {
             if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
             {
                 LaunchFormOpts.CallBackMethod(this, "GetDetailsOk");
             }
             else
             {
                 LaunchFormOpts.CallBackMethod(this, "Cancel");
             }
          }
               
          base.OnClosed(e);
      }

      //---------------------------------------------------------
      //- FORM EVENTS
      //---------------------------------------------------------
      private void btnCancel_Click(object sender, EventArgs e)
      {
         // The button closes only a modeless form; on a modal form this handler does nothing.
         if (this.Modal == false)
            this.Close();
      }

      protected override void OnFormLoadCanceled()
      {
         this.Close();
      }


      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// The status bar gets four panels keyed "sbpStatus", "sbpCompany", "sbpDate" and "sbpTime",
      /// and the hidden navigation combo sits off-screen at (-10000, -10000).
      /// </summary>
      private void InitializeComponent()
      {
          this.components = new System.ComponentModel.Container();
          Ice.Lib.Framework.EpiStyleSettings epiStyleSettings1 = new Ice.Lib.Framework.EpiStyleSettings();
          Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileTransferEntryForm));
          Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
          Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
          Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
          this.navControl = new Ice.Lib.Framework.EpiUltraComboPlus();
          this.baseStatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
          this.baseDockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
          this._SonomaFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
          this._SonomaFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
          this._SonomaFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
          this._SonomaFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
          this._SonomaFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
          this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
          this.fileDownloadPanel1 = new Erp.UI.App.FileTransferEntry.FileDownloadPanel();
          ((System.ComponentModel.ISupportInitialize)this.baseStatusBar).BeginInit();
          ((System.ComponentModel.ISupportInitialize)this.baseDockManager).BeginInit();
          this.SuspendLayout();
          // 
          // navControl
          // 
          this.navControl.ChangesRows = true;
          this.navControl.EpiGuid = "cb27bd11-f6d2-44a0-8686-16db4b4cd048";
          epiStyleSettings1.ApplyToChildren = true;
          epiStyleSettings1.StyleSetCategory = "EpiUltraComboPlus";
          this.navControl.EpiStyleSettings = epiStyleSettings1;
          this.navControl.Location = new System.Drawing.Point(-10000, -10000);
          this.navControl.Name = "navControl";
          this.navControl.Size = new System.Drawing.Size(306, 24);
          this.navControl.TabIndex = 37;
          this.navControl.TabStop = false;
          this.navControl.Visible = false;
          // 
          // baseStatusBar
          // 
          this.baseStatusBar.Location = new System.Drawing.Point(0, 228);
          this.baseStatusBar.Name = "baseStatusBar";
          ultraStatusPanel1.Key = "sbpStatus";
          ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
          resources.ApplyResources(ultraStatusPanel1, "ultraStatusPanel1");
          ultraStatusPanel2.Key = "sbpCompany";
          ultraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
          resources.ApplyResources(ultraStatusPanel2, "ultraStatusPanel2");
          ultraStatusPanel3.Key = "sbpDate";
          ultraStatusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
          ultraStatusPanel3.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Date;
          resources.ApplyResources(ultraStatusPanel3, "ultraStatusPanel3");
          ultraStatusPanel4.Key = "sbpTime";
          ultraStatusPanel4.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
          ultraStatusPanel4.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Time;
          resources.ApplyResources(ultraStatusPanel4, "ultraStatusPanel4");
          this.baseStatusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4});
          this.baseStatusBar.Size = new System.Drawing.Size(507, 20);
          this.baseStatusBar.TabIndex = 0;
          // 
          // baseDockManager
          // 
          this.baseDockManager.HostControl = this;
          this.baseDockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
          this.baseDockManager.ShowCloseButton = false;
          // 
          // _SonomaFormUnpinnedTabAreaLeft
          // 
          this._SonomaFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
          this._SonomaFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
          this._SonomaFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
          this._SonomaFormUnpinnedTabAreaLeft.Name = "_SonomaFormUnpinnedTabAreaLeft";
          this._SonomaFormUnpinnedTabAreaLeft.Owner = this.baseDockManager;
          this._SonomaFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 228);
          this._SonomaFormUnpinnedTabAreaLeft.TabIndex = 6;
          // 
          // _SonomaFormUnpinnedTabAreaRight
          // 
          this._SonomaFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
          this._SonomaFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
          this._SonomaFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(507, 0);
          this._SonomaFormUnpinnedTabAreaRight.Name = "_SonomaFormUnpinnedTabAreaRight";
          this._SonomaFormUnpinnedTabAreaRight.Owner = this.baseDockManager;
          this._SonomaFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 228);
          this._SonomaFormUnpinnedTabAreaRight.TabIndex = 7;
          // 
          // _SonomaFormUnpinnedTabAreaTop
          // 
          this._SonomaFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
          this._SonomaFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
          this._SonomaFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
          this._SonomaFormUnpinnedTabAreaTop.Name = "_SonomaFormUnpinnedTabAreaTop";
          this._SonomaFormUnpinnedTabAreaTop.Owner = this.baseDockManager;
          this._SonomaFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(507, 0);
          this._SonomaFormUnpinnedTabAreaTop.TabIndex = 8;
          // 
          // _SonomaFormUnpinnedTabAreaBottom
          // 
          this._SonomaFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
          this._SonomaFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
          this._SonomaFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 228);
          this._SonomaFormUnpinnedTabAreaBottom.Name = "_SonomaFormUnpinnedTabAreaBottom";
          this._SonomaFormUnpinnedTabAreaBottom.Owner = this.baseDockManager;
          this._SonomaFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(507, 0);
          this._SonomaFormUnpinnedTabAreaBottom.TabIndex = 9;
          // 
          // _SonomaFormAutoHideControl
          // 
          this._SonomaFormAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
          this._SonomaFormAutoHideControl.Location = new System.Drawing.Point(0, 0);
          this._SonomaFormAutoHideControl.Name = "_SonomaFormAutoHideControl";
          this._SonomaFormAutoHideControl.Owner = this.baseDockManager;
          this._SonomaFormAutoHideControl.TabIndex = 10;
          // 
          // dockableWindow1
          // 
          this.dockableWindow1.Location = new System.Drawing.Point(0, 0);
          this.dockableWindow1.Name = "dockableWindow1";
          this.dockableWindow1.TabIndex = 0;
          // 
          // fileDownloadPanel1
          // 
          this.fileDownloadPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.fileDownloadPanel1.EpiGuid = "31ed4295-3e36-4364-b1cd-7649c6793146";
          this.fileDownloadPanel1.Location = new System.Drawing.Point(0, 0);
          this.fileDownloadPanel1.MinimumSize = new System.Drawing.Size(519, 218);
          this.fileDownloadPanel1.Name = "fileDownloadPanel1";
          this.fileDownloadPanel1.Size = new System.Drawing.Size(519, 228);
          this.fileDownloadPanel1.TabIndex = 38;
          // 
          // FileTransferEntryForm
          // 
          this.ClientSize = new System.Drawing.Size(507, 248);
          this.Controls.Add(this._SonomaFormAutoHideControl);
          this.Controls.Add(this.fileDownloadPanel1);
          this.Controls.Add(this.navControl);
          this.Controls.Add(this.dockableWindow1);
          this.Controls.Add(this._SonomaFormUnpinnedTabAreaTop);
          this.Controls.Add(this._SonomaFormUnpinnedTabAreaBottom);
          this.Controls.Add(this._SonomaFormUnpinnedTabAreaLeft);
          this.Controls.Add(this._SonomaFormUnpinnedTabAreaRight);
          this.Controls.Add(this.baseStatusBar);
          this.EpiGuid = "2dcd1674-5e34-4d98-b493-c75747027376";
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "FileTransferEntryForm";
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
          resources.ApplyResources(this, "$this");
          ((System.ComponentModel.ISupportInitialize)this.baseStatusBar).EndInit();
          ((System.ComponentModel.ISupportInitialize)this.baseDockManager).EndInit();
          this.ResumeLayout(false);

      }
      #endregion

      protected override void OnFormLoad()
      {
         //Always call the base class.
        base.OnFormLoad();
      }

      private void keyFieldValidating(object sender, System.ComponentModel.CancelEventArgs e)
      {

      }

      private void SetupCombos()
      {
 
       }

      protected override void SetDisplay()
      {
         base.SetDisplay();
         // SetupCombos runs only after the base display setup has finished.
         SetupCombos();
      }

       /// <summary>
       /// Marks the transaction event as Deleted before base closing logic runs; trans is null
       /// when the form was built through the Win2WebArgs constructor.
       /// </summary>
       protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
       {
	        this.trans?.SetCurrentEvent(Ice.Lib.Framework.TransactionEvent.Deleted);
	        base.OnClosing(e);
	    }
   }
}
