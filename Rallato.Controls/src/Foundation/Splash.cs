using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Pelnero.SingleInstance;
using Rallato.Common;
using Rallato.Shared.Legacy;
using Permission = Rallato.Common.Security.EPermission;

namespace Rallato.Splash
{
	/// <summary>
	/// How a program starts: the session and the user's right to run the module are checked, the
	/// module is kept to its number of instances, and only then is its main object built.
	/// </summary>
	public static class Startup
	{
		private static OpenDummySession s_session;

		static Startup()
		{
			Application.ApplicationExit += (sender, e) =>
			{
				if (s_session != null)
					s_session.Dispose();
				s_session = null;
			};
		}

		/// <summary>
		/// Builds the module's main object (type, with its parameterless constructor) when the
		/// session is viable and the logged-in user holds the right; null otherwise, or when
		/// enforceInstances hands the command line to an instance already running.
		/// </summary>
		public static object LaunchObjectConstruction(EPelneroModule module, Permission permission, Type type, string[] args, bool enforceInstances)
		{
			if (!OpenSession())
				return null;
			if (!Password.CheckRights(permission))
				return null;
			if (enforceInstances && !InstanceEnforcer.Enforcer.Register(module, args))
				return null;
			try
			{
				return Activator.CreateInstance(type);
			}
			catch (TargetInvocationException ex)
			{
				// the constructor's own exception is what the program reports
				throw ex.InnerException ?? ex;
			}
		}

		/// <summary>
		/// The session of this process for the logged-in user, opened once (again when the
		/// settings name another user) and closed when the program ends.
		/// </summary>
		private static bool OpenSession()
		{
			string userId = Rallato.Shared.Nondb.RegFuncs.GetAppSettingsString("General", OpenDummySession.LOGON_USER_KEY, "").Trim();
			if (s_session != null && s_session.UserId != userId)
			{
				s_session.Dispose();
				s_session = null;
			}
			if (s_session == null)
			{
				s_session = new OpenDummySession();
				if (!s_session.IsViable)
				{
					s_session.Dispose();
					s_session = null;
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>The window shown while a program builds its main form.</summary>
	public class SplashForm : Form
	{
		/// <summary>Which program is starting (the text of the window).</summary>
		public enum ESplashFormFlavor
		{
			Fast,
			Presenter,
			TreatmentPlanner
		}

		private readonly Label m_label;

		public SplashForm(ESplashFormFlavor flavor, string detail)
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			TopMost = true;
			BackColor = Color.White;
			ClientSize = new Size(360, 120);
			m_label = new Label
			{
				Dock = DockStyle.Fill,
				TextAlign = ContentAlignment.MiddleCenter,
				Font = new Font(FontFamily.GenericSansSerif, 11f),
				Text = Title(flavor) + Environment.NewLine + detail
			};
			Controls.Add(m_label);
		}

		public string Message
		{
			get { return m_label.Text; }
		}

		private static string Title(ESplashFormFlavor flavor)
		{
			switch (flavor)
			{
				case ESplashFormFlavor.Presenter: return "Starting Treatment Presenter...";
				case ESplashFormFlavor.TreatmentPlanner: return "Starting Treatment Planner...";
				default: return "Starting Chart...";
			}
		}

		/// <summary>Shows the splash while the form of formType is built (after the program's own checks).</summary>
		public static Form LaunchForm(ESplashFormFlavor flavor, Type formType, int patientId)
		{
			return Build(flavor, patientId == 0 ? "" : "Patient " + patientId, () => (Form)Activator.CreateInstance(formType));
		}

		public static Form LaunchForm(ESplashFormFlavor flavor, Type formType, int patientId, int caseId)
		{
			string detail = patientId == 0 ? "" : "Patient " + patientId + (caseId == 0 ? "" : ", case " + caseId);
			return Build(flavor, detail, () => (Form)Activator.CreateInstance(formType));
		}

		/// <summary>
		/// Starts a module: the session, the right and the instance checks of
		/// Startup.LaunchObjectConstruction, with the splash shown while the form is built; null
		/// when the module may not run.
		/// </summary>
		public static Form LaunchForm(EPelneroModule module, Password.EPermission permission, Type formType, string[] args)
		{
			ESplashFormFlavor flavor = module == EPelneroModule.Presenter ? ESplashFormFlavor.Presenter
				: module == EPelneroModule.TreatmentPlanner ? ESplashFormFlavor.TreatmentPlanner : ESplashFormFlavor.Fast;
			return Build(flavor, "", () => (Form)Startup.LaunchObjectConstruction(module, (Permission)permission, formType, args, true));
		}

		private static Form Build(ESplashFormFlavor flavor, string detail, Func<Form> build)
		{
			using (SplashForm splash = new SplashForm(flavor, detail))
			{
				splash.Show();
				splash.Refresh();
				try
				{
					return build();
				}
				catch (TargetInvocationException ex)
				{
					throw ex.InnerException ?? ex;
				}
				finally
				{
					splash.Close();
				}
			}
		}
	}
}
