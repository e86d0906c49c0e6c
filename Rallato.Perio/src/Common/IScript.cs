/*
 * Describes a script as an indexed list of tooth-side paths, with a name, legacy string form,
 * recalculation type and letters-trail flag.
 */
using System.Collections;
using Microsoft.Win32;

namespace Rallato.Perio.Common
{
	public interface IScript
	{
		ScriptLegacyString LegacyStringValue{get;set;}
		int Length{get;}
		IToothSidePath this[int index] { get; }
		ScriptName Name{get;}
		RecalculationType Recalculation{get;set;}
		ArrayList ToothSidePathList{get;set;}
		bool LettersTrail {set;get;}

		void AddPosition(IToothSidePath tsp);
	}
}
