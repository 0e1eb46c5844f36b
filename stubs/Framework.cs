// Stand-in for the ERP client framework (Ice.Lib.Framework, Ice.Lib.ExtendedProps): the host that
// loads a screen's transaction, binds its controls to the transaction's data views, sends button
// clicks to the transaction, applies row rules, shows status text and messages.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Ice.Core;
using Infragistics.Win.UltraWinStatusBar;

namespace Ice.Lib.ExtendedProps
{
    public static class ExtendedProperties
    {
        /// <summary>Sets a column's extended property; the binding reads "ReadOnly".</summary>
        public static void SetProperty(DataColumn column, string name, object value) => column.ExtendedProperties[name] = value;
    }
}

namespace Ice.Lib.Framework
{
    public enum TransactionEvent { None, Deleted }
    public enum SettingStyle { DisabledOnly }
    public delegate bool RowRuleConditionDelegate2(RowRuleDelegateArgs args);

    public class Win2WebArgs { }
    public class RowRuleDelegateArgs { }
    public interface IEpiTransaction { }

    public class EpiNotifyArgs
    {
        public EpiNotifyArgs(object sender, int row, int column) { }
    }

    public class EpiStyleSettings
    {
        public bool ApplyToChildren { get; set; }
        public string StyleSetCategory { get; set; }
    }

    public class EpiAdapter
    {
        public string PrimarySearchForm { get; set; }
    }

    public class LaunchFormOptions
    {
        public Action<object, string> CallBackMethod { get; set; }
    }

    /// <summary>Builds a screen's transaction and form; the host shows the form.</summary>
    public abstract class EpiBaseLaunch
    {
        protected EpiTransaction lTrans;
        protected EpiBaseForm lForm;

        public Session Session { get; private set; }

        protected abstract void InitializeLaunch();

        public EpiBaseForm Open(Session session, LaunchFormOptions options)
        {
            Session = session;
            InitializeLaunch();
            lForm.LaunchFormOpts = options;
            return lForm;
        }
    }

    public class EpiTransaction : IEpiTransaction, IDisposable
    {
        readonly Dictionary<string, EpiDataView> views = new Dictionary<string, EpiDataView>();
        readonly Stack<Tuple<string, bool>> statusTexts = new Stack<Tuple<string, bool>>();

        public EpiTransaction(object Sender)
        {
            Session = ((EpiBaseLaunch)Sender).Session;
            Name = GetType().FullName;
        }

        public Session Session { get; }
        public string Name { get; set; }
        public EpiBaseForm EpiBaseForm { get; internal set; }
        public bool AutomateAttachments { get; set; }
        public EpiAdapter PrimaryAdapter { get; set; }
        public UltraStatusPanel StatusPanel { get; set; }
        public TransactionEvent CurrentEvent { get; private set; }
        internal IEnumerable<EpiDataView> Views => views.Values;

        public virtual void TransactionLoad() { }

        public void Add(string name, EpiDataView view) => views[name] = view;

        public void SetCurrentEvent(TransactionEvent transactionEvent) => CurrentEvent = transactionEvent;

        protected internal virtual void OnButtonClick(string EpiBinding) { }

        /// <summary>The view and column that an EpiBinding "View.Column" names.</summary>
        internal EpiDataView ViewOf(string binding, out string column)
        {
            var parts = binding.Split('.');
            column = parts[1];
            return views[parts[0]];
        }

        public void PushStatusText(string text, bool showHourGlass)
        {
            statusTexts.Push(Tuple.Create(StatusPanel.Text, EpiBaseForm.UseWaitCursor));
            ShowStatus(text, showHourGlass);
        }

        public void PopStatus()
        {
            var previous = statusTexts.Pop();
            ShowStatus(previous.Item1, previous.Item2);
        }

        public StatusDisposer PushDisposableStatusText(string text, bool showHourGlass)
        {
            PushStatusText(text, showHourGlass);
            return new StatusDisposer(this);
        }

        void ShowStatus(string text, bool showHourGlass)
        {
            StatusPanel.Text = text;
            EpiBaseForm.UseWaitCursor = showHourGlass;
        }

        public void Dispose() => Dispose(true);

        public virtual void Dispose(bool disposing) { }

        public class StatusDisposer : IDisposable
        {
            readonly EpiTransaction transaction;
            internal StatusDisposer(EpiTransaction transaction) { this.transaction = transaction; }
            public void Dispose() => transaction.PopStatus();
        }
    }

    public class EpiBaseForm : Form
    {
        readonly EpiTransaction trans;
        bool isEpiReadOnly;

        public EpiBaseForm() { }

        public EpiBaseForm(IEpiTransaction trans)
        {
            this.trans = (EpiTransaction)trans;
            this.trans.EpiBaseForm = this;
        }

        public string EpiGuid { get; set; }
        public string SearchName { get; set; }
        public LaunchFormOptions LaunchFormOpts { get; set; }

        /// <summary>While true, the screen's panels are locked.</summary>
        public bool IsEpiReadOnly
        {
            get => isEpiReadOnly;
            set
            {
                isEpiReadOnly = value;
                foreach (var panel in Controls.OfType<EpiBasePanel>()) panel.Enabled = !value;
            }
        }

        /// <summary>Loads the transaction, then binds the controls and applies the row rules.</summary>
        protected override void OnLoad(EventArgs e)
        {
            if (trans != null)
            {
                trans.TransactionLoad();
                OnFormLoad();
                SetDisplay();
                foreach (var control in All(this).OfType<IEpiBound>()) control.Bind(trans);
                foreach (var view in trans.Views)
                {
                    view.dataView.ListChanged += (sender, args) => view.Notify(null);
                    view.Notify(null);
                }
            }
            base.OnLoad(e);
        }

        internal static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(All(control)));

        protected virtual void OnFormLoad() { }
        protected virtual void OnFormLoadCanceled() { }
        protected virtual void SetDisplay() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) trans?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class EpiDataView
    {
        readonly List<RowRule> rules = new List<RowRule>();
        public DataView dataView;

        public int Row { get; set; }
        public int Column { get; set; }
        public bool HasRow => dataView != null && Row >= 0 && Row < dataView.Count;
        internal event Action Changed;

        internal object this[string column]
        {
            get => HasRow ? dataView[Row][column] : null;
            set { if (HasRow && !Equals(this[column], value)) dataView[Row][column] = value; }
        }

        public void AddRowRule(RowRule rule) => rules.Add(rule);

        /// <summary>Refreshes the bound controls and applies the row rules.</summary>
        public void Notify(EpiNotifyArgs args)
        {
            Changed?.Invoke();
            foreach (var rule in rules) rule.Apply();
        }
    }

    public class RowRule
    {
        readonly RowRuleConditionDelegate2 condition;
        readonly List<RuleAction> actions = new List<RuleAction>();

        public RowRule(string column, RowRuleConditionDelegate2 condition, object value)
        {
            this.condition = condition;
        }

        public void AddAction(RuleAction action) => actions.Add(action);

        internal void Apply()
        {
            bool active = condition(new RowRuleDelegateArgs());
            foreach (var action in actions) action.Apply(active);
        }
    }

    public class RuleAction
    {
        readonly EpiTransaction trans;
        readonly string binding;

        RuleAction(EpiTransaction trans, string binding)
        {
            this.trans = trans;
            this.binding = binding;
        }

        /// <summary>Disables the controls bound to binding while the rule's condition holds.</summary>
        public static RuleAction AddControlSettings(EpiTransaction trans, string binding, SettingStyle style) => new RuleAction(trans, binding);

        internal void Apply(bool active)
        {
            foreach (var control in EpiBaseForm.All(trans.EpiBaseForm).Where(c => (c as IEpiBound)?.EpiBinding == binding))
                control.Enabled = !active;
        }
    }

    public static class EpiMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(owner, text, caption, buttons, icon);

        public static DialogResult ShowLocale(string key) => Show(EpiString.GetString(key));
    }

    /// <summary>The framework's string table, by key.</summary>
    public static class EpiString
    {
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>
        {
            ["TransferringFile"] = "Transferring file...",
            ["DownloadComplete"] = "Download complete.",
            ["DownloadStatus"] = "Download Status",
            ["InvalidClientPath"] = "Invalid client path.",
            ["EventDeregError"] = "Error deregistering events of ",
            ["retrievingData"] = "Retrieving data...",
        };

        public static string GetString(string key) => strings[key];
    }
}
