/*
 * Returns the current scripts as an untyped ArrayList.
 */
using System.Collections;

namespace Rallato.Perio.Common
{
	public interface IScriptsList	{
		ArrayList CurrentScripts();
	}
}
