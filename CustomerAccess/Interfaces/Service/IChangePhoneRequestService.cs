/*
 * Declares no members; ChangePhoneRequestService implements it, and its InsertEntity sits outside
 * it.
 */
namespace CustomerAccess.Interfaces.Service
{
    public interface IChangePhoneRequestService
    {
    }
}
