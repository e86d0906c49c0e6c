/*
 * Declares a click callback taking the MPplayercontrol sender and an mp_args value.
 */
namespace Rallato.Presenter
{
    public delegate void MPControlClicked(MPplayercontrol instance, mp_args info);
}
