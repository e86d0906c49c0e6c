using System;
using System.Collections.Generic;

namespace Rallato.UndoRedo
{
    /// <summary>
    /// A saved state change of a subject. Restore puts the subject back and returns the memento
    /// that reverses that restore, so undo and redo hand each other mementos.
    /// </summary>
    public interface IMemento<T>
    {
        IMemento<T> Restore(T target);
    }

    /// <summary>
    /// Undo and redo for one subject. Do records the memento that undoes a change just made and
    /// drops the redo history. Changes made between BeginCompoundDo and EndCompoundDo undo and
    /// redo as one step; compound steps nest.
    /// </summary>
    public class UndoRedoHistory<T>
    {
        private readonly T _subject;
        private readonly Stack<IMemento<T>> _undoStack = new Stack<IMemento<T>>();
        private readonly Stack<IMemento<T>> _redoStack = new Stack<IMemento<T>>();
        private readonly Stack<CompoundMemento> _compounds = new Stack<CompoundMemento>();

        public UndoRedoHistory(T subject)
        {
            _subject = subject;
        }

        public bool CanUndo
        {
            get { return _undoStack.Count > 0; }
        }

        public bool CanRedo
        {
            get { return _redoStack.Count > 0; }
        }

        public void Do(IMemento<T> memento)
        {
            if (_compounds.Count > 0)
            {
                _compounds.Peek().Add(memento);
                return;
            }
            _undoStack.Push(memento);
            _redoStack.Clear();
        }

        public void BeginCompoundDo()
        {
            _compounds.Push(new CompoundMemento());
        }

        /// <summary>
        /// Closes the innermost compound step; an empty one records nothing.
        /// </summary>
        public void EndCompoundDo()
        {
            if (_compounds.Count == 0)
            {
                throw new InvalidOperationException("EndCompoundDo without BeginCompoundDo");
            }
            CompoundMemento compound = _compounds.Pop();
            if (compound.Count > 0)
            {
                Do(compound);
            }
        }

        public void Undo()
        {
            if (!CanUndo)
            {
                throw new InvalidOperationException("Nothing to undo");
            }
            _redoStack.Push(_undoStack.Pop().Restore(_subject));
        }

        public void Redo()
        {
            if (!CanRedo)
            {
                throw new InvalidOperationException("Nothing to redo");
            }
            _undoStack.Push(_redoStack.Pop().Restore(_subject));
        }

        public void Clear()
        {
            _undoStack.Clear();
            _redoStack.Clear();
            _compounds.Clear();
        }

        /// <summary>
        /// Several mementos restored as one, last first; its inverse restores the inverses in
        /// the opposite order.
        /// </summary>
        private class CompoundMemento : IMemento<T>
        {
            private readonly List<IMemento<T>> _mementos = new List<IMemento<T>>();

            public int Count
            {
                get { return _mementos.Count; }
            }

            public void Add(IMemento<T> memento)
            {
                _mementos.Add(memento);
            }

            public IMemento<T> Restore(T target)
            {
                CompoundMemento inverse = new CompoundMemento();
                for (int i = _mementos.Count - 1; i >= 0; i--)
                {
                    inverse.Add(_mementos[i].Restore(target));
                }
                return inverse;
            }
        }
    }
}
