/*
 * Results of ClientsService validation, which checks InvalidData, InvalidPolicy, InvalidUserName,
 * then AlreadyExists, else Created.
 */
namespace CustomerAccess.Model.Clients
{
    public enum eStatusCreate
    {
        Created,
        InvalidData,
        InvalidPolicy,
        InvalidUserName,
        AlreadyExists
    }
}
