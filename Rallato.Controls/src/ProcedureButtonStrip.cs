/*
 * Enums for background style, list selection mode and text orientation, several with alias members
 * that share values: Default equals PelneroStyle, Horizontal equals Top, and the selection aliases
 * map onto the three modes. A row-filter delegate returns a bool for each object.
 */
namespace Rallato.Controls
{
    #region usings ...


    #endregion usings ...

    public enum ERallatoBackgroundStyle
    {
        WindowsStyle,
        PelneroStyle,
        Default = PelneroStyle
    }

    public enum EProvListMultiSelect
    {
        SingleSelection = 0,
        AddAllString = 1,
        MultipleSelection = 2,
        // Other names callers use for the same modes.
        Normal = SingleSelection,
        SingleSelect = SingleSelection,
        SingleOnly = SingleSelection,
        NoneButAllAllowed = AddAllString,
        Enable = MultipleSelection
    }

    public enum ETextOrientation
    {
        Right = 0,
        Left = 1,
        Top = 2,
        Bottom = 3,
        Horizontal = Top
    }
}

namespace Rallato.Controls.RallatoUltraGrid
{
    public delegate bool DisplayRowFilter(object o);
}
