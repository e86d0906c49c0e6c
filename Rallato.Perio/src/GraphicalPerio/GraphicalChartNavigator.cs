using Rallato.Perio.Common;

namespace Rallato.Perio.GraphicalPerio
{
    /// <summary>
    /// Navigator for the graphical chart
    /// </summary>
    public class GraphicalChartNavigator : IGraphicalChartNavigator
    {
        /// <summary>
        /// Set only by InjectView. Every member below passes the call on to it without a null
        /// check, so none of them may be used before injection.
        /// </summary>
        private IGraphicalPerioView _view;

        #region IActivate and IDeactivate implementations

        #region IActivate Members

        /// <summary>
        /// Lets everything know they are now activated
        /// </summary>
        public void Activate()
        {
            // The events are plain multicast delegates. Raising them with no subscribers does
            // nothing, because of this null check.
            if( Activated != null )
                Activated();
        }

        /// <summary>
        /// Event raised when this view is activated
        /// </summary>
        public event SomethingChanged Activated;

        #endregion

        #region IDeactivate Members

        /// <summary>
        /// Lets everyone know this view is Deactivating
        /// </summary>
        public void Deactivate()
        {
            if( Deactivated != null )
                Deactivated();
        }

        /// <summary>
        /// Event raised when this view is deactivating
        /// </summary>
        public event SomethingChanged Deactivated;


        #endregion

        #endregion

        #region IGraphicalChartNavigator Members

        /// <summary>
        /// Injects the view
        /// </summary>
        /// <param name="view">The Graphical Chart view</param>
        public void InjectView(IGraphicalPerioView view)
        {
            _view = view;
        }

        /// <summary>
        /// What to do to zoom the graphical chart the given quadrant
        /// </summary>
        /// <param name="quadrant"></param>
        public void ZoomToQuadrant(MouthQuadrant quadrant)
        {
            _view.ZoomToQuadrant(quadrant);
        }
        
        /// <summary>
        /// States the ability to view the options box buttons
        /// </summary>
        /// <returns></returns>
        public bool ChkBoxShowData()
        {
           // Each ChkBox* and BtnShowLegend query reports the view's current check state when it
           // is asked; the navigator stores no copy of it.
           return _view.ChkBoxShowData();
        }

        /// <summary>
        /// States the ability to see bleeding or not  
        /// </summary>
        /// <returns></returns>
        public bool ChkBoxBleeding()
        {
            return _view.ChkBoxBleeding();
        }

        /// <summary>
        /// States the ability to see Suppuration or not  
        /// </summary>
        /// <returns></returns>
        public bool ChkBoxSuppuration()
        {
            return _view.ChkBoxSuppuration();
        }

        /// <summary>
        /// States the ability to see Gingival Margin or not  
        /// </summary>
        /// <returns></returns>
        public bool ChkBoxGingivalMargin()
        {
            return _view.ChkBoxGingivalMargin();
        }

        /// <summary>
        /// States the ability to see Clinical Attachment Level or not  
        /// </summary>
        /// <returns></returns>
        public bool ChkBoxClinicalAttachmentLevel()
        {
            return _view.ChkBoxClinicalAttachmentLevel();
        }

        /// <summary>
        /// States the ability to see Mucogingival Junction or not  
        /// </summary>
        /// <returns></returns>
        public bool ChkBoxMucogingivalJunction()
        {
            return _view.ChkBoxMucogingivalJunction();
        }

        /// <summary>
        /// States the ability to see Mobility or not  
        /// </summary>
        /// <returns></returns>
        public bool ChkBoxMobility()
        {
            return _view.ChkBoxMobility();
        }

        /// <summary>
        /// States the ability to see Furcation or not  
        /// </summary>
        /// <returns></returns>
        public bool ChkBoxFurcation()
        {
            return _view.ChkBoxFurcation();
        }

        /// <summary>
        /// States the ability to see Probing Depth or not  
        /// </summary>
        /// <returns></returns>
        public bool ChkBoxProbingDepth()
        {
            return _view.ChkBoxProbingDepth();
        }

        /// <summary>
        /// States the ability to see legend or not  
        /// </summary>
        /// <returns></returns>
        public bool BtnShowLegend()
        {
            return _view.BtnShowLegend();
        }

        /// <summary>
        /// Prints the graphical chart
        /// </summary>
        public void BtnPrint()
        {
            _view.BtnPrint();
        }

        /// <summary>
        /// Closes the graphical chart window
        /// </summary>
        public void BtnClose()
        {
            // Close goes through the view's CloseWindow, so any cleanup in the view runs there and
            // not in the navigator.
            _view.CloseWindow();
        }

        /// <summary>
        /// Handle for current window.
        /// </summary>
        public System.IntPtr getViewHandle()
        {
            // Gives the window handle of the view, for example so a voice or print component can
            // own its dialogs.
            return _view.getViewHandle();
        }
        
        #region Voice Access

        /// <summary>
        /// Used by voice access to decide whether option commands apply. The spelling matches the
        /// view's interface member and cannot be changed here alone.
        /// </summary>
        public bool IsOptionsVisable()
        {
            return _view.IsOptionsVisable();

        }

        #endregion

        #endregion


    }
}
