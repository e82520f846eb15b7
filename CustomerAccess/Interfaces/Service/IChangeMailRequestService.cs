/*
 * Has only token validation; ChangeMailRequestService returns true when it confirmed an
 * unconfirmed request.
 */
namespace CustomerAccess.Interfaces.Service
{
    public interface IChangeMailRequestService
    {
        bool ValidateMail(string token);
    }
}
