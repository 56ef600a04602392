// The PriroVik service replacement: customer cards, their addresses and balances of a company (its Customer.db3 and Rota.db3).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Customer.CARD;
using eRoot = PriroVik.Model.Rota.eRoot;

namespace PriroVikService
{
    /// <summary>The company's customer rows as the service holds them (Customer.db3).</summary>
    public class CustomerData
    {
        public List<eCustomerCardDefination> Cards = new List<eCustomerCardDefination>();
        public List<eCustomerAddress> Addresses = new List<eCustomerAddress>();
        public List<eCustomerBalance> Balances = new List<eCustomerBalance>();
        /// <summary>The customers' prepayment agreements (total, start and end date).</summary>
        public List<eCustomerPrepayment> Prepayments = new List<eCustomerPrepayment>();
    }

    public partial class Store
    {
        /// <summary>The balance row that holds a customer's total in the company's currency (the app reads it so, CURRENCYNR -1).</summary>
        public const int TotalBalanceRow = -1;

        public CustomerData Customers(eCompanyInfo company)
        {
            var d = new CustomerData();
            lock (_lock)
                using (var db = OpenCompany(company, "Customer"))
                {
                    d.Cards = LocalSchema.Read<eCustomerCardDefination>(db);
                    d.Addresses = LocalSchema.Read<eCustomerAddress>(db);
                    d.Balances = LocalSchema.Read<eCustomerBalance>(db);
                    d.Prepayments = LocalSchema.Read<eCustomerPrepayment>(db);
                }
            foreach (var c in d.Cards)
                SetBalance(c, d.Balances);
            return d;
        }

        /// <summary>
        /// The card's balance from its balance rows: the total row (CURRENCYNR -1) or, without one, the sum of the
        /// rows; the detail lists each currency's balance unless the only row is currency 0 (as the app's own Customer.db3 reading does).
        /// </summary>
        public static void SetBalance(eCustomerCardDefination card, List<eCustomerBalance> balances)
        {
            var rows = balances.Where(b => b.CUSTOMERID == card.LOGICALREF).ToList();
            if (rows.Count == 0)
                return;
            var total = rows.FirstOrDefault(b => b.CURRENCYNR == TotalBalanceRow);
            var each = rows.Where(b => b.CURRENCYNR != TotalBalanceRow).ToList();
            card.BALANCE = Math.Round(total != null ? total.BALANCE : each.Sum(b => b.BALANCE), 2);
            card.BALANCE_DETAIL = each.Count == 1 && each[0].CURRENCYNR == 0
                ? ""
                : string.Join("  /  ", each.Select(b => b.BALANCE.ToString("N2", CultureInfo.GetCultureInfo("tr-TR")) + "-" + (b.CURRENCYNAME ?? "").Trim()));
        }

        /// <summary>Moves a customer's balance by amount (in its currency row and in the total row); for saves that change what the customer owes.</summary>
        public void AddToCustomerBalance(eCompanyInfo company, int customerId, int currencyNr, string currencyName, double amount)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "Customer"))
                {
                    LocalSchema.Create<eCustomerBalance>(db);
                    foreach (var nr in new[] { currencyNr, TotalBalanceRow }.Distinct())
                    {
                        if (db.Execute("update \"eCustomerBalance\" set BALANCE = BALANCE + ? where CUSTOMERID = ? and CURRENCYNR = ?", amount, customerId, nr) == 0)
                            db.Insert(new eCustomerBalance { CUSTOMERID = customerId, CURRENCYNR = nr, CURRENCYNAME = nr == TotalBalanceRow ? "" : currencyName, BALANCE = amount });
                    }
                }
        }

        /// <summary>The user's route on a day: the dated rows, else the rows kept for every day (RootDate empty).</summary>
        public List<eRoot> Route(eCompanyInfo company, string userCode, DateTime day)
        {
            List<eRoot> all;
            lock (_lock)
                using (var db = OpenCompany(company, "Rota"))
                    all = LocalSchema.Read<eRoot>(db);
            var mine = all.Where(r => string.Equals(r.UserCode, userCode, StringComparison.OrdinalIgnoreCase)).ToList();
            var dated = mine.Where(r => r.RootDate == day.ToString("yyyy-MM-dd")).ToList();
            return (dated.Count > 0 ? dated : mine.Where(r => string.IsNullOrEmpty(r.RootDate))).OrderBy(r => r.OrderNumber).ToList();
        }

        /// <summary>Sets an address's GPS point. Answers the address, or null when there is none.</summary>
        public eCustomerAddress SetAddressPoint(eCompanyInfo company, int customerId, int addressRef, string latitude, string longitude)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "Customer"))
                {
                    var n = db.Execute("update \"eCustomerAddress\" set LATITUTE = ?, LONGITUDE = ? where CLIENTREF = ? and LOGICALREF = ?", latitude, longitude, customerId, addressRef);
                    if (n == 0)
                        return null;
                    return LocalSchema.Read<eCustomerAddress>(db).First(a => a.CLIENTREF == customerId && a.LOGICALREF == addressRef);
                }
        }

        /// <summary>
        /// Stores a new customer card with its addresses: the service gives it the next LOGICALREF and, when the
        /// card comes without one (or with the device's "M-" code), the next code of the company's "120." series.
        /// </summary>
        public eCustomerCardDefination AddCustomer(eCompanyInfo company, eCustomerCardDefination card, List<eCustomerAddress> addresses)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "Customer"))
                {
                    var cards = LocalSchema.Read<eCustomerCardDefination>(db);
                    var id = cards.Count == 0 ? 1 : cards.Max(c => Math.Max(c.LOGICALREF, c.ID)) + 1;
                    card.ID = id;
                    card.LOGICALREF = id;
                    if (string.IsNullOrWhiteSpace(card.CODE) || card.CODE.StartsWith("M-") || cards.Any(c => c.CODE == card.CODE))
                    {
                        var next = cards.Select(c => c.CODE).Where(c => c.StartsWith("120.")).Select(c => int.TryParse(c.Substring(4), out var k) ? k : 0).DefaultIfEmpty(0).Max() + 1;
                        card.CODE = "120." + next.ToString("000");
                    }
                    var rows = new List<eCustomerAddress>();
                    var addrId = LocalSchema.Read<eCustomerAddress>(db).Select(a => a.ID).DefaultIfEmpty(0).Max();
                    var i = 0;
                    foreach (var a in addresses ?? new List<eCustomerAddress>())
                    {
                        a.ID = ++addrId;
                        a.CLIENTREF = id;
                        a.LOGICALREF = i++;
                        rows.Add(a);
                    }
                    LocalSchema.Write(db, new List<eCustomerCardDefination> { card });
                    LocalSchema.Write(db, rows);
                    return card;
                }
        }
    }
}
