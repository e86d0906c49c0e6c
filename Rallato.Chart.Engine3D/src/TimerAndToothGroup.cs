/*
 * Holds two helpers for the renderer. One is a static clock that gives elapsed seconds from the
 * high-resolution performance counter, or from the millisecond multimedia timer when no counter is
 * present. The other is toothGroup, a list of MeshGroup objects whose MeshObjects it draws with
 * the device given at construction. StartTimer must run before GetElapsedTime, because it picks
 * the clock source and sets the reference point.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Rallato.Chart.Engine3D
{
	public class Timer
	{
		[System.Runtime.InteropServices.DllImport("winmm.dll")]
		[System.Security.SuppressUnmanagedCodeSecurity]
		public static extern IntPtr timeBeginPeriod(uint period);

		[System.Runtime.InteropServices.DllImport("kernel32")]
		[System.Security.SuppressUnmanagedCodeSecurity]
		public static extern bool QueryPerformanceFrequency(ref long PerformanceFrequency);

		[System.Runtime.InteropServices.DllImport("kernel32")]
		[System.Security.SuppressUnmanagedCodeSecurity]
		public static extern bool QueryPerformanceCounter(ref long PerformanceCount);

		[System.Runtime.InteropServices.DllImport("winmm.dll")]
		[System.Security.SuppressUnmanagedCodeSecurity]
		public static extern int timeGetTime();

		public static void StartTimer()
		{
			// QueryPerformanceFrequency returns false when there is no high-resolution counter,
			// and that result picks the clock for every later read.
			m_bhaveQPF = QueryPerformanceFrequency(ref m_TicksPerSec);
			m_timerStopped= false;
			if (m_bhaveQPF)
			{
				QueryPerformanceCounter(ref m_refTime);
				m_QPFticksPerSec = m_TicksPerSec;
			}
			else
			{
				// timeGetTime counts milliseconds, so multiplying by 0.001 gives seconds.
				m_drefTime				= timeGetTime() * 0.001;
			}

			m_baseTime					= m_refTime;
		}

		public static double GetElapsedTime()
		{
			if (m_bhaveQPF)
			{
				QueryPerformanceCounter(ref m_curTime);

				m_elapsedTime			= m_curTime - m_refTime;
				// Ticks since the start divided by ticks per second give seconds: for example,
				// 3,000,000 ticks at 1,000,000 per second gives 3.0.
				m_delapsedTime			= (double)(m_curTime - m_baseTime ) / (double)m_QPFticksPerSec;

				return m_delapsedTime;
			}
			else
			{
				m_dcurTime				= timeGetTime() * (0.001);
				m_delapsedTime			= m_dcurTime - m_drefTime;
	
				return m_delapsedTime;
			}
		}

		public static void StopTimer()
		{
			m_timerStopped				= true;
			m_refTime					= 0;
			m_drefTime					= 0;
		}

		/// <summary>
		/// The private constructor means the class is used only through its static members.
		/// </summary>
		private Timer()
		{
		}

		private static bool		m_bhaveQPF		= false;
		private static bool		m_timerStopped	= true;
		private static long		m_TicksPerSec	= 0;
		private static long		m_QPFticksPerSec= 0;
		private static long		m_baseTime		= 0;
		private static long		m_refTime		= 0;
		private static long		m_curTime		= 0;
		private static long		m_elapsedTime	= 0;
		private static double	m_drefTime		= 0;   
		private static double	m_dcurTime		= 0;    
		private static double	m_delapsedTime	= 0;    
	}// end class Timer

	public class toothGroup : System.Collections.IEnumerable
	{
		private const int DEFAULT_MATERIAL_COLOR = 120;
		private Microsoft.DirectX.Direct3D.Device m_device;
		public System.Collections.ArrayList getArray()
		{
			return m_tgroup;
		}
		public MeshGroup this [int index]
		{
			get 
			{
				return (MeshGroup)m_tgroup[index];
			}
			set
			{
				m_tgroup[index] = value;
			}
		}

		public toothGroup( Microsoft.DirectX.Direct3D.Device device  )
		{
			m_device = device;
		}

		/// <summary>
		/// The capacity only pre-sizes the list; it does not limit how many groups it can hold.
		/// </summary>
		public toothGroup( Microsoft.DirectX.Direct3D.Device device,int capacity )
		{
			m_device = device;
			m_tgroup = new ArrayList(capacity);
		}

		public void Add(MeshGroup mg)
		{
			m_tgroup.Add(mg);
		}

		public void Remove(MeshGroup mg)
		{
			m_tgroup.Remove(mg);
		}
		public void Clear()
		{
			m_tgroup.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return m_tgroup.GetEnumerator();
		}

		/// <summary>
		/// Draws every part of each group that is not hidden, crowns and roots alike.
		/// </summary>
		public void Render()
		{
			int cnt=m_tgroup.Count;

			foreach(MeshGroup mg in this)
			{
				foreach( MeshObject m in mg )
				{
					m.Draw2( m_device );
				}
			}
		}
		public void RenderCrowns()
		{
			foreach(MeshGroup mg in this)
			{
				foreach(MeshObject m in mg )
				{
					// Both calls are made for each part, but its Type lets only one of them draw.
					m.DrawTops(m_device);
					m.DrawBacks(m_device);
				}
			}
		}

		public void RenderArch()
		{			
			// Sets one material before the loop so every crown drawn by DrawTops2 uses it; roots
			// are skipped.
			Material mat = new Material();
			mat.AmbientColor = new ColorValue( DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR);
			mat.DiffuseColor = new ColorValue( DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR, DEFAULT_MATERIAL_COLOR);
			m_device.Material	=	mat;
			
			foreach(MeshGroup mg in this)
			{
				foreach(MeshObject m in mg )
				{
					m.DrawTops2( m_device );
				}
			}
		}

		public System.Collections.ArrayList m_tgroup=new ArrayList();
	}// end class toothGroup
}
