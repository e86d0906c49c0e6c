/*
 * Packs up to 32 named flags into one int, where the name at index i of the constructor's array
 * owns bit i. SetValue and GetValue look the name up by linear search, then set, clear or test
 * that bit; Bits reads or replaces all flags at once.
 */
namespace Rallato.Perio.Business {
	using System;

	public class NamedBitArray {
		private const int Max = 32;
		
		private int bits = 0;
		private string[] Names;
		
		public NamedBitArray(string[] strs) {
			Names = strs;
			if (Names.Length > Max) {
				throw new Exception("NamedBitArray can only handle 32 values at this time.");
			}
		}

		public int Length {
			get {
				return Names.Length;
			}
		}

		public string[] Strings {
			get {
				return Names;
			}
		}

		public int Bits {
			get {
				return bits;
			}
			set {
				bits = value;
			}
		}

		public void SetValue(string s, bool b) {
			int index = GetPosition(s);
			if (b) {
				Bits |= (1 << index);
			} else {
				// Clearing ANDs with the inverted mask, e.g. index 2 ANDs with ~4.
				Bits &= ~(1 << index);
			}
		}

		private int GetPosition(string s) {
			int i = 0;
			for (; Names[i] != s && i < Max; i++) {
			}
			// Don't need to check go to termination due to Array bounds.
			return i;
		}

		public bool GetValue(string s) {
			int index = GetPosition(s);
			return GetValue(index);
		}

		public bool GetValue(int index) {
			return ( (Bits & (1 << index)) != 0);
		}
	}
}
