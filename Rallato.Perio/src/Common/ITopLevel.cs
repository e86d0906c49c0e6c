/*
 * Holds the program's top-level parts as interface-typed properties that are set from outside;
 * Navigator alone is read-only.
 */
namespace Rallato.Perio.Common;

public interface ITopLevel
{
  IMainCommands Commands { get; set; }

  IMainView View { get; set; }

  IMainBusiness Business { get; set; }

  IDataBase DataBase { get; set; }

  IMainVoice Voice { get; set; }

  IPreferences Preferences { get; set; }

  IPrintFacade Printer { get; set; }

  IMainNavigator Navigator { get; }

  ITrailManager TrailInfo { get; set; }
}
