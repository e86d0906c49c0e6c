/*
 * Design-time view model that fills in fixed placeholder serial, version and customer values and
 * passes null for both base arguments.
 */
namespace Rallato.Shared.Forms.ViewModels
{
    public class HelpAboutWindowDesignViewModel : HelpAboutWindowViewModel
    {
        public HelpAboutWindowDesignViewModel()
            : base(null, null)
        {
            this.SerialNumber = "xxxxxx-DDDxxZxx";
            this.InstalledVersion = "18.0.999.sample";
            this.CustomerID = "XXXXXX";
        }
    }
}
