/*
 * Reads the bank card list and checks bank codes against a local database. Each call opens its own
 * BankLocalDB and disposes it when the call ends.
 */
using PriroVik.Helper;
using PriroVik.SQLiteManager.Bank;
using PriroVik.EntityMain.Bank.BankCard;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace PriroVik.Worker.Bank
{
    public class wBankManager : WorkerBase
    {

        public async Task<IList<eBankCard>> bankCardList()
        {
            // The return await sits inside the using block, so BankDB is disposed only after the
            // list has been fully read.
            using (BankLocalDB BankDB = new BankLocalDB())
            {
                return await BankDB.bankCardList();
            }
        }

        /// <summary>
        /// Runs synchronously and returns the store's answer as it is.
        /// </summary>
        public bool isExistBankCode(string Code)
        {
            using (BankLocalDB BankDB = new BankLocalDB ())
            {
                return BankDB.isExistBankCode(Code);
            }
        }
    }
}
