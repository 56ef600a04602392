/*
 * Reads the cash card list and checks cash codes against a local database. Each call opens its own
 * CashLocalDB and disposes it when the call ends.
 */
using PriroVik.Helper;
using PriroVik.SQLiteManager.Bank;
using PriroVik.SQLiteManager.Cash;
using PriroVik.EntityMain.Bank.BankCard;
using PriroVik.EntityMain.Cash.CashCard;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace PriroVik.Worker.Cash
{
    public class wCashManager : WorkerBase
    {

        public async Task<IList<eCashCard>> cashCardList()
        {
            // The awaited read finishes inside the using block, so the connection stays open until
            // the list is returned.
            using (CashLocalDB CashDB = new CashLocalDB())
            {
                return await CashDB.cashCardList();
            }
        }

        public bool isExistCashCode(string Code)
        {
            using (CashLocalDB CashDB = new CashLocalDB ())
            {
                return CashDB.isExistCashCode(Code);
            }
        }
    }
}
