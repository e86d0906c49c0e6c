/*
 * A delegate for handlers that receive a sender and DropSelectionChangedArgs.
 */
#region usings ...


#endregion usings ...

namespace Rallato.Controls
{
    public delegate void DropSelectionChangedHandler(object sender, DropSelectionChangedArgs e);
}
