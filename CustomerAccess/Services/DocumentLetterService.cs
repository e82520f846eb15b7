/*
 * Lists a client's letters newest first, marks one letter as downloaded and returns it re-read,
 * and counts the letters still pending.
 */
using System;
using System.Collections.Generic;
using CustomerAccess.Model.Documentations;

namespace CustomerAccess.Services
{
    public class DocumentLetterService
    {
        public List<DocumentLetter> GetDocumentLetterAll(string clientId)
        {
            // SQLite sorts NULL lowest, so letters without a date come last, and ties are ordered
            // by Id.
            return DataAccess.QueryOrNull<DocumentLetter>("SELECT * FROM DocumentLetters WHERE ClientId = @p0 ORDER BY LetterDate DESC, Id", clientId);
        }

        public DocumentLetter SetDocumentLetterDownloaded(int id)
        {
            // The affected count is ignored; an unknown id simply makes the following read return
            // null.
            DataAccess.Execute("UPDATE DocumentLetters SET Downloaded = 1 WHERE Id = @p0", id);
            return DataAccess.Single<DocumentLetter>("SELECT * FROM DocumentLetters WHERE Id = @p0", id);
        }

        /// <summary>Cuántas cartas del cliente no se descargaron aún; int.MinValue si falla.</summary>
        public int GetDocumentLetterNotif(string clientId)
        {
            try
            {
                return Convert.ToInt32(DataAccess.Scalar("SELECT count(*) FROM DocumentLetters WHERE ClientId = @p0 AND Downloaded = 0", clientId));
            }
            catch (Exception)
            {
                // int.MinValue lets callers tell a failed count apart from zero pending letters.
                return int.MinValue;
            }
        }
    }
}
