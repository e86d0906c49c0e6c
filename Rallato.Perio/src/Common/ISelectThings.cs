namespace Rallato.Perio.Common
{
	/// <summary>
	/// Summary description for ISelectThings.
	/// diff with array list: in array list you select recrods.now you will select 
	/// things without worring about paths.
	/// MVC,    seperation of interface (ISelectThings) from physical implementation (Script,Path)
	/// never mind that you see the word script in the interface...
	/// what the ISelectThings has a select counterpart in Script!?!?!
	/// </summary>
	public interface ISelectThings
	{
		/// <summary>
		/// Selects an element by index, from 0 to NumberOfElements - 1.
		/// </summary>
		void Select(int index);
		int NumberOfElements {get;}
	}
}
