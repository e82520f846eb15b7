/*
 * Declares no members; ClientsService implements it, and all its lookups sit outside it.
 */
namespace CustomerAccess.Interfaces.Service
{
    public interface IClientsService
    {
    }
}
