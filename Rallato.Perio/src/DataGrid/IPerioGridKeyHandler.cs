using System.Windows.Forms;

namespace Rallato.Perio.DataGrid;

/// <summary>
/// Receives key presses as Keys, answering with a bool, and struck numbers as ints.
/// </summary>
public interface IPerioGridKeyHandler
{
  bool KeyPressed(Keys keyData);

  void NumberStruck(int number);
}
