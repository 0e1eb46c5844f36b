// Stand-in for the application server and its client proxies (Ice.Core.Session, Ice.Lib.FileTransfer,
// Ice.Contracts, Ice.Proxy.Lib, Epicor.ServiceModel.*, Ice.Lib.ServerDialogs): the server is a folder
// on this machine, named by the session, with one sub-folder per special folder.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Epicor.ServiceModel.Channels;
using Ice.Contracts;
using Ice.Core;
using Ice.Lib;

namespace Ice.Core
{
    public class Session
    {
        public Session(string appServer) { AppServer = appServer; }

        /// <summary>The application server's folder.</summary>
        public string AppServer { get; }

        internal string FolderPath(SpecialFolder folder) => Path.Combine(AppServer, folder.ToString());
    }
}

namespace Ice.Lib
{
    public enum SpecialFolder { User, Company, Reports }

    public class FileTransfer
    {
        readonly Session session;

        public FileTransfer(Session session) { this.session = session; }

        /// <summary>Copies the server file, relative to the special folder, to the local file.</summary>
        public void DownloadFile(SpecialFolder folder, string serverPath, string clientFile) =>
            File.Copy(Path.Combine(session.FolderPath(folder), serverPath), clientFile, true);
    }
}

namespace Ice.Contracts
{
    public interface ServerPathSvcContract
    {
        FileSystemInfo[] GetPaths(SpecialFolder folder, string path, bool recursive);
    }
}

namespace Epicor.ServiceModel.Channels
{
    public abstract class ImplBase
    {
        public Session Session { get; internal set; }
    }

    public abstract class ImplBase<TContract> : ImplBase
    {
        public static string UriPath => typeof(TContract).Name;
    }
}

namespace Epicor.ServiceModel.Utilities
{
    public static class WCFServiceSupport
    {
        public static T CreateImpl<T>(Session session, string uriPath) where T : ImplBase, new() => new T { Session = session };
    }
}

namespace Ice.Proxy.Lib
{
    public class ServerPathImpl : ImplBase<ServerPathSvcContract>, ServerPathSvcContract
    {
        /// <summary>The entry at path within the special folder ("." is the folder itself); this
        /// stand-in lists nothing under it.</summary>
        public FileSystemInfo[] GetPaths(SpecialFolder folder, string path, bool recursive) =>
            new FileSystemInfo[] { new DirectoryInfo(Path.Combine(Session.FolderPath(folder), path)) };
    }
}

namespace Ice.Lib.ServerDialogs
{
    /// <summary>Lists the files and sub-folders of a folder on the server; a double click goes
    /// into a sub-folder, or back up on "..". OK needs a selected file.</summary>
    public class OpenFileDialog : Form
    {
        readonly ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        readonly string root;
        string folder;

        public OpenFileDialog(Session session, SpecialFolder specialFolder, string subPath)
        {
            root = Path.GetFullPath(session.FolderPath(specialFolder)).TrimEnd(Path.DirectorySeparatorChar);
            Text = specialFolder.ToString();
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Enabled = false };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { list, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            list.SelectedIndexChanged += (sender, e) => ok.Enabled = FileNames.Length > 0;
            list.DoubleClick += (sender, e) => { if (list.SelectedItem != null) Open(Path.Combine(folder, (string)list.SelectedItem)); };
            Open(Path.Combine(root, subPath));
        }

        public bool Multiselect
        {
            get => list.SelectionMode == SelectionMode.MultiExtended;
            set => list.SelectionMode = value ? SelectionMode.MultiExtended : SelectionMode.One;
        }

        /// <summary>The selected files' full server paths.</summary>
        public string[] FileNames => list.SelectedItems.Cast<string>().Select(name => Path.Combine(folder, name)).Where(File.Exists).ToArray();

        public void ShowPseudoModal(IWin32Window owner, Action<DialogResult> callback) => callback(ShowDialog(owner));

        void Open(string path)
        {
            path = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            if (!Directory.Exists(path)) return;
            folder = path;
            list.Items.Clear();
            if (folder != root) list.Items.Add("..");
            list.Items.AddRange(Directory.GetDirectories(folder).Select(d => Path.GetFileName(d) + Path.DirectorySeparatorChar).OrderBy(n => n).ToArray());
            list.Items.AddRange(Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray());
        }
    }
}
