// Stand-in for the Internet Explorer browser ActiveX control (AxSHDocVw.AxWebBrowser). No browser
// engine is hosted here: the control keeps the address it navigates to and shows it.
using ActiveXStandIns;

namespace AxSHDocVw
{
    public class AxWebBrowser : AxHostControl
    {
        public AxWebBrowser() : base(string.Empty) { }

        /// <summary>The address last navigated to.</summary>
        public string LocationURL { get; private set; }

        public void Navigate(string URL)
        {
            LocationURL = URL;
            Caption = URL;
            Invalidate();
        }
    }
}
