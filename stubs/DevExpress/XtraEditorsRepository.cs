// Part of the stand-in for DevExpress WinForms: XtraEditors settings (Repository, Controls, Mask namespaces).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, RegEx }

    public enum AutoCompleteType { Optimistic }

    /// <summary>Input mask of a text editor; a RegEx mask is enforced when the editor is left.</summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Combo, Plus, Glyph }

    public enum BorderStyles { HotFlat, Office2003 }

    /// <summary>A button shown in a button editor.</summary>
    public class EditorButton
    {
        internal EditorButtonCollection Collection;

        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Enabled = true;
            Visible = true;
            Width = -1;
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind;
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            Image = image;
            Shortcut = shortcut;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        /// <summary>Width in pixels; -1 for the default width.</summary>
        public int Width { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public Image Image { get; set; }
        /// <summary>Key that presses the button while its editor has the focus.</summary>
        public KeyShortcut Shortcut { get; set; }

        /// <summary>Position of the button in its editor's Buttons; -1 when in none.</summary>
        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }
    }

    /// <summary>The buttons of a button editor.</summary>
    public class EditorButtonCollection : ItemCollection<EditorButton>
    {
        internal EditorButtonCollection(Action changed) : base(null, changed)
        {
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            item.Collection = this;
            base.InsertItem(index, item);
        }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>Which editor button was pressed.</summary>
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    /// <summary>Texts the editors show.</summary>
    public enum StringId { OK, Cancel }

    /// <summary>Supplies the editors' texts; the program installs a translated subclass as Active.</summary>
    public class Localizer
    {
        /// <summary>The localizer in use.</summary>
        public static Localizer Active { get; set; } = new Localizer();

        /// <summary>Text for an id (English by default).</summary>
        public virtual string GetLocalizedString(StringId id)
        {
            return id == StringId.OK ? "OK" : "Cancel";
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor or of an in-grid editor.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly FormatInfo _displayFormat = new FormatInfo();
        private int _initCount;

        internal event EventHandler Changed;

        public RepositoryItem()
        {
            _displayFormat.Changed += delegate { OnChanged(); };
        }

        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public FormatInfo DisplayFormat { get { return _displayFormat; } }
        public FormatInfo EditFormat { get; } = new FormatInfo();

        /// <summary>Raised when the editor is clicked.</summary>
        public event EventHandler Click;

        internal void RaiseClick(object editor, EventArgs e)
        {
            Click?.Invoke(editor, e);
        }

        /// <summary>Tells the owning editor to apply the settings, unless initialisation is under way.</summary>
        protected void OnChanged()
        {
            if (_initCount == 0) Changed?.Invoke(this, EventArgs.Empty);
        }

        void ISupportInitialize.BeginInit()
        {
            _initCount++;
        }

        void ISupportInitialize.EndInit()
        {
            if (--_initCount == 0) OnChanged();
        }
    }

    /// <summary>Settings of a text editor.</summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char _passwordChar;
        private bool _readOnly;

        public char PasswordChar { get { return _passwordChar; } set { _passwordChar = value; OnChanged(); } }
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnChanged(); } }
        public MaskProperties Mask { get; } = new MaskProperties();

        internal void ApplyTo(TextBox box)
        {
            box.PasswordChar = _passwordChar;
            box.ReadOnly = _readOnly;
        }
    }

    /// <summary>Settings of an editor with buttons.</summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection(OnChanged);
        }

        public EditorButtonCollection Buttons { get; }
    }

    /// <summary>Settings of a date editor.</summary>
    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        /// <summary>Settings of the time part of the drop-down.</summary>
        public RepositoryItemButtonEdit VistaTimeProperties { get; } = new RepositoryItemButtonEdit();
    }

    /// <summary>Settings of a combo box editor; Items are the editor's own list.</summary>
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBox _comboBox;

        internal RepositoryItemComboBox(ComboBox comboBox)
        {
            _comboBox = comboBox;
        }

        public ComboBox.ObjectCollection Items { get { return _comboBox.Items; } }
    }

    /// <summary>Settings of a check editor.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption;

        public string Caption { get { return _caption; } set { _caption = value; OnChanged(); } }
    }

    /// <summary>In-grid hyperlink editor settings.</summary>
    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
    }
}
