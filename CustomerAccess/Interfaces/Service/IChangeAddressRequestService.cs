/*
 * Declares no members; ChangeAddressRequestService implements it, and its InsertEntity sits
 * outside it.
 */
namespace CustomerAccess.Interfaces.Service
{
    public interface IChangeAddressRequestService
    {
    }
}
