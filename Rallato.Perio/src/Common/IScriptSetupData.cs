using System.Collections;

namespace Rallato.Perio.Common
{
    /// <summary>
    /// Summary description for IScriptSetupData.
    /// </summary>
    public interface IScriptSetupData
    {
       /// <summary>
       /// Setup-screen access to scripts and their paths; Update can rename a script and replace
       /// its lines at once.
       /// </summary>
       ArrayList GetLines(ScriptName name);

       RecalculationType GetCalculationOption(ScriptName name);
       ArrayList ToothPaths { get;}
       /// <summary>
       /// Returns whether the update was accepted.
       /// </summary>
       bool Update(ScriptName oldName, ScriptName scriptName, RecalculationType calcOption, ArrayList lines, bool LettersTrail );
       void CopyScript(ScriptName oldName, ScriptName scriptName);
       bool GetLettersTrail( ScriptName name);
       IPathSetupData PathSetupData { get;set;}

        // Typically from LettersTrail string
	   string GetScriptAsString( ScriptName name );
	
	   // This void and its corresponding implementation, are from the duplicated messs 
	   //  on the ScriptsModelData Side
	   void CreateScriptFromLegacyText( ScriptName n,   ScriptLegacyString t );
	   /// <summary>
	   /// Lists the paths a script uses, so a path is not removed while a script still refers to
	   /// it.
	   /// </summary>
	   ArrayList GetPathsUsedInScript(ScriptName n);
	   string GetPathTextsUsedInScript( ScriptName n, PathName p );
	   ArrayList GetAllDefinedPaths();
	   void AddPathToManager(IPath p);
    }
}
