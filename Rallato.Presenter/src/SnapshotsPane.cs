/*
 * A Windows Forms panel holds at most one selected Snapshot and notifies subscribers when the
 * selection changes. Setting SelectedSnapshot calls SelectSnapshot on the previous snapshot, then
 * either clears the selection or calls SelectSnapshot on the new one, and raises the event with
 * the result.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Rallato.Presenter
{
    public class SnapshotsPane : Panel
    {
        private System.ComponentModel.IContainer components;

        public delegate void SnapshotSelectedChangedHandler(object o, Snapshot selectedSnapshot);
        private SnapshotsPane.SnapshotSelectedChangedHandler snapshotSelectedChanged;

        private void InitializeComponent() {}

        public SnapshotsPane()
            : base()
        {
        }

        /// <summary>
        /// Both accessors lock the instance, so subscribers added or removed concurrently do not
        /// overwrite each other's changes to the delegate field.
        /// </summary>
        public event SnapshotSelectedChangedHandler SnapshotSelectedChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                snapshotSelectedChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                snapshotSelectedChanged -= value;
            }
        }

        private Snapshot selectedSnapshot = null;
        public Snapshot SelectedSnapshot
        {
            get
            {
                return selectedSnapshot;
            }
            set
            {
                if (selectedSnapshot != null)
                {
                    // This runs on the outgoing snapshot before the new value is checked, so it
                    // also runs when the same snapshot is chosen again.
                    selectedSnapshot.SelectSnapshot();
                    // Choosing the current snapshot again, or null, clears the selection and reports
                    // null to listeners.
                    if ( selectedSnapshot == value || value == null )
                    {
                        selectedSnapshot = null;
                        snapshotSelectedChanged?.Invoke(this,  selectedSnapshot);

                        return;
                    }
                }

                    // A null value with nothing already selected changes nothing and raises no
                    // event.
                    if (value != null)
                {
                    selectedSnapshot = value;
                    selectedSnapshot.SelectSnapshot();
                    snapshotSelectedChanged?.Invoke(this, selectedSnapshot);
                }
            }
        }
    }
}
