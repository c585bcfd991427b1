// Stands in for the DevExpress library (DevExpress.XtraEditors): the called members only, written from the
// program's callers. The editors are WinForms controls underneath (TextBox, CheckBox, ListBox, ...); their
// settings live in a repository item (Properties).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum PopupCloseMode { Normal, Cancel, Immediate, ButtonClick, CloseUpKey }
    public enum FindMode { Default, Always, FindClick }
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    /// <summary>Base of the DevExpress controls: a WinForms control with a look-and-feel and tool tips.</summary>
    public class BaseControl : Control
    {
        /// <summary>
        /// A look-and-feel object is created but never read, so no skin is painted and the controls
        /// draw as plain WinForms controls, unlike the library, where the look-and-feel picks the
        /// skin that paints them.
        /// </summary>
        public BaseControl() { LookAndFeel = new UserLookAndFeel(this); }

        public UserLookAndFeel LookAndFeel { get; private set; }
        /// <summary>
        /// The tool tip settings are only stored here: this stub shows no tip when the pointer
        /// rests on the control, unlike the library, where ToolTip or SuperTip is shown, through
        /// ToolTipController when one is set.
        /// </summary>
        public ToolTipController ToolTipController { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public string ToolTip { get; set; }
        /// <summary>
        /// BorderStyle and StyleController are only stored and change nothing on screen in this
        /// stub, unlike the library, where BorderStyle changes the editor's frame and a
        /// StyleController applies its shared appearance and look-and-feel to the control.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        public StyleController StyleController { get; set; }
    }

    /// <summary>Base of the editors: an edit value, its change events and the settings (Properties).</summary>
    public class BaseEdit : BaseControl, ISupportInitialize
    {
        public void BeginInit() { Properties.BeginUpdate(); }
        public void EndInit() { Properties.EndUpdate(); }

        private RepositoryItem properties;
        private object editValue;
        private bool settingValue;

        public BaseEdit()
        {
            SetProperties(CreateRepositoryItem());
            Size = new Size(100, 20);
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Modified;

        /// <summary>The settings of this editor.</summary>
        public RepositoryItem Properties { get { return properties; } }

        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }

        internal void SetProperties(RepositoryItem item)
        {
            if (properties != null) properties.PropertiesChanged -= OnPropertiesChanged;
            properties = item;
            properties.OwnerEdit = this;
            properties.PropertiesChanged += OnPropertiesChanged;
            OnPropertiesChanged(properties, EventArgs.Empty);
        }

        private void OnPropertiesChanged(object sender, EventArgs e) { OnPropertiesChanged(); }

        /// <summary>Applies the settings to the inner controls.</summary>
        protected virtual void OnPropertiesChanged() { UpdateDisplay(); }

        public virtual bool ReadOnly
        {
            get { return properties.ReadOnly; }
            set { properties.ReadOnly = value; OnPropertiesChanged(); }
        }

        public bool IsModified { get; set; }
        /// <summary>
        /// The text is only stored: this stub shows no error icon beside the editor, unlike the
        /// library, where a non-empty ErrorText marks the editor with an error icon and shows the
        /// text as its hint.
        /// </summary>
        public string ErrorText { get; set; }
        public virtual string EditorTypeName { get { return properties.EditorTypeName; } }

        /// <summary>The text the editor shows for its value.</summary>
        public string EditText { get { return Text; } }

        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                if (settingValue || Equals(editValue, value)) return;
                var changing = new ChangingEventArgs(editValue, value);
                EditValueChanging?.Invoke(this, changing);
                properties.RaiseEditValueChanging(this, changing);
                if (changing.Cancel) { UpdateDisplay(); return; }
                settingValue = true;
                try
                {
                    editValue = changing.NewValue;
                    UpdateDisplay();
                }
                finally { settingValue = false; }
                IsModified = true;
                OnEditValueChanged();
            }
        }

        /// <summary>Sets the value from the inner control's input, without writing it back to that control.</summary>
        protected void SetValueFromInput(object value)
        {
            if (settingValue || Equals(editValue, value)) return;
            var changing = new ChangingEventArgs(editValue, value);
            EditValueChanging?.Invoke(this, changing);
            properties.RaiseEditValueChanging(this, changing);
            if (changing.Cancel) { settingValue = true; try { UpdateDisplay(); } finally { settingValue = false; } return; }
            editValue = changing.NewValue;
            IsModified = true;
            Modified?.Invoke(this, EventArgs.Empty);
            OnEditValueChanged();
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties.RaiseEditValueChanged(this, EventArgs.Empty);
        }

        /// <summary>Shows the edit value in the inner controls.</summary>
        protected virtual void UpdateDisplay() { }

        protected bool IsSettingValue { get { return settingValue; } }

        public override string Text
        {
            get { return properties == null ? base.Text : properties.GetDisplayText(editValue); }
            set { EditValue = value; }
        }

        public virtual bool DoValidate()
        {
            var e = new CancelEventArgs();
            properties.RaiseValidating(this, e);
            return !e.Cancel;
        }

        protected override void OnEnter(EventArgs e) { base.OnEnter(e); properties.RaiseEnter(this, e); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); properties.RaiseLeave(this, e); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); properties.RaiseClick(this, e); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); properties.RaiseDoubleClick(this, e); }
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); properties.RaiseKeyDown(this, e); }
        protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); properties.RaiseKeyUp(this, e); }
        protected override void OnKeyPress(KeyPressEventArgs e) { base.OnKeyPress(e); properties.RaiseKeyPress(this, e); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); properties.RaiseMouseDown(this, e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); properties.RaiseMouseUp(this, e); }
        protected override void OnValidating(CancelEventArgs e) { base.OnValidating(e); if (!e.Cancel) properties.RaiseValidating(this, e); }

        /// <summary>Passes an inner control's keyboard and mouse events on as this editor's.</summary>
        protected void Forward(Control inner)
        {
            inner.KeyDown += (sender, e) => OnKeyDown(e);
            inner.KeyUp += (sender, e) => OnKeyUp(e);
            inner.KeyPress += (sender, e) => OnKeyPress(e);
            inner.MouseDown += (sender, e) => OnMouseDown(e);
            inner.MouseUp += (sender, e) => OnMouseUp(e);
            inner.Click += (sender, e) => OnClick(e);
            inner.DoubleClick += (sender, e) => OnDoubleClick(e);
        }
    }

    /// <summary>A one-line text editor over a TextBox.</summary>
    public class TextEdit : BaseEdit
    {
        protected readonly TextBox textBox;

        public TextEdit()
        {
            textBox = new TextBox { Dock = DockStyle.Fill, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
            Controls.Add(textBox);
            textBox.TextChanged += (sender, e) => { if (!IsSettingValue && !InputSuppressed) SetValueFromInput(ParseText(textBox.Text)); OnTextChanged(e); };
            Forward(textBox);
            OnPropertiesChanged();
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        /// <summary>The inner text box the user types into.</summary>

        public int SelectionStart { get { return textBox.SelectionStart; } set { textBox.SelectionStart = value; } }
        public int SelectionLength { get { return textBox.SelectionLength; } set { textBox.SelectionLength = value; } }
        public string SelectedText { get { return textBox.SelectedText; } set { textBox.SelectedText = value; } }

        public void SelectAll() { textBox.SelectAll(); }
        public void Select(int start, int length) { textBox.Select(start, length); }
        public void DeselectAll() { textBox.DeselectAll(); }
        public void Copy() { textBox.Copy(); }
        public void Paste() { textBox.Paste(); }
        public void Cut() { textBox.Cut(); }

        public override string Text
        {
            get { return textBox == null ? base.Text : textBox.Text; }
            set { if (textBox == null) base.Text = value; else EditValue = value; }
        }

        /// <summary>The edit value the typed text stands for.</summary>
        protected virtual object ParseText(string text) { return text; }

        protected override void OnPropertiesChanged()
        {
            if (textBox == null) return;
            var item = base.Properties as RepositoryItemTextEdit;
            textBox.ReadOnly = base.Properties.ReadOnly;
            if (item != null)
            {
                // A MaxLength of zero or below falls back to the WinForms TextBox limit of 32767
                // characters in this stub, unlike the library, where zero means the length of the
                // text is not limited.
                textBox.MaxLength = item.MaxLength > 0 ? item.MaxLength : 32767;
                textBox.CharacterCasing = item.CharacterCasing;
                textBox.PasswordChar = item.PasswordChar;
                textBox.UseSystemPasswordChar = item.UseSystemPasswordChar;
                textBox.HideSelection = item.HideSelection;
            }
            if (!base.Properties.Appearance.BackColor.IsEmpty) textBox.BackColor = base.Properties.Appearance.BackColor;
            if (!base.Properties.Appearance.ForeColor.IsEmpty) textBox.ForeColor = base.Properties.Appearance.ForeColor;
            UpdateDisplay();
        }

        protected override void UpdateDisplay()
        {
            if (textBox == null) return;
            object value = EditValue;
            string text = value is string ? (string)value : base.Properties.GetDisplayText(value);
            if (textBox.Text != text) SuppressInput(() => textBox.Text = text ?? string.Empty);
        }

        private bool suppress;
        private void SuppressInput(Action action)
        {
            if (suppress) return;
            suppress = true;
            try { action(); } finally { suppress = false; }
        }

        protected bool InputSuppressed { get { return suppress; } }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); textBox.Focus(); }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            textBox.Multiline = true;
            textBox.ScrollBars = ScrollBars.Vertical;
            textBox.AcceptsReturn = true;
            Size = new Size(100, 96);
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        public string[] Lines { get { return textBox.Lines; } set { textBox.Lines = value; } }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var item = base.Properties as RepositoryItemMemoEdit;
            if (textBox == null || item == null) return;
            textBox.Multiline = true;
            textBox.WordWrap = item.WordWrap;
            textBox.ScrollBars = item.ScrollBars;
            textBox.AcceptsReturn = item.AcceptsReturn;
            textBox.AcceptsTab = item.AcceptsTab;
        }
    }

    /// <summary>A text editor with buttons at its right side.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel buttonPanel;

        public ButtonEdit()
        {
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Controls.Add(buttonPanel);
            Properties.Buttons.CollectionChanged += (sender, e) => BuildButtons();
            BuildButtons();
        }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (buttonPanel == null) return;
            var item = base.Properties as RepositoryItemButtonEdit;
            if (item != null) textBox.ReadOnly = item.ReadOnly || item.TextEditStyle != TextEditStyles.Standard;
            if (item != null) textBox.Visible = item.TextEditStyle != TextEditStyles.HideTextEditor;
            BuildButtons();
        }

        private void BuildButtons()
        {
            if (buttonPanel == null) return;
            buttonPanel.Controls.Clear();
            var item = base.Properties as RepositoryItemButtonEdit;
            if (item == null) return;
            foreach (EditorButton editorButton in item.Buttons)
            {
                if (!editorButton.Visible) continue;
                EditorButton current = editorButton;
                var button = new Button
                {
                    Text = current.DisplayCaption,
                    Image = current.Image,
                    Enabled = current.Enabled,
                    Width = current.Width > 0 ? current.Width : 20,
                    Height = 20,
                    Margin = Padding.Empty,
                    FlatStyle = FlatStyle.Flat,
                    TabStop = false,
                };
                button.MouseDown += (sender, e) => PerformButtonPressed(current);
                button.Click += (sender, e) => PerformClick(current);
                buttonPanel.Controls.Add(button);
            }
        }

        /// <summary>Raises ButtonPressed for a button, as pressing it does.</summary>
        protected internal virtual void PerformButtonPressed(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonPressed?.Invoke(this, e);
            Properties.RaiseButtonPressed(this, e);
        }

        /// <summary>Raises ButtonClick for a button, as clicking it does.</summary>
        public virtual void PerformClick(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }
    }

    /// <summary>An editor with a drop-down window (shown in a ToolStripDropDown).</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown dropDown;
        private Control popupContent;

        public event CancelEventHandler QueryPopUp;
        public event CancelEventHandler QueryCloseUp;
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }

        public bool IsPopupOpen { get { return dropDown != null && dropDown.Visible; } }

        /// <summary>The control shown in the drop-down window.</summary>
        protected virtual Control CreatePopupContent() { return null; }

        /// <summary>The edit value the drop-down holds when it closes.</summary>
        protected virtual object GetPopupValue() { return EditValue; }

        protected internal override void PerformButtonPressed(EditorButton button)
        {
            base.PerformButtonPressed(button);
            if (button.Index == 0 && (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown || this is PopupContainerEdit))
            {
                if (IsPopupOpen) ClosePopup(); else ShowPopup();
            }
        }

        public virtual void ShowPopup()
        {
            if (IsPopupOpen || (ReadOnly && Properties.AllowDropDownWhenReadOnly != DefaultBoolean.True)) return;
            var query = new CancelEventArgs();
            QueryPopUp?.Invoke(this, query);
            Properties.RaiseQueryPopUp(this, query);
            if (query.Cancel) return;
            popupContent = CreatePopupContent();
            if (popupContent == null) return;
            Size size = Properties.PopupFormSize.IsEmpty ? popupContent.Size : Properties.PopupFormSize;
            size = new Size(Math.Max(size.Width, Math.Max(Width, Properties.PopupFormMinSize.Width)),
                            Math.Max(size.Height, Properties.PopupFormMinSize.Height));
            popupContent.Size = size;
            popupContent.Visible = true;
            var host = new ToolStripControlHost(popupContent) { AutoSize = false, Size = size, Margin = Padding.Empty, Padding = Padding.Empty };
            dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = Properties.CloseOnOuterMouseClick };
            dropDown.Items.Add(host);
            dropDown.Closed += (sender, e) => OnDropDownClosed(e.CloseReason);
            dropDown.Show(this, new Point(0, Height));
            Popup?.Invoke(this, EventArgs.Empty);
            Properties.RaisePopup(this);
        }

        private bool closing;

        protected override void Dispose(bool disposing)
        {
            // The drop-down window is no child of the editor's form: it goes with the editor.
            if (disposing && dropDown != null)
            {
                dropDown.Dispose();
                dropDown = null;
            }
            base.Dispose(disposing);
        }

        private void OnDropDownClosed(ToolStripDropDownCloseReason reason)
        {
            if (closing) return;
            FinishPopup(reason == ToolStripDropDownCloseReason.ItemClicked || reason == ToolStripDropDownCloseReason.CloseCalled,
                        reason == ToolStripDropDownCloseReason.CloseCalled ? PopupCloseMode.Normal : PopupCloseMode.Immediate);
        }

        /// <summary>Closes the drop-down and takes its value.</summary>
        public virtual void ClosePopup() { ClosePopup(PopupCloseMode.Normal); }

        public virtual void ClosePopup(PopupCloseMode closeMode)
        {
            if (!IsPopupOpen) return;
            var query = new CancelEventArgs();
            QueryCloseUp?.Invoke(this, query);
            Properties.RaiseQueryCloseUp(this, query);
            if (query.Cancel) return;
            HideDropDown();
            FinishPopup(true, closeMode);
        }

        /// <summary>Closes the drop-down without taking its value.</summary>
        public virtual void CancelPopup()
        {
            if (!IsPopupOpen) return;
            HideDropDown();
            FinishPopup(false, PopupCloseMode.Cancel);
        }

        private void HideDropDown()
        {
            closing = true;
            try { dropDown.Close(ToolStripDropDownCloseReason.CloseCalled); } finally { closing = false; }
        }

        private void FinishPopup(bool accept, PopupCloseMode closeMode)
        {
            var closeUp = new CloseUpEventArgs(GetPopupValue(), accept, closeMode);
            CloseUp?.Invoke(this, closeUp);
            Properties.RaiseCloseUp(this, closeUp);
            if (closeUp.AcceptValue) EditValue = closeUp.Value;
            if (popupContent != null && popupContent is PopupContainerControl)
            {
                popupContent.Parent = null;
            }
            popupContent = null;
            var closed = new ClosedEventArgs(closeMode);
            Closed?.Invoke(this, closed);
            Properties.RaiseClosed(this, closed);
        }
    }

    /// <summary>A text editor with a drop-down list of items.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private ListBox list;

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public ComboBoxEdit() { Properties.Items.CollectionChanged += (sender, e) => UpdateDisplay(); }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        public int SelectedIndex
        {
            get { return EditValue == null ? -1 : Properties.Items.IndexOf(FindItem(EditValue)); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public object SelectedItem
        {
            get { int index = SelectedIndex; return index >= 0 ? Properties.Items[index] : null; }
            set { EditValue = value; }
        }

        private object FindItem(object value)
        {
            foreach (object item in Properties.Items)
                if (Equals(item, value) || string.Equals(Convert.ToString(item), Convert.ToString(value))) return item;
            return null;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseSelectedIndexChanged(this);
        }

        protected override Control CreatePopupContent()
        {
            list = new ListBox { IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
            foreach (object item in Properties.Items) list.Items.Add(item);
            list.SelectedIndex = SelectedIndex;
            list.Height = Math.Max(1, Math.Min(Properties.Items.Count, Properties.DropDownRows)) * list.ItemHeight + 4;
            list.MouseClick += (sender, e) => ClosePopup();
            list.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Enter) ClosePopup(); else if (e.KeyCode == Keys.Escape) CancelPopup(); };
            return list;
        }

        protected override object GetPopupValue()
        {
            return list != null && list.SelectedIndex >= 0 ? list.SelectedItem : EditValue;
        }
    }

    /// <summary>A combo box that keeps the most recently entered values.</summary>
    public class MRUEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMRUEdit(); }
        public new RepositoryItemMRUEdit Properties { get { return (RepositoryItemMRUEdit)base.Properties; } }

        protected override void OnEditValueChanged()
        {
            string text = Convert.ToString(EditValue);
            if (!string.IsNullOrEmpty(text))
            {
                Properties.Items.Remove(text);
                Properties.Items.Insert(0, text);
                while (Properties.Items.Count > Properties.MaxItemCount) Properties.Items.RemoveAt(Properties.Items.Count - 1);
            }
            base.OnEditValueChanged();
        }
    }

    /// <summary>An editor whose drop-down shows a PopupContainerControl.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        public event QueryResultValueEventHandler QueryResultValue;

        public PopupContainerEdit() { Properties.Buttons[0].Kind = ButtonPredefines.Combo; }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupContainerEdit(); }
        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }

        protected override Control CreatePopupContent()
        {
            PopupContainerControl control = Properties.PopupControl;
            if (control == null) return null;
            control.OwnerEdit = this;
            control.Parent = null;
            return control;
        }

        protected override object GetPopupValue()
        {
            object value = EditValue;
            if (QueryResultValue != null)
            {
                var e = new QueryResultValueEventArgs { Value = value };
                QueryResultValue(this, e);
                value = e.Value;
            }
            return Properties.RaiseQueryResultValue(this, value);
        }
    }

    /// <summary>A drop-down list of check boxes; the edit value joins the checked values.</summary>
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        private CheckedListBox list;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckedComboBoxEdit(); }
        public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; } }

        public void CheckAll() { foreach (CheckedListBoxItem item in Properties.Items) item.CheckState = CheckState.Checked; EditValue = Properties.GetCheckedItems(); }
        public void UnCheckAll() { foreach (CheckedListBoxItem item in Properties.Items) item.CheckState = CheckState.Unchecked; EditValue = Properties.GetCheckedItems(); }

        protected override Control CreatePopupContent()
        {
            list = new CheckedListBox { CheckOnClick = true, IntegralHeight = false, Height = 160 };
            foreach (CheckedListBoxItem item in Properties.Items) list.Items.Add(item, item.CheckState);
            list.ItemCheck += (sender, e) =>
            {
                ((CheckedListBoxItem)list.Items[e.Index]).CheckState = e.NewValue;
                Properties.RaiseItemCheck(this, e);
            };
            return list;
        }

        protected override object GetPopupValue() { return Properties.GetCheckedItems(); }
    }

    /// <summary>A number editor with up and down buttons.</summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit() { EditValue = 0m; }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

        public decimal Value
        {
            get { decimal value; return decimal.TryParse(Convert.ToString(EditValue, CultureInfo.CurrentCulture), out value) ? value : 0m; }
            set { EditValue = Properties.CheckRange(value); }
        }

        protected override object ParseText(string text)
        {
            decimal value;
            return decimal.TryParse(text, out value) ? (object)Properties.CheckRange(value) : EditValue;
        }

        public override void PerformClick(EditorButton button)
        {
            if (!ReadOnly && button.Kind == ButtonPredefines.SpinUp) Value += Properties.Increment;
            else if (!ReadOnly && button.Kind == ButtonPredefines.SpinDown) Value -= Properties.Increment;
            base.PerformClick(button);
        }
    }

    /// <summary>A colour editor: the button opens the colour dialog.</summary>
    public class ColorEdit : PopupBaseEdit
    {
        public ColorEdit() { EditValue = Color.Empty; }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemColorEdit(); }
        public new RepositoryItemColorEdit Properties { get { return (RepositoryItemColorEdit)base.Properties; } }

        public Color Color
        {
            get { return EditValue is Color ? (Color)EditValue : Color.Empty; }
            set { EditValue = value; }
        }

        /// <summary>
        /// Opens the WinForms colour dialog as a modal window instead of the library's drop-down
        /// colour palette, and does not call the base ShowPopup, so QueryPopUp, Popup, CloseUp and
        /// Closed are never raised here, unlike the library, which raises them around its
        /// drop-down.
        /// </summary>
        public override void ShowPopup()
        {
            using (var dialog = new ColorDialog { Color = Color, FullOpen = true })
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK) Color = dialog.Color;
        }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (textBox != null && EditValue is Color) textBox.BackColor = (Color)EditValue == Color.Empty ? SystemColors.Window : (Color)EditValue;
        }
    }

    /// <summary>A date editor with a month calendar drop-down.</summary>
    public class DateEdit : PopupBaseEdit
    {
        private MonthCalendar calendar;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override object ParseText(string text)
        {
            DateTime value;
            return DateTime.TryParse(text, out value) ? (object)value : EditValue;
        }

        protected override Control CreatePopupContent()
        {
            calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime) calendar.SetDate((DateTime)EditValue);
            calendar.DateSelected += (sender, e) => ClosePopup();
            return calendar;
        }

        protected override object GetPopupValue() { return calendar != null ? (object)calendar.SelectionStart : EditValue; }
    }

    /// <summary>A check box editor; the edit value is ValueChecked/ValueUnchecked/ValueGrayed.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox checkBox;

        public CheckEdit()
        {
            checkBox = new CheckBox { Dock = DockStyle.Fill, AutoCheck = true };
            Controls.Add(checkBox);
            checkBox.CheckStateChanged += (sender, e) =>
            {
                if (!IsSettingValue && !updating) SetValueFromInput(Properties.GetValueByState(checkBox.CheckState));
            };
            Forward(checkBox);
            EditValue = Properties.ValueUnchecked;
            OnPropertiesChanged();
        }

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        /// <summary>Toggles the check box, as a click does.</summary>
        public void PerformClick() { if (!ReadOnly) Checked = !Checked; }

        public bool Checked
        {
            get { return CheckState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return Properties.GetStateByValue(EditValue); }
            set { EditValue = Properties.GetValueByState(value); }
        }

        public override string Text
        {
            get { return checkBox == null ? base.Text : checkBox.Text; }
            set { Properties.Caption = value; if (checkBox != null) checkBox.Text = value; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseCheckedChanged(this);
        }

        private bool updating;

        protected override void OnPropertiesChanged()
        {
            if (checkBox == null) return;
            checkBox.Text = Properties.Caption;
            checkBox.AutoCheck = !Properties.ReadOnly;
            checkBox.ThreeState = Properties.AllowGrayed;
            UpdateDisplay();
        }

        protected override void UpdateDisplay()
        {
            if (checkBox == null) return;
            updating = true;
            try { checkBox.CheckState = CheckState; } finally { updating = false; }
        }
    }

    /// <summary>A group of radio buttons; the edit value is the checked item's value.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly TableLayoutPanel panel;
        private bool building;

        public RadioGroup()
        {
            panel = new TableLayoutPanel { Dock = DockStyle.Fill };
            Controls.Add(panel);
            Properties.Items.CollectionChanged += (sender, e) => BuildButtons();
            BuildButtons();
        }

        public event EventHandler SelectedIndexChanged;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemRadioGroup(); }
        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }

        public int SelectedIndex
        {
            get { return Properties.Items.GetItemIndexByValue(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseSelectedIndexChanged(this);
        }

        private void BuildButtons()
        {
            if (panel == null) return;
            building = true;
            panel.Controls.Clear();
            int count = Properties.Items.Count;
            int columns = Properties.Columns > 0 ? Properties.Columns : Math.Max(1, count);
            panel.ColumnCount = columns;
            panel.RowCount = Math.Max(1, (count + columns - 1) / columns);
            for (int i = 0; i < count; i++)
            {
                RadioGroupItem item = Properties.Items[i];
                var button = new RadioButton { Text = item.Description, Enabled = item.Enabled, AutoSize = true, Tag = item };
                button.CheckedChanged += (sender, e) => { if (!building && button.Checked && !IsSettingValue) SetValueFromInput(item.Value); };
                panel.Controls.Add(button, i % columns, i / columns);
            }
            building = false;
            UpdateDisplay();
        }

        protected override void UpdateDisplay()
        {
            if (panel == null) return;
            building = true;
            foreach (Control control in panel.Controls)
            {
                var button = control as RadioButton;
                if (button != null) button.Checked = Equals(((RadioGroupItem)button.Tag).Value, EditValue);
            }
            building = false;
        }
    }

    /// <summary>An image editor over a PictureBox.</summary>
    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox pictureBox;

        public PictureEdit()
        {
            pictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            Controls.Add(pictureBox);
            Forward(pictureBox);
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPictureEdit(); }
        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }

        public Image Image { get { return EditValue as Image; } set { EditValue = value; } }

        protected override void UpdateDisplay()
        {
            if (pictureBox == null) return;
            pictureBox.SizeMode = Properties.SizeMode;
            pictureBox.Image = EditValue as Image;
        }
    }

    /// <summary>Which image a button shows.</summary>
    public class SimpleButtonImageOptions
    {
        private readonly Button owner;
        public SimpleButtonImageOptions(Button owner) { this.owner = owner; }
        public ImageList ImageList { get { return owner.ImageList; } set { owner.ImageList = value; } }
        public int ImageIndex { get { return owner.ImageIndex; } set { owner.ImageIndex = value; } }
        public Image Image { get { return owner.Image; } set { owner.Image = value; } }
    }

    /// <summary>A button with a look-and-feel and an appearance.</summary>
    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            LookAndFeel = new UserLookAndFeel(this);
            Appearance = new AppearanceObject();
            // AppearanceHovered and AppearancePressed are created but never read, and ButtonStyle
            // is only stored; OnPaint below uses only the plain Appearance colours, unlike the
            // library, where the hovered and pressed appearances are drawn as the button's state
            // changes.
            AppearanceHovered = new AppearanceObject();
            AppearancePressed = new AppearanceObject();
            AllowFocus = true;
        }

        public UserLookAndFeel LookAndFeel { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceHovered { get; private set; }
        public AppearanceObject AppearancePressed { get; private set; }
        public BorderStyles ButtonStyle { get; set; }
        public SimpleButtonImageOptions ImageOptions { get { return imageOptions ?? (imageOptions = new SimpleButtonImageOptions(this)); } }
        private SimpleButtonImageOptions imageOptions;
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }
        public SuperToolTip SuperTip { get; set; }
        public string ToolTip { get; set; }
        public ToolTipController ToolTipController { get; set; }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor;
            if (Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty) ForeColor = Appearance.ForeColor;
            base.OnPaint(pevent);
        }
    }

    /// <summary>A panel with a DevExpress border style and appearance.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }

        public PanelControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
            Appearance = new AppearanceObject();
        }

        public UserLookAndFeel LookAndFeel { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        private BorderStyles borderStyle;

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            // Every style but NoBorder maps to a WinForms single-line frame, so Default, Simple,
            // Style3D and the other styles all look the same here, unlike the library, which draws
            // each style differently.
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty) Appearance.DrawBackground(e.Graphics, ClientRectangle);
            else base.OnPaintBackground(e);
        }
    }

    /// <summary>A panel with a caption bar.</summary>
    public class GroupControl : PanelControl
    {
        public GroupControl() { AppearanceCaption = new AppearanceObject(); ShowCaption = true; Padding = new Padding(2, 22, 2, 2); }

        public AppearanceObject AppearanceCaption { get; private set; }
        private bool showCaption;
        public bool ShowCaption
        {
            get { return showCaption; }
            set { showCaption = value; Padding = new Padding(2, value ? 22 : 2, 2, 2); Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ShowCaption) return;
            var bounds = new Rectangle(0, 0, Width, 20);
            using (var brush = new SolidBrush(AppearanceCaption.BackColor.IsEmpty ? SystemColors.ControlDark : AppearanceCaption.BackColor))
                e.Graphics.FillRectangle(brush, bounds);
            TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.GetFont(), new Rectangle(4, 0, Width - 8, 20),
                AppearanceCaption.ForeColor.IsEmpty ? SystemColors.ControlLightLight : AppearanceCaption.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>The panel a PopupContainerEdit shows as its drop-down.</summary>
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerEdit OwnerEdit { get; set; }
    }

    /// <summary>A label with an appearance.</summary>
    public class LabelControl : Label
    {
        public LabelControl() { Appearance = new AppearanceObject(); LookAndFeel = new UserLookAndFeel(this); AutoSize = true; }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        private LabelAutoSizeMode autoSizeMode;
        public new LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            // Vertical turns AutoSize off, so the label neither wraps its text nor grows in height
            // in this stub, unlike the library, where Vertical keeps the width fixed, wraps the
            // text and adjusts the height to fit it.
            set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None && value != LabelAutoSizeMode.Vertical; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty) ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseFont) Font = Appearance.Font;
            base.OnPaint(e);
        }
    }

    /// <summary>A form with a look-and-feel.</summary>
    public class XtraForm : Form
    {
        public XtraForm() { LookAndFeel = new UserLookAndFeel(this); Appearance = new AppearanceObject(); }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>A user control with a look-and-feel.</summary>
    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { LookAndFeel = new UserLookAndFeel(this); Appearance = new AppearanceObject(); }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>A scrolling panel.</summary>
    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl() { AutoScroll = true; LookAndFeel = new UserLookAndFeel(this); }
        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    /// <summary>Two panels with a splitter between them.</summary>
    public class SplitContainerControl : SplitContainer
    {
        public SplitContainerControl() { LookAndFeel = new UserLookAndFeel(this); }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }

        public int SplitterPosition { get { return SplitterDistance; } set { SplitterDistance = value; } }

        public new SplitFixedPanel FixedPanel
        {
            get { return (SplitFixedPanel)(int)base.FixedPanel; }
            set { base.FixedPanel = (FixedPanel)(int)value; }
        }
    }

    /// <summary>A list of items with check boxes; the items keep their own check state.</summary>
    public class CheckedListBoxControl : BaseControl
    {
        private readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        private int updateCount;
        private bool filling;

        public CheckedListBoxControl()
        {
            Items = new CheckedListBoxItemCollection();
            Items.CollectionChanged += (sender, e) => { if (updateCount == 0) Fill(); };
            list.ItemCheck += (sender, e) =>
            {
                if (filling) return;
                ((CheckedListBoxItem)list.Items[e.Index]).CheckState = e.NewValue;
                ItemCheck?.Invoke(this, e);
            };
            list.SelectedIndexChanged += (sender, e) => SelectedIndexChanged?.Invoke(this, e);
            Controls.Add(list);
        }

        public event ItemCheckEventHandler ItemCheck;
        public event EventHandler SelectedIndexChanged;

        public CheckedListBoxItemCollection Items { get; private set; }
        public int SelectedIndex { get { return list.SelectedIndex; } set { list.SelectedIndex = value; } }
        public bool CheckOnClick { get { return list.CheckOnClick; } set { list.CheckOnClick = value; } }

        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (updateCount > 0) updateCount--; if (updateCount == 0) Fill(); }

        public void SetItemChecked(int index, bool value) { Items[index].CheckState = value ? CheckState.Checked : CheckState.Unchecked; Fill(); }
        public void CheckAll() { foreach (CheckedListBoxItem item in Items) item.CheckState = CheckState.Checked; Fill(); }
        public void UnCheckAll() { foreach (CheckedListBoxItem item in Items) item.CheckState = CheckState.Unchecked; Fill(); }

        /// <summary>Shows the items and their check states in the list.</summary>
        private void Fill()
        {
            filling = true;
            try
            {
                list.BeginUpdate();
                list.Items.Clear();
                foreach (CheckedListBoxItem item in Items) list.Items.Add(item, item.CheckState);
                list.EndUpdate();
            }
            finally { filling = false; }
        }

        /// <summary>Shows check states the items were given while the list was hidden.</summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible && updateCount == 0) Fill();
            base.OnVisibleChanged(e);
        }
    }

    /// <summary>A list box whose items may show images.</summary>
    public class ImageListBoxControl : ListBox
    {
        public int ItemCount { get { return Items.Count; } }
        /// <summary>
        /// The image list is only stored and OnDrawItem draws text alone, so items never show an
        /// image in this stub, unlike the library, which draws each item's image from the ImageList
        /// beside its text.
        /// </summary>
        public object ImageList { get; set; }

        private ListBoxDrawItemEventHandler drawItem;

        /// <summary>Raised before an item is drawn; the item is drawn in the Appearance the handlers leave.</summary>
        public new event ListBoxDrawItemEventHandler DrawItem
        {
            add { drawItem += value; DrawMode = DrawMode.OwnerDrawFixed; }
            remove { drawItem -= value; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (drawItem == null || e.Index < 0 || e.Index >= Items.Count) return;
            var appearance = new AppearanceObject { ForeColor = e.ForeColor };
            drawItem(this, new ListBoxDrawItemEventArgs(e.Index, appearance));
            e.DrawBackground();
            bool selected = (e.State & DrawItemState.Selected) != 0;
            // Only the ForeColor that the handlers leave in the appearance is used; a BackColor or
            // Font they set is ignored, and a selected item always takes the system highlight text
            // colour, unlike the library, which paints items with the appearance the DrawItem
            // handlers set.
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds,
                selected ? SystemColors.HighlightText : appearance.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
        }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    /// <summary>Reports an item of a list box control being drawn; Appearance is what it is drawn with.</summary>
    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(int index, AppearanceObject appearance) { Index = index; Appearance = appearance; }
        public int Index { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>Settings shared by several editors.</summary>
    public class StyleController : Component
    {
        public StyleController() { Appearance = new AppearanceObject(); LookAndFeel = new UserLookAndFeel(this); }
        public StyleController(IContainer container) : this() { container?.Add(this); }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    /// <summary>Message boxes; shown with the WinForms MessageBox.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton); }
    }

    /// <summary>The message box that shows a control with buttons. The files only name the type (one variable
    /// is declared as one); the library gives it no instance members, and nothing calls its static Show.</summary>
    /// <summary>A dialog form with a look-and-feel.</summary>
    public class XtraDialog : XtraForm
    {
    }
}
