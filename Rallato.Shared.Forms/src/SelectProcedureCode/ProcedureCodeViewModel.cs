/*
 * Copies a procedure code record's fields into display properties and names its category. If no
 * category record is given, the name falls back to a fixed label chosen by the numeric category
 * id.
 */
using Rallato.PORep;
using Rallato.PORep.Misc;

namespace Rallato.Shared.Forms.SelectProcedureCode {
  public class ProcedureCodeViewModel {
    public ProcedureCodeViewModel(ProcedureCodeRecord code, ProcCodeCatRecord category) {
      CodeId = code.CodeId;
      CategoryId = code.Category;
      Category = category != null ? category.Description : GetDefaultCategoryNameForId(CategoryId);
      ADACode = code.ADACode;
      Description = code.Description;
    }

    public int CodeId { get; set; }
    public int CategoryId { get; set; }
    public string Category { get; set; }
    public string ADACode { get; set; }
    public string Description { get; set; }

    /// <summary>
    /// Id 999 maps to "Multi-Codes"; 0 and every other id map to "[None]".
    /// </summary>
    private string GetDefaultCategoryNameForId(int id) {
      switch (id) {
        case 0: return "[None]";
        case 999: return "Multi-Codes";

        default: return "[None]";
      }
    }
  }
}
