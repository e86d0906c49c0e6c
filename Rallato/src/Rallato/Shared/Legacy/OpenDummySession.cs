using System;
using Rallato.Persist.Core;
using Rallato.Shared.Nondb;

namespace Rallato.Shared.Legacy
{
	/// <summary>
	/// The session a program runs in: a connection to the practice database and the user logged
	/// in ([General] LogonUser of the settings). It is viable only when the database answers and
	/// the user is one of the practice's users; while it is open, Password works for that user.
	/// </summary>
	public class OpenDummySession : IDisposable
	{
		public const string LOGON_USER_KEY = "LogonUser";

		private static OpenDummySession s_current;

		private Connection m_connection;
		private bool m_disposed;

		public OpenDummySession()
		{
			string userId = RegFuncs.GetAppSettingsString("General", LOGON_USER_KEY, "").Trim();
			try
			{
				m_connection = Manager.GetNewConnection();
				m_connection.Open();
				if (userId.Length > 0)
				{
					object count = m_connection.ExecuteSQLScalarQuery("SELECT COUNT(*) FROM rscprov_dat WHERE rscid = ?",
						new Rallato.Persist.Common.SPParamTuple("rscid", userId));
					if (count != null && Convert.ToInt32(count) > 0)
					{
						UserId = userId;
						IsViable = true;
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("The session could not be opened: " + ex.Message);
				IsViable = false;
			}
			if (IsViable)
				s_current = this;
		}

		/// <summary>True when the database answers and the logged-in user is known to it.</summary>
		public bool IsViable { get; private set; }

		/// <summary>The logged-in user of this session (null when it is not viable).</summary>
		public string UserId { get; private set; }

		/// <summary>The user of the open session, null when none is open.</summary>
		internal static string CurrentUserId
		{
			get { OpenDummySession current = s_current; return current == null ? null : current.UserId; }
		}

		public void Dispose()
		{
			if (m_disposed)
				return;
			m_disposed = true;
			if (s_current == this)
				s_current = null;
			if (m_connection != null)
			{
				m_connection.Close();
				m_connection = null;
			}
		}
	}
}
