/*
 * Mementos that undo and redo entries in a GridUndoActionPool, each Restore applying one change to
 * the pool and returning the memento that reverses it. An insert memento pushes the entry's old
 * values back into the grid through GridData, removes the entry and returns a remove memento
 * holding it. A remove memento reinserts its entry at the same index, pushes the entry's new
 * values and returns an insert memento. The add memento does the insert path on the pool's last
 * entry, and a null GridData skips the grid update while the pool still changes.
 */
using Rallato.UndoRedo;
using GridUndoActionLib;

namespace Rallato.Perio.Facades
{
    abstract class GridUndoActionMemento : IMemento<GridUndoActionPool>
    {
        public abstract IMemento<GridUndoActionPool> Restore(GridUndoActionPool target);
    }

    class InsertGridUndoActionMemento : GridUndoActionMemento
    {
        GridData _callback;
        int index = 0;

        public InsertGridUndoActionMemento(GridData callback, int index)
        {
            _callback = callback;
            this.index = index;
        }

        public override IMemento<GridUndoActionPool> Restore(GridUndoActionPool target)
        {
            if (_callback != null)
            {
                _callback.SetDataFromUndoRedo(target[index].CursorPos, target[index].Measurement, target[index].ToothPosition
                                            , target[index].Laterality, target[index].ToothSide, target[index].eOldValue, target[index].nOldValue);
            }

            // The entry is captured before RemoveAt, since after removal target[index] names the
            // next entry or is out of range, and the returned memento needs this exact object to
            // put back at the same index.
            GridUndoAction action = target[index];
            RemoveGridUndoActionMemento ret = new RemoveGridUndoActionMemento(_callback, index, action);
            target.RemoveAt(index);

            return ret;
        }
    }

    class RemoveGridUndoActionMemento : GridUndoActionMemento
    {
        GridData _callback;
        GridUndoAction removed;
        int index;

        public RemoveGridUndoActionMemento(GridData callback, int index, GridUndoAction removed)
        {
            _callback = callback;
            this.index = index;
            this.removed = removed;
        }

        public override IMemento<GridUndoActionPool> Restore(GridUndoActionPool target)
        {
            // The insert memento needs only the index, because by the time it runs the entry is
            // back in the pool at that position.
            InsertGridUndoActionMemento ret = new InsertGridUndoActionMemento(_callback, index);

            target.Insert(index, removed);
            if (_callback != null)
            {
                // The new value will be the value that will be removed
                _callback.SetDataFromUndoRedo(target[index].CursorPos, target[index].Measurement, target[index].ToothPosition
                    , target[index].Laterality, target[index].ToothSide, target[index].eNewValue, target[index].nNewValue);
            }
                  
            return ret;
        }
    }

    class AddGridUndoActionMemento : GridUndoActionMemento
    {
        GridData _callback;

        public AddGridUndoActionMemento(GridData callback)
        {
            _callback = callback;
        }

        public override IMemento<GridUndoActionPool> Restore(GridUndoActionPool target)
        {
            // The pool must hold at least one entry; for a pool of 3 entries the index is 2, and
            // that entry is the one reverted and removed.
            int index = target.Count - 1;
            if (_callback != null)
            {
                _callback.SetDataFromUndoRedo(target[index].CursorPos, target[index].Measurement, target[index].ToothPosition
                                            , target[index].Laterality, target[index].ToothSide, target[index].eOldValue, target[index].nOldValue);
            }

            RemoveGridUndoActionMemento ret = new RemoveGridUndoActionMemento(_callback, index, target[index]);            
            target.RemoveAt(target.Count - 1);

            return ret;
        }
    }
}
