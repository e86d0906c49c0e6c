/*
 * Dialog type whose constructor and ShowDialog have empty bodies.
 */
namespace Rallato.Perio.NavigationSetup
{
    public class MouthNavigationSetupDialog
    {
        public MouthNavigationSetupDialog()
        {
        }

        public void ShowDialog()
        {
        }
    }
}
