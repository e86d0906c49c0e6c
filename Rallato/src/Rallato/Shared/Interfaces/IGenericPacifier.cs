/*
 * A progress indicator contract covering start, end, percentage updates and disposal.
 */
namespace Rallato.Shared.Interfaces
{
    public interface IGenericPacifier
    {
        void Start();
        void End();
        void ReportProgressPercentage(int curPercent);
        void Dispose();
    }
}
