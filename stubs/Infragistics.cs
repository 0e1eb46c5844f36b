// Stand-in for the UI controls library (Infragistics.Win.*), which no registry serves: only the
// types and members the designer code uses, built on the standard Windows Forms controls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum UIElementBorderStyle { None, Solid }
    public enum AutoCompleteMode { Append }

    /// <summary>
    /// Empty in this stub, whereas in Infragistics it carries colours, fonts and images.
    /// </summary>
    public class Appearance
    {
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridBand
    {
        /// <summary>
        /// Key and parentIndex are ignored here, whereas Infragistics uses them to name the band
        /// and nest it under its parent.
        /// </summary>
        public UltraGridBand(string key, int parentIndex)
        {
        }

        public bool ColHeadersVisible { get; set; } = true;
        public UltraGridOverride Override { get; } = new UltraGridOverride();
    }

    public class UltraGridOverride
    {
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
    }

    public class UltraGridLayout
    {
        public List<UltraGridBand> BandsSerializer { get; } = new List<UltraGridBand>();
        public UIElementBorderStyle BorderStyle { get; set; }
    }
}

namespace Infragistics.Win.UltraWinStatusBar
{
    public enum PanelSizingMode { Automatic, Spring }
    public enum PanelStyle { Text, Date, Time }

    public class UltraStatusBar : StatusStrip, ISupportInitialize
    {
        public PanelsCollection Panels => new PanelsCollection(Items);

        public void BeginInit() { }
        public void EndInit() { }

        public class PanelsCollection
        {
            readonly ToolStripItemCollection items;
            internal PanelsCollection(ToolStripItemCollection items) { this.items = items; }

            public UltraStatusPanel this[string key] => (UltraStatusPanel)items[key];
            public void AddRange(UltraStatusPanel[] panels) => items.AddRange(panels);
        }
    }

    public class UltraStatusPanel : ToolStripStatusLabel
    {
        PanelStyle style;

        public string Key { get => Name; set => Name = value; }

        public PanelSizingMode SizingMode
        {
            get => Spring ? PanelSizingMode.Spring : PanelSizingMode.Automatic;
            set => Spring = value == PanelSizingMode.Spring;
        }

        public PanelStyle Style
        {
            get => style;
            set
            {
                style = value;
                // Text is set only once here, whereas an Infragistics Date or Time panel keeps
                // showing the current value.
                if (value == PanelStyle.Date) Text = System.DateTime.Now.ToShortDateString();
                if (value == PanelStyle.Time) Text = System.DateTime.Now.ToShortTimeString();
            }
        }
    }
}

namespace Infragistics.Win.UltraWinDock
{
    public enum DockAreaLayoutStyle { FillContainer }

    public class UltraDockManager : Component, ISupportInitialize
    {
        public UltraDockManager(IContainer container) { container.Add(this); }

        public Control HostControl { get; set; }
        public DockAreaLayoutStyle LayoutStyle { get; set; }
        public bool ShowCloseButton { get; set; } = true;

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UnpinnedTabArea : Control
    {
        public UltraDockManager Owner { get; set; }
    }

    public class AutoHideControl : Control
    {
        public UltraDockManager Owner { get; set; }
    }

    public class DockableWindow : Control
    {
    }
}
