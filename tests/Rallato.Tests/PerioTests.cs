using System.Collections.Generic;
using Rallato.UndoRedo;
using Xunit;

namespace Rallato.Tests
{
	/// <summary>
	/// The perio program (006/007/008/011).
	/// </summary>
	public class PerioTests
	{
		/// <summary>
		/// A change to a list of entries, undone by removing the entry it added (and redone by
		/// putting it back), the way the grid's undo pool is changed.
		/// </summary>
		private class AddEntry : IMemento<List<int>>
		{
			private readonly int _value;

			public AddEntry(int value)
			{
				_value = value;
			}

			public IMemento<List<int>> Restore(List<int> target)
			{
				target.RemoveAt(target.LastIndexOf(_value));
				return new RemoveEntry(_value);
			}
		}

		private class RemoveEntry : IMemento<List<int>>
		{
			private readonly int _value;

			public RemoveEntry(int value)
			{
				_value = value;
			}

			public IMemento<List<int>> Restore(List<int> target)
			{
				target.Add(_value);
				return new AddEntry(_value);
			}
		}

		/// <summary>
		/// Job 5: undo takes back the last entry (a compound entry as one step), redo puts it back,
		/// and a new entry drops what could be redone.
		/// </summary>
		[Fact]
		public void UndoAndRedoOfDataEntry()
		{
			List<int> entries = new List<int>();
			UndoRedoHistory<List<int>> history = new UndoRedoHistory<List<int>>(entries);

			entries.Add(5);
			history.Do(new AddEntry(5));
			history.BeginCompoundDo();
			entries.Add(3);
			history.Do(new AddEntry(3));
			entries.Add(4);
			history.Do(new AddEntry(4));
			history.EndCompoundDo();

			history.Undo();
			Assert.Equal(new[] { 5 }, entries);
			history.Redo();
			Assert.Equal(new[] { 5, 3, 4 }, entries);
			history.Undo();
			history.Undo();
			Assert.Empty(entries);
			Assert.False(history.CanUndo);

			entries.Add(7);
			history.Do(new AddEntry(7));
			Assert.False(history.CanRedo);
		}
	}
}
