using System.Collections.Generic;
using System.Globalization;

using Rallato.Common.Insurance;
using Rallato.Guestimate;

namespace Rallato.Controls.TxPresenter
{
	/// <summary>
	/// The explanation lines PanelBControl writes under a procedure of the case detail
	/// (helpTextPrimary, helpTextSecondary, helpTextPatient): how the estimate of each insurance
	/// and the patient's portion were arrived at.
	/// </summary>
	public class TxHelpText
	{
		private readonly Dictionary<EInsurancePosition, List<string>> _insurance = new Dictionary<EInsurancePosition, List<string>>();
		private readonly List<string> _patient = new List<string>();

		public IEnumerable<string> GetHelpTexts(EInsurancePosition position)
		{
			List<string> lines;
			return _insurance.TryGetValue(position, out lines) ? lines : new List<string>();
		}

		public IList<string> Patient
		{
			get { return _patient; }
		}

		internal void Add(EInsurancePosition position, string line)
		{
			List<string> lines;
			if (!_insurance.TryGetValue(position, out lines))
				_insurance[position] = lines = new List<string>();
			lines.Add(line);
		}
	}

	/// <summary>
	/// Builds the TxHelpText of one procedure from its estimate data and the estimate options the
	/// case detail was calculated with.
	/// </summary>
	public class TxHelpTextGetter
	{
		private readonly NumberFormatInfo _currency = CultureInfo.CurrentCulture.NumberFormat;

		public TxHelpText GetHelpText(InsEstimator.ProcedureEstData pd, GuesEnums.GuestimateOptions options)
		{
			TxHelpText help = new TxHelpText();
			if (pd == null)
				return help;

			bool withoutMax = (options == GuesEnums.GuestimateOptions.DontUseDentalPlanMaximums);
			foreach (EInsurancePosition position in new[] { EInsurancePosition.Primary, EInsurancePosition.Secondary })
			{
				decimal estimate = withoutMax ? pd.GetInsuranceEstimateWOutMax(position) : pd.GetInsuranceEstimate(position);
				decimal deductible = pd.GetDedAmount(position);
				help.Add(position, "Fee: " + pd.Amount.ToString("C", _currency));
				if (deductible != 0)
					help.Add(position, "Deductible applied: " + deductible.ToString("C", _currency));
				if (withoutMax)
					help.Add(position, "Plan maximums not applied");
				else if (pd.GetInsuranceEstimateWOutMax(position) > estimate)
					help.Add(position, "Limited by the plan maximum: " + (pd.GetInsuranceEstimateWOutMax(position) - estimate).ToString("C", _currency) + " not covered");
				help.Add(position, "Estimated insurance: " + estimate.ToString("C", _currency));
			}

			decimal portion = withoutMax ? pd.PatPortionWout : pd.PatPortion;
			help.Patient.Add("Fee: " + pd.Amount.ToString("C", _currency));
			help.Patient.Add("Less estimated insurance: " + (pd.Amount - portion).ToString("C", _currency));
			help.Patient.Add("Estimated patient portion: " + portion.ToString("C", _currency));
			return help;
		}
	}
}
