/*
 * Reads all questions and answers in Id order, or null when there are none.
 */
using System.Collections.Generic;
using CustomerAccess.Model.Documentations;

namespace CustomerAccess.Services
{
    public class FaqsService
    {
        public List<Faqs> GetFaqs()
        {
            return DataAccess.QueryOrNull<Faqs>("SELECT * FROM Faqs ORDER BY Id");
        }
    }
}
