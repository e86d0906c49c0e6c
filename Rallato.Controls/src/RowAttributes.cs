namespace Rallato.Controls
{
    #region usings ...


    #endregion usings ...

    /// <summary>
    /// The kind of procedure-code tree to display.
    /// </summary>
    public enum RallatoProcCodeTreeType
    {
        ProcedureTree = 0,
        DiagnosticTree = 1,
        ProcedurePlusMultiCode = 2,
        // Other names callers use: every procedure code with the multi-codes, and the plain procedure tree.
        Full = ProcedurePlusMultiCode,
        Shared = ProcedureTree
    }

    /// <summary>
    /// Whether a tree node is a category or a code.
    /// </summary>
    public enum RallatoProcCodeNodeType
    {
        CategoryNode = 0,
        CodeNode = 1
    }

    /// <summary>
    /// Node groups that can be left out of the tree.
    /// </summary>
    public enum RallatoProcCodeNodeExclude
    {
        None = 0, 
        Conditions = 1
    }
}
