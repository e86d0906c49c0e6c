/*
 * Holds skip flags for tooth states. Each flag can be set through its own property or by
 * EPerioToothState through SetSkip, and Reset covers the whole set.
 */
using Rallato.Common.Mouth;

namespace Rallato.Perio.Common
{
	public interface ISkipConditions
	{
		void Reset();
		bool SkipExtracted{ get;set; }
		bool SkipCrown{get;set;}
		bool SkipImplant{get;set;}
		bool SkipImpactedMesial {get;set;}
		bool SkipImpactedDistal {get;set;}
		bool SkipPontic {get;set;}
		bool SkipUnerupted {get;set;}
		bool SkipImplantAndCrown{get;set;}
		void SetSkip(EPerioToothState skipType, bool state);
	}
}
