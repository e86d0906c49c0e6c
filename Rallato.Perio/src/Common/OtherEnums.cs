namespace Rallato.Perio.Common;

/// <summary>
/// Bit flags that can be combined.
/// </summary>
public enum OtherOptions
{
  PrintLettersAutomatically = 1,
  CoverPage = 2,
  PrintPreview = 4,
  PrintLetter = PrintLettersAutomatically
}

/// <summary>
/// None is the last member, so its value is 3 and not zero.
/// </summary>
public enum RecalculationType
{
  ClinicalAttachmentLevel,
  PocketDepth,
  GingivalMargin,
  None,
  // Named by the measurements entered: the third one is computed from them.
  GinandPd = ClinicalAttachmentLevel, PdandCa = GingivalMargin, CaandGin = PocketDepth, NoCalculation = None,
  // Named by the measurement computed, whose cell takes no cursor.
  GLToCAL = PocketDepth, MobilityToCAL = GingivalMargin, PMBToGL = ClinicalAttachmentLevel
}
