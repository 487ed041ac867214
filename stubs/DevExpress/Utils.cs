// Part of the stand-in for DevExpress WinForms: DevExpress.Utils, DevExpress.Data, LookAndFeel, XtraTab and XtraTabbedMdi.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Three-state option value.</summary>
    public enum DefaultBoolean { True, False }

    /// <summary>How a <see cref="FormatInfo"/> applies its format string.</summary>
    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>Horizontal text alignment.</summary>
    public enum HorzAlignment { Center }

    /// <summary>A format string and its kind; turns values into display text.</summary>
    public class FormatInfo
    {
        private string _formatString = "";
        private FormatType _formatType;

        internal event EventHandler Changed;

        /// <summary>Composite ("{0:n0}") or plain ("MM/yyyy") format string.</summary>
        public string FormatString { get { return _formatString; } set { _formatString = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); } }

        /// <summary>Kind of format; None shows values as they are.</summary>
        public FormatType FormatType { get { return _formatType; } set { _formatType = value; Changed?.Invoke(this, EventArgs.Empty); } }

        /// <summary>Display text of a value under this format.</summary>
        public string Format(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (_formatType == FormatType.None || _formatString.Length == 0) return Convert.ToString(value, CultureInfo.CurrentCulture);
            if (_formatString.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, _formatString, value);
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(_formatString, CultureInfo.CurrentCulture) : value.ToString();
        }
    }

    /// <summary>Which appearance settings are in force.</summary>
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
    }

    /// <summary>Text layout settings.</summary>
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>Look of an element: font, colours and text options.</summary>
    public class AppearanceObject
    {
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    /// <summary>Appearance stored by the designer (editor buttons).</summary>
    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    /// <summary>Shortcut key of an editor button.</summary>
    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        /// <summary>The key combination; Keys.None for none.</summary>
        public Keys Key { get; }
    }

    /// <summary>Rich tool tip of an editor button (designer value).</summary>
    public class SuperToolTip
    {
    }

    /// <summary>A collection that can take an array at once and tells its owner of changes.</summary>
    public class ItemCollection<T> : Collection<T>
    {
        private readonly Action<T> _added;
        private readonly Action _changed;

        internal ItemCollection(Action<T> added, Action changed)
        {
            _added = added;
            _changed = changed;
        }

        /// <summary>Adds every item in order.</summary>
        public void AddRange(T[] items)
        {
            foreach (T item in items) Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            _added?.Invoke(item);
            _changed?.Invoke();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            _added?.Invoke(item);
            _changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _changed?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _changed?.Invoke();
        }
    }
}

namespace DevExpress.Data
{
    /// <summary>Whether a grid column is bound to a data field or filled by the program.</summary>
    public enum UnboundColumnType { Bound, String }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Skin settings.</summary>
    public class UserLookAndFeel
    {
        /// <summary>The application's look and feel; the skin chosen is kept here.</summary>
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; set; }
    }

    /// <summary>Application-wide look and feel component.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container)
        {
            container.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { InActiveTabPageHeader }

    [Flags]
    public enum TabButtons { Prev = 1, Next = 2 }

    public enum TabPageImagePosition { Far }
}

namespace DevExpress.XtraTabbedMdi
{
    public enum SetNextMdiChildMode { TabControl }

    /// <summary>
    /// Shows the MDI children of a form as tab pages. The stand-in keeps plain MDI and, like a tab
    /// page, makes the activated child fill the parent's client area.
    /// </summary>
    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        private Form _mdiParent;
        private int _initCount;

        public XtraTabbedMdiManager(IContainer container)
        {
            container.Add(this);
        }

        public DevExpress.Utils.DefaultBoolean AllowDragDrop { get; set; }
        public DevExpress.Utils.DefaultBoolean FloatOnDoubleClick { get; set; }
        public DevExpress.Utils.DefaultBoolean FloatOnDrag { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowHeaderFocus { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStylePage { get; set; }
        public DevExpress.XtraTab.ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public DevExpress.XtraTab.TabButtons HeaderButtons { get; set; }
        public DevExpress.XtraTab.TabPageImagePosition PageImagePosition { get; set; }
        public SetNextMdiChildMode SetNextMdiChildMode { get; set; }

        /// <summary>The MDI form whose children are managed; attached when initialisation ends.</summary>
        public Form MdiParent
        {
            get { return _mdiParent; }
            set
            {
                if (_mdiParent != null) _mdiParent.MdiChildActivate -= MdiChildActivate;
                _mdiParent = value;
                if (_initCount == 0) Attach();
            }
        }

        void ISupportInitialize.BeginInit()
        {
            _initCount++;
        }

        void ISupportInitialize.EndInit()
        {
            if (--_initCount == 0) Attach();
        }

        private void Attach()
        {
            if (_mdiParent == null) return;
            _mdiParent.MdiChildActivate -= MdiChildActivate;
            _mdiParent.MdiChildActivate += MdiChildActivate;
        }

        private void MdiChildActivate(object sender, EventArgs e)
        {
            Form child = _mdiParent.ActiveMdiChild;
            if (child != null && child.WindowState != FormWindowState.Maximized) child.WindowState = FormWindowState.Maximized;
        }
    }
}
