// The perio program imports Rallato.Controls.Global and Rallato.Controls.ToolBox but uses no type of
// them yet; a namespace only reaches another assembly through a type, so each carries its summary
// class (the NamespaceDoc convention of documentation builders).
namespace Rallato.Controls.Global
{
    /// <summary>Application-wide helpers of the controls library.</summary>
    public static class NamespaceDoc
    {
    }
}

namespace Rallato.Controls.ToolBox
{
    /// <summary>Tool-box controls of the controls library.</summary>
    public static class NamespaceDoc
    {
    }
}
