/*
 * Lists all document groups in Id order, or null when there are none.
 */
using System.Collections.Generic;
using CustomerAccess.Model.Documentations;

namespace CustomerAccess.Services
{
    public class GroupsDocService
    {
        public List<GroupsDoc> GetGroupDocAll()
        {
            return DataAccess.QueryOrNull<GroupsDoc>("SELECT * FROM GroupsDoc ORDER BY Id");
        }
    }
}
