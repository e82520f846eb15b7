/*
 * Letter issued to a client; DocumentLetterService lists them newest first and sets Downloaded
 * when one is marked.
 */
using System;

namespace CustomerAccess.Model.Documentations
{
    public class DocumentLetter
    {
        public long Id { get; set; }
        public long ClientId { get; set; }
        public string Name { get; set; }
        public DateTime? LetterDate { get; set; }
        public bool Downloaded { get; set; }
    }
}
