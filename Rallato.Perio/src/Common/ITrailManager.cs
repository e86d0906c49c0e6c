/*
 * Pairs a script manager with a path manager, both settable.
 */
namespace Rallato.Perio.Common;

public interface ITrailManager
{
  #region Properties

  #region Public Properties
  IScriptManager ScriptManager { get; set; }

  IPathManager PathManager { get; set; }
  #endregion

  #endregion
}
