using System;
using System.Collections.Generic;
using Rallato.Common.MVPCore;
using Rallato.Common.MVPCore.Commands;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// The assign adjustment type dialog
	/// </summary>
	/// <remarks>Created for the QAssist project</remarks>
	public interface IAssignAdjustmentView : IView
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
		/// Adjsutment that are available for selection to be send to a specific collections
		/// </summary>
		IEnumerable<DefinitionViewModel> Collections { get; set; }

		/// <summary>
		/// Adjsutment that are available for selection to be sent to a specific production note
		/// </summary>
		IEnumerable<DefinitionViewModel> Production { get; set; }

		/// <summary>
		/// Called when an adjustment is able to be send to collections category
		/// </summary>
		event ViewActionRequestEventHandler<DefinitionViewModel> CanMoveTypeToCollections;

		/// <summary>
		/// Called when an adjustment is able to be send to production category
		/// </summary>
		event ViewActionRequestEventHandler<DefinitionViewModel> CanMoveTypeToProduction;

		/// <summary>
		/// Called when an move of finance late charges requires confirmation.
		/// </summary>
		event ViewActionRequestEventHandler<Tuple<bool, IEnumerable<DefinitionViewModel>>> ShowFinanceLateChargeMoveWarning;
	}
}
