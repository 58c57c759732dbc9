// Stand-in for StedySoft SenseSDK's list control: a WinForms control that shows, one under
// another, the visible items of its current level.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace StedySoft.SenseSDK
{
    public class SenseListControl : Control
    {
        public interface ISenseListItem
        {
            string Name { get; }
            Rectangle ClientRectangle { get; }
        }

        public delegate void ShowItemChildrenHandler(ISenseListItem Sender);
        public delegate void HideItemChildrenHandler(ISenseListItem Sender);
        public event ShowItemChildrenHandler OnShowItemChildren;
        public event HideItemChildrenHandler OnHideItemChildren;

        private List<ISenseListItem> items = new List<ISenseListItem>();
        private Stack<SensePanelMoreItem> path = new Stack<SensePanelMoreItem>();
        private SensePanelMoreItem lastLeft;
        private VScrollBar bar = new VScrollBar();
        private int updating;

        public ISenseListItem FocusedItem { get; set; }
        public bool IsSecondaryScrollType { get; set; }
        public int MinimumMovement { get; set; }
        public bool ShowScrollIndicator { get; set; }
        public float Springback { get; set; }
        public int ThreadSleep { get; set; }
        public int TopIndex { get; set; }
        public float Velocity { get; set; }

        public SenseListControl()
        {
            BackColor = SenseColors.List_Background;
            bar.Dock = DockStyle.Right;
            bar.SmallChange = 20;
            bar.LargeChange = 40;
            bar.ValueChanged += delegate { ShowLevel(); };
            Controls.Add(bar);
        }

        public void AddItem(ISenseListItem item)
        {
            items.Add(item);
            ShowLevel();
        }

        public void RemoveItem(ISenseListItem item)
        {
            items.Remove(item);
            ShowLevel();
        }

        public void BeginUpdate() { updating++; }

        public void EndUpdate()
        {
            updating--;
            ShowLevel();
        }

        /// <summary>
        /// Goes back one level and raises OnHideItemChildren with the item left.
        /// </summary>
        public void ShowParent()
        {
            if (path.Count == 0)
                return;
            lastLeft = path.Pop();
            bar.Value = 0;
            if (OnHideItemChildren != null)
                OnHideItemChildren(lastLeft);
            ShowLevel();
        }

        /// <summary>
        /// Shows again the children of the item last left.
        /// </summary>
        public void ShowChildren()
        {
            if (lastLeft != null)
                Open(lastLeft);
        }

        /// <summary>
        /// Moves the items down by pixels; a negative value moves them up.
        /// </summary>
        public void ScrollList(int pixels)
        {
            int value = Math.Max(0, bar.Value - pixels);
            bar.Maximum = Math.Max(bar.Maximum, value);
            bar.Value = value;
        }

        private void Open(SensePanelMoreItem item)
        {
            path.Push(item);
            bar.Value = 0;
            if (OnShowItemChildren != null)
                OnShowItemChildren(item);
            ShowLevel();
        }

        /// <summary>
        /// A tap on an enabled item: a More item opens its children, any other raises its own
        /// event. The level is then shown again from its lists.
        /// </summary>
        internal void Tap(SenseListItem item)
        {
            if (!item.Enabled)
                return;
            if (item is SensePanelMoreItem)
                Open((SensePanelMoreItem)item);
            else
                item.Tapped();
            ShowLevel();
        }

        internal void ShowLevel()
        {
            if (updating > 0)
                return;
            List<SenseListItem> shown = new List<SenseListItem>();
            int total = 0;
            foreach (ISenseListItem each in path.Count == 0 ? items : path.Peek().Children)
            {
                SenseListItem item = (SenseListItem)each;
                item.List = this;
                if (item.Visible)
                {
                    shown.Add(item);
                    total += item.Height;
                }
            }
            bar.Maximum = Math.Max(bar.Value, total - Height) + bar.LargeChange - 1;
            bar.Visible = bar.Maximum >= bar.LargeChange;

            SuspendLayout();
            List<Control> keep = new List<Control>();
            keep.Add(bar);
            int y = -bar.Value;
            foreach (SenseListItem item in shown)
            {
                Control control = item.Show();
                control.SetBounds(0, y, bar.Visible ? Width - bar.Width : Width, item.Height);
                if (control.Parent != this)
                    Controls.Add(control);
                keep.Add(control);
                y += item.Height;
            }
            for (int i = Controls.Count - 1; i >= 0; i--)
                if (!keep.Contains(Controls[i]))
                    Controls.RemoveAt(i);
            ResumeLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ShowLevel();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            ScrollList(e.Delta / 4);
        }
    }
}
