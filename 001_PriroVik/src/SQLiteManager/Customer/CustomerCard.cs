/*
 * Stores customer cards on the device in their own SQLite database, as two tables: a card
 * definition row and an address row, linked by a shared CODE. Public methods convert between the
 * entity types used by the rest of the app and the local row types through the private Convert
 * helpers, so only the fields those helpers copy are kept locally. Insert gives each new card a
 * generated "M-" code; lookups by code come back through GetCustomer and GetCustomerCardAddress.
 * Each instance opens its own connection, and its locker serialises access only within that
 * instance.
 */
using System.Collections.Generic;
using System.Linq;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.Customer;
using MobileLanguages.Language.Common;
using SQLite;
using Xamarin.Forms;
using eCustCard = PriroVik.EntityMain.Customer.CARD.eCustomerCard;
using eCustCardDef = PriroVik.EntityMain.Customer.CARD.eCustomerCardDefination;
using eCustAddress = PriroVik.EntityMain.Customer.CARD.eCustomerAddress;


namespace PriroVik.SQLiteManager.Customer
{
    public class CustomerCard : WorkerBase
    {

        /// <summary>
        /// Opened once in the constructor and used for the life of the instance.
        /// </summary>
        SQLiteConnection _sqLiteConnection;

        /// <summary>
        /// Guards the connection; because it is per instance, two CustomerCard objects do not block
        /// each other.
        /// </summary>
        readonly object locker = new object();

        public CustomerCard()
        {
            string dbName = "CustomerCard.db3";
            // The database file sits under the current company's path, so each company gets its
            // own customer store.
            _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), dbName);
            lock (locker)
            {
                // sqlite-net's CreateTable creates the table when it is missing, so building the
                // object also prepares the schema.
                _sqLiteConnection.CreateTable<oCustomerCardDefination>();
                _sqLiteConnection.CreateTable<oCustomerAddress>();
            }
        }
      
        /// <summary>
        /// Reports its outcome through Result instead of throwing; any exception becomes a Failed
        /// result carrying the exception text.
        /// </summary>
        public void Insert(eCustCard Customer, out eOperationResult<string> Result)
        {
            try
            {
                oCustomerCardDefination d = ConvertCardDefinationFromOnline(Customer.CardDefination);
                // Only the first address is stored; an empty Address list throws here and ends as
                // a Failed result.
                oCustomerAddress a = ConvertAddressFromOnline(Customer.Address[0]);
                // The first 20 characters of a hyphenated GUID string are three hex groups, their
                // hyphens and one more digit, so a code looks like "M-1a2b3c4d-5e6f-7a8b-9" (22
                // characters).
                string iCode = System.Guid.NewGuid().ToString().Substring(0, 20);
                d.CODE = "M-" + iCode;
                // The address takes the card's code; later reads find a card's address by this
                // match.
                a.CODE = d.CODE;
                lock (locker)
                {
                    // The two inserts are separate statements, so if the address insert throws,
                    // the card row stays and the result is still Failed.
                    _sqLiteConnection.Insert(d);
                    _sqLiteConnection.Insert(a);
                }
                Result = new eOperationResult<string>(eOperationResultType.Succeeded, "", lngCommon.SaveSuccessMessage);
            }
            catch (System.Exception e)
            {
                Result = new eOperationResult<string>(eOperationResultType.Failed, "", lngCommon.OperationErrorMessage + " (" +e.ToString()+")");
            }
        }

        public void Delete(string CustomerCode, out eOperationResult<string> Result)
        {
            try
            {
                // GetCustomer returns null both when no row matches and when the lookup fails, so
                // either case is reported as RecordNotFound.
                eCustCardDef cCard = GetCustomer(CustomerCode);
                if (cCard == null)
                    Result = new eOperationResult<string>(eOperationResultType.Failed, "", lngCommon.RecordNotFound);
                else
                {
                    // Converting back to the local type only serves to reach the row ID used for
                    // the delete.
                    oCustomerCardDefination d = ConvertCardDefinationFromOnline(cCard);
                    // sqlite-net's Get throws when nothing matches, so a card without an address
                    // row ends in the catch with a Failed result and nothing deleted.
                    oCustomerAddress a = _sqLiteConnection.Get<oCustomerAddress>(x=> x.CODE == CustomerCode);
                    lock (locker)
                    {
                        // Delete<T> takes the row's primary key, which is why both IDs are fetched
                        // first.
                        _sqLiteConnection.Delete<oCustomerCardDefination>(d.ID);
                        _sqLiteConnection.Delete<oCustomerAddress>(a.ID);
                    }
                    Result = new eOperationResult<string>(eOperationResultType.Succeeded, "", "");
                }
              
            }
            catch (System.Exception e)
            {
                Result = new eOperationResult<string>(eOperationResultType.Failed, "", lngCommon.OperationErrorMessage + " ("+e.ToString()+")");
            }
        }

        public eCustCardDef GetCustomer(string CustomerCode)
        {
            eCustCardDef def = null;
            try
            {
                oCustomerCardDefination d = null;
                lock (locker)
                {
                    // Get throws when no card has this code; the catch turns that into a null
                    // return.
                    d = _sqLiteConnection.Get<oCustomerCardDefination>(x => x.CODE == CustomerCode);
                    def = ConvertCardDefinationFromOffline(d);
                }

                return def;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public List<eCustCard> GetAllCustomer()
        {
            try
            {
                List<eCustCard> resultData = null;
                lock (locker)
                {
                    // sqlite-net's Get throws when no row matches; a card without an address makes
                    // the catch return null for the whole list.
                    var address = _sqLiteConnection.Table<oCustomerAddress>().ToList();
                    var customerData = _sqLiteConnection.Table<oCustomerCardDefination>().ToList();
                    if (customerData != null)
                    {
                        resultData = new List<eCustCard>();
                        oCustomerCardDefination item;
                        oCustomerAddress itemAddress;
                        eCustCard cust;
                        for (int i = 0; i < customerData.Count; i++)
                        {
                            item = customerData[i];
                            // One query per card; if several addresses share a code, only the
                            // first found is attached.
                            itemAddress = _sqLiteConnection.Get<oCustomerAddress>(x => x.CODE == item.CODE);
                            // Each returned card carries a one-element Address list, the same
                            // shape Insert expects.
                            cust = new eCustCard();
                            cust.CardDefination = ConvertCardDefinationFromOffline(item);
                            cust.Address = new List<eCustAddress>();
                            cust.Address.Add(ConvertAddressFromOffline(itemAddress));
                            resultData.Add(cust);
                        }
                    }
                }
                return resultData;
            }
            catch (System.Exception e)
            {
                return null;
            }
        }

        public List<eCustCardDef> GetAllCustomerCardDefination()
        {
            try
            {

                // An empty table gives an empty list; any failure gives null.
                List<eCustCardDef> resultData = null;
                lock (locker)
                {
                    var customerData = _sqLiteConnection.Table<oCustomerCardDefination>().ToList();
                    if (customerData != null)
                    {
                        resultData = new List<eCustCardDef>();
                        oCustomerCardDefination item;
                        eCustCardDef it;
                        for (int i = 0; i < customerData.Count; i++)
                        {
                            item = customerData[i];
                            it = ConvertCardDefinationFromOffline(item);
                            resultData.Add(it);
                        }
                    }
                }
                return resultData;
            }
            catch (System.Exception e)
            {
                return null;
            }
        }
        
        public List<eCustAddress> GetCustomerCardAddress(string CustomerCode)
        {
            try
            {
                List<eCustAddress> resultData = null;
                lock (locker)
                {
                    // A card can have several address rows with the same code, and all of them are
                    // returned here.
                    var data = _sqLiteConnection.Table<oCustomerAddress>().Where(x => x.CODE == CustomerCode).ToList();
                    // No matching rows leaves resultData null, so callers get null rather than an
                    // empty list for an unknown code.
                    if (data != null && data.Count > 0)
                    {
                        oCustomerAddress item;
                        eCustAddress cust;
                        resultData = new List<eCustAddress>();
                        for (int i = 0; i < data.Count; i++)
                        {
                            item = data[i];
                            cust = ConvertAddressFromOffline(item);
                            resultData.Add(cust);
                        }
                    }
                    return resultData;
                }
            }
            catch (System.Exception e)
            {
                return null;
            }
        }

        #region CONVERT



        /// <summary>
        /// LOGICALREF is always stored as 0; the other listed fields, including ID and CODE, are
        /// copied as given.
        /// </summary>
        private oCustomerCardDefination ConvertCardDefinationFromOnline(eCustCardDef e)
        {
            return new oCustomerCardDefination()
            {
                ID = e.ID,
                LOGICALREF = 0,
                CODE = e.CODE,
                DEFINITION_ = e.DEFINITION_,
                INCHARGE = e.INCHARGE,
                TAXNR = e.TAXNR,
                TAXOFFICE = e.TAXOFFICE,
                TCKNO = e.TCKNO
            };
        }
        /// <summary>
        /// Fields the local table does not keep (balance, discount rate, payment ref, special and
        /// trading codes) come back as 0 or empty strings, not their earlier values.
        /// </summary>
        private eCustCardDef ConvertCardDefinationFromOffline(oCustomerCardDefination e)
        {
            return new eCustCardDef()
            {
                ID = e.ID,
                LOGICALREF = e.LOGICALREF,
                BALANCE = 0,
                CODE = e.CODE,
                CYPHCODE = "",
                DEFINITION_ = e.DEFINITION_,
                DISCRATE = 0,
                INCHARGE = e.INCHARGE,
                PAYMENTREF = 0,
                SPECODE = "",
                SPECODE2 = "",
                SPECODE3 = "",
                SPECODE4 = "",
                SPECODE5 = "",
                TAXNR = e.TAXNR,
                TAXOFFICE = e.TAXOFFICE,
                TCKNO = e.TCKNO,
                TRADINGGRP = "",
            };
        }
        /// <summary>
        /// Field-by-field copy; ConvertAddressFromOffline is its exact mirror, so an address
        /// round-trips unchanged.
        /// </summary>
        private oCustomerAddress ConvertAddressFromOnline(eCustAddress e)
        {
            return new oCustomerAddress()
            {
                ADDR1 = e.ADDR1,
                ADDR2 = e.ADDR2,
                CITY = e.CITY,
                CLIENTREF = e.CLIENTREF,
                CODE = e.CODE,
                COUNTRY = e.COUNTRY,
                DISTRICT = e.DISTRICT,
                EMAILADDR = e.EMAILADDR,
                FAXNR = e.FAXNR,
                ID = e.ID,
                LATITUTE = e.LATITUTE,
                LOGICALREF = e.LOGICALREF,
                LONGITUDE = e.LONGITUDE,
                NAME = e.NAME,
                TELNRS1 = e.TELNRS1,
                TELNRS2 = e.TELNRS2,
                TOWN = e.TOWN
            };
        }
        private eCustAddress ConvertAddressFromOffline(oCustomerAddress e)
        {
            return new eCustAddress()
            {
                ADDR1 = e.ADDR1,
                ADDR2 = e.ADDR2,
                CITY = e.CITY,
                CLIENTREF = e.CLIENTREF,
                CODE = e.CODE,
                COUNTRY = e.COUNTRY,
                DISTRICT = e.DISTRICT,
                EMAILADDR = e.EMAILADDR,
                FAXNR = e.FAXNR,
                ID = e.ID,
                LATITUTE = e.LATITUTE,
                LOGICALREF = e.LOGICALREF,
                LONGITUDE = e.LONGITUDE,
                NAME = e.NAME,
                TELNRS1 = e.TELNRS1,
                TELNRS2 = e.TELNRS2,
                TOWN = e.TOWN
            };
        }
        #endregion
    }

}
