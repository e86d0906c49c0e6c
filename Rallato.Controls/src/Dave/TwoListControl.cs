/*
 * Two DaveControl lists sit side by side with four buttons between them, and each button click or
 * list double-click calls MoveItems with a source list, a destination list and a move-all flag.
 * MoveItems gathers the candidate items and wraps them in MoveItemsEventArgs. OnMoveItems keeps
 * the ones CanMove allows, rebuilds both lists' Objects, sorts both lists and selects the moved
 * items in the destination. The layout is recomputed in the constructor and on every resize.
 * DataContext, ShowMessage and FinishRequest let a presenter drive the control as a view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Rallato.Controls.Dave
{
    /// <summary>
    /// Carries one move request from MoveItems to OnMoveItems. Items holds every candidate before
    /// CanMove filters them, so an override of OnMoveItems sees the unfiltered set.
    /// </summary>
    public class MoveItemsEventArgs : EventArgs
    {
        public MoveItemsEventArgs(IList items, DaveControl source, DaveControl destination, bool moveAll)
        {
            Items = items;
            Source = source;
            Destination = destination;
            MoveAll = moveAll;
        }

        public IList Items { get; private set; }
        public DaveControl Source { get; private set; }
        public DaveControl Destination { get; private set; }
        public bool MoveAll { get; private set; }
    }

    /// <summary>
    /// Two lists side by side with buttons that move the selected (or all) items from one to the
    /// other. Each item's move is asked of <see cref="CanMove"/>.
    /// </summary>
    public class TwoListControl : UserControl
    {
        private readonly Label _leftLabel = new Label();
        private readonly Label _rightLabel = new Label();
        private readonly Button _moveRightButton = new Button();
        private readonly Button _moveAllRightButton = new Button();
        private readonly Button _moveLeftButton = new Button();
        private readonly Button _moveAllLeftButton = new Button();
        private readonly ToolTip _toolTip = new ToolTip();

        public TwoListControl()
        {
            // The lists are built before anything else because setting Size below raises OnResize,
            // and LayoutControls reads both lists. Multi-row selection lets the single-arrow
            // buttons move several rows at once.
            LeftList = new DaveControl { MultiRowSelect = true, HeaderStyle = ColumnHeaderStyle.Clickable };
            RightList = new DaveControl { MultiRowSelect = true, HeaderStyle = ColumnHeaderStyle.Clickable };

            _moveRightButton.Text = ">";
            _moveAllRightButton.Text = ">>";
            _moveLeftButton.Text = "<";
            _moveAllLeftButton.Text = "<<";
            _moveRightButton.Click += (s, e) => MoveItems(LeftList, RightList, false);
            _moveAllRightButton.Click += (s, e) => MoveItems(LeftList, RightList, true);
            _moveLeftButton.Click += (s, e) => MoveItems(RightList, LeftList, false);
            _moveAllLeftButton.Click += (s, e) => MoveItems(RightList, LeftList, true);
            LeftList.DoubleClick += (s, e) => MoveItems(LeftList, RightList, false);
            RightList.DoubleClick += (s, e) => MoveItems(RightList, LeftList, false);

            _leftLabel.AutoSize = true;
            _rightLabel.AutoSize = true;
            Controls.AddRange(new Control[] { _leftLabel, _rightLabel, LeftList, RightList,
                _moveRightButton, _moveAllRightButton, _moveLeftButton, _moveAllLeftButton });
            // Setting Size already lays the control out through OnResize; the explicit call that
            // follows repeats it for the final size.
            Size = new Size(400, 250);
            LayoutControls();
        }

        [Browsable(false)]
        public DaveControl LeftList { get; private set; }

        [Browsable(false)]
        public DaveControl RightList { get; private set; }

        public virtual string LeftCaption
        {
            get { return _leftLabel.Text; }
            set { _leftLabel.Text = value; }
        }

        public virtual string RightCaption
        {
            get { return _rightLabel.Text; }
            set { _rightLabel.Text = value; }
        }

        public virtual string MoveRightToolTip
        {
            get { return _toolTip.GetToolTip(_moveRightButton); }
            set { _toolTip.SetToolTip(_moveRightButton, value); }
        }

        public virtual string MoveAllRightToolTip
        {
            get { return _toolTip.GetToolTip(_moveAllRightButton); }
            set { _toolTip.SetToolTip(_moveAllRightButton, value); }
        }

        public virtual string MoveLeftToolTip
        {
            get { return _toolTip.GetToolTip(_moveLeftButton); }
            set { _toolTip.SetToolTip(_moveLeftButton, value); }
        }

        public virtual string MoveAllLeftToolTip
        {
            get { return _toolTip.GetToolTip(_moveAllLeftButton); }
            set { _toolTip.SetToolTip(_moveAllLeftButton, value); }
        }

        /// <summary>Moves the selected items (or all of them) from one list to the other.</summary>
        public void MoveItems(DaveControl source, DaveControl destination, bool moveAll)
        {
            // The move-all path copies the source's Objects with ToList, so reassigning
            // source.Objects later cannot change the set being moved. An empty source or empty
            // selection returns without raising anything.
            IList items = moveAll ? new ArrayList(source.Objects.Cast<object>().ToList()) : source.SelectedObjects;
            if (items.Count == 0)
                return;
            OnMoveItems(new MoveItemsEventArgs(items, source, destination, moveAll));
        }

        /// <summary>Moves the items of the event that <see cref="CanMove"/> allows, and sorts both lists.</summary>
        protected virtual void OnMoveItems(MoveItemsEventArgs e)
        {
            // CanMove is asked once per item, and a refused item simply stays in the source. If
            // every item is refused, neither list is touched.
            List<object> moved = e.Items.Cast<object>().Where(item => CanMove(item, e.Source, e.Destination)).ToList();
            if (moved.Count == 0)
                return;
            // Both lists are given new collections rather than edited in place. Except compares by
            // equality and yields each remaining object only once.
            e.Source.Objects = e.Source.Objects.Cast<object>().Except(moved).ToList();
            e.Destination.Objects = e.Destination.Objects.Cast<object>().Concat(moved).ToList();
            e.Source.Sort();
            e.Destination.Sort();
            // Selection is set after sorting, so the moved rows are highlighted wherever the sort
            // placed them.
            e.Destination.SelectedObjects = moved;
        }

        /// <summary>
        /// The default allows every move; a subclass overrides this to refuse individual items.
        /// </summary>
        protected virtual bool CanMove(object item, DaveControl sourceList, DaveControl destinationList)
        {
            return true;
        }

        /// <summary>The data the control shows, for a presenter that drives it as a view.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataContext { get; set; }

        /// <summary>
        /// Caption comes before text here, while MessageBox.Show takes text first, so the arguments
        /// are swapped on purpose.
        /// </summary>
        public DialogResult ShowMessage(string caption, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(this, text, caption, buttons, icon);
        }

        /// <summary>Asks the form holding the control to close with OK.</summary>
        public void FinishRequest()
        {
            // A control not placed on a form does nothing.
            Form form = FindForm();
            if (form == null)
                return;
            // Setting DialogResult closes a modal form by itself; a modeless form must be closed
            // explicitly.
            form.DialogResult = DialogResult.OK;
            if (!form.Modal)
                form.Close();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutControls();
        }

        private void LayoutControls()
        {
            const int buttonWidth = 40, gap = 6, top = 18;
            // Four gaps cover the left margin, the gaps on both sides of the buttons and the right
            // margin. For example, a client width of 400 gives (400 - 40 - 24) / 2 = 168 per list.
            // Both lists are held to at least 20 pixels.
            int listWidth = Math.Max(20, (ClientSize.Width - buttonWidth - 4 * gap) / 2);
            int listHeight = Math.Max(20, ClientSize.Height - top - gap);
            _leftLabel.Location = new Point(gap, 2);
            LeftList.SetBounds(gap, top, listWidth, listHeight);
            // With that width the buttons start at 6 + 168 + 6 = 180 and stack 30 pixels apart
            // from y = 28. The right list starts at 180 + 40 + 6 = 226 and ends at 394.
            int buttonsLeft = LeftList.Right + gap;
            Button[] buttons = { _moveRightButton, _moveAllRightButton, _moveLeftButton, _moveAllLeftButton };
            for (int i = 0; i < buttons.Length; i++)
                buttons[i].SetBounds(buttonsLeft, top + 10 + i * 30, buttonWidth, 24);
            RightList.SetBounds(buttonsLeft + buttonWidth + gap, top, listWidth, listHeight);
            _rightLabel.Location = new Point(RightList.Left, 2);
        }
    }
}
