/*
 * Lists provinces in Id order, returning an empty list rather than null when there are none;
 * Country stays null.
 */
using System.Collections.Generic;
using CustomerAccess.Model.Common;

namespace CustomerAccess.Services
{
    public class ProvinceService
    {
        public List<Province> GetAllProvinces()
        {
            return DataAccess.Query<Province>("SELECT Id, Name FROM Provinces ORDER BY Id");
        }
    }
}
