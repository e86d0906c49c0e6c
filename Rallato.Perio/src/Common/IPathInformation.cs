/*
 * Describes a named path as an indexable sequence of IMeasurement entries, backed by an untyped
 * ArrayList.
 */
using System.Collections;

namespace Rallato.Perio.Common
{
	public interface IPathInformation
	{
		PathName PathName { get;set;}
		int Length { get; }
		IMeasurement this[int index] { get; } 
		ArrayList Measurements{get;set;}
	}
}
