/*
 * Drives the file transfer screen end to end against a throwaway server folder whose special
 * sub-folders hold known files, plus a local download target. A dialog blocks the click that opens
 * it, so Answer is always armed before that click. A download finishes only after the OK click
 * returns. The helpers therefore check the locked form right after the click, then pump messages
 * with PumpUntil before checking files, captions and status. Private transaction state is reached
 * by reflection through Field.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Erp.UI.App.FileTransferEntry;
using Ice.Lib.Framework;
using Infragistics.Win.UltraWinStatusBar;
using Xunit;
using Timer = System.Windows.Forms.Timer;

// Each test opens the screen the way the launcher does, on a server folder of its own, and works it
// through its controls; the dialogs it opens are answered from a timer inside their modal loop.
public class ScreenTests : IDisposable
{
    /// <summary>
    /// A fresh GUID-named folder under the temp path. xUnit builds a new instance of the class for
    /// each test, so no two tests share files.
    /// </summary>
    readonly string server = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    /// <summary>
    /// The download target sits inside the server folder, so Dispose removes downloaded copies too.
    /// It is outside User, Company and Reports, so no server dialog lists it.
    /// </summary>
    readonly string local;
    /// <summary>
    /// Set by Open. The closing test opens twice, overwriting it once the first form is already
    /// disposed.
    /// </summary>
    EpiBaseForm form;

    public ScreenTests()
    {
        // CreateDirectory also creates the missing server folder, and it returns the full path
        // kept as local.
        local = Directory.CreateDirectory(Path.Combine(server, "local")).FullName;
        Directory.CreateDirectory(Path.Combine(server, "User", "sub"));
        Directory.CreateDirectory(Path.Combine(server, "Company"));
        Directory.CreateDirectory(Path.Combine(server, "Reports"));
        // Each file has distinct contents, so a download check can tell which file was copied.
        // User holds a.txt and b.txt, User/sub holds c.txt, Company holds co.txt, and Reports
        // stays empty.
        File.WriteAllText(Path.Combine(server, "User", "a.txt"), "alpha");
        File.WriteAllText(Path.Combine(server, "User", "b.txt"), "beta");
        File.WriteAllText(Path.Combine(server, "User", "sub", "c.txt"), "gamma");
        File.WriteAllText(Path.Combine(server, "Company", "co.txt"), "company");
    }

    public void Dispose()
    {
        // Disposing the form also disposes its transaction through EpiBaseForm.Dispose. The
        // recursive delete then removes every test file and download.
        form?.Dispose();
        Directory.Delete(server, true);
    }

    void Open(LaunchFormOptions options = null)
    {
        // Show raises OnLoad, which loads the transaction and binds the controls. DoEvents then
        // handles the messages queued by showing, before the test acts.
        form = Program.Open(server, options);
        form.Show();
        Application.DoEvents();
    }

    /// <summary>
    /// Single fails the test unless exactly one status bar sits directly on the form.
    /// </summary>
    UltraStatusPanel StatusPanel => form.Controls.OfType<UltraStatusBar>().Single().Panels["sbpStatus"];

    /// <summary>
    /// Searches the whole control tree by Name. Single makes a missing or duplicated name fail the
    /// test.
    /// </summary>
    T Get<T>(string name) where T : Control => (T)form.Controls.Find(name, true).Single();

    /// <summary>
    /// Looks up the field on the object's runtime type. A private field declared only in a base
    /// class is not found, and GetValue is then called on null.
    /// </summary>
    static object Field(object owner, string name) =>
        owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

    /// <summary>
    /// Flattens the control tree depth first, with each control before its children, so callers can
    /// match by type or text rather than by Name.
    /// </summary>
    static Control[] All(Control parent) =>
        parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c))).ToArray();

    /// <summary>
    /// Clicks the first matching button anywhere in the tree. PerformClick raises Click only when
    /// the button can be selected, so clicking a disabled button does nothing.
    /// </summary>
    static void Click(Control parent, string text) => All(parent).OfType<Button>().First(b => b.Text == text).PerformClick();

    /// <summary>Acts on the next dialog that opens over the form, from inside its modal loop.</summary>
    void Answer(Action<Form> act)
    {
        // A Windows Forms timer ticks on this thread's message loop, which the dialog's modal loop
        // keeps pumping. The tick therefore runs while the opening click is still blocked.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            // The last visible open form other than the screen is taken as the new dialog. Until
            // one appears, the tick returns and polling goes on every 50 ms.
            var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != form && f.Visible);
            if (dialog == null) return;
            // Stopping the timer before acting makes act run once for one dialog.
            timer.Dispose();
            act(dialog);
        };
        timer.Start();
    }

    static void PumpUntil(Func<bool> done)
    {
        // Pumps messages every 10 ms so queued work, such as a finishing download, can run on this
        // thread. After ten seconds it gives up, and the assertion fails the test.
        for (var end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(10)) Application.DoEvents();
        Assert.True(done());
    }

    /// <summary>Select Files, then in the server dialog: go into the sub-folder when given, pick the files, OK.</summary>
    void SelectFiles(string subFolder, params string[] files)
    {
        Answer(dialog =>
        {
            var list = dialog.Controls.OfType<ListBox>().Single();
            if (subFolder != null)
            {
                // The server dialog lists folders with a trailing directory separator, so the
                // entry is the folder name plus that character.
                list.SelectedItem = subFolder + Path.DirectorySeparatorChar;
                // ListBox has no public way to raise DoubleClick, so its protected OnDoubleClick
                // is invoked. The dialog's handler then opens the selected sub-folder and relists
                // it.
                typeof(ListBox).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
            }
            // Only the named files should end up selected. IndexOf gives -1 for a name that is not
            // listed, and SetSelected then throws.
            list.ClearSelected();
            foreach (string file in files) list.SetSelected(list.Items.IndexOf(file), true);
            // The dialog enables OK only while a selected entry is an existing file, so OK has to
            // be clicked after the selection.
            Click(dialog, "OK");
        });
        // The armed Answer handles the dialog this click opens.
        Get<EpiButton>("btnSelectFile").PerformClick();
    }

    /// <summary>OK, which locks the form and shows the status text while the files are copied, then
    /// waits for the download complete message and answers it.</summary>
    void Download()
    {
        string caption = null;
        // Keeps the title of the dialog that reports the end of the download, then dismisses that
        // dialog.
        Answer(dialog => { caption = dialog.Text; Click(dialog, "OK"); });
        Get<EpiButton>("btnOk").PerformClick();
        // These checks run as soon as the click returns, while the copy is still pending. At that
        // point the form is locked, its panel disabled, and the status shows the TransferringFile
        // string.
        Assert.True(form.IsEpiReadOnly);
        Assert.False(Get<FileDownloadPanel>("fileDownloadPanel1").Enabled);
        Assert.Equal("Transferring file...", StatusPanel.Text);
        // Waits until the end-of-download dialog has been answered and the form unlocked, or fails
        // after ten seconds.
        PumpUntil(() => caption != null && !form.IsEpiReadOnly);
        Assert.Equal("Download Status", caption);
    }

    [Fact]
    public void Launch_opens_the_form_with_its_panel_and_status_bar()
    {
        Open();
        Assert.Equal("File Transfer Entry", form.Text);
        Assert.Equal("User", Get<EpiCombo>("cmbDirectoryType").Text);
        Assert.False(Get<EpiButton>("btnOk").Enabled);
        // Only the dialog fills the source files. Their column carries ReadOnly true, which the
        // binding turns into a read-only box.
        Assert.True(Get<EpiTextBox>("txtSourceFiles").ReadOnly);
        Assert.False(Get<EpiTextBox>("txtClientPath").ReadOnly);
        Assert.Equal("Select Files...", Get<EpiButton>("btnSelectFile").Text);
        // Four status bar items are expected. Of these, sbpStatus carries the status text, which
        // reads Ready when idle.
        Assert.Equal(4, form.Controls.OfType<UltraStatusBar>().Single().Items.Count);
        Assert.Equal("Ready", StatusPanel.Text);
    }

    [Fact]
    public void Web_layout_constructor_builds_the_layout_without_a_transaction()
    {
        using (var layout = new FileTransferEntryForm(new Win2WebArgs()))
        {
            var combo = (EpiCombo)layout.Controls.Find("cmbDirectoryType", true).Single();
            // Three entries are expected, because EpiCombo's EndInit adds one row per
            // EpiStaticDataList entry after the first, which names the columns.
            Assert.Equal(3, combo.Items.Count);
            Assert.Single(layout.Controls.OfType<FileDownloadPanel>());
            layout.Show();
            // Close disposes a form that was shown modelessly, which the IsDisposed check relies
            // on.
            layout.Close();
            Assert.True(layout.IsDisposed);
        }
    }

    [Fact]
    public void Directory_type_switches_the_server_folder_and_clears_the_selection()
    {
        Open();
        SelectFiles(null, "a.txt");
        Assert.Equal("a.txt", Get<EpiTextBox>("txtSourceFiles").Text);
        // The new value goes through the binding into the view. The screen then empties the
        // selection picked in the previous folder.
        Get<EpiCombo>("cmbDirectoryType").SelectedValue = "Company";
        Assert.Equal("", Get<EpiTextBox>("txtSourceFiles").Text);

        // This pick lists the Company folder, so finding co.txt and reading its contents prove the
        // folder switch took effect.
        SelectFiles(null, "co.txt");
        Get<EpiTextBox>("txtClientPath").Text = local;
        Download();
        Assert.Equal("company", File.ReadAllText(Path.Combine(local, "co.txt")));
    }

    [Fact]
    public void Path_button_fills_the_destination_and_cancel_clears_it()
    {
        Open();
        string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        Answer(dialog =>
        {
            var tree = All(dialog).OfType<TreeView>().Single();
            // The folder dialog is expected to hold a Personal node under its first root node.
            // Picking it should fill the destination with the Personal folder path.
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Personal");
            Click(dialog, "OK");
        });
        Get<EpiButton>("btnPath").PerformClick();
        Assert.Equal(home, Get<EpiTextBox>("txtClientPath").Text);

        // Cancelling a second browse empties the destination rather than keeping the earlier path.
        Answer(dialog => Click(dialog, "Cancel"));
        Get<EpiButton>("btnPath").PerformClick();
        Assert.Equal("", Get<EpiTextBox>("txtClientPath").Text);
    }

    [Fact]
    public void Ok_is_enabled_only_while_both_boxes_are_filled()
    {
        Open();
        var ok = Get<EpiButton>("btnOk");
        Get<EpiTextBox>("txtClientPath").Text = local;
        // A destination alone leaves OK disabled, because selected files are needed as well.
        Assert.False(ok.Enabled);
        SelectFiles(null, "a.txt");
        Assert.True(ok.Enabled);
        // A destination made only of spaces counts as empty and disables OK again.
        Get<EpiTextBox>("txtClientPath").Text = "   ";
        Assert.False(ok.Enabled);
    }

    [Fact]
    public void Closing_calls_back_with_the_result()
    {
        string result = null;
        // The callback's second argument is the result token the screen hands back when it closes.
        var options = new LaunchFormOptions { CallBackMethod = (sender, token) => result = token };
        Open(options);
        Get<EpiButton>("btnCancel").PerformClick();
        Assert.True(form.IsDisposed);
        Assert.Equal("Cancel", result);

        Open(options);
        // Closing with DialogResult OK reports GetDetailsOk instead of Cancel.
        form.DialogResult = DialogResult.OK;
        form.Close();
        Assert.Equal("GetDetailsOk", result);
    }

    [Fact]
    public void Closing_marks_the_event_deleted_and_disposing_deregisters_the_handlers()
    {
        Open();
        // Reads the transaction and its view by reflection, and keeps the first row of the table
        // behind the view for use after disposal.
        var trans = (Transaction)Field(form, "trans");
        var row = ((EpiDataView)Field(trans, "fileTransferView")).dataView.Table.Rows[0];
        form.Close();
        Assert.Equal(TransactionEvent.Deleted, trans.CurrentEvent);
        Assert.True(form.IsDisposed);

        // While the form is open, changing DirectoryType empties the selection. Here ServerFile
        // survives, which shows the change handlers were removed.
        row["ServerFile"] = "a.txt";
        row["DirectoryType"] = "Company";
        Assert.Equal("a.txt", row["ServerFile"]);
    }

    [Fact]
    public void Select_files_lists_the_picked_files_and_keeps_their_sub_folder()
    {
        Open();
        SelectFiles(null, "a.txt", "b.txt");
        // Several picked files are joined with a comma and a space.
        Assert.Equal("a.txt, b.txt", Get<EpiTextBox>("txtSourceFiles").Text);

        // The box shows c.txt without its folder, yet the download reads it from User/sub, so the
        // sub-folder is kept with the selection.
        SelectFiles("sub", "c.txt");
        Assert.Equal("c.txt", Get<EpiTextBox>("txtSourceFiles").Text);
        Get<EpiTextBox>("txtClientPath").Text = local;
        Download();
        Assert.Equal("gamma", File.ReadAllText(Path.Combine(local, "c.txt")));
    }

    [Fact]
    public void Download_copies_the_files_with_the_form_locked_then_clears_the_selection()
    {
        Open();
        SelectFiles(null, "a.txt", "b.txt");
        Get<EpiTextBox>("txtClientPath").Text = local;
        Download();

        Assert.Equal("alpha", File.ReadAllText(Path.Combine(local, "a.txt")));
        Assert.Equal("beta", File.ReadAllText(Path.Combine(local, "b.txt")));
        // A finished download empties the selection, which in turn disables OK, and restores the
        // Ready status and the panel.
        Assert.Equal("", Get<EpiTextBox>("txtSourceFiles").Text);
        Assert.False(Get<EpiButton>("btnOk").Enabled);
        Assert.Equal("Ready", StatusPanel.Text);
        Assert.True(Get<FileDownloadPanel>("fileDownloadPanel1").Enabled);
    }

    [Fact]
    public void Download_to_a_missing_local_folder_says_so_and_copies_nothing()
    {
        Open();
        SelectFiles(null, "a.txt");
        Get<EpiTextBox>("txtClientPath").Text = Path.Combine(local, "missing");
        bool answered = false;
        Answer(dialog => { answered = true; Click(dialog, "OK"); });
        Get<EpiButton>("btnOk").PerformClick();
        // The report was answered by the time PerformClick returned, so no pumping is needed
        // before checking that nothing was created.
        Assert.True(answered);
        Assert.False(Directory.Exists(Path.Combine(local, "missing")));
        Assert.Equal("a.txt", Get<EpiTextBox>("txtSourceFiles").Text);
    }

    [Fact]
    public void Download_of_a_file_gone_from_the_server_says_so_and_unlocks_the_form()
    {
        Open();
        SelectFiles(null, "a.txt");
        Get<EpiTextBox>("txtClientPath").Text = local;
        // Removing the file after it was picked makes the copy itself fail.
        File.Delete(Path.Combine(server, "User", "a.txt"));
        bool answered = false;
        Answer(dialog => { answered = true; Click(dialog, "OK"); });
        Get<EpiButton>("btnOk").PerformClick();
        // This failure is reported only after the click returns, so messages are pumped until the
        // dialog is answered and the form unlocked.
        PumpUntil(() => answered && !form.IsEpiReadOnly);
        Assert.False(File.Exists(Path.Combine(local, "a.txt")));
        // A failed download restores the Ready status but, unlike a successful one, keeps the
        // selection.
        Assert.Equal("Ready", StatusPanel.Text);
        Assert.Equal("a.txt", Get<EpiTextBox>("txtSourceFiles").Text);
    }
}
