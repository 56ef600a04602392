/*
 * Keeps draft documents (fiches) such as invoices and orders in a local SQLite file, together with
 * their item lines, general discounts and lot or serial numbers, and keeps their money totals in
 * step. PrepareTempFiche builds a new header from the customer, ship address and user settings,
 * and CreateFICHE stores a whole fiche: it inserts the header, registers it as the active fiche in
 * sData, and then inserts the discounts, lines and serial numbers under the new header ID. Line
 * inserts, updates and deletes end in UpdateItemListAndFiche, which rereads the active fiche's
 * lines and rewrites the line and header totals, so sData.ActiveFiche must point at the fiche
 * being edited. ReCalculateFiche runs a similar pricing pass entirely in memory and can expand kit
 * items into component lines. Most database calls on the connection are wrapped in one lock
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.EntityMain.Campaign;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager.Customer;
using MobileLanguages;
using MobileLanguages.Language;
using MobileLanguages.Language.Fiche;
using MobileLanguages.Language.Stock;
using SQLite;
using Xamarin.Forms;
using CARD = PriroVik.EntityMain.Customer.CARD;

namespace PriroVik.SQLiteManager.Fiche
{
    /// <summary>
    /// Data-access worker for the draft-fiche database. Each instance opens its own connection and
    /// has its own lock, so two instances do not serialize against each other. Several methods read
    /// sData.ActiveFiche instead of taking the fiche as an argument, so they only act on the fiche
    /// that was last made active.
    /// </summary>
    public class FicheLocalDB : WorkerBase
    {
        /// <summary>
        /// Authorization details of the user who was active when this instance was built.
        /// GetFicheList reads the purchase invoice type from it.
        /// </summary>
        eAuthorization _Auth;
        /// <summary>
        /// General settings captured when the instance is built. They supply the decimal places
        /// used in rounding, the default currency code and number, e-document switches and
        /// shelf-code ordering, so a settings change after construction is not seen here.
        /// UpdateItemListAndFiche is the exception: it rereads the settings into a local variable
        /// for its rounding.
        /// </summary>
        eGeneralSettings _General;
        /// <summary>
        /// Connection to TempFiche.db3 inside the company database folder. It holds the header,
        /// line, general discount and serial number tables.
        /// </summary>
        SQLiteConnection _sqLiteConnection;
        /// <summary>
        /// Guards this instance's use of the connection. C# lock is re-entrant on the same thread,
        /// so the methods called while it is held (InsertSerialNumbers from InsertLine,
        /// DeleteSerialNumbers from DeleteLine, and so on) can take it again without deadlocking.
        /// </summary>
        object locker = new object();

        /// <summary>
        /// Reads the active user's settings before anything else. The user must therefore be logged
        /// in before the class is constructed, because both fields are read straight from
        /// sData.ActiveUser.
        /// </summary>
        public FicheLocalDB()
        {
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
            String DBName = "TempFiche.db3";
            // The connection comes from the platform service registered with the dependency
            // service, and the file lives under the current company's path, so each company has
            // its own draft database.
            _sqLiteConnection = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), DBName);
            // sqlite-net's CreateTable creates a table only when it is missing, so running these
            // four calls on every construction is harmless for an existing file.
            _sqLiteConnection.CreateTable<eTempFiche>();
            _sqLiteConnection.CreateTable<eTempItemLine>();
            _sqLiteConnection.CreateTable<eGeneralDiscount>();
            _sqLiteConnection.CreateTable<eStockSerialNumber>();
        }

        /// <summary>
        /// Builds an unsaved header for a new fiche and returns it with a Succeeded result. It
        /// returns null with a Failed result when there is no active user, when the customer cannot
        /// be found, or when any step throws. Nothing is written to the database here; CreateFICHE
        /// or InsertFiche store the header later.
        /// </summary>
        public eTempFiche PrepareTempFiche(eTempFicheParameters Parameters, out eOperationResult<eTempFiche> Result)
        {
            using (CustomerCard _CustomerCard = new CustomerCard())
            {
                // Without an active user there is no salesman, branch or warehouse to copy, so the
                // method stops before touching any database.
                if (sData.ActiveUser == null)
                {
                    Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, Language.Common.lngCommon.ActiveUserNotFound);
                    return null;
                }
                // Aktif kullanıcı bilgileri
                eUser ActUser = PriroVik.Helper.sData.ActiveUser;
                // Temp fiche
                eTempFiche TempInvoice = null;
                try
                {
                    //Eğer cari liste tüm cariler şeklindeyse ve cari  local de varsa gelip localden çekiyor.
                    SQLite.SQLiteConnection _connCust = DependencyService.Get<ISqLiteConnection>().GetSqLiteConnection(sData.CompanyDBPath(), "Customer.db3");
                    // The customer is looked up first by its numeric reference in the separate
                    // Customer.db3 file. This file's lock is reused around that query even though
                    // it belongs to another connection.
                    String CustomerSql = "SELECT * FROM eCustomerCardDefination WHERE LOGICALREF= ?";
                    CARD.eCustomerCardDefination _Customer = null;

                    lock (locker)
                    {
                        _Customer = _connCust.Query<CARD.eCustomerCardDefination>(CustomerSql, Parameters.CustomerID).FirstOrDefault();
                    }
                    // When the local customer table has no matching row, the lookup falls back to
                    // CustomerCard by customer code. A null from both lookups leads to the
                    // CustomerNotFound failure at the end of the method.
                    if (_Customer == null)
                    {
                        _Customer = _CustomerCard.GetCustomer(Parameters.CustomerCode);
                    }
                    if (_Customer != null)
                    {
                        CARD.eCustomerAddress _ShipAddress = null;
                        // Get with a predicate throws when no row matches. The catch turns that
                        // case into a null address, so it reaches the fallback below.
                        try
                        {
                            lock (locker)
                            {
                                _ShipAddress = _connCust.Get<CARD.eCustomerAddress>(f => f.CLIENTREF == Parameters.CustomerID && f.LOGICALREF == Parameters.AddressID);
                            }

                        }
                        catch (Exception)
                        {
                            _ShipAddress = null;
                        }

                        // When the requested address is missing, the customer's first listed
                        // address is used. With no addresses at all, the header keeps address ID 0
                        // and empty address text.
                        if (_ShipAddress == null)
                        {
                            List<CARD.eCustomerAddress> _CustomerCardAddress = _CustomerCard.GetCustomerCardAddress(Parameters.CustomerCode);
                            if (_CustomerCardAddress != null && _CustomerCardAddress.Count > 0)
                            {
                                _ShipAddress = _CustomerCardAddress[0];
                            }
                        }

                        TempInvoice = new eTempFiche();

                        // Every address field falls back to 0 or an empty string when no address
                        // was found. For example, an address with CODE "A1" and NAME "Depot" gives
                        // ADDRESS_CODE_NAME "A1 - Depot".
                        TempInvoice.SHIP_ADDRESS_ID = _ShipAddress == null ? 0 : _ShipAddress.LOGICALREF;
                        TempInvoice.SALESMAN_ID = ActUser.UserDetail.Salesman.LOGICALREF;
                        TempInvoice.TRADING_GRP = _Customer.TRADINGGRP;
                        TempInvoice.SOURCE = Parameters.FicheSource;
                        TempInvoice.TRCODE = Parameters.TRCODE;
                        TempInvoice.STATUS = (int)eTempFicheStatus.Active;
                        TempInvoice.LOGO_REC_REFNO = 0;
                        TempInvoice.COMMON_REFNO = 0;
                        TempInvoice.ADDRESS1 = _ShipAddress == null ? "" : _ShipAddress.ADDR1;
                        TempInvoice.ADDRESS2 = _ShipAddress == null ? "" : _ShipAddress.ADDR2;
                        TempInvoice.ADDRESS_CODE_NAME = (_ShipAddress == null ? "" : _ShipAddress.CODE + " - " + _ShipAddress.NAME);
                        TempInvoice.CUSTOMER_ID = _Customer.LOGICALREF;
                        TempInvoice.CUSTOMERCODE = _Customer.CODE;
                        TempInvoice.CUSTOMERNAME = _Customer.DEFINITION_;
                        TempInvoice.CUSTOMERSPECODE = _Customer.SPECODE;
                        TempInvoice.CITY = _ShipAddress == null ? "" : _ShipAddress.CITY;
                        TempInvoice.TOWN = _ShipAddress == null ? "" : _ShipAddress.TOWN;
                        TempInvoice.DISTRIC = _ShipAddress == null ? "" : _ShipAddress.DISTRICT;
                        TempInvoice.COUNTRY = _ShipAddress == null ? "" : _ShipAddress.COUNTRY;
                        TempInvoice.TAXOFFICE = _Customer.TAXOFFICE;
                        TempInvoice.TAXNUMBER = _Customer.TAXNR;
                        TempInvoice.TCKNUMBER = _Customer.TCKNO;
                        // A fresh GUID identifies this draft. CreateOrderFicheForUpdate and
                        // CopyFiche overwrite it when they reuse or copy a fiche.
                        TempInvoice.GUID = sData.GUID();
                        TempInvoice.GEN_DISC_RATE = _Customer.DISCRATE;
                        TempInvoice.DISC_TYPE = _Customer.DISCTYPE;
                        TempInvoice.PAYMENT_REF = _Customer.PAYMENTREF;
                        TempInvoice.EMAIL = (_ShipAddress == null ? "" : _ShipAddress.EMAILADDR);
                        // The date is stored as text in the database date format. GetFicheList
                        // compares these strings with >= and <=, and GetLastFicheDate orders by
                        // them.
                        TempInvoice.DATE = DateTime.Now.Date.ToString(PriroVik.Helper.sData.DateStringFormatForDatabase());
                        TempInvoice.BRANCH_NR = ActUser.UserDetail.Branch.NR;
                        TempInvoice.BRANCH_CODE = ActUser.UserDetail.Branch.NAME;
                        TempInvoice.FACTORY_NR = ActUser.UserDetail.Factory == null ? 0 : ActUser.UserDetail.Factory.NR;
                        TempInvoice.DEPARTMENT_NR = ActUser.UserDetail.Department.NR;
                        TempInvoice.WAREHOUSE_NUMBER = ActUser.UserDetail.Warehouse.NR;
                        TempInvoice.WAREHOUSE_CODE = ActUser.UserDetail.Warehouse.NAME;
                        TempInvoice.WAREHOUSE_COST_GROUP = ActUser.UserDetail.Warehouse.COSTGRP;

                        // Pads the hour and minute to two digits. For example, 9:05 gives "09" and
                        // "05", so TIME becomes "09:05".
                        string hour = DateTime.Now.Hour.ToString().Length <= 1 ? "0" + DateTime.Now.Hour : DateTime.Now.Hour.ToString();
                        string minute = DateTime.Now.Minute.ToString().Length <= 1 ? "0" + DateTime.Now.Minute : DateTime.Now.Minute.ToString();
                        TempInvoice.TIME = hour + ":" + minute;

                        TempInvoice.VAT_RATE = _General.GeneralVat;
                        TempInvoice.LINEEXCTYP = _General.LineExchangeType;

                        // The transaction currency is copied from the customer only when lines use
                        // the transaction-currency exchange type. Otherwise TRCURR keeps its
                        // default, which UpdateItemListAndFiche treats as the local currency when
                        // it is 0.
                        if (TempInvoice.LINEEXCTYP == (int)Model.Enums.stockPriceType.Transaction_Currency)
                        {
                            TempInvoice.TRCURRCODE = _Customer.CURRENCY_NAME;
                            TempInvoice.TRCURR = _Customer.CURRENCY;
                        }

                        TempInvoice.TRRATE = 0;
                        TempInvoice.SHIPPED_TYPE = 0;
                        TempInvoice.ROOT_ENABLE = Parameters.RootEnabled;
                        TempInvoice.ROOT_ORDER_ENABLE = Parameters.RootOrderEnabled;
                        TempInvoice.ROOT_ORDER_NUMBER = Parameters.RootOrderNumber;
                        TempInvoice.ROOT_USERCODE = sData.ActiveUser.SysUser.Code;
                        TempInvoice.PREPAYMENT_TOTAL = Parameters.PrePaymentTotal;
                        TempInvoice.PREPAYMENT_REMAINED = Parameters.PrePaymentRemained;
                        TempInvoice.PREPAYMENT_ACTIVE = Parameters.PrePaymentActive;
                        // The e-invoice and e-archive flags exclude each other. When e-invoicing
                        // is on, a customer flag of 1 sets IS_EINVOCE_CUSTOMER, a flag of 0 sets
                        // IS_EARCHIVE_CUSTOMER, and any other value leaves both at 0. The waybill
                        // pair works the same way under the e-waybill setting.
                        int EInvoiceCustomer = _Customer.IS_EINVOCE_CUSTOMER;
                        int EWayBillCustomer = _Customer.IS_EWAYBILL_CUSTOMER;
                        TempInvoice.IS_EINVOCE_CUSTOMER = _General.UsingEinvoice && EInvoiceCustomer == 1 ? 1 : 0;
                        TempInvoice.IS_EARCHIVE_CUSTOMER = _General.UsingEinvoice && EInvoiceCustomer == 0 ? 1 : 0;
                        TempInvoice.IS_EWAYBILL_CUSTOMER = _General.UsingEWaybill && EWayBillCustomer == 1 ? 1 : 0;
                        TempInvoice.IS_EWAYBILL_ARCHIVE_CUSTOMER = _General.UsingEWaybill && EWayBillCustomer == 0 ? 1 : 0;
                        TempInvoice.INSTEADOF_DESP = _Customer.INSTEADOFDESP;

                        // Invoices and orders only choose an e-invoice mode. When e-invoicing is
                        // on, this branch leaves the e-waybill fields at their defaults. Other
                        // sources fall through to the e-waybill branch.
                        if (TempInvoice.SOURCE == (int)eFicheSource.Invoice || TempInvoice.SOURCE == (int)eFicheSource.Order)
                        {
                            if (_General.UsingEinvoice)
                            {
                                if (TempInvoice.IS_EINVOCE_CUSTOMER == 1)
                                {
                                    TempInvoice.E_INVOICE = (int)eDocumentGenerationTransactionType.eInvoice;
                                    // A customer profile of 0 means none is set, so the company's
                                    // default e-invoice scenario is used instead.
                                    TempInvoice.E_INVOICE_SENARYO = _Customer.EINVOCE_PROFIL == 0 ? _General.DefaultEInvoiceSenaryo : _Customer.EINVOCE_PROFIL;
                                }
                                else
                                {
                                    TempInvoice.E_INVOICE = (int)eDocumentGenerationTransactionType.eArchiveInvoice;
                                    TempInvoice.E_INVOICE_SENARYO = (int)eEinvoice.eEInovice_Temmeluname;
                                }
                            }
                            else
                            {
                                TempInvoice.E_INVOICE = (int)eDocumentGenerationTransactionType.Default;
                                TempInvoice.E_INVOICE_SENARYO = (int)eEinvoice.Unknown;
                                TempInvoice.E_WAYBILL = (int)eDocumentGenerationTransactionType.Default;
                                TempInvoice.E_WAYBILL_SENARYO = (int)eEWayBill._Unknown;
                            }
                        }
                        else if (_General.UsingEWaybill)
                        {
                            // This branch handles non-invoice, non-order sources when e-waybill is
                            // on. It reads IS_EINVOCE_CUSTOMER, which is 1 only if e-invoicing is
                            // also enabled, so with e-invoicing off the else path is taken.
                            if (TempInvoice.IS_EINVOCE_CUSTOMER == 1)
                            {
                                TempInvoice.E_INVOICE = (int)eDocumentGenerationTransactionType.eInvoice;
                                TempInvoice.E_INVOICE_SENARYO = _Customer.EINVOCE_PROFIL == 0 ? _General.DefaultEInvoiceSenaryo : _Customer.EINVOCE_PROFIL; ;
                                TempInvoice.E_WAYBILL = (int)eDocumentGenerationTransactionType.eWaybill;
                                TempInvoice.E_WAYBILL_SENARYO = (int)eEinvoice.eEInovice_Temmeluname;
                            }
                            else
                            {
                                TempInvoice.E_INVOICE = (int)eDocumentGenerationTransactionType.eArchiveInvoice;
                                TempInvoice.E_INVOICE_SENARYO = (int)eEInvoice_WayBill.eArchiveInvoice;
                                TempInvoice.E_WAYBILL = (int)eDocumentGenerationTransactionType.eWaybill;
                                TempInvoice.E_WAYBILL_SENARYO = (int)eEWayBill._Despatch;
                            }
                        }
                        else
                        {
                            // With neither e-invoice nor e-waybill in use, both document types and
                            // scenarios are reset to their default and unknown values.
                            TempInvoice.E_INVOICE = (int)eDocumentGenerationTransactionType.Default;
                            TempInvoice.E_INVOICE_SENARYO = (int)eEinvoice.Unknown;
                            TempInvoice.E_WAYBILL = (int)eDocumentGenerationTransactionType.Default;
                            TempInvoice.E_WAYBILL_SENARYO = (int)eEWayBill._Unknown;
                        }

                        TempInvoice.TRANSPORTER_CODE = ActUser.UserDetail.TRANSPORTER_CODE;
                        TempInvoice.DRV_NAME = ActUser.UserDetail.DRV_NAME;
                        TempInvoice.DRV_SURNAME = ActUser.UserDetail.DRV_SURNAME;
                        TempInvoice.DRV_TCK = ActUser.UserDetail.DRV_TCK;
                        TempInvoice.DRV_PLATENO = ActUser.UserDetail.DRV_PLATENO;
                        // On success the caller gets the header through both the return value and
                        // the result; the header has no database ID yet.
                        Result = new eOperationResult<eTempFiche>(eOperationResultType.Succeeded, "PrepareTempInvoice", Language.Common.lngCommon.OperationCompletedMessage);
                        return TempInvoice;
                    }
                    else
                    {
                        // The failure message includes the customer code that was searched for, in
                        // brackets, to help tell which customer was missing.
                        Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "", Language.Customer.lngCustomerMessage.CustomerNotFoundMessage + " [ " + Parameters.CustomerCode + " ] ");
                        return null;
                    }

                }
                catch (Exception err)
                {
                    // Any exception during the lookups or field copying becomes a Failed result
                    // carrying the exception text, and no header is returned.
                    Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "PrepareTempFiche", err.ToString());
                    return null;
                }
            }
        }

        /// <summary>
        /// Stores a complete fiche in order: header, general discounts, lines, then serial numbers.
        /// Each child row gets the header's new ID. CommonFiche keeps the line numbers given by the
        /// caller. FromOrderUpdate recalculates each line and delays the fiche-total pass to the
        /// last line. CopyFiche skips the serial numbers. ReturnData holds the stored header.
        /// </summary>
        public void CreateFICHE(FICHE Fiche, bool CommonFiche, bool FromOrderUpdate, bool CopyFiche, eTempFicheParameters _Parameters, out eOperationResult<FICHE> Result)
        {

            if (Fiche == null)
            {
                Result = new eOperationResult<FICHE>(eOperationResultType.Failed, "", lngFicheMessage.FicheNotFound);
                return;
            }

            if (Fiche.FicheHeader == null)
            {
                Result = new eOperationResult<FICHE>(eOperationResultType.Failed, "", lngFicheMessage.FicheNotFound);
                return;

            }

            if (Fiche.FicheLines == null || Fiche.FicheLines.Count == 0)
            {
                Result = new eOperationResult<FICHE>(eOperationResultType.Failed, "", lngFicheMessage.FicheLinesNotFound);
                return;

            }

            //Fiche işlemleri
            eOperationResult<eTempFiche> OperationResult;
            // The header object passed in is modified in place and inserted, so the caller's FICHE
            // ends up holding the database ID.
            eTempFiche _TempFiche = Fiche.FicheHeader;
            _TempFiche.STATUS = (int)eTempFicheStatus.Active;
            if (FromOrderUpdate)
            {
                _TempFiche.ROOT_USERCODE = sData.ActiveUser.SysUser.Code;
            }

            // An empty or blank transaction currency code is replaced with the company default
            // before the header is saved.
            if (String.IsNullOrWhiteSpace(_TempFiche.TRCURRCODE))
            {
                _TempFiche.TRCURRCODE = _General.DefaultCurrencyCode;
            }

            // If the header insert fails, the method stops before anything else is written, so no
            // discount or line rows are left without a header.
            InsertFiche(_TempFiche, out OperationResult);

            if (!OperationResult.IsSucceeded)
            {
                Result = new eOperationResult<FICHE>(eOperationResultType.Failed, "", OperationResult.Message);
                return;
            }
            Fiche.FicheHeader = _TempFiche;
            // The fiche must be made active before the lines are added, because InsertLine calls
            // UpdateItemListAndFiche, which finds the fiche to total through sData.ActiveFiche.
            PriroVik.Helper.sData.SetActiveFiche(Fiche.FicheHeader, _Parameters);

            //General Discount işlemleri
            if (Fiche.GeneralDiscounts != null && Fiche.GeneralDiscounts.Count > 0)
            {
                eOperationResult<eGeneralDiscount> DiscountResult;
                // Pads the discount list to five rows with 0% entries. A list of 2 gets three more
                // rows, for example. A list of five or more is left as it is.
                switch (Fiche.GeneralDiscounts.Count)
                {
                    case 1:
                        Fiche.GeneralDiscounts.Add(new eGeneralDiscount() { FICHE_ID = Fiche.FicheHeader.ID, DISCPER = 0 });
                        Fiche.GeneralDiscounts.Add(new eGeneralDiscount() { FICHE_ID = Fiche.FicheHeader.ID, DISCPER = 0 });
                        Fiche.GeneralDiscounts.Add(new eGeneralDiscount() { FICHE_ID = Fiche.FicheHeader.ID, DISCPER = 0 });
                        Fiche.GeneralDiscounts.Add(new eGeneralDiscount() { FICHE_ID = Fiche.FicheHeader.ID, DISCPER = 0 });
                        break;
                    case 2:
                        Fiche.GeneralDiscounts.Add(new eGeneralDiscount() { FICHE_ID = Fiche.FicheHeader.ID, DISCPER = 0 });
                        Fiche.GeneralDiscounts.Add(new eGeneralDiscount() { FICHE_ID = Fiche.FicheHeader.ID, DISCPER = 0 });
                        Fiche.GeneralDiscounts.Add(new eGeneralDiscount() { FICHE_ID = Fiche.FicheHeader.ID, DISCPER = 0 });
                        break;
                    case 3:
                        Fiche.GeneralDiscounts.Add(new eGeneralDiscount() { FICHE_ID = Fiche.FicheHeader.ID, DISCPER = 0 });
                        Fiche.GeneralDiscounts.Add(new eGeneralDiscount() { FICHE_ID = Fiche.FicheHeader.ID, DISCPER = 0 });
                        break;
                    case 4:
                        Fiche.GeneralDiscounts.Add(new eGeneralDiscount() { FICHE_ID = Fiche.FicheHeader.ID, DISCPER = 0 });
                        break;
                    default:
                        break;
                }

                // All discount rows, including those that came from the caller and may carry an
                // earlier fiche's ID, are stamped with the new header ID before insert.
                for (int i = 0; i < Fiche.GeneralDiscounts.Count; i++)
                {
                    Fiche.GeneralDiscounts[i].FICHE_ID = Fiche.FicheHeader.ID;
                }

                InsertDiscount(Fiche.GeneralDiscounts, out DiscountResult);

            }
            else
            {
                // A fiche with no general discounts still gets five 0% rows, so later code that
                // updates discounts by row always finds them.
                Fiche.GeneralDiscounts = new List<eGeneralDiscount>();

                Fiche.GeneralDiscounts.Add(new eGeneralDiscount() { FICHE_ID = Fiche.FicheHeader.ID, DISCPER = 0 });
                Fiche.GeneralDiscounts.Add(new eGeneralDiscount() { FICHE_ID = Fiche.FicheHeader.ID, DISCPER = 0 });
                Fiche.GeneralDiscounts.Add(new eGeneralDiscount() { FICHE_ID = Fiche.FicheHeader.ID, DISCPER = 0 });
                Fiche.GeneralDiscounts.Add(new eGeneralDiscount() { FICHE_ID = Fiche.FicheHeader.ID, DISCPER = 0 });
                Fiche.GeneralDiscounts.Add(new eGeneralDiscount() { FICHE_ID = Fiche.FicheHeader.ID, DISCPER = 0 });


                eOperationResult<eGeneralDiscount> DiscountResult;
                InsertDiscount(Fiche.GeneralDiscounts, out DiscountResult);
            }

            //LineItem İşlemleri
            if (Fiche.FicheLines != null && Fiche.FicheLines.Count > 0)
            {
                eOperationResult<eTempItemLine> LineResult = null;
                // Each line is re-pointed to the new header before it is inserted.
                for (int i = 0; i < Fiche.FicheLines.Count; i++)
                {
                    eTempItemLine _Line = Fiche.FicheLines[i];
                    _Line.FICHE_ID = Fiche.FicheHeader.ID;
                    // For an order update or a copy, each line is rebuilt by ReCalculateItemLine
                    // from its price, amount, VAT and discount rates, so totals carried over from
                    // the source are not trusted.
                    if (FromOrderUpdate)
                    {
                        _Line = ReCalculateItemLine(_Line, Fiche.FicheHeader);
                        // Every line except the last is passed with FromOrderUpdate set, so it
                        // keeps its line number and skips the fiche-total pass. The last line is
                        // passed without it, which makes InsertLine total the fiche once. Unless
                        // CommonFiche is set, that last line also gets its line number from
                        // MaxOrderNumber.
                        if (i == Fiche.FicheLines.Count - 1)
                        {
                            AddOrUpdateItemLine(_Line, null, false, false, CommonFiche, false, out LineResult);
                        }
                        else
                        {
                            AddOrUpdateItemLine(_Line, null, false, false, CommonFiche, FromOrderUpdate, out LineResult);
                        }
                    }
                    else
                    {
                        // On the plain path, each insert numbers the line after the current
                        // maximum unless CommonFiche is set, and reruns the fiche totals.
                        AddOrUpdateItemLine(_Line, null, false, false, CommonFiche, FromOrderUpdate, out LineResult);
                    }
                }
            }

            //Stock Serial number işlemleri
            if (!CopyFiche && Fiche.SerialNumbers != null && Fiche.SerialNumbers.Count > 0)
            {
                // Serial and lot numbers are attached to the new header ID and inserted as one
                // batch. They keep the line numbers they arrived with.
                eOperationResult<eStockSerialNumber> SerialResult;
                for (int i = 0; i < Fiche.SerialNumbers.Count; i++)
                {
                    Fiche.SerialNumbers[i].FICHE_ID = Fiche.FicheHeader.ID;
                }
                InsertSerialNumbers(Fiche.SerialNumbers, out SerialResult);
            }
            // Success is reported even if a discount or line insert failed, because those results
            // are not checked here.
            Result = new eOperationResult<FICHE>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.OperationCompletedMessage);
            Result.ReturnData = Fiche.FicheHeader;
        }

        /// <summary>
        /// Replaces an order that was already pulled into the local draft database with the fiche
        /// given by the caller. The new fiche keeps the old draft's GUID, and the old draft is
        /// deleted before CreateFICHE stores the new one as an order update.
        /// </summary>
        public void CreateOrderFicheForUpdate(FICHE Fiche, eTempFicheParameters Parameters, out eOperationResult<FICHE> Result)
        {
            eTempFiche _Fiche = null;
            try
            {
                // sqlite-net's Get throws when no row matches, so the catch below is the not-found
                // path. It still needs a new GUID, just like the explicit null branch.
                _Fiche = _sqLiteConnection.Get<eTempFiche>(s => s.LOGO_REC_REFNO == Fiche.FicheHeader.LOGO_REC_REFNO && s.SOURCE == (int)eFicheSource.Order);
                if (_Fiche != null)
                {
                    // Carrying the GUID over keeps the rebuilt fiche identified as the same draft.
                    Fiche.FicheHeader.GUID = _Fiche.GUID;
                    eOperationResult<eTempFiche> FicheResult;
                    DeleteFiche(_Fiche, out FicheResult);
                }
                else
                {
                    Fiche.FicheHeader.GUID = sData.GUID();
                }
            }
            catch (Exception err)
            {
                // No existing draft was found, so the fiche gets a new identity.
                Fiche.FicheHeader.GUID = sData.GUID();
            }

            // Passed as an order update and not as a copy, so lines are recalculated and serial
            // numbers are kept.
            CreateFICHE(Fiche, false, true, false, Parameters, out Result);
        }

        /// <summary>
        /// Turns a fiche into a new draft. It clears the record reference numbers and the document
        /// number, takes the salesman, source, type and route and prepayment values from the
        /// current user and the parameters, and gives the copy a new GUID. Then CreateFICHE stores
        /// it with lines recalculated and serial numbers left out.
        /// </summary>
        public void CopyFiche(FICHE Fiche, eTempFicheParameters Parameters, out eOperationResult<FICHE> Result)
        {
            eTempFiche _Fiche = Fiche.FicheHeader;

            // Zero record references mark the copy as not yet sent anywhere, so it is not matched
            // to the source document.
            _Fiche.LOGO_REC_REFNO = 0;
            _Fiche.COMMON_REFNO = 0;
            _Fiche.DOCUMENT_NUMBER = "";
            //Satış elamanı kendinindir
            _Fiche.SALESMAN_ID = PriroVik.Helper.sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
            _Fiche.SOURCE = Parameters.FicheSource;
            _Fiche.TRCODE = Parameters.TRCODE;
            _Fiche.STATUS = (int)eTempFicheStatus.Active;
            _Fiche.SHIPPED_TYPE = 0;
            _Fiche.ROOT_ENABLE = Parameters.RootEnabled;
            _Fiche.ROOT_ORDER_ENABLE = Parameters.RootOrderEnabled;
            _Fiche.ROOT_ORDER_NUMBER = Parameters.RootOrderNumber;
            _Fiche.ROOT_USERCODE = PriroVik.Helper.sData.ActiveUser.SysUser.Code;
            _Fiche.PREPAYMENT_TOTAL = Parameters.PrePaymentTotal;
            _Fiche.PREPAYMENT_REMAINED = Parameters.PrePaymentRemained;
            _Fiche.PREPAYMENT_ACTIVE = Parameters.PrePaymentActive;
            // A new GUID keeps the copy from sharing identity with the fiche it came from.
            _Fiche.GUID = sData.GUID();
            // FromOrderUpdate is true here too, so the copied lines are recalculated, and
            // CopyFiche true skips the source's serial numbers.
            CreateFICHE(Fiche, false, true, true, Parameters, out Result);
        }

        //Buradaki metot order localdeki fişe bakıyor ve biri varsa onu siliyor.
        public void DeleteOrderFicheFromLocalDB(int REFNO)
        {
            // Any exception, including Get's not-found exception, is swallowed, so calling this
            // for a reference that is not stored locally does nothing.
            eTempFiche _Fiche = null;
            try
            {
                // The match is limited to order-source fiches, so a fiche of another source with
                // the same record reference is left alone.
                _Fiche = _sqLiteConnection.Get<eTempFiche>(s => s.LOGO_REC_REFNO == REFNO && s.SOURCE == (int)eFicheSource.Order);
                if (_Fiche != null)
                {
                    eOperationResult<eTempFiche> FicheResult;
                    DeleteFiche(_Fiche, out FicheResult);
                }
            }
            catch (Exception err)
            {

            }

        }

        /// <summary>
        /// Rebuilds one line's money fields from its price, amount, VAT and six cascading discount
        /// rates, and returns a new line object. The input is not changed. Amounts are rounded with
        /// the company decimal settings. With TotalDecimal 2, a line at price 118, VAT 18%
        /// included, amount 2, and discounts 10% and 5% gives a net unit price of 85.5, discount
        /// 29, VAT base 171, VAT 30.78 and LINE_TOTAL 201.78.
        /// </summary>
        public eTempItemLine ReCalculateItemLine(eTempItemLine e, eTempFiche tFiche)
        {
            double TotalAmount, Amount, Price, Vat;
            double discountPer1, discountPer2, discountPer3, discountPer4, discountPer5, discountPer6;
            double totalDisc1, totalDisc2, totalDisc3, totalDisc4, totalDisc5, totalDisc6, totalDiscountsRate, totalDiscount;
            double LineTotal, total, vatMatrah;
            double NetVatMatrah, NetDiscTotal;
            double totalDiscountMtrah;
            Amount = e.AMOUNT;
            Price = e.PRICE;
            Vat = e.VAT;

            discountPer1 = e.DISC1_RATE;
            discountPer2 = e.DISC2_RATE;
            discountPer3 = e.DISC3_RATE;
            discountPer4 = e.DISC4_RATE;
            discountPer5 = e.DISC5_RATE;
            discountPer6 = e.DISC6_RATE;

            // TOTAL is price times amount as entered, still VAT-inclusive when VAT_INC is 1. In
            // the example that is 236.
            total = Math.Round(Price * Amount, _General.TotalDecimal);

            // discount hesaplaları  
            double tPrice = Price;
            // A VAT-inclusive price is first converted to a net price. For example, 118 / (1 +
            // 18/100) = 100. All discount and base figures start from this net price.
            if (e.VAT_INC == 1)
            {
                tPrice = (Price / (1 + (Vat / 100)));
            }

            double price = tPrice;

            // The discounts cascade: each rate applies to the price left after the previous one.
            // 10% of 100 is 10, leaving 90, then 5% of 90 is 4.5, leaving 85.5. A 0% rate passes
            // the price through unchanged.
            totalDisc1 = price * discountPer1 / 100;
            price -= totalDisc1;

            totalDisc2 = price * discountPer2 / 100;
            price -= totalDisc2;

            totalDisc3 = price * discountPer3 / 100;
            price -= totalDisc3;

            totalDisc4 = price * discountPer4 / 100;
            price -= totalDisc4;

            totalDisc5 = price * discountPer5 / 100;
            price -= totalDisc5;

            totalDisc6 = price * discountPer6 / 100;
            price -= totalDisc6;

            // This is the per-unit discount sum, 14.5 in the example, despite the name. The next
            // line turns it into the net unit price, 100 - 14.5 = 85.5, rounded to the price
            // decimals.
            totalDiscountsRate = Math.Round(totalDisc1 + totalDisc2 + totalDisc3 + totalDisc4 + totalDisc5 + totalDisc6, _General.TotalDecimal);

            totalDiscount = Math.Round((tPrice - totalDiscountsRate), _General.PriceDecimal);
            // discount hesaplaları  
            totalDiscountsRate = Math.Round(totalDiscountsRate * Amount, _General.TotalDecimal);
            //discount hesapları
            totalDisc1 = Math.Round(totalDisc1 * Amount, _General.TotalDecimal);
            totalDisc2 = Math.Round(totalDisc2 * Amount, _General.TotalDecimal);
            totalDisc3 = Math.Round(totalDisc3 * Amount, _General.TotalDecimal);
            totalDisc4 = Math.Round(totalDisc4 * Amount, _General.TotalDecimal);
            totalDisc5 = Math.Round(totalDisc5 * Amount, _General.TotalDecimal);
            totalDisc6 = Math.Round(totalDisc6 * Amount, _General.TotalDecimal);
            //discount hesapları

            totalDiscountMtrah = Math.Round(totalDiscount * Amount, _General.TotalDecimal);

            // The net amount before VAT. In the example, 85.5 * 2 = 171. It is stored as both
            // VATMATRAH and NET_TOTAL.
            NetVatMatrah = Math.Round(totalDiscountMtrah, _General.TotalDecimal);


            // Despite its name, vatMatrah holds the VAT amount, 171 * 18 / 100 = 30.78. It is
            // stored as VATAMNT.
            vatMatrah = Math.Round((totalDiscountMtrah * Vat / 100), _General.TotalDecimal);

            // The line total includes VAT here: 171 + 30.78 = 201.78.
            LineTotal = Math.Round(vatMatrah + totalDiscountMtrah, _General.TotalDecimal);

            // T_TOTAL is the net price times the amount before discounts, 200 in the example.
            // UpdateItemListAndFiche sums it into GROSS_TOTAL.
            TotalAmount = Math.Round(tPrice * Amount, _General.TotalDecimal);

            NetDiscTotal = Math.Round(totalDiscountsRate, _General.TotalDecimal);


            // The new line keeps the original ID and line number, so Update or Insert can use it
            // in place of the original. FICHE_ID and SOURCE_ come from the given header. BARCODE
            // and SPECODE1 are cut to their first 17 characters and SPECODE2 to 38. GEN_DISC_TOTAL
            // starts at 0 until the fiche-level pass fills it.
            return new eTempItemLine()
            {
                ID = e.ID,
                LINETYPE = e.LINETYPE,
                LINE_NUMBER = e.LINE_NUMBER,
                FICHE_ID = tFiche.ID,
                SOURCE_ = tFiche.SOURCE,
                STOCKREF = e.STOCKREF,
                STOCK_CODE = e.STOCK_CODE,
                STOCK_NAME = e.STOCK_NAME,
                CARDTYPE = e.CARDTYPE, 
                IO_CODE=e.IO_CODE,
                UOMREF = e.UOMREF,
                USREF = e.USREF,
                UNIT_NAME = e.UNIT_NAME,
                UINFO1 = e.UINFO1,
                UINFO2 = e.UINFO2,
                BARCODE = e.BARCODE.Length >= 17 ? e.BARCODE.Substring(0, 17) : e.BARCODE,
                SPECODE1 = e.SPECODE1.Length >= 17 ? e.SPECODE1.Substring(0, 17) : e.SPECODE1,
                SPECODE2 = e.SPECODE2.Length >= 38 ? e.SPECODE2.Substring(0, 38) : e.SPECODE2,
                //Miktar /Fiyat/Toplam
                AMOUNT = Amount,
                PRICE = Price,
                TOTAL = total,
                T_TOTAL = TotalAmount,
                LINEEXP = e.LINEEXP,
                //Vergi
                VAT = Vat,
                //Discount
                DISC1_RATE = discountPer1,
                DISC2_RATE = discountPer2,
                DISC3_RATE = discountPer3,
                DISC4_RATE = discountPer4,
                DISC5_RATE = discountPer5,
                DISC6_RATE = discountPer6,
                DISC1_TOTAL = totalDisc1,
                DISC2_TOTAL = totalDisc2,
                DISC3_TOTAL = totalDisc3,
                DISC4_TOTAL = totalDisc4,
                DISC5_TOTAL = totalDisc5,
                DISC6_TOTAL = totalDisc6,
                GEN_DISC_TOTAL = 0,
                DISC_TOTAL = NetDiscTotal,
                //Kdv matrahı
                VATMATRAH = NetVatMatrah,
                //Kdv Miktarı
                VATAMNT = vatMatrah,
                //Satır toplamı
                LINE_TOTAL = LineTotal,
                //Net toplam
                NET_TOTAL = NetVatMatrah,
                //Net fiyat
                NET_PRICE = totalDiscount,
                SOURCEINDEX = e.SOURCEINDEX,
                SOURCECOSTGRP = e.SOURCECOSTGRP,
                SOURCE_NAME = e.SOURCE_NAME,
                TRACKTYPE = e.TRACKTYPE,
                DELIVERY_CODE = e.DELIVERY_CODE,
                DELIVERY_DATE = e.DELIVERY_DATE,
                SERIAL_NUMBERS = e.SERIAL_NUMBERS,
                ITEM_SIZE = e.ITEM_SIZE,
                ITEM_GROSS_SIZE = e.ITEM_GROSS_SIZE,
                ITEM_WEIGHT = e.ITEM_WEIGHT,
                ITEM_GROSS_WEIGHT = e.ITEM_GROSS_WEIGHT,
                TRCURR = e.TRCURR,
                TRRATE = e.TRRATE,
                PRCURR = e.PRCURR,
                PRRATE = e.PRRATE,
                PRPRICE = e.PRPRICE,
                PRCURRCODE = e.PRCURRCODE,
                SHELFCODE = e.SHELFCODE,
                SALESMAN_REF = e.SALESMAN_REF,
                SECOND_AMOUNT = e.SECOND_AMOUNT,
                SECOND_UINFO1 = e.SECOND_UINFO1,
                SECOND_UINFO2 = e.SECOND_UINFO2,
                SECOND_UNIT_NAME = e.SECOND_UNIT_NAME,
                VAT_INC = e.VAT_INC,
                VARIANTREF = e.VARIANTREF,
                VARIANTCODE = e.VARIANTCODE,
                PROM_LINE_NUMBER = e.PROM_LINE_NUMBER
            };
        }

        /// <summary>
        /// Inserts the header row and reports success or failure. CreateFICHE reads the header's ID
        /// right after this call, so it relies on the insert filling in the key.
        /// </summary>
        public void InsertFiche(eTempFiche s, out eOperationResult<eTempFiche> Result)
        {
            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Insert(s);
                }
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.SaveSuccessMessage);
            }
            catch (Exception err)
            {
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + err.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes every column of the header row back by its key. UpdateItemListAndFiche uses it
        /// after recalculating totals.
        /// </summary>
        public void UpdateFiche(eTempFiche s, out eOperationResult<eTempFiche> Result)
        {
            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Update(s);
                }
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.UpdateSuccessMessage);
            }
            catch (Exception err)
            {
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + err.ToString() + ")");
            }

        }

        /// <summary>
        /// Deletes a fiche, then all of its lines with their serial numbers, then its general
        /// discounts. The header row goes first. If a child step fails, the header stays deleted
        /// and the result carries that step's message.
        /// </summary>
        public void DeleteFiche(eTempFiche s, out eOperationResult<eTempFiche> Result)
        {
            int _FicheID = s.ID;
            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Delete<eTempFiche>(_FicheID);
                }
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.DeleteSuccessMessage);

                eOperationResult<eTempItemLine> LineResult;
                // Lines are looked up by the fiche ID saved before the header was deleted. The
                // header object itself is not needed after this point.
                DeleteAllLine(_FicheID, out LineResult);
                if (!LineResult.IsSucceeded)
                {
                    Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "", LineResult.Message);
                    return;
                }
                // The discount result replaces the earlier success only when it failed. Otherwise
                // the delete-success message set above is kept.
                eOperationResult<eGeneralDiscount> DiscountResult;
                DeleteAllDiscount(_FicheID, out DiscountResult);
                if (!DiscountResult.IsSucceeded)
                {
                    Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "", DiscountResult.Message);
                }
            }
            catch (Exception err)
            {
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + err.ToString() + ")");
            }

        }

        /// <summary>
        /// Marks a draft as ready to send and adjusts the customer's local balance for invoices. A
        /// fiche with no lines is refused with the empty-product-list message and is not marked.
        /// </summary>
        public void SaveFiche(eTempFiche s, out eOperationResult<eTempFiche> Result)
        {
            try
            {
                // GetLineList returns null on error, so an error reading the lines is treated the
                // same as an empty fiche.
                List<eTempItemLine> TempLines = GetLineList(s.ID);
                if (TempLines != null && TempLines.Count > 0)
                {
                    lock (locker)
                    {
                        // The WillBeSaved status is what FicheListWilBeSaved selects when it
                        // collects fiches to send.
                        s.STATUS = (int)eTempFicheStatus.WillBeSaved;
                        _sqLiteConnection.Update(s);
                    }
                    using (CustomerLocalDB _CustLocalDB = new CustomerLocalDB())
                    {
                        double TotalBalance = 0;
                        var _Customer = _CustLocalDB.customerCardDetail(s.CUSTOMER_ID, s.CUSTOMERCODE);
                        if (_Customer != null)
                        {
                            var _CustomerCard = _Customer.CardDefination;
                            if (s.SOURCE == (int)eFicheSource.Invoice)
                            {
                                // The direction comes from the active fiche, not from the header
                                // passed in. An InputOutput of 4 adds the net total to the
                                // balance, and any other value subtracts it. For example, a
                                // balance of 500 and a net total of 120 gives 620 or 380.
                                if (sData.ActiveFiche.InputOutput == 4)
                                    TotalBalance = _CustomerCard.BALANCE + s.NET_TOTAL;
                                else
                                    TotalBalance = _CustomerCard.BALANCE - s.NET_TOTAL;
                                _CustLocalDB.UpdateCustomerCardBalance(s.CUSTOMERCODE, TotalBalance);
                            }
                        }
                    }
                    Result = new eOperationResult<eTempFiche>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.SaveSuccessMessage);

                }
                else
                {
                    Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "", lngFicheMessage.EmptyProductListMessage);
                }
            }
            catch (Exception err)
            {
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + err.ToString() + ")");
            }

        }

        /// <summary>
        /// Lists drafts of one source, status and type code whose stored date text falls between
        /// the begin and end dates. It can also limit the list to one salesman, and it returns null
        /// if the query throws.
        /// </summary>
        public List<eTempFiche> GetFicheList(eTempFicheParameters Parameters)
        {
            List<object> parameters = new List<object>();
            parameters.Add(Parameters.FicheSource);
            parameters.Add(Parameters.BeginDate);
            parameters.Add(Parameters.EndDate);
            parameters.Add(Parameters.Status);
            parameters.Add(Parameters.TRCODE);
            // This text closes the parenthesis opened by "(TRCODE=? ", so the condition reads
            // "(TRCODE=? OR TRCODE = 0 )" and also matches rows stored with type code 0.
            String ApandClause = " OR TRCODE = 0 )";
            // When listing invoices of the configured purchase invoice type, the extra code
            // becomes 4 instead of 0.
            if (Parameters.FicheSource == (int)eFicheSource.Invoice)
            {
                using (PriroVik.SQLiteManager.General.GeneralLocalDB _GeneralDb = new General.GeneralLocalDB())
                {
                    var _PurchInvoiceFiche = _GeneralDb.GetInvoiceType(_Auth.PurchInvoiceType);
                    if (_PurchInvoiceFiche.TRCODE == Parameters.TRCODE)
                    {
                        ApandClause = " OR TRCODE = 4 )";
                    }
                }
            }
            String sql = "";

            if (Parameters.OnlyOwnFiches)
            {
                // The salesman ID is added last because its placeholder is the last one in the
                // SQL. The positional parameters must stay in the same order as the placeholders.
                parameters.Add(Parameters.SalesmanID);
                sql = "SELECT * FROM eTempFiche " +
                " WHERE SOURCE=? " +
                " AND DATE >=?" +
                " AND DATE <=?" +
                " AND STATUS=?" +
                " AND (TRCODE=? " + (ApandClause) +
                " AND SALESMAN_ID=? ";
            }
            else
            {
                sql = "SELECT * FROM eTempFiche " +
                " WHERE SOURCE=? " +
                " AND DATE >=?" +
                " AND DATE <=?" +
                " AND STATUS=?" +
                " AND (TRCODE=? " + (ApandClause);
            }
            try
            {
                lock (locker)
                {
                    // The list is handed to the query as an array in placeholder order: source,
                    // begin date, end date, status, type code, and then the salesman when it
                    // applies.
                    return _sqLiteConnection.Query<eTempFiche>(sql, parameters.ToArray());
                }
            }
            catch (Exception err)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the first draft of the given source and type code with STATUS 0, and shows a
        /// short message when one exists. It returns null when there is none or the query throws.
        /// </summary>
        public eTempFiche isExistActiveFiche(eTempFicheParameters Parameters)
        {
            try
            {
                lock (locker)
                {
                    // Only the first match is returned even if several drafts qualify.
                    var Fiche = _sqLiteConnection.Table<eTempFiche>().Where(f => f.SOURCE == Parameters.FicheSource && f.TRCODE == Parameters.TRCODE && f.STATUS == 0).FirstOrDefault();
                    if (Fiche != null)
                    {
                        sData.ShortMessage(lngFicheMessage.FoundedUncompletedFicheMessage);
                        Task.Delay(50);
                    }
                    return Fiche;
                }

            }
            catch (Exception e)
            {

                return null;
            }
        }

        /// <summary>
        /// Returns the header with this ID and source, or null when it is missing. Get throws on no
        /// match, and the catch turns that into null.
        /// </summary>
        public eTempFiche GetFicheLocalDB(int Source, int ID)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<eTempFiche>(s => s.ID == ID && s.SOURCE == Source);
                }
            }
            catch (Exception err)
            {

                return null;
            }
        }

        /// <summary>
        /// Returns every draft, of any status or source, that has the given customer code. It
        /// returns null on error.
        /// </summary>
        public List<eTempFiche> GetAllFicheForCustCodeUpdate(eTempFicheParameters Parameters)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eTempFiche>().Where(s => s.CUSTOMERCODE == Parameters.CustomerCode).ToList();
                }

            }
            catch (Exception err)
            {

                return null;
            }
        }


        /// <summary>
        /// Collects every WillBeSaved draft of one source as a full FICHE with lines, serial
        /// numbers and discounts, ready to send. It returns null, not an empty list, when there are
        /// none or the query fails.
        /// </summary>
        public List<FICHE> FicheListWilBeSaved(int Source)
        {
            List<FICHE> _FicheList = null;
            List<eTempFiche> TempFiches = null;

            try
            {
                lock (locker)
                {

                    // The status filter picks out fiches that SaveFiche has marked.
                    TempFiches = _sqLiteConnection.Table<eTempFiche>().Where(s => s.SOURCE == Source && s.STATUS == (int)eTempFicheStatus.WillBeSaved).ToList();
                }
            }
            catch (Exception err)
            {

                TempFiches = null;
            }

            // Each header's children are read through this class's own getters, which take the
            // lock again for each read.
            if (TempFiches != null && TempFiches.Count > 0)
            {
                _FicheList = new List<FICHE>();
                for (int i = 0; i < TempFiches.Count; i++)
                {
                    FICHE fiche = new FICHE();
                    fiche.User = PriroVik.Helper.sData.ActiveUser;
                    fiche.FicheHeader = TempFiches[i];

                    List<eTempItemLine> _Lines = GetLineList(fiche.FicheHeader.ID);
                    // With the shelf-code setting on, lines are ordered by SHELFCODE. Otherwise
                    // they come in the database's order.
                    if (_General.OrderByShelfCode)
                    {
                        fiche.FicheLines = _Lines == null ? null : _Lines.OrderBy(z => z.SHELFCODE).ToList();
                    }
                    else
                    {
                        fiche.FicheLines = _Lines;
                    }
                    fiche.SerialNumbers = GetAllSerialNumbers(fiche.FicheHeader.ID);
                    fiche.GeneralDiscounts = GetAllDiscount(fiche.FicheHeader.ID);
                    _FicheList.Add(fiche);
                }

            }
            return _FicheList;
        }

        /// <summary>
        /// Loads one fiche with its children. A FICHE object is always returned; when the header is
        /// not found, its header is null and no children are loaded.
        /// </summary>
        public FICHE GetFICHE(int Source, int ID)
        {
            FICHE fiche = new FICHE();
            fiche.User = PriroVik.Helper.sData.ActiveUser;
            fiche.FicheHeader = GetFicheLocalDB(Source, ID);
            // Child rows are only read when the header exists, so a missing header never returns
            // orphaned lines.
            if (fiche.FicheHeader != null)
            {
                var Lines = GetLineList(ID);
                if (_General.OrderByShelfCode)
                {
                    fiche.FicheLines = Lines == null ? null : Lines.OrderBy(z => z.SHELFCODE).ToList();
                }
                else
                {
                    fiche.FicheLines = Lines;
                }
                fiche.SerialNumbers = GetAllSerialNumbers(ID);
                fiche.GeneralDiscounts = GetAllDiscount(ID);
            }
            return fiche;
        }

        /// <summary>
        /// Single entry point for adding or changing a line. An update goes to UpdateLine, with
        /// FromSalesmanCode used as that method's DontUpdate switch. An insert gets a new line
        /// number unless it comes from a common fiche or an order update.
        /// </summary>
        public void AddOrUpdateItemLine(eTempItemLine e, List<eStockSerialNumber> SerialNumbers, Boolean isUpdate, Boolean FromSalesmanCode, Boolean FromCommonFiche, Boolean FromOrderUpdate, out eOperationResult<eTempItemLine> Result)
        {
            eTempItemLine _TempItemLine = e;
            // For an update, the insert-only flags are ignored and FromSalesmanCode decides
            // whether serial numbers and fiche totals are refreshed.
            if (isUpdate)
            {
                UpdateLine(_TempItemLine, SerialNumbers, FromSalesmanCode, out Result);
                return;
            }

            // New lines are numbered after the current highest line number of the fiche. Lines
            // from a common fiche or an order update keep their incoming number so their links to
            // other rows stay intact.
            if (!FromCommonFiche && !FromOrderUpdate)
            {
                _TempItemLine.LINE_NUMBER = MaxOrderNumber(_TempItemLine.SOURCE_, _TempItemLine.FICHE_ID);
            }
            // The order-update flag is passed on so InsertLine can skip the fiche-total pass for
            // lines other than the last.
            InsertLine(_TempItemLine, SerialNumbers, FromOrderUpdate, out Result);

        }

        /// <summary>
        /// Inserts a line and, for serial- or lot-tracked items, its serial numbers. It links an
        /// automatic promotion line to its parent, then reruns the fiche totals unless the line
        /// came from an order update.
        /// </summary>
        private void InsertLine(eTempItemLine s, List<eStockSerialNumber> SerialNumbers, Boolean FromOrderUpdate, out eOperationResult<eTempItemLine> Result)
        {
            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Insert(s);
                    // Serial numbers are only stored for serial- or lot-tracked lines. For any
                    // other tracking type the list is ignored.
                    if (s.TRACKTYPE == (int)eUsingSLorTRACKING.UsingSerialNumber || s.TRACKTYPE == (int)eUsingSLorTRACKING.UsingLOTNumber)
                    {
                        if (SerialNumbers != null && SerialNumbers.Count > 0)
                        {
                            eOperationResult<eStockSerialNumber> SerialResult;
                            for (int i = 0; i < SerialNumbers.Count; i++)
                            {
                                // Each serial number row is tied to this line through the fiche ID
                                // and line number, because that pair is how GetSerialNumbers and
                                // DeleteSerialNumbers find them.
                                SerialNumbers[i].FICHE_ID = s.FICHE_ID;
                                SerialNumbers[i].LINE_NUMBER = s.LINE_NUMBER;
                            }
                            InsertSerialNumbers(SerialNumbers, out SerialResult);
                        }
                    }
                }
                if (s.LINETYPE == (int)PriroVik.Model.eLogoItemLineType.AutomaticLine)
                {
                    eTempItemLine _ParentLine = GetLineFromLineMumber(s.FICHE_ID, s.PROM_LINE_NUMBER);
                    if (_ParentLine != null)
                    {
                        // The parent is updated with DontUpdate set, so its serial numbers are
                        // left alone and the totals are not run twice.
                        _ParentLine.PROM_LINE_NUMBER = _ParentLine.LINE_NUMBER;
                        eOperationResult<eTempItemLine> ResParent;
                        UpdateLine(_ParentLine, null, true, out ResParent);
                    }
                }

                // The fiche totals are recalculated after every normal insert. CreateFICHE relies
                // on this to total the fiche once, through its last line.
                if (!FromOrderUpdate)
                {
                    eOperationResult<eTempFiche> Res;
                    UpdateItemListAndFiche( out Res);
                }

                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.SaveSuccessMessage);
            }
            catch (Exception err)
            {
                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + err.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes a changed line. With DontUpdate false, it also replaces the line's serial numbers
        /// with the given list and reruns the fiche totals. With DontUpdate true, only the row
        /// itself is written.
        /// </summary>
        public void UpdateLine(eTempItemLine s, List<eStockSerialNumber> SerialNumbers, Boolean DontUpdate, out eOperationResult<eTempItemLine> Result)
        {
            try
            {
                lock (locker)
                {
                    _sqLiteConnection.Update(s);
                    if (!DontUpdate)
                    {
                        eOperationResult<eStockSerialNumber> SerialResult;
                        // Existing serial numbers for this fiche and line number are always
                        // removed first. New ones are inserted only when the item is serial- or
                        // lot-tracked and the list is not empty, so passing null clears the line's
                        // serials.
                        DeleteSerialNumbers(s.FICHE_ID, s.LINE_NUMBER, out SerialResult);
                        if (SerialResult.IsSucceeded)
                        {
                            if (s.TRACKTYPE == (int)eUsingSLorTRACKING.UsingSerialNumber || s.TRACKTYPE == (int)eUsingSLorTRACKING.UsingLOTNumber)
                            {
                                if (SerialNumbers != null && SerialNumbers.Count > 0)
                                {
                                    for (int i = 0; i < SerialNumbers.Count; i++)
                                    {
                                        SerialNumbers[i].FICHE_ID = s.FICHE_ID;
                                        SerialNumbers[i].LINE_NUMBER = s.LINE_NUMBER;
                                    }
                                    InsertSerialNumbers(SerialNumbers, out SerialResult);
                                }
                            }
                        }
                    }
                    else
                    {
                        Result = new eOperationResult<eTempItemLine>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.UpdateSuccessMessage);
                    }
                }
                // The totals pass runs outside the lock. It takes the lock itself for each read
                // and write.
                if (!DontUpdate)
                {
                    eOperationResult<eTempFiche> Res;
                    UpdateItemListAndFiche(out Res);
                    Result = new eOperationResult<eTempItemLine>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.UpdateSuccessMessage);
                }
                else
                {
                    Result = new eOperationResult<eTempItemLine>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.UpdateSuccessMessage);
                }

            }
            catch (Exception err)
            {
                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + err.ToString() + ")");
            }
        }

        //Line Ücretspromosyonu için yapıldı. Bu promosyonda stoklartercihen kullanıldığı için
        //Ekstra kontrol yapılmasına gerek gözükmedi
        private void UpdateLineForDiscount(eTempItemLine s, out eOperationResult<eTempItemLine> Result)
        {
            try
            {
                lock (locker)
                {
                    // A bare row update with no serial handling and no totals pass.
                    // UpdateItemListAndFiche uses it for each line, because calling UpdateLine
                    // from there would start the totals pass again from inside itself.
                    _sqLiteConnection.Update(s);

                }
                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.UpdateSuccessMessage);
            }
            catch (Exception err)
            {
                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + err.ToString() + ")");
            }
        }

        /// <summary>
        /// Deletes a line with its serial numbers. If it is a normal line that owns a promotion, it
        /// also deletes the automatic lines linked to it. Then it reruns the fiche totals. A null
        /// line gives a RecordNotFound failure.
        /// </summary>
        public void DeleteLine(eTempItemLine TempLine, out eOperationResult<eTempItemLine> Result)
        {
            try
            {
                if (TempLine != null)
                {
                    lock (locker)
                    {
                        // The row is deleted by its primary key, and the serial numbers by fiche
                        // ID and line number.
                        _sqLiteConnection.Delete<eTempItemLine>(TempLine.ID);

                        eOperationResult<eStockSerialNumber> SerialResult;
                        DeleteSerialNumbers(TempLine.FICHE_ID, TempLine.LINE_NUMBER, out SerialResult);

                        //Promosyon varsa
                        if (TempLine.PROM_LINE_NUMBER > 0 && TempLine.LINETYPE == (int)eLogoItemLineType.NormalLine)
                        {
                            // Finds the lines whose PROM_LINE_NUMBER equals the deleted line's.
                            // This includes the parent's own link, since InsertLine sets a
                            // parent's PROM_LINE_NUMBER to its own line number.
                            var _PromoLines = GetLineList(TempLine.FICHE_ID, TempLine.PROM_LINE_NUMBER);
                            if (_PromoLines != null && _PromoLines.Count > 0)
                            {
                                for (int i = 0; i < _PromoLines.Count; i++)
                                {
                                    eTempItemLine _PromoLine = _PromoLines[i];
                                    // Only automatic lines are removed, so normal lines sharing
                                    // the number stay. Errors on a single promotion line are
                                    // swallowed so the others are still tried.
                                    if (_PromoLine != null && _PromoLine.LINETYPE == (int)eLogoItemLineType.AutomaticLine)
                                    {
                                        try
                                        {
                                            _sqLiteConnection.Delete<eTempItemLine>(_PromoLine.ID);
                                            DeleteSerialNumbers(_PromoLine.FICHE_ID, _PromoLine.LINE_NUMBER, out SerialResult);
                                        }
                                        catch (Exception err)
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The totals pass runs after the lock is released and reads the active fiche,
                    // not the deleted line's fiche.
                    eOperationResult<eTempFiche> Res;
                    UpdateItemListAndFiche( out Res);
                    Result = new eOperationResult<eTempItemLine>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.DeleteSuccessMessage);
                }
                else
                {
                    Result = new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.RecordNotFound);
                }
            }
            catch (Exception err)
            {
                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + err.ToString() + ")");
            }
        }

        /// <summary>
        /// Deletes each line of a fiche with its serial numbers. A fiche with no lines still
        /// succeeds. DeleteFiche uses it.
        /// </summary>
        private void DeleteAllLine(int FicheID, out eOperationResult<eTempItemLine> Result)
        {
            try
            {
                var Lines = GetLineList(FicheID);
                if (Lines != null && Lines.Count > 0)
                {
                    for (int i = 0; i < Lines.Count; i++)
                    {
                        lock (locker)
                        {
                            _sqLiteConnection.Delete<eTempItemLine>(Lines[i].ID);
                            eOperationResult<eStockSerialNumber> SerialResult;
                            DeleteSerialNumbers(Lines[i].FICHE_ID, Lines[i].LINE_NUMBER, out SerialResult);
                        }
                    }
                }
                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Succeeded, "", "");
            }
            catch (Exception err)
            {
                Result = new eOperationResult<eTempItemLine>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + err.ToString() + ")");
            }
        }

        /// <summary>
        /// Returns all lines of a fiche, filling each line's SERIAL_NUMBERS text from the stored
        /// serial rows. It returns null on error.
        /// </summary>
        public List<eTempItemLine> GetLineList(int FicheID)
        {
            try
            {
                lock (locker)
                {
                    List<eTempItemLine> TempItemLines = _sqLiteConnection.Table<eTempItemLine>().Where(s => s.FICHE_ID == FicheID).ToList();
                    if (TempItemLines != null && TempItemLines.Count > 0)
                    {
                        // All serial rows of the fiche are read once and then matched to lines by
                        // line number, instead of running one query per line.
                        List<eStockSerialNumber> SerialList = GetAllSerialNumbers(FicheID);
                        List<eStockSerialNumber> LotSeriList = null;
                        for (int i = 0; i < TempItemLines.Count; i++)
                        {
                            var TempLines = TempItemLines[i];
                            if (SerialList != null && SerialList.Count > 0)
                            {
                                LotSeriList = SerialList.Where(z => z.LINE_NUMBER == TempLines.LINE_NUMBER).ToList();
                                if (LotSeriList != null && LotSeriList.Count > 0)
                                {
                                    string Serials = "";
                                    for (int g = 0; g < LotSeriList.Count; g++)
                                    {
                                        // The codes are joined with two spaces after each code.
                                        // For example, codes A1 and B2 give "A1  B2  ". This text
                                        // sits only on the returned objects, but it is written
                                        // back whenever those objects are later updated, as
                                        // UpdateItemListAndFiche does.
                                        Serials += LotSeriList[g].CODE + "  ";
                                    }
                                    TempLines.SERIAL_NUMBERS = Serials;
                                }
                            }
                        }

                    }
                    return TempItemLines;
                }
            }
            catch (Exception err)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the lines of a fiche whose PROM_LINE_NUMBER equals the given number, which is
        /// the set DeleteLine scans for automatic promotion lines.
        /// </summary>
        private List<eTempItemLine> GetLineList(int FicheID, int MainLineNumber)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Table<eTempItemLine>().Where(s => s.FICHE_ID == FicheID && s.PROM_LINE_NUMBER == MainLineNumber).ToList();
                }
            }
            catch (Exception err)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a line of the fiche with this stock code, or null when none matches or the query
        /// fails.
        /// </summary>
        public eTempItemLine GetLine(int FicheID, string ItemCode)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<eTempItemLine>(s => s.FICHE_ID == FicheID && s.STOCK_CODE == ItemCode);
                }
            }
            catch (Exception err)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the line with this row ID within the fiche, or null when it is missing.
        /// </summary>
        public eTempItemLine GetLine(int FicheID, int LineID)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<eTempItemLine>(s => s.FICHE_ID == FicheID && s.ID == LineID);
                }
            }
            catch (Exception err)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the line with this line number within the fiche, or null. InsertLine uses it to
        /// find a promotion's parent.
        /// </summary>
        private eTempItemLine GetLineFromLineMumber(int FicheID, int LineNumber)
        {
            try
            {
                lock (locker)
                {
                    return _sqLiteConnection.Get<eTempItemLine>(s => s.FICHE_ID == FicheID && s.LINE_NUMBER == LineNumber);
                }
            }
            catch (Exception err)
            {
                return null;
            }
        }

        /// <summary>
        /// Sums the amount of one stock code across the active fiche's lines, scaled by UINFO2 /
        /// UINFO1 into a common unit. For example, 3 at UINFO1 1 and UINFO2 12 adds 36. It returns
        /// 0 when there are no matching lines or on error.
        /// </summary>
        public double totalAmountInList(string ItemCode)
        {
            try
            {
                List<eTempItemLine> TempItemLines = null;
                lock (locker)
                {
                    TempItemLines = _sqLiteConnection.Table<eTempItemLine>().Where(s => s.FICHE_ID == sData.ActiveFiche.FicheID && s.STOCK_CODE == ItemCode).ToList();
                }
                if (TempItemLines != null && TempItemLines.Count > 0)
                {
                    return   TempItemLines.Sum(s => s.AMOUNT * s.UINFO2 / s.UINFO1);
                }
                return 0;
            }
            catch (Exception err)
            {
                return 0;
            }
        }
        /// <summary>
        /// Same sum as totalAmountInList, limited to lines with the given variant reference.
        /// </summary>
        public  double totalVariantAmountInList(string ItemCode,int VariantRef)
        {
            try
            {
                List<eTempItemLine> TempItemLines = null;
                lock (locker)
                {
                    TempItemLines = _sqLiteConnection.Table<eTempItemLine>().Where(s => s.FICHE_ID == sData.ActiveFiche.FicheID && s.STOCK_CODE == ItemCode&&s.VARIANTREF == VariantRef).ToList();
                }
                if (TempItemLines != null && TempItemLines.Count > 0)
                {
                    return   TempItemLines.Sum(s => s.AMOUNT * s.UINFO2 / s.UINFO1);
                }
                return 0;
            }
            catch (Exception err)
            {
                return 0;
            }
        }

        private int MaxOrderNumber(int Source, int RefNo)
        {
            List<eTempItemLine> TempItemLines = null;
            lock (locker)
            {
                TempItemLines = _sqLiteConnection.Table<eTempItemLine>().Where(f => f.FICHE_ID == RefNo && f.SOURCE_ == Source).ToList();
            }
            if (TempItemLines != null && TempItemLines.Count > 0)
            {
                return TempItemLines.Max(f => f.LINE_NUMBER) + 1;
            }
            return 1;
        }

        /// <summary>
        /// Inserts each discount row, taking the lock once per row. An empty or null list is
        /// reported as Failed with an empty message.
        /// </summary>
        public void InsertDiscount(List<eGeneralDiscount> DiscList, out eOperationResult<eGeneralDiscount> Result)
        {
            try
            {
                if (DiscList != null && DiscList.Count > 0)
                {
                    for (int i = 0; i < DiscList.Count; i++)
                    {
                        lock (locker)
                        {
                            _sqLiteConnection.Insert(DiscList[i]);
                        }
                    }
                    Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.SaveSuccessMessage);
                }
                else
                {
                    Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Failed, "", "");
                }
            }
            catch (Exception err)
            {
                Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + err.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes each discount row back by key. An empty or null list gives Failed with an empty
        /// message. UpdateItemListAndFiche and CalcGeneralDiscountTotal use it to store the TOTAL
        /// they compute.
        /// </summary>
        public void UpdateDiscount(List<eGeneralDiscount> DiscList, out eOperationResult<eGeneralDiscount> Result)
        {
            try
            {
                if (DiscList != null && DiscList.Count > 0)
                {
                    for (int i = 0; i < DiscList.Count; i++)
                    {
                        lock (locker)
                        {
                            _sqLiteConnection.Update(DiscList[i]);
                        }
                    }
                    Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.UpdateSuccessMessage);
                }
                else
                {
                    Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Failed, "", "");
                }
            }
            catch (Exception err)
            {
                Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + err.ToString() + ")");
            }
        }

        /// <summary>
        /// Deletes every general discount row of a fiche one by one. It succeeds even when there
        /// were none.
        /// </summary>
        public void DeleteAllDiscount(int FicheID, out eOperationResult<eGeneralDiscount> Result)
        {
            try
            {
                List<eGeneralDiscount> DiscList = GetAllDiscount(FicheID);
                if (DiscList != null && DiscList.Count > 0)
                {
                    for (int i = 0; i < DiscList.Count; i++)
                    {
                        lock (locker)
                        {
                            _sqLiteConnection.Delete<eGeneralDiscount>(DiscList[i].ID);
                        }
                    }
                }
                Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Succeeded, "", "");
            }
            catch (Exception err)
            {
                Result = new eOperationResult<eGeneralDiscount>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + err.ToString() + ")");
            }
        }

        /// <summary>
        /// Returns the fiche's general discount rows. There is no try here, so a database error
        /// reaches the caller.
        /// </summary>
        public List<eGeneralDiscount> GetAllDiscount(int FicheID)
        {
            lock (locker)
            {
                return _sqLiteConnection.Table<eGeneralDiscount>().Where(f => f.FICHE_ID == FicheID).ToList();
            }
        }

        /// <summary>
        /// Inserts each serial or lot row as given. The caller sets FICHE_ID and LINE_NUMBER first.
        /// An empty or null list fails with the empty-serial-list message.
        /// </summary>
        public void InsertSerialNumbers(List<eStockSerialNumber> SerialList, out eOperationResult<eStockSerialNumber> Result)
        {
            try
            {
                if (SerialList != null && SerialList.Count > 0)
                {
                    for (int i = 0; i < SerialList.Count; i++)
                    {
                        lock (locker)
                        {
                            _sqLiteConnection.Insert(SerialList[i]);
                        }
                    }
                    Result = new eOperationResult<eStockSerialNumber>(eOperationResultType.Succeeded, "", Language.Common.lngCommon.SaveSuccessMessage);
                }
                else
                {
                    Result = new eOperationResult<eStockSerialNumber>(eOperationResultType.Failed, "", lngStockMessage.SerialNumberListEmpty);
                }
            }
            catch (Exception err)
            {
                Result = new eOperationResult<eStockSerialNumber>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + err.ToString() + ")");
            }
        }

        /// <summary>
        /// Removes the serial rows of one line, found by fiche ID and line number. It succeeds when
        /// there are none.
        /// </summary>
        public void DeleteSerialNumbers(int FicheID, int LineNumber, out eOperationResult<eStockSerialNumber> Result)
        {
            try
            {
                List<eStockSerialNumber> _SerialList = GetSerialNumbers(FicheID, LineNumber);
                if (_SerialList != null && _SerialList.Count > 0)
                {
                    for (int i = 0; i < _SerialList.Count; i++)
                    {
                        lock (locker)
                        {
                            _sqLiteConnection.Delete<eStockSerialNumber>(_SerialList[i].ID);
                        }
                    }
                }
                Result = new eOperationResult<eStockSerialNumber>(eOperationResultType.Succeeded, "", "");
            }
            catch (Exception err)
            {
                Result = new eOperationResult<eStockSerialNumber>(eOperationResultType.Failed, "", Language.Common.lngCommon.OperationErrorMessage + " (" + err.ToString() + ")");
            }
        }

        /// <summary>
        /// Returns the serial rows of one line. The RowNumber argument is matched against
        /// LINE_NUMBER, not against a row ID.
        /// </summary>
        public List<eStockSerialNumber> GetSerialNumbers(int FicheID, int RowNumber)
        {
            lock (locker)
            {
                return _sqLiteConnection.Table<eStockSerialNumber>().Where(f => f.FICHE_ID == FicheID && f.LINE_NUMBER == RowNumber).ToList();
            }
        }

        /// <summary>
        /// Returns all serial rows of a fiche across all lines. GetLineList uses it to build the
        /// serial text.
        /// </summary>
        public List<eStockSerialNumber> GetAllSerialNumbers(int FicheID)
        {
            lock (locker)
            {
                return _sqLiteConnection.Table<eStockSerialNumber>().Where(f => f.FICHE_ID == FicheID).ToList();
            }
        }

        /// <summary>
        /// True when the same serial code for the same item is already stored on a different line
        /// of this fiche. Comparing on other lines only lets a line be re-saved with its own
        /// serials.
        /// </summary>
        public bool isSerialNumberUsed(int FicheID, int LineNumber, eStockSerialNumber SerialNumber)
        {
            try
            {
                lock (locker)
                {
                    var _Serial = _sqLiteConnection.Get<eStockSerialNumber>(s =>
                        s.FICHE_ID == FicheID &&
                        s.CODE == SerialNumber.CODE &&
                        s.ITEMREF == SerialNumber.ITEMREF &&
                        s.LINE_NUMBER != LineNumber);

                    // Get throws when nothing matches, so the catch's false is the usual not-used
                    // answer, and a found row gives true.
                    return !(_Serial == null);
                }
            }
            catch (Exception err)
            {
                return false;
            }
        }

        /// <summary>
        /// Sums the delivered amount of the same lot (matching code, item, SLREF and remaining
        /// amount) already assigned to other lines of this fiche. For example, other lines holding
        /// 4 and 6 give 10. It returns 0 when there are none or on error.
        /// </summary>
        public double LotNumberAmountTotal(int FicheID, eStockSerialNumber SerialNumber, int LineNumber)
        {
            try
            {
                lock (locker)
                {
                    var _LotList = _sqLiteConnection.Table<eStockSerialNumber>().Where(s => s.FICHE_ID == FicheID &&
                            s.CODE == SerialNumber.CODE &&
                            s.ITEMREF == SerialNumber.ITEMREF &&
                            s.SLREF == SerialNumber.SLREF &&
                            s.REM_AMOUNT == SerialNumber.REM_AMOUNT &&
                            s.LINE_NUMBER != LineNumber).ToList();

                    return _LotList.Sum(x => x.DELV_AMOUNT);
                }
            }
            catch (Exception err)
            {
                return 0;
            }
        }

        /// <summary>
        /// Recalculates the active fiche from its stored lines. It computes the general discount
        /// total over the line subtotal, spreads it over the lines in proportion to each line's
        /// discounted total, writes each line back, and then rolls the lines up into the header
        /// totals. It fails when there is no active fiche or its header cannot be read.
        /// </summary>
        public void UpdateItemListAndFiche(out eOperationResult<eTempFiche> Result)
        {
            if (sData.ActiveFiche == null)
            {
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "", lngFicheMessage.FicheNotFound);
                return;
            }

            eOperationResult<eTempFiche> Res;
            int FicheID = sData.ActiveFiche.FicheID;

            // The fiche is located only through sData.ActiveFiche, which is why CreateFICHE sets
            // it before adding lines.
            eTempFiche _TempFiche = GetFicheLocalDB(sData.ActiveFiche.Source, FicheID);
            if (_TempFiche == null)
            {
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Failed, "", lngFicheMessage.FicheNotFound);
                return;
            }

            List<eGeneralDiscount> _TempDiscounts = GetAllDiscount(FicheID);
            List<eTempItemLine> _TempItemLines = GetLineList(FicheID);
            // A local copy of the user's general settings is read here and used for rounding. It
            // hides the field of the same name, so the currency check further down uses
            // this.-qualified access to reach the field.
            var _General = PriroVik.Helper.sData.ActiveUser.GeneralSettings;


            // With no lines, every header total and every discount TOTAL is set to 0 and saved.
            // The success result carries the no-lines message.
            if (_TempItemLines == null || _TempItemLines.Count == 0)
            {
                _TempFiche.GROSS_TOTAL = 0;
                _TempFiche.TOTAL_DISCOUNTED = 0;
                _TempFiche.LINE_DISCOUNTS = 0;
                _TempFiche.ADD_DISCONTS = 0;
                _TempFiche.TOTAL_DISCOUNTS = 0;
                _TempFiche.SUBTOTAL = 0;
                _TempFiche.VAT_TOTAL = 0;
                _TempFiche.NET_TOTAL = 0;
                _TempFiche.TRNET = 0;
                //Diksontolar sıfırlanacak

                for (int i = 0; i < _TempDiscounts.Count; i++)
                {
                    // This loop assumes GetAllDiscount returned a list. CreateFICHE normally
                    // leaves five discount rows for each fiche.
                    _TempDiscounts[i].TOTAL = 0;
                }
                eOperationResult<eGeneralDiscount> DResult;
                UpdateDiscount(_TempDiscounts, out DResult);

                UpdateFiche(_TempFiche, out Res);
                Result = new eOperationResult<eTempFiche>(eOperationResultType.Succeeded, "", lngFicheMessage.FicheLinesNotFound);
                return;
            }

            double GrossTotal = 0; //satır toplamı
            double Discount1Total = 0;
            double Discount2Total = 0;
            double Discount3Total = 0;
            double Discount4Total = 0;
            double Discount5Total = 0;
            double Discount6Total = 0;
            double lineDiscountTotal = 0;
            double totalDiscountedExcludeGenDisc = 0;
            double genDiscountTotal = 0;
            double subTotal = 0;

            // First pass: gross is the sum of the lines' T_TOTAL, and the amount before general
            // discounts is gross minus all six line discount sums. For example, 1000 gross with 0
            // line discounts gives a subtotal of 1000.
            GrossTotal = _TempItemLines.Sum(f => f.T_TOTAL);
            Discount1Total = _TempItemLines.Sum(s => s.DISC1_TOTAL);
            Discount2Total = _TempItemLines.Sum(s => s.DISC2_TOTAL);
            Discount3Total = _TempItemLines.Sum(s => s.DISC3_TOTAL);
            Discount4Total = _TempItemLines.Sum(s => s.DISC4_TOTAL);
            Discount5Total = _TempItemLines.Sum(s => s.DISC5_TOTAL);
            Discount6Total = _TempItemLines.Sum(s => s.DISC6_TOTAL);
            lineDiscountTotal = Discount1Total + Discount2Total + Discount3Total + Discount4Total + Discount5Total + Discount6Total;
            totalDiscountedExcludeGenDisc = GrossTotal - lineDiscountTotal;

            subTotal = totalDiscountedExcludeGenDisc;

            // Also writes each discount row's TOTAL. With 10% on a subtotal of 1000, it returns
            // 100.
            genDiscountTotal = CalcGeneralDiscountTotal(subTotal, _TempDiscounts, _TempFiche);

            //Her bir satır için fişteki Genel Iskonto
            //Burada iskontolar varsa ona ait bir hesaplama yapacağız.
            double discountedTotal = 0;
            double VATMatrah = 0;
            double total = 0;
            double NetDiscTotal = 0;
            double Vat = 0;
            double Amount = 0;

            double generalDiscountTotal = 0;

            double vatAmount = 0;

            // The lines' existing general discount sum lets the loop below run when the fiche's
            // discounts were set back to 0. In that case the rate is 0 and old per-line general
            // discounts are cleared.
            generalDiscountTotal = _TempItemLines.Sum(s => s.GEN_DISC_TOTAL);

            //Burada gen disc rate bulunur
            if (genDiscountTotal > 0 || generalDiscountTotal > 0)
            {
                double GenDiscRate = 0;
                try
                {
                    // The share of the subtotal taken by general discounts: 100 / 1000 = 0.1 in
                    // the example.
                    GenDiscRate = genDiscountTotal / subTotal;
                }
                catch (Exception err)
                {
                    GenDiscRate = 0;
                }

                eOperationResult<eTempItemLine> LineRes;
                for (int i = 0; i < _TempItemLines.Count; i++)
                {
                    eTempItemLine _TempLine = _TempItemLines[i];

                    Discount1Total = _TempLine.DISC1_TOTAL;
                    Discount2Total = _TempLine.DISC2_TOTAL;
                    Discount3Total = _TempLine.DISC3_TOTAL;
                    Discount4Total = _TempLine.DISC4_TOTAL;
                    Discount5Total = _TempLine.DISC5_TOTAL;
                    Discount6Total = _TempLine.DISC6_TOTAL;

                    Vat = _TempLine.VAT;

                    Amount = _TempLine.AMOUNT;

                    total = _TempLine.T_TOTAL;

                    lineDiscountTotal = Math.Round(Discount1Total + Discount2Total + Discount3Total + Discount4Total + Discount5Total + Discount6Total, _General.TotalDecimal);

                    // A line's general discount is its own discounted total times the fiche rate.
                    // For example, T_TOTAL 200 with 20 line discount gives 180 * 0.1 = 18.
                    discountedTotal = Math.Round(Math.Round((total - lineDiscountTotal), _General.TotalDecimal) *GenDiscRate, _General.TotalDecimal);

                    // This becomes the line's full discount (18 + 20 = 38). Its base is 200 - 38 =
                    // 162, and at 18% VAT the VAT is 29.16.
                    generalDiscountTotal = Math.Round(discountedTotal + lineDiscountTotal, _General.TotalDecimal);
                    VATMatrah = Math.Round(total - generalDiscountTotal, _General.TotalDecimal);
                    vatAmount = Math.Round((VATMatrah *Vat / 100), _General.TotalDecimal);

                    // Net unit price is the base divided by the amount, 162 / 2 = 81. A zero
                    // amount gives 0 instead of dividing.
                    NetDiscTotal = Amount == 0 ? 0 : Math.Round(VATMatrah / Amount, _General.TotalDecimal);

                    // Unlike ReCalculateItemLine, LINE_TOTAL and NET_TOTAL here are both set to
                    // the VAT base, without VAT.
                    _TempLine.GEN_DISC_TOTAL = discountedTotal;
                    _TempLine.DISC_TOTAL = generalDiscountTotal;
                    _TempLine.VATMATRAH = VATMatrah;
                    _TempLine.VATAMNT = vatAmount;
                    _TempLine.LINE_TOTAL = VATMatrah;
                    _TempLine.NET_TOTAL = VATMatrah;
                    _TempLine.NET_PRICE = NetDiscTotal;

                    // Uses the bare update, so saving each line does not start this method again.
                    UpdateLineForDiscount(_TempLine, out LineRes);
                }
            }
            // Lines are read again so the header is built from what was actually stored after the
            // per-line updates.
            _TempItemLines = GetLineList(FicheID);
            if (_TempItemLines != null && _TempItemLines.Count > 0)
            {
                GrossTotal = _TempItemLines.Sum(g => g.T_TOTAL);
                Discount1Total = _TempItemLines.Sum(g => g.DISC1_TOTAL);
                Discount2Total = _TempItemLines.Sum(g => g.DISC2_TOTAL);
                Discount3Total = _TempItemLines.Sum(g => g.DISC3_TOTAL);
                Discount4Total = _TempItemLines.Sum(g => g.DISC4_TOTAL);
                Discount5Total = _TempItemLines.Sum(g => g.DISC5_TOTAL);
                Discount6Total = _TempItemLines.Sum(g => g.DISC6_TOTAL);
                generalDiscountTotal = _TempItemLines.Sum(g => g.GEN_DISC_TOTAL);
                vatAmount = _TempItemLines.Sum(g => g.VATAMNT);
                _TempFiche.GROSS_TOTAL = GrossTotal;
                _TempFiche.LINE_DISCOUNTS = Discount1Total + Discount2Total + Discount3Total + Discount4Total + Discount5Total + Discount6Total;
                _TempFiche.TOTAL_DISCOUNTED = _TempFiche.GROSS_TOTAL - _TempFiche.LINE_DISCOUNTS;
                _TempFiche.ADD_DISCONTS = generalDiscountTotal;
                _TempFiche.TOTAL_DISCOUNTS = _TempFiche.LINE_DISCOUNTS + _TempFiche.ADD_DISCONTS;
                _TempFiche.SUBTOTAL = _TempFiche.GROSS_TOTAL - _TempFiche.TOTAL_DISCOUNTS;
                _TempFiche.VAT_TOTAL = vatAmount;
                _TempFiche.NET_TOTAL = _TempFiche.SUBTOTAL + _TempFiche.VAT_TOTAL;

                // With a positive exchange rate, the net is converted to the transaction currency.
                // For example, 191.16 at rate 2 gives 95.58.
                if (_TempFiche.TRRATE > 0)
                {
                    _TempFiche.TRNET = _TempFiche.NET_TOTAL / _TempFiche.TRRATE;
                }
                // A currency of 0 or the company default currency makes the transaction net equal
                // the local net, overriding any rate conversion above.
                if (_TempFiche.TRCURR == 0 || _TempFiche.TRCURR == this._General.DefaultCurrencyNo)
                {
                    _TempFiche.TRNET = _TempFiche.NET_TOTAL;
                }

                UpdateFiche(_TempFiche, out Res);
            }
            else
            {
                _TempFiche.GROSS_TOTAL = 0;
                _TempFiche.TOTAL_DISCOUNTED = 0;
                _TempFiche.LINE_DISCOUNTS = 0;
                _TempFiche.ADD_DISCONTS = 0;
                _TempFiche.TOTAL_DISCOUNTS = 0;
                _TempFiche.SUBTOTAL = 0;
                _TempFiche.VAT_TOTAL = 0;
                _TempFiche.NET_TOTAL = 0;
                _TempFiche.TRNET = 0;

                UpdateFiche(_TempFiche, out Res);
            }

            // If the header update failed, its result is returned as is. Otherwise a plain OK
            // result is returned.
            if (!Res.IsSucceeded)
            {
                Result = Res;
                return;
            }
            Result = new eOperationResult<eTempFiche>(eOperationResultType.Succeeded, "", MobileLanguages.Language.Common.lngCommon.OK);
        }

        /// <summary>
        /// Applies the fiche's general discount rates in sequence on a running subtotal. It stores
        /// each step's amount in the row's TOTAL, saves the rows, and returns the sum. It returns 0
        /// for a null or empty list.
        /// </summary>
        private double CalcGeneralDiscountTotal(double subTotal, List<eGeneralDiscount> genDiscList, eTempFiche Fiche)
        {
            double discTotal = 0;
            if (genDiscList != null && genDiscList.Count > 0)
            {
                double st = subTotal;
                double dt = 0;

                for (int i = 0; i < genDiscList.Count; i++)
                {
                    eGeneralDiscount gd = genDiscList[i];
                    // Each positive rate takes its share of what is left after earlier ones. On
                    // 1000, rates 10% and 5% give 100, then 5% of 900 = 45, totalling 145. Rates
                    // of 0 or below contribute nothing and get TOTAL 0.
                    if (gd.DISCPER > 0)
                    {
                        dt = (st *gd.DISCPER / 100);
                        st -= dt;
                        discTotal += dt;
                        gd.TOTAL = dt;
                    }
                    else
                    {
                        gd.TOTAL = 0;
                    }
                }

                eOperationResult<eGeneralDiscount> Res;
                // The TOTAL values are kept unrounded here. ReCalculateFiche rounds its own copy
                // to TotalDecimal.
                UpdateDiscount(genDiscList, out Res);
            }
            else
            {
                return 0;
            }
            return discTotal;
        }

        /// <summary>
        /// Returns the DATE text of the non-zero-status draft that sorts last by its stored date
        /// string, or today's date in database format when there is none or the query fails.
        /// </summary>
        public string GetLastFicheDate()
        {
            try
            {
                string sql = "SELECT * FROM eTempFiche " +
                        " where STATUS<>0 " +
                        " order by DATE DESC LIMIT 1 ";
                // FindWithQuery returns null when nothing matches, which leads to the today
                // fallback. This query does not take the instance lock.
                eTempFiche _Fiche = _sqLiteConnection.FindWithQuery<eTempFiche>(sql);
                if (_Fiche != null)
                    return _Fiche.DATE;
                else
                    return DateTime.Now.Date.ToString(PriroVik.Helper.sData.DateStringFormatForDatabase());
            }
            catch (Exception err)
            {
                return DateTime.Now.Date.ToString(PriroVik.Helper.sData.DateStringFormatForDatabase());
            }
        }

        /// <summary>
        /// Builds a campaign request from the active fiche: header fields, one campaign line for
        /// each stored line, the company, and the general discounts. It returns null when the
        /// active header is missing or the fiche has no lines.
        /// </summary>
        public eCampaign GetCampaignInfo()
        {
            eCampaign eCampaign = null;
            eTempFiche TempFiche = GetFicheLocalDB(sData.ActiveFiche.Source, sData.ActiveFiche.FicheID);
            if (TempFiche != null)
            {
                eCampaign = new eCampaign();
                eCampaignHeader _Header = new eCampaignHeader();
                _Header.TRSOURCE = TempFiche.SOURCE;
                _Header.CLIENTREF = TempFiche.CUSTOMER_ID;
                _Header.CYPHCODE = TempFiche.CYPHCODE;
                _Header.LINEEXCTYP = TempFiche.LINEEXCTYP;
                _Header.PAYDEFREF = TempFiche.PAYMENT_REF;
                _Header.TRCODE = TempFiche.TRCODE;
                _Header.TRCURR = TempFiche.TRCURR;
                _Header.TRRATE = TempFiche.TRRATE;
                _Header.Date = sData.DateTimeFromDatabase(TempFiche.DATE);
                eCampaign.CampaignHeader = _Header;
                // A fiche with no lines gives no campaign lines, and the whole request is dropped.
                eCampaign.CampaignLine = CampaignLine();
                if (eCampaign.CampaignLine == null)
                    return null;
                eCampaign.Company = sData.Company;
                var Discounts = GetAllDiscount(sData.ActiveFiche.FicheID);
                if (Discounts != null)
                    eCampaign.GenDiscount = Discounts.ToArray();
            }
            return eCampaign;
        }

        /// <summary>
        /// Copies each stored line's quantity, price, VAT and discount rates into a campaign line.
        /// It returns null when the fiche has no lines.
        /// </summary>
        private eCampaignLine[] CampaignLine()
        {
            List<eCampaignLine> CampaignLine = null;
            IList<eTempItemLine> Lines = GetLineList(sData.ActiveFiche.FicheID);
            if (Lines != null && Lines.Count > 0)
            {
                CampaignLine = new List<eCampaignLine>();
                eCampaignLine Camp = null;
                for (int i = 0; i < Lines.Count; i++)
                {
                    eTempItemLine Line = Lines[i];
                    Camp = new eCampaignLine();
                    Camp.AMOUNT = Line.AMOUNT;
                    Camp.DISC1_RATE = Line.DISC1_RATE;
                    Camp.DISC2_RATE = Line.DISC2_RATE;
                    Camp.DISC3_RATE = Line.DISC3_RATE;
                    Camp.DISC4_RATE = Line.DISC4_RATE;
                    Camp.DISC5_RATE = Line.DISC5_RATE;
                    Camp.DISC6_RATE = Line.DISC6_RATE;
                    Camp.LINETYPE = Line.LINETYPE;
                    Camp.LINE_NO = Line.LINE_NUMBER;
                    Camp.PRICE = Line.PRICE;
                    Camp.STOCKCODE = Line.STOCK_CODE;
                    Camp.VATINC = Line.VAT_INC;
                    String Unitname = Line.UNIT_NAME;
                    // A unit name with a bracketed part is cut back to the text before the first
                    // "(" and trimmed. For example, "KG (Kilogram)" gives unit code "KG".
                    if (Unitname.Contains("("))
                    {
                        Unitname = Unitname.Substring(0, Unitname.IndexOf('(')).Trim();
                    }
                    Camp.UNITCODE = Unitname;
                    Camp.VAT = Line.VAT;
                    CampaignLine.Add(Camp);
                }
            }
            if (CampaignLine != null)
                return CampaignLine.ToArray();
            else
                return null;
        }

        /// <summary>
        /// Recalculates a fiche in memory without writing to the database. It changes the given
        /// header, line list and discount rows in place and returns them in a new FICHE. Kit lines
        /// can be expanded into package lines when PackageDetail is set. It returns null for a
        /// fiche without a header or lines.
        /// </summary>
        public FICHE ReCalculateFiche(FICHE Fiche, Boolean PackageDetail)
        {
            // A null or empty part of the fiche gives null instead of a result with zero totals.
            if (Fiche == null ||
                Fiche.FicheHeader == null ||
                Fiche.FicheLines == null ||
                Fiche.FicheLines.Count == 0)
            {
                return null;
            }
            using (PriroVik.SQLiteManager.Stock.StockLocalDB _StockLocal = new PriroVik.SQLiteManager.Stock.StockLocalDB())
            {
                FICHE returnObj = new FICHE();
                returnObj.Company = Fiche.Company;
                returnObj.User = Fiche.User;
                returnObj.SerialNumbers = Fiche.SerialNumbers;
                var _TempFiche = Fiche.FicheHeader;
                var _TempLines = Fiche.FicheLines;
                var _TempGenDiscList = Fiche.GeneralDiscounts;
                // Package lines from an earlier expansion are removed first, so repeated calls
                // rebuild them instead of piling up duplicates.
                _TempLines.RemoveAll(v => v.LINETYPE == (byte)eLogoItemLineType.PackageLine);

                for (int i = 0; i < _TempLines.Count; i++)
                {
                    //Normal hesapta gerekli veriler
                    double Amount = 0, Price = 0, Vat = 0, Total = 0, vatMatrah = 0;
                    //Discount Rate Parametreleri
                    double discountPer1 = 0, discountPer2 = 0, discountPer3 = 0, discountPer4 = 0, discountPer5 = 0, discountPer6 = 0;
                    //Discont total  Parametreleri
                    double totalDisc1 = 0, totalDisc2 = 0, totalDisc3 = 0, totalDisc4 = 0, totalDisc5 = 0, totalDisc6 = 0, totalDiscountsRate = 0;

                    eTempItemLine _TempLine = _TempLines[i];
                    Amount = _TempLine.AMOUNT;
                    Vat = _TempLine.VAT;
                    Price = _TempLine.PRICE;

                    discountPer1 = _TempLine.DISC1_RATE;
                    discountPer2 = _TempLine.DISC2_RATE;
                    discountPer3 = _TempLine.DISC3_RATE;
                    discountPer4 = _TempLine.DISC4_RATE;
                    discountPer5 = _TempLine.DISC5_RATE;
                    discountPer6 = _TempLine.DISC6_RATE;

                    //total fiyat ve miktarın çarpımı
                    Total = Math.Round(Price * Amount, _General.TotalDecimal);

                    //Fiyat kdv dahilse kdv dışı hale getiriliyor.
                    double tPrice = Price;
                    double tTotal = 0;
                    // Same net price conversion and six-step cascade as ReCalculateItemLine, but
                    // the amounts below are rounded to five decimals.
                    if (_TempLine.VAT_INC == 1)
                    {
                        tPrice = (Price / (1 + (Vat / 100)));
                    }

                    double price = tPrice;
                    double ltDisc = 0;
                    //sırayla iskonto işlemleri
                    totalDisc1 = price *discountPer1 / 100;
                    price -= totalDisc1;

                    totalDisc2 = price *discountPer2 / 100;
                    price -= totalDisc2;

                    totalDisc3 = price *discountPer3 / 100;
                    price -= totalDisc3;

                    totalDisc4 = price *discountPer4 / 100;
                    price -= totalDisc4;

                    totalDisc5 = price *discountPer5 / 100;
                    price -= totalDisc5;

                    totalDisc6 = price *discountPer6 / 100;
                    price -= totalDisc6;

                    //miktar ile iskontoların çarpımı
                    totalDiscountsRate = Math.Round((totalDisc1 + totalDisc2 + totalDisc3 + totalDisc4 + totalDisc5 + totalDisc6) * Amount, 5);
                    //discount 1-6 kadar çarpma işlemi
                    totalDisc1 = Math.Round(totalDisc1 * Amount, 5);
                    totalDisc2 = Math.Round(totalDisc2 * Amount, 5);
                    totalDisc3 = Math.Round(totalDisc3 * Amount, 5);
                    totalDisc4 = Math.Round(totalDisc4 * Amount, 5);
                    totalDisc5 = Math.Round(totalDisc5 * Amount, 5);
                    totalDisc6 = Math.Round(totalDisc6 * Amount, 5);

                    // Gross before discounts at the net price. For example, price 118 with VAT 18%
                    // included and amount 2 gives 200, and a 10% line discount gives 20.
                    tTotal = Math.Round(tPrice * Amount, 5);

                    //Genel iskontolar satıra sırayla uygulanıyor
                    double remainedTotal = tTotal - totalDiscountsRate;
                    double genDisc = 0;
                    // General discounts are applied here to each line in sequence, not as a
                    // fiche-wide ratio. On 200 - 20 = 180, 10% takes 18 and then 5% takes 8.1, so
                    // the line's general discount is 26.1.
                    if (_TempGenDiscList != null && _TempGenDiscList.Count > 0)
                    {
                        for (int g = 0; g < _TempGenDiscList.Count; g++)
                        {
                            eGeneralDiscount _GenDisc = _TempGenDiscList[g];
                            if (_GenDisc.DISCPER > 0)
                            {
                                genDisc = remainedTotal * _GenDisc.DISCPER / 100;
                                remainedTotal -= genDisc;
                                ltDisc += genDisc;
                            }
                        }
                    }

                    _TempLine.VAT = Vat;
                    _TempLine.TOTAL = Total;
                    _TempLine.T_TOTAL = tTotal;
                    //Discount Rate
                    _TempLine.DISC1_RATE = discountPer1;
                    _TempLine.DISC2_RATE = discountPer2;
                    _TempLine.DISC3_RATE = discountPer3;
                    _TempLine.DISC4_RATE = discountPer4;
                    _TempLine.DISC5_RATE = discountPer5;
                    _TempLine.DISC6_RATE = discountPer6;
                    //Discount Total
                    _TempLine.DISC1_TOTAL = totalDisc1;
                    _TempLine.DISC2_TOTAL = totalDisc2;
                    _TempLine.DISC3_TOTAL = totalDisc3;
                    _TempLine.DISC4_TOTAL = totalDisc4;
                    _TempLine.DISC5_TOTAL = totalDisc5;
                    _TempLine.DISC6_TOTAL = totalDisc6;
                    //Burada disclardan gelen şeyler hepsinin yuvarlanmış halidir.
                    //ve hesaplar buna göre yapılmaktadır.
                    _TempLine.GEN_DISC_TOTAL = Math.Round(ltDisc, 5);
                    // The full discount is line discounts plus general discounts: 20 + 26.1 =
                    // 46.1. That leaves 153.9 as the base, 76.95 as the net unit price, and
                    // 27.702, shown as 27.7 with two decimals, as VAT at 18%.
                    _TempLine.DISC_TOTAL = Math.Round(totalDiscountsRate + ltDisc, 5);

                    // The base is rounded to TotalDecimal, while the unit price is rounded to five
                    // decimals.
                    double discountedTotal = Math.Round(_TempLine.T_TOTAL - _TempLine.DISC_TOTAL, _General.TotalDecimal);
                    double PriceAfterDiscount = _TempLine.AMOUNT == 0 ? 0 : Math.Round(discountedTotal / _TempLine.AMOUNT, 5);
                    vatMatrah = Math.Round(discountedTotal *Vat / 100, _General.TotalDecimal);

                    _TempLine.VATMATRAH = discountedTotal;
                    _TempLine.VATAMNT = vatMatrah;
                    _TempLine.LINE_TOTAL = discountedTotal;
                    _TempLine.NET_TOTAL = discountedTotal;
                    _TempLine.NET_PRICE = PriceAfterDiscount;

                    // Line types 0, 1 and 6 can be kit heads. A primary-kit card gets its totals
                    // from its components, which StockLocalDB computes with the fiche's general
                    // discounts.
                    if (_TempLine.LINETYPE == 0 || _TempLine.LINETYPE == 6 || _TempLine.LINETYPE == 1)
                    {
                        if (_TempLine.CARDTYPE == (int)eStockCardType.PrimaryKit)
                        {
                            List<ePackageLine> Packages = _StockLocal.GetPackageLines(_TempLine, _TempGenDiscList);// package
                            if (Packages != null && Packages.Count > 0)
                            {
                                //Toplamlar silinip tekrar güncelleniyor
                                _TempLine.LINETYPE = 6;
                                // The kit line's own VAT is zeroed and its totals become the sums
                                // over its components. Type 6 is in the accepted set above, so a
                                // recalculated kit is processed again on a later call.
                                _TempLine.VAT = 0;
                                _TempLine.T_TOTAL = Packages.Sum(c => c.GrossTotal);
                                _TempLine.DISC1_TOTAL = Packages.Sum(c => c.Discont1Total);
                                _TempLine.DISC2_TOTAL = Packages.Sum(c => c.Discont2Total);
                                _TempLine.DISC3_TOTAL = Packages.Sum(c => c.Discont3Total);
                                _TempLine.DISC4_TOTAL = Packages.Sum(c => c.Discont4Total);
                                _TempLine.DISC5_TOTAL = Packages.Sum(c => c.Discont5Total);
                                _TempLine.DISC6_TOTAL = Packages.Sum(c => c.Discont6Total);
                                _TempLine.VATMATRAH = Packages.Sum(c => c.VatMatrah);
                                _TempLine.VATAMNT = Packages.Sum(c => c.VatAmount);
                                _TempLine.GEN_DISC_TOTAL = Packages.Sum(c => c.GeneralDiscountTotal);
                                _TempLine.DISC_TOTAL = Packages.Sum(c => c.AllDiscountTotal);
                                _TempLine.NET_PRICE = Packages.Sum(c => c.NetPrice);
                                _TempLine.NET_TOTAL = Packages.Sum(c => c.NetTotal);
                                _TempLine.LINE_TOTAL = Packages.Sum(c => c.NetTotal);

                                // Component lines are inserted right after the kit line in their
                                // given order. Moving i forward past each one keeps the loop from
                                // recalculating them as ordinary lines.
                                if (PackageDetail)
                                {
                                    for (int j = 0; j < Packages.Count; j++)
                                    {
                                        var NextIndex = i + 1;
                                        var _NewLine = CreateLineFromPackage(Packages[j], _TempLine);
                                        _TempLines.Insert(NextIndex, _NewLine);
                                        i++;
                                        NextIndex++;
                                    }
                                }
                            }
                        }
                    }
                }
                // Header sums skip package lines, because their amounts are already part of the
                // kit line.
                var _GrossTotal = _TempLines.Where(v => v.LINETYPE != (byte)eLogoItemLineType.PackageLine).Sum(g => g.T_TOTAL);
                var _Discount1Total = _TempLines.Where(v => v.LINETYPE != (byte)eLogoItemLineType.PackageLine).Sum(g => g.DISC1_TOTAL);
                var _Discount2Total = _TempLines.Where(v => v.LINETYPE != (byte)eLogoItemLineType.PackageLine).Sum(g => g.DISC2_TOTAL);
                var _Discount3Total = _TempLines.Where(v => v.LINETYPE != (byte)eLogoItemLineType.PackageLine).Sum(g => g.DISC3_TOTAL);
                var _Discount4Total = _TempLines.Where(v => v.LINETYPE != (byte)eLogoItemLineType.PackageLine).Sum(g => g.DISC4_TOTAL);
                var _Discount5Total = _TempLines.Where(v => v.LINETYPE != (byte)eLogoItemLineType.PackageLine).Sum(g => g.DISC5_TOTAL);
                var _Discount6Total = _TempLines.Where(v => v.LINETYPE != (byte)eLogoItemLineType.PackageLine).Sum(g => g.DISC6_TOTAL);
                var _generalDiscountTotal = _TempLines.Where(v => v.LINETYPE != (byte)eLogoItemLineType.PackageLine).Sum(g => g.GEN_DISC_TOTAL);
                var _vatAmount = _TempLines.Where(v => v.LINETYPE != (byte)eLogoItemLineType.PackageLine).Sum(g => g.VATAMNT);
                _TempFiche.GROSS_TOTAL = Math.Round(_GrossTotal, 5);
                _TempFiche.LINE_DISCOUNTS = Math.Round(_Discount1Total + _Discount2Total + _Discount3Total + _Discount4Total + _Discount5Total + _Discount6Total, 5);
                _TempFiche.TOTAL_DISCOUNTED = Math.Round(_TempFiche.GROSS_TOTAL - _TempFiche.LINE_DISCOUNTS, 5);
                _TempFiche.ADD_DISCONTS = Math.Round(_generalDiscountTotal, 5);
                _TempFiche.TOTAL_DISCOUNTS = Math.Round(_TempFiche.LINE_DISCOUNTS + _TempFiche.ADD_DISCONTS, 5);
                _TempFiche.SUBTOTAL = Math.Round(_TempFiche.GROSS_TOTAL - _TempFiche.TOTAL_DISCOUNTS, 5);
                _TempFiche.VAT_TOTAL = Math.Round(_vatAmount, _General.TotalDecimal);
                _TempFiche.NET_TOTAL = Math.Round(_TempFiche.SUBTOTAL + _TempFiche.VAT_TOTAL, _General.TotalDecimal);

                // Same currency rule as in UpdateItemListAndFiche: divide by a positive rate, then
                // overwrite with the local net when the currency is 0 or the default.
                if (_TempFiche.TRRATE > 0)
                {
                    _TempFiche.TRNET = Math.Round(_TempFiche.NET_TOTAL / _TempFiche.TRRATE, _General.TotalDecimal);
                }
                if (_TempFiche.TRCURR == 0 || _TempFiche.TRCURR == _General.DefaultCurrencyNo)
                {
                    _TempFiche.TRNET = _TempFiche.NET_TOTAL;
                }



                // Each general discount row's TOTAL is recomputed on the fiche subtotal using the
                // same running cascade, and rounded to TotalDecimal. These rows are only changed
                // in memory here.
                if (_TempGenDiscList != null && _TempGenDiscList.Count > 0)
                {
                    double _lineDiscountTotal = _Discount1Total + _Discount2Total + _Discount3Total + _Discount4Total + _Discount5Total + _Discount6Total;
                    double totalDiscountedExcludeGenDisc = _GrossTotal - _lineDiscountTotal;
                    double subTotal = totalDiscountedExcludeGenDisc;

                    double DT = 0;
                    double gdRT = subTotal;

                    for (int i = 0; i < _TempGenDiscList.Count; i++)
                    {
                        var gd = _TempGenDiscList[i];
                        if (gd.DISCPER > 0)
                        {
                            DT = (gdRT * gd.DISCPER / 100);
                            gdRT -= DT;
                            gd.TOTAL = Math.Round(DT, _General.TotalDecimal);
                        }
                        else
                        {
                            gd.TOTAL = 0;
                        }
                    }
                }

                // The returned object wraps the caller's own header, line list and discount list,
                // so the caller's FICHE sees the same changes.
                returnObj.FicheHeader = _TempFiche;
                returnObj.FicheLines = _TempLines;
                returnObj.GeneralDiscounts = _TempGenDiscList;
                return returnObj;
            }
        }

        /// <summary>
        /// Builds a package (component) line from a computed package entry. Amounts and units come
        /// from the package, while fiche, currency, delivery, source and salesman fields come from
        /// the kit line. LINE_NUMBER is not set, and the barcode and PRPRICE are cleared.
        /// </summary>
        private eTempItemLine CreateLineFromPackage(ePackageLine packageLine, eTempItemLine _Line)
        {
            ePackageLine _PackLine = packageLine;
            // LINETYPE PackageLine is what ReCalculateFiche removes at its start and leaves out of
            // the header totals.
            return new eTempItemLine
            {
                STOCKREF = _PackLine.StockRef,
                STOCK_CODE = _PackLine.StockCode,
                STOCK_NAME = _PackLine.StockName,
                AMOUNT = _PackLine.Amount,
                PRICE = _PackLine.Price,
                TOTAL = _PackLine.Total,
                T_TOTAL = _PackLine.GrossTotal,
                VAT = _PackLine.VatRate,
                VATMATRAH = _PackLine.VatMatrah,
                VATAMNT = _PackLine.VatAmount,
                UNIT_NAME = _PackLine.UnitCode,
                UOMREF = _PackLine.UomRef,
                USREF = _PackLine.UsRef,
                UINFO1 = _PackLine.Uinfo1,
                UINFO2 = _PackLine.Uinfo2,
                GEN_DISC_TOTAL = _PackLine.GeneralDiscountTotal,
                ITEM_DISC_TOTAL = _PackLine.LineDiscountTotal,
                LINE_TOTAL = _PackLine.LineNetTotal,
                NET_PRICE = _PackLine.NetPrice,
                NET_TOTAL = _PackLine.NetTotal,
                BARCODE = "",
                LINETYPE = (int)eLogoItemLineType.PackageLine,
                CARDTYPE = (int)eStockCardType.NormalStock,
                FICHE_ID = _Line.FICHE_ID,
                VAT_INC = _Line.VAT_INC,
                DELIVERY_CODE = _Line.DELIVERY_CODE,
                DELIVERY_DATE = _Line.DELIVERY_DATE,
                PRRATE = _Line.PRRATE,
                TRCURR = _Line.TRCURR,
                TRRATE = _Line.TRRATE,
                SALESMAN_REF = _Line.SALESMAN_REF,
                SOURCEINDEX = _Line.SOURCEINDEX,
                SOURCECOSTGRP = _Line.SOURCECOSTGRP,
                SOURCE_NAME = _Line.SOURCE_NAME,
                IO_CODE = _Line.IO_CODE,
                LINEEXP = _Line.LINEEXP,
                PRCURR = _Line.PRCURR,
                PRCURRCODE = _Line.PRCURRCODE,
                PRPRICE = 0,
                SHELFCODE = _Line.SHELFCODE,
                SOURCE_ = _Line.SOURCE_,
                SOURCE_FICHEREF = _Line.SOURCE_FICHEREF,
                SPECODE1 = _Line.SPECODE1,
                SPECODE2 = _Line.SPECODE2,
            };
        }
    }
}
