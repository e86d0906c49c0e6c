/*
 * Passes a head-of-house change, given as old and new guarantor ids, unchanged to the use case
 * supplied at construction. The static Factory property is null until it is assigned.
 */
using Brivino.Core;

namespace Rallato.Controls.HeadOfHouseChange
{
    public class ShowHeadOfHouseChangeController
    {  
        public static IFactory<ShowHeadOfHouseChangeController> Factory { get; set; }

        private readonly ShowHeadOfHouseChangeUseCase showHeadOfHouseChangeUseCase;

        public ShowHeadOfHouseChangeController(ShowHeadOfHouseChangeUseCase showHeadOfHouseChangeUseCase)
        {
            this.showHeadOfHouseChangeUseCase = showHeadOfHouseChangeUseCase;
        }

        public void Execute(int oldGuarId, int newGuarId)
        {
            showHeadOfHouseChangeUseCase.Execute(oldGuarId, newGuarId);
        }
    }
}
