/*
 * Enums choose a procedure button's face, tooltip source and kind; a delegate passes a sender and
 * an array of code strings.
 */
namespace Rallato.Controls.ProcButtons
{
    #region usings ...


    #endregion usings ...

    public enum ProcButtonFaceType
    {
        ImageButtonFaceType = 0,
        TextButtonFaceType = 1
    }

    public enum ProcButtonTooltipType
    {
        ProcedureDescriptionTTType = 0,
        CustomTTType = 1
    }

    public enum ProcButtonType
    {
        ProcedureButtonType = 0,
        DiagnosticButtonType = 1
    }

    public delegate void ProcessProcedures(object sender, string[] adaCodes);
}
