// The PriroVik service replacement: the collections and cash payments a company holds (its Collection.db3).
using System;
using System.Collections.Generic;
using System.Linq;
using PriroVik.EntityMain.Bank.BankCard;
using PriroVik.EntityMain.Cash.CashCard;
using PriroVik.EntityMain.Common.Company;
using eCollection = PriroVik.Model.lorlarixProcess.Collection.eCollection;

namespace PriroVikService
{
    public partial class Store
    {
        /// <summary>The collections the service holds, in the app's own table (eCollection, Collection.db3 of the company).</summary>
        public List<eCollection> Collections(eCompanyInfo company)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "Collection"))
                    return LocalSchema.Read<eCollection>(db);
        }

        public List<eCashCard> CashCards(eCompanyInfo company)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "Cash"))
                    return LocalSchema.Read<eCashCard>(db);
        }

        public List<eBankCard> BankCards(eCompanyInfo company)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "Bank"))
                    return LocalSchema.Read<eBankCard>(db);
        }

        /// <summary>
        /// Stores a collection once (by its GUID; a second send answers the stored row): the next record number
        /// (LOGOREC_REFNO) and, when it comes without one, the next document number of the company. The row is
        /// kept as transferred (STATUS 2).
        /// </summary>
        public eCollection AddCollection(eCompanyInfo company, eCollection c, out bool isNew)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "Collection"))
                {
                    var all = LocalSchema.Read<eCollection>(db);
                    var same = string.IsNullOrEmpty(c.GUID) ? null : all.FirstOrDefault(x => x.GUID == c.GUID);
                    if (same != null)
                    {
                        isNew = false;
                        return same;
                    }
                    c.ID = 0;
                    c.STATUS = 2;
                    c.TRANSFER_ERROR = "";
                    c.LOGOREC_REFNO = all.Select(x => x.LOGOREC_REFNO).DefaultIfEmpty(0).Max() + 1;
                    if (string.IsNullOrWhiteSpace(c.DOCUMENT_NUMBER))
                        c.DOCUMENT_NUMBER = "T" + c.LOGOREC_REFNO.ToString("00000000");
                    db.Insert(c);
                    isNew = true;
                    return c;
                }
        }
    }
}
