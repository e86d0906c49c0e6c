/*
 * Lists procedure codes and category names, exposes the current code and category choice as
 * read-only values, and carries category-selection and OK commands.
 */
using System.Collections.Generic;
using Rallato.Common.MVPCore;
using Rallato.Common.MVPCore.Commands;

namespace Rallato.Shared.Forms.SelectProcedureCode
{

	public interface ISelectProcedureCodeView : IView
	{
		ICommand SelectCategoryCommand { get; set; }

		ICommand OkCommand { get; set; }

		IEnumerable<ProcedureCodeViewModel> Codes { get; set; }

		IEnumerable<string> Categories { get; set; }

		ProcedureCodeViewModel SelectedCode { get; }

		string SelectedCategory { get; }
	}
}
