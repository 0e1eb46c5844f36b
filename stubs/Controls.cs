// Stand-in for the ERP client framework's controls (Ice.Lib.Framework.Epi*), built on the standard
// Windows Forms controls; those with an EpiBinding ("View.Column") are bound by EpiBaseForm.
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Appearance = Infragistics.Win.Appearance;
using Infragistics.Win.UltraWinGrid;

namespace Ice.Lib.Framework
{
    interface IEpiBound
    {
        string EpiBinding { get; }
        void Bind(EpiTransaction trans);
    }

    public class EpiBasePanel : UserControl
    {
        public string EpiGuid { get; set; }
    }

    public class EpiGroupBox : GroupBox, ISupportInitialize
    {
        public string EpiGuid { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class EpiLabel : Label
    {
        public Appearance Appearance { get; set; }
        public string EpiGuid { get; set; }
    }

    public class EpiUltraComboPlus : ComboBox
    {
        public bool ChangesRows { get; set; }
        public string EpiGuid { get; set; }
        public EpiStyleSettings EpiStyleSettings { get; set; }
    }

    /// <summary>Its click goes to the transaction's OnButtonClick with its EpiBinding.</summary>
    public class EpiButton : Button, IEpiBound
    {
        public string DBColumn { get; set; }
        public string EpiBinding { get; set; }
        public string EpiGuid { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        void IEpiBound.Bind(EpiTransaction trans) => Click += (sender, e) => trans.OnButtonClick(EpiBinding);
    }

    /// <summary>Shows and edits its column's text; read-only when the column's "ReadOnly" property is true.</summary>
    public class EpiTextBox : TextBox, ISupportInitialize, IEpiBound
    {
        public Appearance Appearance { get; set; }
        public string DBColumn { get; set; }
        public string EpiBinding { get; set; }
        public string EpiGuid { get; set; }
        public string EpiLabel { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        void IEpiBound.Bind(EpiTransaction trans)
        {
            var view = trans.ViewOf(EpiBinding, out string column);
            ReadOnly = Equals(view.dataView.Table.Columns[column].ExtendedProperties["ReadOnly"], true);
            view.Changed += () =>
            {
                string value = Convert.ToString(view[column]);
                if (Text != value) Text = value;
            };
            TextChanged += (sender, e) => view[column] = Text;
        }
    }

    /// <summary>Picks its column's value from EpiStaticDataList, whose first entry names the
    /// "~"-separated columns; the value is the first column.</summary>
    public class EpiCombo : ComboBox, ISupportInitialize, IEpiBound
    {
        /// <summary>
        /// Hides ComboBox.AutoCompleteMode and only stores the value, so this stub never
        /// auto-completes. An Infragistics combo set to Append completes typed text.
        /// </summary>
        public new Infragistics.Win.AutoCompleteMode AutoCompleteMode { get; set; }
        public string DBColumn { get; set; }
        /// <summary>
        /// Nothing here reads this layout, so bands and borders set on it change nothing. On an
        /// Infragistics combo, DisplayLayout shapes the drop-down grid.
        /// </summary>
        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();
        public object EpiAltSearchMethod { get; set; }
        public string EpiBinding { get; set; }
        public string[] EpiColumns { get; set; }
        public string EpiGuid { get; set; }
        public string EpiLabel { get; set; }
        public string[] EpiStaticDataList { get; set; }
        public bool RetrieveOnActivate { get; set; }
        public void BeginInit() { }

        public void EndInit()
        {
            var table = new DataTable();
            foreach (string name in EpiStaticDataList[0].Split('~')) table.Columns.Add(name);
            foreach (string entry in EpiStaticDataList.Skip(1)) table.Rows.Add(entry.Split('~'));
            DropDownStyle = ComboBoxStyle.DropDownList;
            ValueMember = table.Columns[0].ColumnName;
            DataSource = table;
        }

        void IEpiBound.Bind(EpiTransaction trans)
        {
            var view = trans.ViewOf(EpiBinding, out string column);
            view.Changed += () =>
            {
                string value = Convert.ToString(view[column]);
                if (!Equals(SelectedValue, value)) SelectedValue = value;
            };
            SelectedIndexChanged += (sender, e) => { if (SelectedValue != null) view[column] = SelectedValue; };
        }
    }
}
