/*
 * Exposes a practice's name, phone number and address, all read-only.
 */
namespace Rallato.Perio.Common
{
	public interface IPractice
	    {
	        string Name { get; } 
	        string Phone { get; }
	        IAddress Address { get; }
	    }
}
