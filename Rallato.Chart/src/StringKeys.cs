/*
 * Shares one static string Hashtable across the assembly; it starts null.
 */
using System.Collections;

namespace Rallato.Chart
{
	internal class StringKeys
	{
		internal static Hashtable Strings;
	}
}
