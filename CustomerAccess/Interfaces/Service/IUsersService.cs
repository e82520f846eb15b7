/*
 * Finds one user account by its user name.
 */
using CustomerAccess.Model.Account;

namespace CustomerAccess.Interfaces.Service
{
    public interface IUsersService
    {
        Users GetUser(string userName);
    }
}
