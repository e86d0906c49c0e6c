/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace Rallato.Perio.Business
{
    public class PerioStatusInterpreter
    {
        public PerioStatusInterpreter() { }
    }
}
