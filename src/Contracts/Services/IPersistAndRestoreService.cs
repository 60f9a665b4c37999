/*
 * Contract for saving application data and loading it back.
 */
namespace Daltevia.Contracts.Services
{
    public interface IPersistAndRestoreService
    {
        void RestoreData();

        void PersistData();
    }
}
