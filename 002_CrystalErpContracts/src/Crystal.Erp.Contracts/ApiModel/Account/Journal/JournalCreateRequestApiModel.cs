/*
 * Request to post a journal entry, with a date string, type, narration, optional reference, and
 * debit and credit lines.
 */
using System.Collections.Generic;

namespace Crystal.Erp.Contracts.ApiModel.Account.Journal
{
    public class JournalCreateRequestApiModel
    {
        public string TransactionDateNep { get; set; }
        public string JournalType { get; set; }
        public string Narration { get; set; }
        public string? ReferenceNumber { get; set; }
        /// <summary>
        /// A request built without lines carries an empty list, not null.
        /// </summary>
        public List<JournalLineParticularsApiModel> Particulars { get; set; } = new List<JournalLineParticularsApiModel>();
    }
}
