using System.Collections.Generic;
using Rallato.Common.MVPCore;
using Rallato.Common.MVPCore.Commands;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// The assign payment type dialog
	/// </summary>
	/// <remarks>Created for the QAssist project</remarks>
	public interface IAssignPaymentsView : IView
	{
		/// <summary>
		/// The reset data command
		/// </summary>
		ICommand ResetDataCommand { get; set; }

		/// <summary>
		/// The load data command
		/// </summary>
		ICommand LoadDataCommand { get; set; }

		/// <summary>
		/// The save data command
		/// </summary>
		ICommand SaveDataCommand { get; set; }

		/// <summary>
		/// Payment types that are available for selection but could not possibly fit into our
		/// group that we need (i.e. positive allocable won't fit in regular payments)
		/// </summary>
		IEnumerable<DefinitionViewModel> OtherCollections { get; set; }

		/// <summary>
		/// Payment types that are available for selection
		/// </summary>
		IEnumerable<DefinitionViewModel> Collections { get; set; }
	}
}
