/*
 * Reads and writes display options one at a time as booleans, or all at once as an int.
 */
namespace Rallato.Perio.Common;

public interface IVisualDisplayOptions
{
  bool GetDisplayOption(DisplayOptions option);

  void SetDisplayOption(DisplayOptions option, bool on);

  int GetAllDisplayOptions();

  void SetAllDisplayOptions(int options);
}
