/*
 * Drives a procedure code selection view. On interaction start it loads and filters codes, fills
 * the category list, and then wires the category and OK commands. Diagnosis codes are always
 * dropped; multi-code and replaced codes are dropped unless their flags are set. Picking a
 * category narrows the view's codes by category name, and a leading "<All Codes>" entry restores
 * the full list. Launch maps the view's selected code back to its record after an OK finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Rallato.Common.MVPCore;
using Rallato.Common.MVPCore.Commands;
using Rallato.PORep;
using Rallato.PORep.Misc;

namespace Rallato.Shared.Forms.SelectProcedureCode {
  public class SelectProcedureCodePresenter : Presenter<ISelectProcedureCodeView> {
    private const string AllProcedureCodesItem = "<All Codes>";
    private readonly ISelectProcedureCodeDao _data;

    /// <summary>
    /// The LINQ queries are lazy: the flag filters run each time they are enumerated, using the
    /// flag values current at that moment.
    /// </summary>
    private IEnumerable<ProcedureCodeRecord> _codeRecords;
    private IEnumerable<ProcCodeCatRecord> _categoryRecords;

    public SelectProcedureCodePresenter(ISelectProcedureCodeView view, ISelectProcedureCodeDao data) : base(view) { _data = data; }

    public bool ShowDeprecatedCodes { get; set; }
    public bool ShowMultiCodes { get; set; }
    public IEnumerable<ProcedureCodeViewModel> Codes { get; private set; }

    public override void OnInteractionStart() {
      base.OnInteractionStart();

      // LoadData must run first, because SetupView and SelectCategory read Codes.
      LoadData();
      SetupView();
      InitializeCommands();
    }

    public ProcedureCodeRecord Launch(IWin32Window parent) {
      // Returns null when the base Launch returns false; otherwise it finds the record whose
      // CodeId matches the selected view model.
      return Launch(true, parent)
        ? _codeRecords.FirstOrDefault(c => c.CodeId == View.SelectedCode.CodeId)
        : null;
    }

    private void InitializeCommands() {
      View.SelectCategoryCommand = new DelegateCommand(SelectCategory);

      // OK can run only while a code is selected.
      View.OkCommand = new DelegateCommand(
        () => View.SelectedCode != null,
        () => View.FinishRequest()
      );
    }

    private void SetupView() {
      // Names are ordered by category id and then deduplicated. For example, ids 2 "Surgery", 1
      // "Exams" and 1 "Exams" give "Exams", "Surgery".
      var categories = Codes.OrderBy(c => c.CategoryId)
                            .Select(c => c.Category)
                            .Distinct()
                            .ToList();
      categories.Insert(0, AllProcedureCodesItem);
      View.Categories = categories;
    }

    private void LoadData() {
      // A code with MultiCodeEnabled set is kept only when ShowMultiCodes is true. A code with a
      // non-blank ReplacementCode is kept only when ShowDeprecatedCodes is true.
      _codeRecords = _data.LoadAllProcedureCodes().Where(c => c.DiagnosisCode == 0)
                          .Where(c => ShowMultiCodes || (!ShowMultiCodes && !c.MultiCodeEnabled))
                          .Where(c => ShowDeprecatedCodes || (!ShowDeprecatedCodes && string.IsNullOrWhiteSpace(c.ReplacementCode)));

      _categoryRecords = _data.LoadAllProcedureCategories();

      // Each code takes the first category with a matching DefId, or null so the view model uses
      // its default name. Sorting is by ADACode length and then text, so "D110" comes before
      // "D0120".
      Codes = _codeRecords.Select(code => new ProcedureCodeViewModel(code, _categoryRecords.FirstOrDefault(category => category.DefId == code.Category)))
                          .OrderBy(code => code.ADACode.Length)
                          .ThenBy(c => c.ADACode)
                          ;
    }

    private void SelectCategory() {
      // A blank category or "<All Codes>" shows every code.
      if (string.IsNullOrWhiteSpace(View.SelectedCategory) || View.SelectedCategory == AllProcedureCodesItem) {
        View.Codes = Codes;
        return;
      }

      // Matching compares category names, ignoring case, so categories with the same name show
      // together.
      View.Codes = Codes.Where(c => c.Category.Equals(View.SelectedCategory, StringComparison.OrdinalIgnoreCase));
    }
  }
}
