// Part of the stand-in for DevExpress WinForms: XtraEditors (editors, labels, buttons, split container, message box).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { MiddleCenter }

    /// <summary>Modal message box returning the button the user pressed.</summary>
    public static class XtraMessageBox
    {
        /// <summary>
        /// Shows the standard WinForms MessageBox, so the dialog is not skinned. The DevExpress
        /// XtraMessageBox draws its own dialog in the application's current skin.
        /// </summary>
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    /// <summary>Text label, sized to its text.</summary>
    public class LabelControl : Label
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();

        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance { get { return _appearance; } }
    }

    /// <summary>Push button.</summary>
    public class SimpleButton : Button
    {
    }

    /// <summary>Single-line text editor; a RegEx mask restores the last matching text when the editor is left.</summary>
    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit _properties = new RepositoryItemTextEdit();
        private string _lastValid = "";

        public TextEdit()
        {
            _properties.Changed += delegate { _properties.ApplyTo(this); };
        }

        public RepositoryItemTextEdit Properties { get { return _properties; } }

        /// <summary>The edited value: the text.</summary>
        public object EditValue { get { return Text; } set { Text = Convert.ToString(value, CultureInfo.CurrentCulture); } }

        public event EventHandler EditValueChanged;

        private bool Matches(string text)
        {
            return Regex.IsMatch(text, "^(?:" + _properties.Mask.EditMask + ")$");
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (_properties.Mask.MaskType == MaskType.RegEx && Matches(Text)) _lastValid = Text;
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
        }

        /// <summary>
        /// A RegEx mask is checked only here, when the editor loses focus, and text that does not
        /// match is replaced by the last text that did. The DevExpress TextEdit enforces a RegEx
        /// mask while the user types and rejects keystrokes that cannot lead to a match.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            if (_properties.Mask.MaskType == MaskType.RegEx && !Matches(Text)) Text = _lastValid;
            base.OnValidating(e);
        }
    }

    /// <summary>Multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    /// <summary>Numeric editor; shows as many decimals as its display format asks for.</summary>
    public class SpinEdit : NumericUpDown
    {
        private readonly RepositoryItemButtonEdit _properties = new RepositoryItemButtonEdit();

        public SpinEdit()
        {
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
            _properties.Changed += delegate { ApplyFormat(); };
        }

        public RepositoryItemButtonEdit Properties { get { return _properties; } }

        /// <summary>The edited value: a decimal (null counts as 0).</summary>
        public object EditValue { get { return Value; } set { Value = Convert.ToDecimal(value ?? 0m, CultureInfo.CurrentCulture); } }

        public event EventHandler EditValueChanged;

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, e);
        }

        private void ApplyFormat()
        {
            Match m = Regex.Match(_properties.DisplayFormat.FormatString, @"[nNfF](\d+)|\.([0#]+)");
            if (!m.Success) return;
            DecimalPlaces = m.Groups[1].Success ? int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : m.Groups[2].Length;
            ThousandsSeparator = char.ToLowerInvariant(m.Value[0]) == 'n';
        }
    }

    /// <summary>Date editor. EditValue may be null (shown blank); DateTime is then DateTime.MinValue.</summary>
    public class DateEdit : DateTimePicker
    {
        private readonly RepositoryItemDateEdit _properties = new RepositoryItemDateEdit();
        private object _editValue;

        public DateEdit()
        {
            Format = DateTimePickerFormat.Custom;
            _properties.Changed += delegate { ShowValue(); };
            ShowValue();
        }

        public RepositoryItemDateEdit Properties { get { return _properties; } }

        /// <summary>The edited date, or null.</summary>
        public object EditValue
        {
            get { return _editValue; }
            set
            {
                object old = _editValue;
                if (value is System.DateTime && (System.DateTime)value >= MinDate && (System.DateTime)value <= MaxDate)
                {
                    _editValue = value;
                    Value = (System.DateTime)value;
                }
                else _editValue = null;
                ShowValue();
                if (!Equals(old, _editValue)) EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The edited date; DateTime.MinValue when there is none.</summary>
        public System.DateTime DateTime
        {
            get { return _editValue is System.DateTime ? (System.DateTime)_editValue : System.DateTime.MinValue; }
            set { EditValue = value; }
        }

        public event EventHandler EditValueChanged;

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (Equals(_editValue, Value)) return;
            _editValue = Value;
            ShowValue();
            EditValueChanged?.Invoke(this, e);
        }

        protected override void OnCloseUp(EventArgs e)
        {
            base.OnCloseUp(e);
            if (_editValue == null) EditValue = Value;
        }

        private void ShowValue()
        {
            string format = _properties.DisplayFormat.FormatString;
            CustomFormat = _editValue == null ? " " : format.Length > 0 ? format : CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }
    }

    /// <summary>Check box editor.</summary>
    public class CheckEdit : CheckBox
    {
        private readonly RepositoryItemCheckEdit _properties = new RepositoryItemCheckEdit();

        public CheckEdit()
        {
            _properties.Changed += delegate { Text = _properties.Caption; };
        }

        public RepositoryItemCheckEdit Properties { get { return _properties; } }

        /// <summary>The edited value: Checked.</summary>
        public object EditValue { get { return Checked; } set { Checked = Convert.ToBoolean(value, CultureInfo.CurrentCulture); } }

        public event EventHandler EditValueChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }

    /// <summary>Combo box editor; free text plus the items of Properties.Items.</summary>
    public class ComboBoxEdit : ComboBox
    {
        private readonly RepositoryItemComboBox _properties;

        public ComboBoxEdit()
        {
            _properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get { return _properties; } }

        /// <summary>The edited value: the text.</summary>
        public object EditValue { get { return Text; } set { Text = Convert.ToString(value, CultureInfo.CurrentCulture); } }

        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }

    /// <summary>Text editor with buttons (Properties.Buttons) that raise ButtonClick.</summary>
    public class ButtonEdit : Control
    {
        private readonly Control _editor;
        private readonly RepositoryItemButtonEdit _properties;
        private readonly Panel _buttonPanel = new Panel();

        public ButtonEdit() : this(new TextBox(), new RepositoryItemButtonEdit())
        {
        }

        internal ButtonEdit(Control editor, RepositoryItemButtonEdit properties)
        {
            _editor = editor;
            _properties = properties;
            _editor.Dock = DockStyle.Fill;
            _buttonPanel.Dock = DockStyle.Right;
            _buttonPanel.Width = 0;
            _editor.TextChanged += delegate(object s, EventArgs e) { OnTextChanged(e); EditValueChanged?.Invoke(this, e); };
            _editor.KeyDown += delegate(object s, KeyEventArgs e) { OnEditorKeyDown(e); };
            _editor.KeyUp += delegate(object s, KeyEventArgs e) { OnKeyUp(e); };
            _editor.KeyPress += delegate(object s, KeyPressEventArgs e) { OnKeyPress(e); };
            _editor.Click += delegate(object s, EventArgs e) { _properties.RaiseClick(this, e); OnClick(e); };
            Controls.Add(_editor);
            Controls.Add(_buttonPanel);
            _properties.Changed += delegate { ApplyProperties(); };
        }

        protected override Size DefaultSize { get { return new Size(100, 20); } }

        public RepositoryItemButtonEdit Properties { get { return _properties; } }

        public override string Text { get { return _editor.Text; } set { _editor.Text = value; } }

        /// <summary>The edited value: the text.</summary>
        public object EditValue { get { return Text; } set { Text = Convert.ToString(value, CultureInfo.CurrentCulture); } }

        public event EventHandler EditValueChanged;

        /// <summary>Raised when one of the editor's buttons is pressed.</summary>
        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>The inner editing control.</summary>
        internal Control Editor { get { return _editor; } }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            _editor.Focus();
        }

        /// <summary>Raises KeyDown; a key that is a button's shortcut presses that button.</summary>
        protected virtual void OnEditorKeyDown(KeyEventArgs e)
        {
            OnKeyDown(e);
            foreach (EditorButton button in _properties.Buttons)
                if (button.Shortcut != null && button.Shortcut.Key != Keys.None && button.Shortcut.Key == e.KeyData && button.Enabled)
                    PerformClick(button);
        }

        /// <summary>Raises ButtonClick for a button.</summary>
        public void PerformClick(EditorButton button)
        {
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
        }

        private void ApplyProperties()
        {
            TextBox box = _editor as TextBox;
            if (box != null) _properties.ApplyTo(box);
            _buttonPanel.Controls.Clear();
            int width = 0;
            for (int i = _properties.Buttons.Count - 1; i >= 0; i--)
            {
                EditorButton eb = _properties.Buttons[i];
                if (!eb.Visible) continue;
                Button b = new Button { Dock = DockStyle.Left, Width = eb.Width > 0 ? eb.Width : 20, Enabled = eb.Enabled, Image = eb.Image, TabStop = false };
                b.Text = !string.IsNullOrEmpty(eb.Caption) ? eb.Caption : eb.Image != null ? "" : Glyph(eb.Kind);
                b.Click += delegate { PerformClick(eb); };
                _buttonPanel.Controls.Add(b);
                width += b.Width;
            }
            _buttonPanel.Width = width;
        }

        /// <summary>
        /// Buttons show plain text characters on standard WinForms buttons, unlike DevExpress,
        /// which paints skin glyphs for the predefined button kinds.
        /// </summary>
        private static string Glyph(ButtonPredefines kind)
        {
            switch (kind)
            {
                case ButtonPredefines.Combo: return "\u25BC";
                case ButtonPredefines.Plus: return "+";
                default: return "...";
            }
        }
    }

    /// <summary>Combo editor that keeps the most recently entered texts at the top of its items (on Enter).</summary>
    public class MRUEdit : ButtonEdit
    {
        public MRUEdit() : this(new ComboBox())
        {
        }

        private MRUEdit(ComboBox comboBox) : base(comboBox, new RepositoryItemComboBox(comboBox))
        {
        }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        protected override void OnEditorKeyDown(KeyEventArgs e)
        {
            string text = Text;
            if (e.KeyCode == Keys.Enter && text.Length > 0)
            {
                int index = Properties.Items.IndexOf(text);
                if (index != 0)
                {
                    if (index > 0) Properties.Items.RemoveAt(index);
                    Properties.Items.Insert(0, text);
                    Text = text;
                }
            }
            base.OnEditorKeyDown(e);
        }
    }

    /// <summary>Panel of a <see cref="SplitContainerControl"/>.</summary>
    public class SplitGroupPanel : Panel
    {
        public new BorderStyles BorderStyle { get; set; }
    }

    /// <summary>Two panels with a movable splitter; Horizontal=false puts Panel1 above Panel2.</summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        private readonly SplitGroupPanel _panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
        private readonly SplitGroupPanel _panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private int _splitterPosition = -1;
        private int _initCount;

        public SplitContainerControl()
        {
            base.Panel1.Controls.Add(_panel1);
            base.Panel2.Controls.Add(_panel2);
            SplitterMoved += OnSplitterMoved;
        }

        public AppearanceObject Appearance { get { return _appearance; } }
        public new SplitGroupPanel Panel1 { get { return _panel1; } }
        public new SplitGroupPanel Panel2 { get { return _panel2; } }

        /// <summary>True: panels side by side; false: one above the other.</summary>
        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; ApplyPosition(); }
        }

        /// <summary>Size of Panel1 in pixels; applied once the control is large enough.</summary>
        public int SplitterPosition
        {
            get { return SplitterDistance; }
            set { _splitterPosition = value; ApplyPosition(); }
        }

        void ISupportInitialize.BeginInit()
        {
            _initCount++;
        }

        void ISupportInitialize.EndInit()
        {
            if (--_initCount == 0) ApplyPosition();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplyPosition();
        }

        private void OnSplitterMoved(object sender, SplitterEventArgs e)
        {
            if (_initCount == 0 && _splitterPosition >= 0) _splitterPosition = SplitterDistance;
        }

        private void ApplyPosition()
        {
            int length = Orientation == Orientation.Vertical ? Width : Height;
            if (_initCount > 0 || _splitterPosition < Panel1MinSize || _splitterPosition > length - Panel2MinSize - SplitterWidth) return;
            if (SplitterDistance != _splitterPosition) SplitterDistance = _splitterPosition;
        }
    }
}
