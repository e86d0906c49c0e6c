/*
 * Walks an exam's teeth by position, passing over positions the exam's skip rules reject. One
 * object serves as both enumerable and enumerator, so the index is shared state.
 */
using System;
using System.Collections;
using Rallato.Perio.Common;

namespace Rallato.Perio.Business
{
	public class ToothIter : IEnumerator, IEnumerable
	{
		private byte			_index;
		private IPerioExam		_exam;
		private ISkip			_skip;

		public ToothIter(IPerioExam exam)
		{
			_index = 0;
			_exam = exam;

			ToSkip = exam.Skip;

			if (ToSkip == null)
			{
				throw new Exception("skip conditions null in ToothIter");
			}
		}

		bool ShouldSkip(byte toothPosition)
		{
			if (ToSkip == null)
				return false;

			if (ToSkip.ShouldSkip(toothPosition))
			{
				return true;
			}
			return false;
		}

		public void Reset ()
		{
			_index = 0;
		}

		public object Current
		{
			get
			{
				return _exam[_index];
			}
		}

		ISkip ToSkip
		{
			get
			{
				return _skip;
			}
			set
			{
				_skip = value;
			}
		}

		/// <summary>
		/// The index starts at 0 and is raised before any check, so the first tooth returned is
		/// position 1. Positions up to 32 can be returned, and reaching 33 ends the walk.
		/// </summary>
		public bool MoveNext()
		{
			_index ++;
			if (_index == 33)
			{
				return false;
			}
			while (ShouldSkip(_index))
			{
				_index++;
				if (_index == 33)
				{
					return false;
				}
			}

			return true;
		}

		public IEnumerator GetEnumerator ()
		{
			return this;
		}

	}
}
