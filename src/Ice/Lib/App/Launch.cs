/*
 * A launcher creates the file transfer transaction bound to itself first, then builds the form
 * with that transaction, so the form never starts without one.
 */
namespace Ice.Lib.App
{
   using Ice.Core;
   using Ice.Lib.Framework;
   using Ice.Lib.ExtendedProps;

   using System.Windows.Forms;
   using System.Xml.Schema;
   using Ice.Contracts;
   
   public class Launch : Ice.Lib.Framework.EpiBaseLaunch
   {
      protected override void InitializeLaunch()
      {
         lTrans = new Erp.UI.App.FileTransferEntry.Transaction(this);
         lForm = new Erp.UI.App.FileTransferEntry.FileTransferEntryForm(lTrans);
      }
   }
}
