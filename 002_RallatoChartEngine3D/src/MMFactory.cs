using System.Collections;

namespace Rallato.Shared.Nondb.MemoryMap
{
	/// <summary>
	/// The objects the chart programs share with the 3D engine under a name, for example the
	/// handle of the chart window ("3dcharthandle") that the 3D views draw for. One factory serves
	/// the process (Instance); an object added again under the same name replaces the old one.
	/// </summary>
	public class MMFactory
	{
		private static MMFactory m_instance;
		private readonly Hashtable m_objects = Hashtable.Synchronized(new Hashtable());

		public static MMFactory Instance
		{
			get
			{
				if (m_instance == null)
					m_instance = new MMFactory();
				return m_instance;
			}
		}

		public void AddObject(string name, object value)
		{
			m_objects[name] = value;
		}
	}
}
