// Stand-in for StedySoft SenseSDK's list items: each item makes a plain WinForms control that
// the SenseListControl stand-in lays out, and shows at once the texts that code changes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace StedySoft.SenseSDK
{
    public enum ItemStatus { On, Off }

    public abstract class SenseListItem : SenseListControl.ISenseListItem
    {
        private bool visible = true;
        private bool enabled = true;
        protected Control control;
        internal SenseListControl List;

        protected SenseListItem(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public Rectangle ClientRectangle
        {
            get { return control == null ? Rectangle.Empty : control.Bounds; }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (List != null)
                    List.ShowLevel();
            }
        }

        /// <summary>
        /// A disabled item is greyed and ignores taps.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                Sync();
            }
        }

        internal virtual int Height { get { return 40; } }

        internal Control Show()
        {
            if (control == null)
            {
                control = Create();
                control.GotFocus += Focused;
                foreach (Control part in control.Controls)
                    part.GotFocus += Focused;
            }
            Sync();
            return control;
        }

        private void Focused(object sender, EventArgs e)
        {
            if (List != null)
                List.FocusedItem = this;
        }

        protected abstract Control Create();

        protected abstract void Update();

        protected void Sync()
        {
            if (control == null)
                return;
            control.Enabled = enabled;
            Update();
        }

        internal virtual void Tapped() { }

        protected Button TapButton()
        {
            Button button = new Button();
            button.TextAlign = ContentAlignment.MiddleLeft;
            button.Click += delegate { if (List != null) List.Tap(this); };
            return button;
        }

        protected static Panel Labelled(Label label, Control field)
        {
            Panel panel = new Panel();
            panel.Size = new Size(240, 44);
            label.SetBounds(2, 0, 236, 16);
            label.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            field.SetBounds(2, 17, 236, 22);
            field.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            panel.Controls.Add(label);
            panel.Controls.Add(field);
            return panel;
        }
    }

    /// <summary>
    /// An item that shows a primary and a secondary text, one under the other.
    /// </summary>
    public abstract class SenseTextItem : SenseListItem
    {
        private string primaryText = string.Empty;
        private string secondaryText = string.Empty;

        protected SenseTextItem(string name) : base(name) { }

        public string PrimaryText
        {
            get { return primaryText; }
            set { primaryText = value; Sync(); }
        }

        public string SecondaryText
        {
            get { return secondaryText; }
            set { secondaryText = value; Sync(); }
        }

        protected override void Update()
        {
            control.Text = PrimaryText + "\n" + SecondaryText;
        }
    }

    public class SensePanelItem : SenseTextItem
    {
        public delegate void ClickEventHandler(object Sender);
        public event ClickEventHandler OnClick;

        public SensePanelItem(string name) : base(name) { }

        public object Tag { get; set; }

        protected override Control Create() { return TapButton(); }

        internal override void Tapped()
        {
            if (OnClick != null)
                OnClick(this);
        }
    }

    /// <summary>
    /// An item whose tap shows its Children as the list's next level.
    /// </summary>
    public class SensePanelMoreItem : SensePanelItem
    {
        public SensePanelMoreItem(string name) : base(name) { }

        public List<SenseListControl.ISenseListItem> Children = new List<SenseListControl.ISenseListItem>();

        public bool ProcessEntireButton { get; set; }

        protected override void Update()
        {
            control.Text = PrimaryText + "  >\n" + SecondaryText;
        }
    }

    public class SensePanelButtonItem : SenseListItem
    {
        public delegate void ClickEventHandler(object Sender);
        public event ClickEventHandler OnClick;
        private string text = string.Empty;

        public SensePanelButtonItem(string name) : base(name) { }

        public string Text
        {
            get { return text; }
            set { text = value; Sync(); }
        }

        protected override Control Create()
        {
            Button button = TapButton();
            button.TextAlign = ContentAlignment.MiddleCenter;
            return button;
        }

        protected override void Update() { control.Text = text; }

        internal override void Tapped()
        {
            if (OnClick != null)
                OnClick(this);
        }
    }

    /// <summary>
    /// OnStatusChanged is raised when the user toggles the item, not when code sets Status.
    /// </summary>
    public class SensePanelCheckboxItem : SenseTextItem
    {
        public delegate void StatusEventHandler(object Sender, ItemStatus Status);
        public event StatusEventHandler OnStatusChanged;
        private ItemStatus status = ItemStatus.Off;
        private bool syncing;

        public SensePanelCheckboxItem(string name) : base(name) { }

        public ItemStatus Status
        {
            get { return status; }
            set { status = value; Sync(); }
        }

        protected override Control Create()
        {
            CheckBox box = new CheckBox();
            box.CheckedChanged += delegate
            {
                if (syncing)
                    return;
                status = box.Checked ? ItemStatus.On : ItemStatus.Off;
                if (OnStatusChanged != null)
                    OnStatusChanged(this, status);
            };
            return box;
        }

        protected override void Update()
        {
            syncing = true;
            base.Update();
            ((CheckBox)control).Checked = status == ItemStatus.On;
            syncing = false;
        }
    }

    public class SensePanelOnOffItem : SensePanelCheckboxItem
    {
        public SensePanelOnOffItem(string name) : base(name) { }
    }

    public class SensePanelTextboxItem : SenseListItem
    {
        private Label label = new Label();
        private TextBox box = new TextBox();

        public SensePanelTextboxItem(string name) : base(name) { }

        public string LabelText
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        /// <summary>
        /// The text as typed.
        /// </summary>
        public string Text
        {
            get { return box.Text; }
            set { box.Text = value; }
        }

        public char PasswordChar
        {
            get { return box.PasswordChar; }
            set { box.PasswordChar = value; }
        }

        internal override int Height { get { return 44; } }

        protected override Control Create() { return Labelled(label, box); }

        protected override void Update() { }
    }

    /// <summary>
    /// A drop-down; OnSelectedIndexChanged is raised when the user picks an entry.
    /// </summary>
    public class SensePanelComboItem : SenseListItem
    {
        public class Item
        {
            public Item(string text, object value)
            {
                Text = text;
                Value = value;
            }

            public string Text { get; set; }
            public object Value { get; set; }

            public override string ToString() { return Text; }
        }

        public delegate void SelectedIndexChangedEventHandler(object Sender, int Index);
        public event SelectedIndexChangedEventHandler OnSelectedIndexChanged;
        public List<Item> Items = new List<Item>();
        private Label label = new Label();
        private ComboBox combo = new ComboBox();
        private int selectedIndex = -1;
        private bool syncing;

        public SensePanelComboItem(string name) : base(name)
        {
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.SelectedIndexChanged += delegate
            {
                if (syncing)
                    return;
                selectedIndex = combo.SelectedIndex;
                if (OnSelectedIndexChanged != null)
                    OnSelectedIndexChanged(this, selectedIndex);
            };
        }

        public string LabelText
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { selectedIndex = value; Sync(); }
        }

        public Item SelectedItem
        {
            get { return selectedIndex >= 0 && selectedIndex < Items.Count ? Items[selectedIndex] : null; }
        }

        internal override int Height { get { return 44; } }

        protected override Control Create() { return Labelled(label, combo); }

        protected override void Update()
        {
            syncing = true;
            combo.Items.Clear();
            combo.Items.AddRange(Items.ToArray());
            combo.SelectedIndex = selectedIndex < Items.Count ? selectedIndex : -1;
            syncing = false;
        }
    }

    public class SensePanelDividerItem : SenseListItem
    {
        private string text;

        public SensePanelDividerItem(string name, string text) : base(name)
        {
            this.text = text;
        }

        public string Text
        {
            get { return text; }
            set { text = value; Sync(); }
        }

        internal override int Height { get { return 20; } }

        protected override Control Create()
        {
            Label label = new Label();
            label.BackColor = Color.LightGray;
            label.Font = new Font(label.Font, FontStyle.Bold);
            return label;
        }

        protected override void Update() { control.Text = text; }
    }
}
