using Rallato.Shared.Interfaces;
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Rallato.Shared.Forms.Pacifiers
{
    /// <summary>
    /// Useful pacifier for use in our programs to give user feedback for long running operations.
    /// </summary>
    public class GenericPacifier : IGenericPacifier, IDisposable
    {
        /// <summary>
        /// Simple starter to use a pacifier over top of an action
        /// </summary>
        /// <param name="title"></param>
        /// <param name="label"></param>
        /// <param name="doThis"></param>
        /// <returns>True if aborted, false otherwise</returns>
        public static bool ShowPacifierWhileTaskExecutes(string title, string label,
            Action<Action<int>> doThis)
        {            
            // Returns true if the user pressed Abort. The abort handler is attached before Start
            // so that Start shows the Abort button.
            bool aborted = false;
            var gp = new GenericPacifier(title, label);
            gp.AbortCallBack += (o, e) => aborted = true;
            gp.Start();
            var action = new Action(() =>
            {
                // execute the caller's action
                doThis(gp.ReportProgressPercentage); 
            });            
            var t = new Task(action);
            // start the task asynchronously
            t.Start();
            // Wait for action to complete, while we spin around checking our pacifier abort callback status.
            SpinWait.SpinUntil(() => aborted || t.IsCompleted);                        
            if (!aborted) // If user hit abort, we'll leave it showing
                gp.End();
            return aborted;
        }

        // This method just gets called when our pacifier is closed
        private void RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
        {
            End();
        }

        // This method just starts our pacifier window
        private void DoWork( object sender, DoWorkEventArgs e )
        {
            try
            {
                ( (PacifierForm)e.Argument ).ShowDialog();
            }
            finally
            {
                _dialogDone = true;
            }
        }

        public void Start()
        {
            if ( string.IsNullOrEmpty( _labelText ) )
            {
                _pForm = new PacifierForm( _dlgText );
            }
            else
            {
                _pForm = new PacifierForm( _dlgText, _labelText );
            }
            _bg = new BackgroundWorker();
            _bg.WorkerSupportsCancellation = true;
            _bg.DoWork += DoWork;
            _bg.RunWorkerCompleted += RunWorkerCompleted;
            // The Abort button is shown only if a handler is attached before Start; handlers added
            // later do not make it appear.
            if ( AbortCallBack != null )
            {
                _pForm.AbortClicked += new EventHandler( PForm_AbortClicked );
                // Appropriately show the abort button of the pacifier
                _pForm.ShowHideAbortButton( true );
            }
            else
            {
                // Hide the abort button if there is no call back to report it to
                _pForm.ShowHideAbortButton( false );
            }
            _dialogDone = false;
            _bg.RunWorkerAsync( _pForm );
        }

        public event EventHandler AbortCallBack;

        private void PForm_AbortClicked( object sender, EventArgs e )
        {
            if ( AbortCallBack != null )
            {
                AbortCallBack( sender, e );
            }
        }

        /// <summary>
        /// Can be called from any thread and more than once; the form reference is always cleared.
        /// </summary>
        public void End()
        {
            var form = _pForm;
            if ( form != null && !form.IsDisposed )
            {
                // Wait for the dialog's window so the close is sent to its own thread.
                SpinWait.SpinUntil( () => form.IsHandleCreated || form.IsDisposed || _dialogDone );
                if ( _pForm.InvokeRequired )
                {
                    _pForm.Invoke( new Action( () => CloseForm() ) );
                }
                else
                {
                    CloseForm();
                }
            }
            _pForm = null;
        }

        /// <summary>
        /// Throws if called before Start or after End, since _pForm is null then.
        /// </summary>
        public void ReportProgressPercentage(int curPercent)
        {
            _pForm.AssignProgressPrecent(curPercent);            
        }

        public GenericPacifier( string dlgText )
        {
            _dlgText = dlgText;
            _labelText = null;
        }

        public GenericPacifier( string dlgText, string labelText )
        {
            _labelText = labelText;
            _dlgText = dlgText;
        }

        private void CloseForm()
        {
            // Overrides the Abort result so a programmatic close is not seen as an abort.
            _pForm.DialogResult = DialogResult.None;
            _pForm.Close();
        }

        public void Dispose()
        {
            End();
        }

        private PacifierForm _pForm;
        private BackgroundWorker _bg;
        private volatile bool _dialogDone;
        private readonly string _dlgText;
        private readonly string _labelText;
    }
}
