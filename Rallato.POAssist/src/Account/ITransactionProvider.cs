/*
 * Describes a provider as transactions see it: name parts, title, type, and inactive, non-person
 * and validity flags; only ProviderId can be set.
 */
using Rallato.Common.Progress;
using Rallato.PORep;

namespace Rallato.POAssist.Account
{
    public interface ITransactionProvider
    {
        string FirstName { get; }
        bool IsInactive { get; }
        string Initial { get; }
        bool IsNonPerson { get; }
        bool IsValid { get; }
        string LastName { get; }
        string MiddleName { get; }
        string ProviderId { get; set; }
        string Title { get; }
        EProviderType Type { get; }
    }
}
