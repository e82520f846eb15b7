/*
 * Question and answer pair; FaqsService returns them ordered by Id.
 */
namespace CustomerAccess.Model.Documentations
{
    public class Faqs
    {
        public long Id { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
    }
}
