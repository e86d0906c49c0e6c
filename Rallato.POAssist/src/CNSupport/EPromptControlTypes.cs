namespace Rallato.POAssist.CNSupport
{
    /// <summary>
    /// Stored as short. The select values are not contiguous, so new ones must not reuse the gaps
    /// without checking how they are read.
    /// </summary>
    public enum EPromptControlTypes : short
    {
        Undefined				= 0x0000,
        Confirmation			= 0x0001,
        SingleSelection			= 0x0002,
        MultiSelection			= 0x0003,
        Date					= 0x0004,
        NumberAmount			= 0x0005,
        Text					= 0x0006,
        SelectQuadrant			= 0x0007,  // allows user to select quadrant
        SelectThooth			= 0x0009,  // allows user to select tooth
        SelectSextant			= 0x000B,  // allows user to select sextant
        SelectSurfaces			= 0x000D,  // allows user to select mutiple teeth in uper and/or lower arch
        SelectArch				= 0x000E,  // allows user to select mutiple teeth in uper and/or lower arch
        GroupBox				= 0x0010,  // a frame holding other prompts, with no answer of its own

        // The names the prompt setup controls use.
        UNDEF					= Undefined,
        CONFIRM_ONLY			= Confirmation,
        ONE_FROM_LIST			= SingleSelection,
        CHECK_BOX				= MultiSelection,
        DATE					= Date,
        NUMBER					= NumberAmount,
        TEXT					= Text,
        SELECT_QUAD				= SelectQuadrant,
        SELECT_TOOTH			= SelectThooth,
        SELECT_SEXTANT			= SelectSextant,
        SELECT_SURFACE			= SelectSurfaces,
        SELECT_ARCHES			= SelectArch,
        ComboBox				= SingleSelection,
        ListBox					= MultiSelection,

        // The names the prompt form uses for the control each type shows.
        PromptTextButton			= Confirmation,
        PromptListControl			= SingleSelection,
        PromptCheckBoxList			= MultiSelection,
        PromptDateTime				= Date,
        PromptDollarAmount			= NumberAmount,
        PromptMultiLine				= Text,
        PromptQuadrantSelection		= SelectQuadrant,
        PromptToothNumberSelection	= SelectThooth,
        PromptSextantSelection		= SelectSextant,
        PromptSurfaceSelection		= SelectSurfaces,
        PromptArchSelection			= SelectArch,
        PromptGroupBox				= GroupBox
    }
}
