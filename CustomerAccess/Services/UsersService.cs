/*
 * Looks up and inserts rows of the Users table through DataAccess, finding a user either by name
 * or by the document type, number and sex that also identify a client.
 */
using CustomerAccess.Interfaces.Service;
using CustomerAccess.Model.Account;

namespace CustomerAccess.Services
{
    public class UsersService : IUsersService
    {
        public Users GetUser(string userName)
        {
            return DataAccess.Single<Users>("SELECT * FROM Users WHERE User = @p0", userName);
        }

        public Users GetUserByClient(string docType, string docNumber, string sex)
        {
            return DataAccess.Single<Users>("SELECT * FROM Users WHERE DocType = @p0 AND DocNumber = @p1 AND Sex = @p2", docType, docNumber, sex);
        }

        public void InsertUser(Users user)
        {
            // The Id returned by the insert is written back onto the passed object, so the caller
            // can read the new Id after the call.
            user.Id = DataAccess.Insert("INSERT INTO Users (User, DocType, DocNumber, Sex, Policy, BirthDate) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                user.User, user.DocType, user.DocNumber, user.Sex, user.Policy, user.BirthDate);
        }
    }
}
