/*
 * Wraps CollectionBase so Command objects are stored and read back typed, with the indexer casting
 * each item it reads from the untyped inner list.
 */
using System;
using System.Collections;

namespace BRIVINO.Interfaces.Voice
{
	[Serializable]
	public class CommandList:CollectionBase {
		
		public Command this[int index] {
			get {
				return ((Command)(List[index]));
			}
			set {
				List[index] = value;
			}
		}
		
		public int Add(Command vrItm) {
			// Returns the zero-based position of the added item.
			return List.Add(vrItm);
		}
		
		public void Insert(int index, Command vrItm) {
			List.Insert(index, vrItm);
		}
		
		public void Remove(Command vrItm) {
			List.Remove(vrItm);
		}
		
		public bool Contains(Command vrItm) {
			return List.Contains(vrItm);
		}
		
	}
}
