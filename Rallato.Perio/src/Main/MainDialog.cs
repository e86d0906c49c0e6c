/*
 * Builds and starts the Perio top-level object that the other main parts reach each other through.
 * The constructor reads the process command line for a patient id and an exam date. It then
 * creates the business, database, preferences and print facades, and wires commands, view and (if
 * enabled) voice through their Inject calls. Only after that does it select the initial patient
 * and exam, because those steps depend on the parsed id and on the view. LaunchMainWindow is the
 * static entry point: it sets up tracing, has the startup code construct this class, shows the
 * view with patient alerts and runs the message loop until the view closes.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using Rallato;
using Rallato.POAssist;
using Rallato.Common;
using Rallato.Perio;
using Rallato.Perio.Common;
using Rallato.Perio.Database;
using Rallato.Perio.DataNavigator;
using Rallato.Perio.Facades;
using Rallato.Persist.Common;
using Controls = Rallato.Controls;
using Rallato.Perio.Preferences;
using Rallato.Perio.Trails;
using Rallato.Shared.Nondb;
using HealthHistoryAlerts;
using Brivino.Logging;
using Pelnero.Tracing;
using AttachmentAPI;
using Pelnero.Common.Main;
using System.Runtime.InteropServices;
using Pelnero.Tracing.EventTracking.Pendo.Enums;

namespace Rallato.Perio.Main
{
   /// <summary>
   /// Summary description for MainDialog.
   /// </summary>
   public class MainDialog : ITopLevel
   {
      /// <summary>
      /// Written to only by the catch in LaunchMainWindow.
      /// </summary>
      private static readonly ILog log = Logging.MakeLogger(typeof(MainDialog));
      /// <summary>
      /// Appended to the path from RegFuncs.GetPelneroExePath to form the trace file that
      /// LaunchMainWindow opens.
      /// </summary>
      private const string PerioLogFile = @"Perio.log";

      /// <summary>
      /// Created once in the constructor and exposed through both the public and the ITopLevel
      /// properties.
      /// </summary>
      MainCommands _commands;
      MainView _view;
      MainBusiness _business;
      IDataBase _database;
      MainVoice _voice;
      PreferencesFacade _preferences;

      private PrintFacade _printer;

      /// <summary>
      /// Set when the database reports e_failure for the requested patient; LaunchMainWindow also
      /// checks it before showing the view.
      /// </summary>
      private bool _invalidPatient;
      /// <summary>
      /// Stays 0 until an "/id" argument parses to a nonzero number; 0 makes ProcessCommandLine
      /// throw.
      /// </summary>
      private int _initialPatientNumber;
      /// <summary>
      /// Holds the text after "/DATE", for example "01012003" from "/DATE01012003".
      /// </summary>
      private string _initialExamDate = "0";

      private ITrailManager trailInfo;
      [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
      private static extern bool SetForegroundWindow(IntPtr hWnd);
      public MainDialog()
      {
         try
         {
            // Reads the process's own command line rather than the args given to LaunchMainWindow.
            // The first element is the executable path, which matches no prefix and is ignored.
            string[] args = Environment.GetCommandLineArgs();
            if (args != null)
            {
               ProcessCommandLine(args);
            }
            _business = new MainBusiness();
            _database = new DatabaseFacade();
            _preferences = new PreferencesFacade();
            // Business, commands and view each receive this object so they can reach each other
            // through the ITopLevel properties.
            _business.InjectTopLevel(this);
            _printer = new PrintFacade();

            _commands = new MainCommands();
            _commands.InjectTopLevel(this);
            _commands.InjectDatabase(DataBase);
            _commands.InjectPreferences(Preferences);

            _view = new MainView();
            _view.InjectTopLevel(this);
            _view.InjectPreferences(_preferences);
            // The navigator is owned by the view, so the view must exist before it can be wired.
            _view.MainNavigator.InjectMainView(_view);
            _view.DoInjections();

            // Voice is wired in both directions: voice gets commands and navigator, navigator gets
            // voice, and commands and the message box share its provider.
            if (Rallato.Shared.Nondb.VoiceDynLoad.IsVoiceRegistrySet())
            {
               _voice = new MainVoice(_view);
               if (_voice != null)
               {
                  _voice.InjectTopLevel(this);

                  _voice.InjectMainCommands(this.Commands);
                  _voice.InjectMainNavigator(_view.MainNavigator);
                  _view.MainNavigator.InjectVoice(_voice);

                  _commands.InjectVoiceProvider(_voice.VoiceProvider);
                  Controls.RallatoMessageBox.InjectVoiceProvider(_voice.VoiceProvider);
               }
               _view._clinicalNotesControl.InitializeVoice();
            }

            // Done before patient selection so script handling already sees the trail preferences.
            ScriptManager.InjectPathScriptPreferencesProvider(_preferences.TrailPreferences);

            // Needs _view already built, since a successful selection injects the summary pane
            // data into it.
            SelectInitialPatient();
            if (_invalidPatient)
            {
               // Here _initialPatientNumber is nonzero, so the catch below rethrows this exception
               // unchanged.
               throw new Exception("Perio Startup Patient Not Found");
            }
            SelectInitialExam();
         }
         catch (Exception e)
         {
            // Any failure before an id was parsed, including the "Run Perio only from Chart" error
            // from ProcessCommandLine, is replaced by this generic message. Otherwise the original
            // exception propagates.
            if (_initialPatientNumber == 0)
            {
               throw new Exception("Invalid Perio Startup Patient");
            }
            else
            {
               throw e;

            }
         }
      }

      private void SelectInitialPatient()
      {
         // The patient object built by Business is filled by the database call; on success
         // Business.SummaryPaneData feeds the summary pane.
         IPatient dbPatient = Business.CreateInitialPatient(DataBase);
         int selectInitialReturn = (int)DataBase.SelectInitialPatient(this._initialPatientNumber, dbPatient);
         if (selectInitialReturn == (int)SelectInitialPatientReturn.e_failure)  // Patient not in database
         {
            // There may be a better way to handle this condition.
            _invalidPatient = true;
         }
         else
         {
            _view.InjectSummaryPaneDataSource(Business.SummaryPaneData);
         }
      }

      private void SelectInitialExam()
      {
         // "0" is the default meaning no /DATE argument was given; any other value must be an
         // eight-digit MMddyyyy date or parseable by DateTime.Parse or the constructor fails.
         if (this._initialExamDate != "0")
         {
            // Gives the commands a chance to save the current exam first; on e_cancel the
            // requested exam is not opened.
            int save = (int)this.Commands.SaveExamBeforeSomeEvent();
            if (save != (int)SaveExamStates.e_cancel)
            {
               //Support Exam Date
               DateTime examDate;
               if (!DateTime.TryParseExact(this._initialExamDate, "MMddyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out examDate))
               {
                  examDate = DateTime.Parse(this._initialExamDate);
               }
               this.Commands.OpenExam(examDate);
            }
         }
      }

      public static int GetPatientIdFromCommandLineArguments(string s)
      {
         // Example: "/id123" or "/ID123" (comparison ignores case) returns 123. "/id" alone is too
         // short and returns 0. "/idabc" makes Int32.Parse throw a FormatException.
         int patientid = 0;
         if (s.Length > 3)
         {
            string prefix = s.Substring(0, 3);
            if (string.Compare(prefix, "/id", true) == 0)
            {
               string patid = s.Substring(3);
               patientid = Int32.Parse(patid);
            }
         }
         return (patientid);
      }

      /// <summary>
      /// Callers must pass a string of at least five characters; ProcessCommandLineArgument only
      /// calls this after its length check.
      /// </summary>
      public static string GetExamDateFromCommandLineArgments(string s)
      {
         //Type "/Date01012003" into the command line to bring patient to that date.
         return s.Substring(5);
      }


      private void ProcessCommandLineArgument(string s)
      {
         // "/MOCK" and "/DATE" are matched case-sensitively, so "/date01012003" falls through to
         // id parsing, which returns 0 and is ignored.
         if (s.Length >= 5)
         {
            string ElGato = s.Substring(0, 5);
            if (string.Compare(ElGato, "/MOCK", false) == 0)
               return;

            if (string.Compare(ElGato, "/DATE", false) == 0)
            {
               _initialExamDate = GetExamDateFromCommandLineArgments(s);
               return;
            }
         }
         // If several "/id" arguments appear, the last nonzero one wins.
         int selectedPatientId = GetPatientIdFromCommandLineArguments(s);
         if (selectedPatientId != 0)
         {
            _initialPatientNumber = selectedPatientId;
         }
      }

      private void ProcessCommandLine(string[] args)
      {
         foreach (string s in args)
         {
            ProcessCommandLineArgument(s);
         }
         if (_initialPatientNumber == 0)
         {
            throw new Exception("Run Perio only from Chart. No Patient Selected. Must select an initial patient to open within Chart.");
         }
      }

      public MainView View
      {
         get { return _view; }
      }

      public MainCommands Commands
      {
         get { return _commands; }
      }

      public MainBusiness Business
      {
         get { return _business; }
      }
      public MainNavigator Navigator
      {
         get { return _view.MainNavigator; }
      }

      public static void LaunchMainWindow(string[] args)
      {
         Application.EnableVisualStyles();
         Application.SetCompatibleTextRenderingDefault(false);

         var eventTracking = new EventTracking();
         IocContainer.InitializeLogging();
         // Initialize tracing
         RallatoTracer.InitializeTracing(RegFuncs.GetPelneroExePath() + MainDialog.PerioLogFile);

         // Log startup timer since this is the first executable
         RallatoTracer.StartTimer("Starting Chart");

         using (GenericErrorLog errorLog = new GenericErrorLog("Perio Exam", false))
         {
            try
            {
               // With no arguments nothing is constructed; the message is shown and the method
               // falls through to close tracing.
               if (args.Length == 0)
               {
                  MessageBox.Show("Cannot run Perio outside of Pelnero.", "Pelnero Dental Systems", MessageBoxButtons.OK);
               }
               else
               {
                  var md= (MainDialog)Rallato.Splash.Startup.LaunchObjectConstruction(Rallato.Common.EPelneroModule.MODULE_PERIO,
                     Rallato.Common.Security.EPermission.eSecurPerioChart, typeof(MainDialog), args, true);

                  // The view is only shown and run when construction returned an object whose
                  // patient was found.
                  if (md != null && !md._invalidPatient)
                  {
                     md.View.InjectEventTracking(eventTracking);

                     md.View.BringToFront();
                     md.View.Activate();
                     // Calls the user32 SetForegroundWindow through P/Invoke on the view's window
                     // handle, after BringToFront and Activate.
                     MainDialog.SetForegroundWindow(md.View.Handle);

                     // Collect popup alerts to be displayed on top of Chart, instead of popping on Chart Open
                     PopupAlertForm.LaunchAlertDlg(md._initialPatientNumber, HHALERTLOCATION.ALERT_PERIO);
                     Rallato.Shared.Legacy.LegacyFuncs.PopupPatientAlert(md.View.Handle, md._initialPatientNumber, Rallato.Common.EPatientAlertDisplayAreas.IMPORTANT_NOTE);
                     eventTracking.PublishPerioTrackingEvent(PendoTrackingEventEnum.PERIO_CHART_OPENED);
                     
                     // Blocks until the view closes; tracing is stopped only after it returns.
                     Application.Run(md.View);

                  }
               }
            }
            catch (Exception e)
            {
               // Any exception from construction or from running the view gets the same message
               // and is logged with its details.
               MessageBox.Show("Cannot run Perio outside of Pelnero.", "Pelnero Dental Systems", MessageBoxButtons.OK);
               log.Error(e.Message, e);
            }
            // Log shutdown timer since this is the first executable
            RallatoTracer.StopTimer("Ending Perio");
            // Runs inside the using block, so the error log is disposed after the tracer is
            // closed.
            RallatoTracer.Close();
         }
      }

      #region ITopLevel Members

      IMainCommands ITopLevel.Commands
      {
         get
         {
            return _commands;
         }

         // The setters cast to the concrete classes, so assigning any other implementation throws
         // InvalidCastException.
         set
         {
            _commands = (MainCommands)value;
         }
      }

      IMainView ITopLevel.View
      {
         get
         {
            return this._view;
         }

         set
         {
            this._view = (MainView)value;
         }
      }

      IMainBusiness ITopLevel.Business
      {
         get
         {
            return this._business;
         }

         set
         {
            this._business = (MainBusiness)value;
         }
      }

      public IDataBase DataBase
      {
         set
         {
            this._database = value;
         }

         get
         {
            return this._database;
         }
      }

      public IMainVoice Voice
      {
         get
         {
            return this._voice;
         }

         set
         {
            this._voice = (MainVoice)value;
         }
      }

      public IPrintFacade Printer
      {
         set
         {
            this._printer = (PrintFacade)value;
         }

         get
         {
            return this._printer;
         }
      }

      /// <summary>
      /// Read-only and taken from the view, so it depends on _view having been built.
      /// </summary>
      IMainNavigator ITopLevel.Navigator
      {
         get
         {
            return this._view.MainNavigator;
         }
      }
      #endregion

      public ITrailManager TrailInfo
      {
         get
         {
            return this.trailInfo;
         }
         set
         {
            this.trailInfo = value;
         }
      }

      public IPreferences Preferences
      {
         get
         {
            return _preferences;
         }

         set
         {
            _preferences = (PreferencesFacade)value;
         }
      }
   }
}
