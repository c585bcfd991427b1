// Stands in for the DevExpress library (DevExpress.XtraEditors.Repository): the called members only, written
// from the program's callers. A repository item keeps an editor's settings and makes the editor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>An image shown in an editor beside its text.</summary>
    public class ContextImageOptions
    {
        public Image Image { get; set; }
        public int DefaultContextButtonImageIndex { get; set; } = -1;
    }

    /// <summary>The settings of an editor, shared by the editors it makes.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private int updateCount;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            AppearanceFocused = new AppearanceObject();
            AppearanceReadOnly = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            LookAndFeel = new UserLookAndFeel(this);
            AutoHeight = true;
            Enabled = true;
            NullText = string.Empty;
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event CancelEventHandler Validating;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event EventHandler PropertiesChanged;

        public string Name { get; set; }
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public AppearanceObject AppearanceFocused { get; private set; }
        public AppearanceObject AppearanceReadOnly { get; private set; }
        public bool AutoHeight { get; set; }
        public bool ReadOnly { get; set; }
        public bool Enabled { get; set; }
        public string NullText { get; set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public BorderStyles BorderStyle { get; set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public bool AllowFocused { get; set; } = true;
        public bool IsLockUpdate { get { return updateCount > 0; } }
        public ContextImageOptions ContextImageOptions { get; } = new ContextImageOptions();
        public Image ContextImage { get { return ContextImageOptions.Image; } set { ContextImageOptions.Image = value; } }
        public int DefaultContextButtonImageIndex { get { return ContextImageOptions.DefaultContextButtonImageIndex; } set { ContextImageOptions.DefaultContextButtonImageIndex = value; } }

        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        /// <summary>The editor made from these settings that is open now, if any.</summary>
        public BaseEdit OwnerEdit { get; internal set; }

        public virtual string EditorTypeName { get { return "BaseEdit"; } }

        /// <summary>Makes an editor that uses these settings.</summary>
        public virtual BaseEdit CreateEditor()
        {
            var editor = NewEditor();
            editor.SetProperties(this);
            return editor;
        }

        protected virtual BaseEdit NewEditor() { return new TextEdit(); }

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0) OnPropertiesChanged();
        }

        protected internal void OnPropertiesChanged() { if (updateCount == 0) PropertiesChanged?.Invoke(this, EventArgs.Empty); }

        /// <summary>The text shown for a value: the null text, the formatted value, or what CustomDisplayText makes of it.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            return GetDisplayText(DisplayFormat, editValue);
        }

        public virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            string text = editValue == null || editValue is DBNull ? NullText : format.GetDisplayText(editValue);
            if (CustomDisplayText != null)
            {
                var e = new CustomDisplayTextEventArgs(editValue, text);
                CustomDisplayText(OwnerEdit ?? (object)this, e);
                text = e.DisplayText;
            }
            return text;
        }

        public virtual void Assign(RepositoryItem item)
        {
            if (item == null) return;
            Appearance.Assign(item.Appearance); AppearanceDisabled.Assign(item.AppearanceDisabled);
            AppearanceFocused.Assign(item.AppearanceFocused); AppearanceReadOnly.Assign(item.AppearanceReadOnly);
            AutoHeight = item.AutoHeight; ReadOnly = item.ReadOnly; Enabled = item.Enabled; NullText = item.NullText;
            DisplayFormat.Assign(item.DisplayFormat); EditFormat.Assign(item.EditFormat); BorderStyle = item.BorderStyle;
            Tag = item.Tag;
            EditValueChanged = item.EditValueChanged; EditValueChanging = item.EditValueChanging; Click = item.Click;
            DoubleClick = item.DoubleClick; Enter = item.Enter; Leave = item.Leave; KeyDown = item.KeyDown; KeyUp = item.KeyUp;
            KeyPress = item.KeyPress; MouseDown = item.MouseDown; MouseUp = item.MouseUp; Validating = item.Validating;
            CustomDisplayText = item.CustomDisplayText;
        }

        internal void RaiseEditValueChanged(BaseEdit editor, EventArgs e) { EditValueChanged?.Invoke(editor, e); }
        internal void RaiseEditValueChanging(BaseEdit editor, ChangingEventArgs e) { EditValueChanging?.Invoke(editor, e); }
        internal void RaiseClick(BaseEdit editor, EventArgs e) { Click?.Invoke(editor, e); }
        internal void RaiseDoubleClick(BaseEdit editor, EventArgs e) { DoubleClick?.Invoke(editor, e); }
        internal void RaiseEnter(BaseEdit editor, EventArgs e) { Enter?.Invoke(editor, e); }
        internal void RaiseLeave(BaseEdit editor, EventArgs e) { Leave?.Invoke(editor, e); }
        internal void RaiseKeyDown(BaseEdit editor, KeyEventArgs e) { KeyDown?.Invoke(editor, e); }
        internal void RaiseKeyUp(BaseEdit editor, KeyEventArgs e) { KeyUp?.Invoke(editor, e); }
        internal void RaiseKeyPress(BaseEdit editor, KeyPressEventArgs e) { KeyPress?.Invoke(editor, e); }
        internal void RaiseMouseDown(BaseEdit editor, MouseEventArgs e) { MouseDown?.Invoke(editor, e); }
        internal void RaiseMouseUp(BaseEdit editor, MouseEventArgs e) { MouseUp?.Invoke(editor, e); }
        internal void RaiseValidating(BaseEdit editor, CancelEventArgs e) { Validating?.Invoke(editor, e); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit() { Mask = new MaskProperties(); }

        public MaskProperties Mask { get; private set; }
        public int MaxLength { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public char PasswordChar { get; set; }
        public bool UseSystemPasswordChar { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public bool UseReadOnlyAppearance { get; set; } = true;
        public bool AutoSelectAll { get; set; } = true;
        public bool AutoWidthInEditor { get; set; }
        public bool ValidateOnEnterKey { get; set; }
        public bool HideSelection { get; set; } = true;
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public override string EditorTypeName { get { return "TextEdit"; } }

        protected override BaseEdit NewEditor() { return new TextEdit(); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemTextEdit;
            if (source == null) return;
            Mask.Assign(source.Mask); MaxLength = source.MaxLength; CharacterCasing = source.CharacterCasing;
            PasswordChar = source.PasswordChar; UseSystemPasswordChar = source.UseSystemPasswordChar;
            AllowNullInput = source.AllowNullInput; UseReadOnlyAppearance = source.UseReadOnlyAppearance; AutoSelectAll = source.AutoSelectAll;
            AutoWidthInEditor = source.AutoWidthInEditor; ValidateOnEnterKey = source.ValidateOnEnterKey; HideSelection = source.HideSelection;
            NullValuePrompt = source.NullValuePrompt; NullValuePromptShowForEmptyValue = source.NullValuePromptShowForEmptyValue;
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public bool WordWrap { get; set; } = true;
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool AcceptsReturn { get; set; } = true;
        public bool AcceptsTab { get; set; }
        public int LinesCount { get; set; }
        public override string EditorTypeName { get { return "MemoEdit"; } }

        protected override BaseEdit NewEditor() { return new MemoEdit(); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemMemoEdit;
            if (source == null) return;
            WordWrap = source.WordWrap; ScrollBars = source.ScrollBars; AcceptsReturn = source.AcceptsReturn;
            AcceptsTab = source.AcceptsTab; LinesCount = source.LinesCount;
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(); Buttons.Add(new EditorButton()); }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get; set; }
        public BorderStyles ButtonsStyle { get; set; }
        public override string EditorTypeName { get { return "ButtonEdit"; } }

        protected override BaseEdit NewEditor() { return new ButtonEdit(); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemButtonEdit;
            if (source == null) return;
            Buttons.Clear();
            foreach (EditorButton button in source.Buttons) Buttons.Add(button);
            TextEditStyle = source.TextEditStyle; ButtonsStyle = source.ButtonsStyle;
            ButtonClick = source.ButtonClick; ButtonPressed = source.ButtonPressed;
        }

        internal void RaiseButtonClick(BaseEdit editor, ButtonPressedEventArgs e) { ButtonClick?.Invoke(editor, e); }
        internal void RaiseButtonPressed(BaseEdit editor, ButtonPressedEventArgs e) { ButtonPressed?.Invoke(editor, e); }
    }

    /// <summary>Settings of an editor with a drop-down window.</summary>
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase()
        {
            Buttons[0].Kind = ButtonPredefines.Combo;
            AppearanceDropDown = new AppearanceObject();
            ShowDropDown = ShowDropDown.SingleClick;
        }

        public event CancelEventHandler QueryPopUp;
        public event CancelEventHandler QueryCloseUp;
        public event EventHandler Popup;
        public event EventHandler BeforePopup;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;

        public AppearanceObject AppearanceDropDown { get; private set; }
        public ShowDropDown ShowDropDown { get; set; }
        public Size PopupFormSize { get; set; }
        public Size PopupFormMinSize { get; set; }
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; }
        public bool CloseOnOuterMouseClick { get; set; } = true;

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemPopupBase;
            if (source == null) return;
            AppearanceDropDown.Assign(source.AppearanceDropDown); ShowDropDown = source.ShowDropDown;
            PopupFormSize = source.PopupFormSize; PopupFormMinSize = source.PopupFormMinSize; PopupBorderStyle = source.PopupBorderStyle;
            AllowDropDownWhenReadOnly = source.AllowDropDownWhenReadOnly; CloseOnOuterMouseClick = source.CloseOnOuterMouseClick;
            QueryPopUp = source.QueryPopUp; QueryCloseUp = source.QueryCloseUp; Popup = source.Popup; BeforePopup = source.BeforePopup;
            CloseUp = source.CloseUp; Closed = source.Closed;
        }

        internal void RaiseQueryPopUp(BaseEdit editor, CancelEventArgs e) { BeforePopup?.Invoke(editor, EventArgs.Empty); QueryPopUp?.Invoke(editor, e); }
        internal void RaiseQueryCloseUp(BaseEdit editor, CancelEventArgs e) { QueryCloseUp?.Invoke(editor, e); }
        internal void RaisePopup(BaseEdit editor) { Popup?.Invoke(editor, EventArgs.Empty); }
        internal void RaiseCloseUp(BaseEdit editor, CloseUpEventArgs e) { CloseUp?.Invoke(editor, e); }
        internal void RaiseClosed(BaseEdit editor, ClosedEventArgs e) { Closed?.Invoke(editor, e); }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(); DropDownRows = 7; }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public ComboBoxItemCollection Items { get; private set; }
        public int DropDownRows { get; set; }
        public bool Sorted { get; set; }
        public bool AutoComplete { get; set; } = true;
        public bool CaseSensitiveSearch { get; set; }
        public bool ImmediatePopup { get; set; }
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }

        protected override BaseEdit NewEditor() { return new ComboBoxEdit(); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemComboBox;
            if (source == null) return;
            Items.Clear();
            foreach (object value in source.Items) Items.Add(value);
            DropDownRows = source.DropDownRows; Sorted = source.Sorted; AutoComplete = source.AutoComplete;
            CaseSensitiveSearch = source.CaseSensitiveSearch; ImmediatePopup = source.ImmediatePopup;
            SelectedIndexChanged = source.SelectedIndexChanged; SelectedValueChanged = source.SelectedValueChanged;
        }

        internal void RaiseSelectedIndexChanged(BaseEdit editor)
        {
            SelectedIndexChanged?.Invoke(editor, EventArgs.Empty);
            SelectedValueChanged?.Invoke(editor, EventArgs.Empty);
        }
    }

    public class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
        /// <summary>
        /// MaxItemCount is not copied by Assign in this stub, since the class inherits the combo
        /// box's Assign unchanged; the DevExpress class carries its own settings over when it
        /// assigns from another item.
        /// </summary>
        public int MaxItemCount { get; set; } = 10;
        public override string EditorTypeName { get { return "MRUEdit"; } }
        protected override BaseEdit NewEditor() { return new MRUEdit(); }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public event QueryResultValueEventHandler QueryResultValue;
        public event QueryDisplayTextEventHandler QueryDisplayText;

        public PopupContainerControl PopupControl { get; set; }
        public bool ShowPopupCloseButton { get; set; } = true;
        public bool PopupSizeable { get; set; } = true;

        /// <summary>Opens the drop-down of the editor made from these settings that is open now.</summary>
        public void ShowPopup() { (OwnerEdit as PopupBaseEdit)?.ShowPopup(); }
        public override string EditorTypeName { get { return "PopupContainerEdit"; } }

        protected override BaseEdit NewEditor() { return new PopupContainerEdit(); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemPopupContainerEdit;
            if (source == null) return;
            PopupControl = source.PopupControl; ShowPopupCloseButton = source.ShowPopupCloseButton; PopupSizeable = source.PopupSizeable;
            QueryResultValue = source.QueryResultValue; QueryDisplayText = source.QueryDisplayText;
        }

        internal object RaiseQueryResultValue(BaseEdit editor, object value)
        {
            if (QueryResultValue == null) return value;
            var e = new QueryResultValueEventArgs { Value = value };
            QueryResultValue(editor, e);
            return e.Value;
        }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            string text = base.GetDisplayText(format, editValue);
            if (QueryDisplayText == null) return text;
            var e = new QueryDisplayTextEventArgs(editValue, text);
            QueryDisplayText(OwnerEdit ?? (object)this, e);
            return e.DisplayText;
        }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public RepositoryItemCheckedComboBoxEdit() { Items = new CheckedListBoxItemCollection(); SeparatorChar = ','; }

        public event ItemCheckEventHandler ItemCheck;

        public CheckedListBoxItemCollection Items { get; private set; }
        public char SeparatorChar { get; set; }
        public bool SelectAllItemVisible { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public object DataSource { get; set; }
        public override string EditorTypeName { get { return "CheckedComboBoxEdit"; } }

        protected override BaseEdit NewEditor() { return new CheckedComboBoxEdit(); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemCheckedComboBoxEdit;
            if (source == null) return;
            Items.Clear();
            foreach (CheckedListBoxItem value in source.Items) Items.Add(value);
            SeparatorChar = source.SeparatorChar; SelectAllItemVisible = source.SelectAllItemVisible;
            DisplayMember = source.DisplayMember; ValueMember = source.ValueMember; DataSource = source.DataSource; ItemCheck = source.ItemCheck;
        }

        internal void RaiseItemCheck(BaseEdit editor, ItemCheckEventArgs e) { ItemCheck?.Invoke(editor, e); }

        /// <summary>The values of the checked items, joined by the separator.</summary>
        public string GetCheckedItems()
        {
            var values = new System.Collections.Generic.List<string>();
            foreach (CheckedListBoxItem item in Items.GetCheckedItems()) values.Add(Convert.ToString(item.Value));
            return string.Join(SeparatorChar + " ", values);
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemSpinEdit()
        {
            Buttons.Clear();
            Buttons.Add(new EditorButton(ButtonPredefines.SpinUp, "▴"));
            Buttons.Add(new EditorButton(ButtonPredefines.SpinDown, "▾"));
            Increment = 1m;
        }

        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; }
        public bool IsFloatValue { get; set; } = true;
        public override string EditorTypeName { get { return "SpinEdit"; } }

        protected override BaseEdit NewEditor() { return new SpinEdit(); }

        /// <summary>The value held within MinValue..MaxValue when a range is set.</summary>
        public decimal CheckRange(decimal value)
        {
            if (MinValue == 0m && MaxValue == 0m) return value;
            return Math.Min(MaxValue, Math.Max(MinValue, value));
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemSpinEdit;
            if (source == null) return;
            MinValue = source.MinValue; MaxValue = source.MaxValue; Increment = source.Increment; IsFloatValue = source.IsFloatValue;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public RepositoryItemCheckEdit() { ValueChecked = true; ValueUnchecked = false; }

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        public event QueryCheckStateByValueEventHandler QueryCheckStateByValue;

        public object ValueChecked { get; set; }
        public object ValueUnchecked { get; set; }
        public object ValueGrayed { get; set; }
        public string Caption { get; set; } = string.Empty;
        public string DisplayValueChecked { get; set; }
        public string DisplayValueUnchecked { get; set; }
        public string DisplayValueGrayed { get; set; }
        public bool AllowGrayed { get; set; }
        public CheckStyles CheckStyle { get; set; }
        public StyleIndeterminate NullStyle { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public Image ImageChecked { get; set; }
        public Image ImageUnchecked { get; set; }
        public Image ImageGrayed { get; set; }
        public Image PictureChecked { get { return ImageChecked; } set { ImageChecked = value; } }
        public Image PictureUnchecked { get { return ImageUnchecked; } set { ImageUnchecked = value; } }
        public Image PictureGrayed { get { return ImageGrayed; } set { ImageGrayed = value; } }
        public bool ShowCaption { get; set; } = true;

        /// <summary>Whether the editor made from these settings that is open now is checked.</summary>
        public bool Checked { get { var edit = OwnerEdit as CheckEdit; return edit != null && edit.Checked; } }

        /// <summary>The open editor's value as a boolean (checked is true).</summary>
        public bool GetBooleanEditValue() { return Checked; }
        public override string EditorTypeName { get { return "CheckEdit"; } }

        protected override BaseEdit NewEditor() { return new CheckEdit(); }

        /// <summary>The check state a value stands for (by ValueChecked/ValueUnchecked/ValueGrayed, or as a boolean).</summary>
        public CheckState GetStateByValue(object value)
        {
            if (QueryCheckStateByValue != null)
            {
                var e = new QueryCheckStateByValueEventArgs(value);
                QueryCheckStateByValue(OwnerEdit ?? (object)this, e);
                if (e.Handled) return e.CheckState;
            }
            if (ValueEquals(value, ValueChecked)) return CheckState.Checked;
            if (ValueEquals(value, ValueUnchecked)) return CheckState.Unchecked;
            if (ValueGrayed != null && ValueEquals(value, ValueGrayed)) return CheckState.Indeterminate;
            if (value is bool) return (bool)value ? CheckState.Checked : CheckState.Unchecked;
            if (value == null || value is DBNull)
                return NullStyle == StyleIndeterminate.Unchecked ? CheckState.Unchecked : CheckState.Indeterminate;
            return AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
        }

        public object GetValueByState(CheckState state)
        {
            switch (state)
            {
                case CheckState.Checked: return ValueChecked;
                case CheckState.Unchecked: return ValueUnchecked;
                default: return ValueGrayed;
            }
        }

        private static bool ValueEquals(object value, object target)
        {
            if (Equals(value, target)) return true;
            if (value == null || target == null || value is DBNull) return false;
            return string.Equals(Convert.ToString(value), Convert.ToString(target), StringComparison.OrdinalIgnoreCase);
        }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            switch (GetStateByValue(editValue))
            {
                case CheckState.Checked: return DisplayValueChecked ?? Caption;
                case CheckState.Unchecked: return DisplayValueUnchecked ?? Caption;
                default: return DisplayValueGrayed ?? Caption;
            }
        }

        /// <summary>
        /// This stub's Assign leaves out ImageChecked, ImageUnchecked, ImageGrayed and ShowCaption,
        /// so those keep the target's values; the DevExpress class copies them along with the other
        /// check settings.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemCheckEdit;
            if (source == null) return;
            ValueChecked = source.ValueChecked; ValueUnchecked = source.ValueUnchecked; ValueGrayed = source.ValueGrayed;
            Caption = source.Caption; DisplayValueChecked = source.DisplayValueChecked; DisplayValueUnchecked = source.DisplayValueUnchecked;
            DisplayValueGrayed = source.DisplayValueGrayed; AllowGrayed = source.AllowGrayed; CheckStyle = source.CheckStyle;
            NullStyle = source.NullStyle; GlyphAlignment = source.GlyphAlignment; RadioGroupIndex = source.RadioGroupIndex;
            CheckedChanged = source.CheckedChanged; CheckStateChanged = source.CheckStateChanged; QueryCheckStateByValue = source.QueryCheckStateByValue;
        }

        internal void RaiseCheckedChanged(BaseEdit editor)
        {
            CheckedChanged?.Invoke(editor, EventArgs.Empty);
            CheckStateChanged?.Invoke(editor, EventArgs.Empty);
        }
    }

    public class QueryCheckStateByValueEventArgs : EventArgs
    {
        public QueryCheckStateByValueEventArgs(object value) { Value = value; }
        public object Value { get; private set; }
        public CheckState CheckState { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void QueryCheckStateByValueEventHandler(object sender, QueryCheckStateByValueEventArgs e);

    /// <summary>
    /// This stub has no Assign override of its own, so Assign from another radio group copies only
    /// the base settings and leaves Items, Columns, GlyphAlignment and the SelectedIndexChanged
    /// handlers as they were; the DevExpress class copies its own properties in Assign as well.
    /// </summary>
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items = new RadioGroupItemCollection(); }

        public event EventHandler SelectedIndexChanged;

        public RadioGroupItemCollection Items { get; private set; }
        public int Columns { get; set; }
        public Locations GlyphAlignment { get; set; }
        public override string EditorTypeName { get { return "RadioGroup"; } }

        protected override BaseEdit NewEditor() { return new RadioGroup(); }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            int index = Items.GetItemIndexByValue(editValue);
            return index >= 0 ? Items[index].Description : base.GetDisplayText(format, editValue);
        }

        internal void RaiseSelectedIndexChanged(BaseEdit editor) { SelectedIndexChanged?.Invoke(editor, EventArgs.Empty); }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        /// <summary>
        /// Assign in this stub copies only the base settings, so SizeMode and ShowMenu keep their
        /// own values; the DevExpress class copies its own properties in Assign too.
        /// </summary>
        public PictureBoxSizeMode SizeMode { get; set; } = PictureBoxSizeMode.Zoom;
        public bool ShowMenu { get; set; } = true;
        public override string EditorTypeName { get { return "PictureEdit"; } }
        protected override BaseEdit NewEditor() { return new PictureEdit(); }
        public override string GetDisplayText(FormatInfo format, object editValue) { return string.Empty; }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        /// <summary>
        /// MinValue and MaxValue are not copied by Assign in this stub, because only the popup
        /// settings are carried over; the DevExpress class copies its own date range as well.
        /// </summary>
        public DateTime MinValue { get; set; } = DateTime.MinValue;
        public DateTime MaxValue { get; set; } = DateTime.MaxValue;
        public override string EditorTypeName { get { return "DateEdit"; } }
        protected override BaseEdit NewEditor() { return new DateEdit(); }
    }

    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        /// <summary>
        /// AutomaticColor is not copied by Assign in this stub, which stops at the popup settings;
        /// the DevExpress class copies its own properties too.
        /// </summary>
        public Color AutomaticColor { get; set; } = Color.Black;

        /// <summary>The colour of the editor made from these settings that is open now.</summary>
        public Color Color
        {
            get { var edit = OwnerEdit as ColorEdit; return edit != null ? edit.Color : Color.Empty; }
            set { var edit = OwnerEdit as ColorEdit; if (edit != null) edit.Color = value; }
        }
        public override string EditorTypeName { get { return "ColorEdit"; } }
        protected override BaseEdit NewEditor() { return new ColorEdit(); }
    }

    /// <summary>The repository items a container (tree list, grid) owns.</summary>
    public class RepositoryItemCollection : System.Collections.ObjectModel.Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem item in items) Add(item); }

        public RepositoryItem this[string name]
        {
            get { foreach (RepositoryItem item in this) if (item.Name == name) return item; return null; }
        }
    }

    /// <summary>A component holding repository items for several controls.</summary>
    public class PersistentRepository : Component
    {
        public PersistentRepository() { Items = new RepositoryItemCollection(); }
        public PersistentRepository(IContainer container) : this() { container?.Add(this); }
        public RepositoryItemCollection Items { get; private set; }
    }
}
