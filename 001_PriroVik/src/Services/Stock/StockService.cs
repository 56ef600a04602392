/*
 * Builds request objects for the server's stock, service-card, balance, serial-number, barcode,
 * variant and picture endpoints, and sends each one through a new ServiceObject<T>.GetData call.
 * Every request carries sData.Company, and parameter objects passed in by the caller have their
 * Company overwritten in place. The card lookups also read shared session state. sData.ActiveUser
 * supplies warehouse, price, filter and display settings. sData.ActiveFiche, when set, adds the
 * customer, the document direction and the price type. Most methods return the server's operation
 * result as it came back. The balance, count and picture methods unwrap it and return 0 or null
 * when the call did not succeed.
 */
using PriroVik.EntityMain.Stock;
using PriroVik.Helper;
using PriroVik.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PriroVik.Services.Stock
{
    /// <summary>
    /// Holds no fields of its own, and every call reads sData at the moment it runs. So changing
    /// the active user or fiche between two calls changes what the next request contains.
    /// </summary>
    public class StockService : WorkerBase
    {
        /// <summary>
        /// Lists the stock cards that match Code, filtered and shown according to the active user's
        /// settings and, when one is open, the active fiche. sData.ActiveUser and its UserDetail,
        /// AuthorizationDetail, GeneralSettings and UserDetail.Warehouse are read without checks,
        /// so they must be set before calling. The fiche is optional.
        /// </summary>
        public async Task<PriroVik.Model.eOperationResult<PriroVik.EntityMain.Stock.eStockCard>> stockCardList(string Code)
        {

            eOperationResult<PriroVik.EntityMain.Stock.eStockCard> data = new eOperationResult<PriroVik.EntityMain.Stock.eStockCard>();

            PriroVik.EntityMain.Stock.eStockCardSP context = new PriroVik.EntityMain.Stock.eStockCardSP();
            // Both conditionals just copy the session value, so either local may be null. Only
            // activeFiche is tested before use below.
            var activeUser = sData.ActiveUser != null ? sData.ActiveUser : null;
            var activeFiche = sData.ActiveFiche != null ? sData.ActiveFiche : null;

            context.ItemCustomArea = activeUser.UserDetail.ItemCustomArea;

            // The cipher-code filter is added only when the user has it switched on. The code
            // string is read from the local SQLite database for the StockCard module. The using
            // block disposes the database before the request is sent.
            if (activeUser.UserDetail.isActiveCyphCodes == true)
            {
                using (PriroVik.SQLiteManager.General.GeneralLocalDB db = new PriroVik.SQLiteManager.General.GeneralLocalDB())
                {
                    PriroVik.EntityMain.User.eCyphCode cyphCode = new PriroVik.EntityMain.User.eCyphCode();
                    cyphCode.ModuleName = PriroVik.EntityMain.User.CyphCodes.StockCard;
                    var cyphCodeStr = db.CyphCode(cyphCode, true);

                    // A null, empty or whitespace-only result leaves CyphCodes at its default, so
                    // no cipher-code value is sent rather than an empty one.
                    if (!string.IsNullOrWhiteSpace(cyphCodeStr))
                    {
                        context.CyphCodes = cyphCodeStr;
                    }
                }
            }


            context.Company = sData.Company;

            context.Code = Code;
            // Whether sales prices appear in the card list follows the user's authorization, not a
            // general setting.
            context.ShowSalesPriceInCardList = activeUser.AuthorizationDetail.ShowSalesPriceInCardList;


            // With the general warehouse balance setting on, -1 is sent in place of a warehouse
            // number. Otherwise the user's own warehouse is sent; for example, a user on warehouse
            // NR 3 sends 3.
            context.WarehouseNumber = activeUser.GeneralSettings.UseGeneralWarehouseBalance == true ? -1 : activeUser.UserDetail.Warehouse.NR;


            context.GetStockPicture = activeUser.GeneralSettings.GetStockPictures;

            // ActiveModule defaults to UndefinedProcess and is replaced by the fiche's Source only
            // when a fiche is open. This means lookups made outside a document still carry a
            // module value.
            context.ActiveModule = (int)TransactionAction.UndefinedProcess;

            if (activeFiche != null)
            {
                context.CustomerCode = activeFiche.CustomerCode;
                context.CustomerID = activeFiche.CustomerID;
                context.ActiveModule = activeFiche.Source;
            }

            // The five special codes and the custom SQL are copied only when the user's
            // special-code filter is on. Otherwise they keep whatever a new eStockCardSP holds.
            if (activeUser.UserDetail.isActiveSSpecodes)
            {
                context.Specode1 = activeUser.UserDetail.SSpecode1;
                context.Specode2 = activeUser.UserDetail.SSpecode2;
                context.Specode3 = activeUser.UserDetail.SSpecode3;
                context.Specode4 = activeUser.UserDetail.SSpecode4;
                context.Specode5 = activeUser.UserDetail.SSpecode5;
                context.StockCustomSql = sData.ActiveUser.UserDetail.StockCustomSql;
            }

            ServiceObject<PriroVik.EntityMain.Stock.eStockCard> service = new ServiceObject<PriroVik.EntityMain.Stock.eStockCard>();
            // The result goes back unchanged, failures included, so callers must check IsSucceeded
            // themselves.
            data = await service.GetData(60, "Stock/StockCardListByCode", context);

            return data;
        }

        /// <summary>
        /// Builds the same request as stockCardList but filters by stock group instead of by code.
        /// GroupCode goes to StockGroup, GroupCodeArea goes to StockGroupArea, and the endpoint is
        /// Stock/StockCardListByGroup. The shared steps appear in both methods, so a change to one
        /// must be repeated in the other to keep the two lists consistent.
        /// </summary>
        public async Task<PriroVik.Model.eOperationResult<PriroVik.EntityMain.Stock.eStockCard>> stockCardListByGroup(string GroupCode, string GroupCodeArea)
        {


            eOperationResult<PriroVik.EntityMain.Stock.eStockCard> data = new eOperationResult<PriroVik.EntityMain.Stock.eStockCard>();

            PriroVik.EntityMain.Stock.eStockCardSP context = new PriroVik.EntityMain.Stock.eStockCardSP();
            var activeUser = sData.ActiveUser != null ? sData.ActiveUser : null;
            var activeFiche = sData.ActiveFiche != null ? sData.ActiveFiche : null;

            context.ItemCustomArea = activeUser.UserDetail.ItemCustomArea;

            // Same cipher-code step as the code search: it runs only when the user has it enabled
            // and uses only a non-blank string from the local database.
            if (activeUser.UserDetail.isActiveCyphCodes == true)
            {
                using (PriroVik.SQLiteManager.General.GeneralLocalDB db = new PriroVik.SQLiteManager.General.GeneralLocalDB())
                {
                    PriroVik.EntityMain.User.eCyphCode cyphCode = new PriroVik.EntityMain.User.eCyphCode();
                    cyphCode.ModuleName = PriroVik.EntityMain.User.CyphCodes.StockCard;
                    var cyphCodeStr = db.CyphCode(cyphCode, true);

                    if (!string.IsNullOrWhiteSpace(cyphCodeStr))
                    {
                        context.CyphCodes = cyphCodeStr;
                    }
                }
            }

            context.Company = sData.Company;

            context.StockGroup = GroupCode;
            context.StockGroupArea = GroupCodeArea;
            context.ShowSalesPriceInCardList = activeUser.AuthorizationDetail.ShowSalesPriceInCardList;


            // Same warehouse rule as the code search: -1 when the general balance setting is on,
            // otherwise the user's warehouse NR.
            context.WarehouseNumber = activeUser.GeneralSettings.UseGeneralWarehouseBalance == true ? -1 : activeUser.UserDetail.Warehouse.NR;


            context.GetStockPicture = activeUser.GeneralSettings.GetStockPictures;

            context.ActiveModule = (int)TransactionAction.UndefinedProcess;

            // Customer and module come from the open fiche. Without one, no customer is sent and
            // ActiveModule stays UndefinedProcess.
            if (activeFiche != null)
            {
                context.CustomerCode = activeFiche.CustomerCode;
                context.CustomerID = activeFiche.CustomerID;
                context.ActiveModule = activeFiche.Source;
            }

            if (activeUser.UserDetail.isActiveSSpecodes)
            {
                context.Specode1 = activeUser.UserDetail.SSpecode1;
                context.Specode2 = activeUser.UserDetail.SSpecode2;
                context.Specode3 = activeUser.UserDetail.SSpecode3;
                context.Specode4 = activeUser.UserDetail.SSpecode4;
                context.Specode5 = activeUser.UserDetail.SSpecode5;
                context.StockCustomSql = sData.ActiveUser.UserDetail.StockCustomSql;
            }

            ServiceObject<PriroVik.EntityMain.Stock.eStockCard> service = new ServiceObject<PriroVik.EntityMain.Stock.eStockCard>();
            data = await service.GetData(60, "Stock/StockCardListByGroup", context);

            return data;
        }

        /// <summary>
        /// Fetches a single stock card by ItemRef and Code, priced for the current document. Unlike
        /// the list methods, it always sends the user's own warehouse, even when the general
        /// balance setting is on. It also adds shelf area, sales-condition and minimum-price
        /// settings, and applies no cipher-code or special-code filter.
        /// </summary>
        public async Task<PriroVik.Model.eOperationResult<PriroVik.EntityMain.Stock.eStockCard>> GetStockCard(int ItemRef, string Code)
        {
            eOperationResult<PriroVik.EntityMain.Stock.eStockCard> data = new eOperationResult<PriroVik.EntityMain.Stock.eStockCard>();

            PriroVik.EntityMain.Stock.eStockCardSP context = new PriroVik.EntityMain.Stock.eStockCardSP();
            var activeUser = sData.ActiveUser != null ? sData.ActiveUser : null;
            var activeFiche = sData.ActiveFiche != null ? sData.ActiveFiche : null;

            // generalSetting is the same object as activeUser.GeneralSettings and is read only in
            // the price-type choice below.
            var generalSetting = activeUser.GeneralSettings;

            context.Company = sData.Company;
            context.ItemRef = ItemRef;
            context.Code = Code;
            context.UseSalesCondition = activeUser.GeneralSettings.UseSaleCondition;

            context.WarehouseNumber = activeUser.UserDetail.Warehouse.NR;
            context.ShelfArea = activeUser.GeneralSettings.WarehouseShelfArea;
            // Minimum-price control and rate come from the user's authorization details and are
            // sent as they stand.
            context.MinPriceControl = activeUser.AuthorizationDetail.MinPriceControl;
            context.MinPriceRate = activeUser.AuthorizationDetail.MinPriceRate;

            // With no active fiche, the price type stays 2 and no customer or direction is sent.
            int priceType = 2;
            if (activeFiche != null)
            {
                // With a fiche open, an input document selects SalesPrice1 and any other direction
                // selects PurchPrice1.
                priceType = activeFiche.InputOutput == (int)InputOutput_.input ? (int)BasePriceSelection.SalesPrice1 : (int)BasePriceSelection.PurchPrice1;

                // For POS slip, retail, wholesale and order fiches, a non-zero WarehousePrice
                // replaces the direction-based choice. For example, a retail fiche with
                // WarehousePrice 4 sends 4, while WarehousePrice 0 keeps SalesPrice1 or
                // PurchPrice1. Other fiche types ignore the setting.
                if (activeFiche.TRCODE == (int)FicheTypes.PosSlip
                    || activeFiche.TRCODE == (int)FicheTypes.Retail
                    || activeFiche.TRCODE == (int)FicheTypes.Wholesale
                    || activeFiche.TRCODE == (int)FicheTypes.Orders)
                {
                    if (generalSetting.WarehousePrice != 0)
                    {
                        priceType = generalSetting.WarehousePrice;
                    }
                }
                context.CustomerCode = activeFiche.CustomerCode;
                context.CustomerID = activeFiche.CustomerID;
                context.inputOutput = activeFiche.InputOutput;
            }
            context.PriceType = priceType;

            ServiceObject<PriroVik.EntityMain.Stock.eStockCard> service = new ServiceObject<PriroVik.EntityMain.Stock.eStockCard>();
            data = await service.GetData(60, "Stock/GetStockCard", context);
            return data;
        }
        /// <summary>
        /// Resolves a scanned barcode or serial number to a stock card. Unlike GetStockCard, the
        /// warehouse comes from the active fiche rather than the user. With no fiche open,
        /// WarehouseNumber keeps the default of a new eStockCardSP and the price type stays 2.
        /// </summary>
        public async Task<PriroVik.Model.eOperationResult<PriroVik.EntityMain.Stock.eStockCard>> GetStockCardByBarcodeOrSerial(string Barcode)
        {
            eOperationResult<PriroVik.EntityMain.Stock.eStockCard> data = new eOperationResult<PriroVik.EntityMain.Stock.eStockCard>();

            PriroVik.EntityMain.Stock.eStockCardSP context = new PriroVik.EntityMain.Stock.eStockCardSP();
            var activeUser = sData.ActiveUser != null ? sData.ActiveUser : null;
            var activeFiche = sData.ActiveFiche != null ? sData.ActiveFiche : null;

            var generalSetting = activeUser.GeneralSettings;

            context.Company = sData.Company;
            context.BarcodeCode = Barcode;

            context.UseSalesCondition = generalSetting.UseSaleCondition;

            // MultiWarehouse is set from the user's AuthWarehouse authorization. The unit-barcode
            // flag and shelf area come from the general settings.
            context.MultiWarehouse = activeUser.AuthorizationDetail.AuthWarehouse;
            context.ShelfArea = generalSetting.WarehouseShelfArea;
            context.UnitlyBarcodeActive = generalSetting.UnitlyBarcodeActive;
            int priceType = 2;
            if (activeFiche != null)
            {
                context.WarehouseNumber = activeFiche.WarehouseNR;


                // Same price-type rules as GetStockCard: SalesPrice1 for input documents and
                // PurchPrice1 otherwise. A non-zero WarehousePrice overrides this for POS, retail,
                // wholesale and order fiches.
                priceType = activeFiche.InputOutput == (int)InputOutput_.input ? (int)BasePriceSelection.SalesPrice1 : (int)BasePriceSelection.PurchPrice1;


                if (activeFiche.TRCODE == (int)FicheTypes.PosSlip
                    || activeFiche.TRCODE == (int)FicheTypes.Retail
                    || activeFiche.TRCODE == (int)FicheTypes.Wholesale
                    || activeFiche.TRCODE == (int)FicheTypes.Orders)
                {
                    if (generalSetting.WarehousePrice != 0)
                    {
                        priceType = generalSetting.WarehousePrice;
                    }
                }

                context.CustomerCode = activeFiche.CustomerCode;
                context.CustomerID = activeFiche.CustomerID;
                // Only this lookup also sends the fiche's TRCODE along with customer and
                // direction.
                context.TRCODE = activeFiche.TRCODE;
                context.inputOutput = activeFiche.InputOutput;
            }


            context.PriceType = priceType;
            ServiceObject<PriroVik.EntityMain.Stock.eStockCard> service = new ServiceObject<PriroVik.EntityMain.Stock.eStockCard>();
            data = await service.GetData(60, "Stock/GetItemsFromBarcodeOrSerials", context);
            return data;
        }

        /// <summary>
        /// Lists the service cards that match Code. Only company, code and, when a fiche is open,
        /// its customer and direction are sent. No user settings, warehouse or price type go with
        /// this request.
        /// </summary>
        public async Task<PriroVik.Model.eOperationResult<PriroVik.EntityMain.Stock.eStockCard>> serviceCardList(string Code)
        {

            eOperationResult<PriroVik.EntityMain.Stock.eStockCard> data = new eOperationResult<PriroVik.EntityMain.Stock.eStockCard>();

            PriroVik.EntityMain.Stock.eStockCardSP context = new PriroVik.EntityMain.Stock.eStockCardSP();
            var activeUser = sData.ActiveUser != null ? sData.ActiveUser : null;
            var activeFiche = sData.ActiveFiche != null ? sData.ActiveFiche : null;

            context.Company = sData.Company;

            context.Code = Code;

            if (activeFiche != null)
            {
                context.CustomerCode = activeFiche.CustomerCode;
                context.CustomerID = activeFiche.CustomerID;
                context.inputOutput = activeFiche.InputOutput;
            }

            ServiceObject<PriroVik.EntityMain.Stock.eStockCard> service = new ServiceObject<PriroVik.EntityMain.Stock.eStockCard>();
            data = await service.GetData(60, "Stock/ServiceCardList", context);

            return data;
        }

        /// <summary>
        /// Fetches one service card by ItemRef for the user's warehouse and chooses between the
        /// service price lists. UserDetail.Warehouse and GeneralSettings must be set on the active
        /// user.
        /// </summary>
        public async Task<PriroVik.Model.eOperationResult<PriroVik.EntityMain.Stock.eStockCard>> GetServiceCard(int ItemRef)
        {
            eOperationResult<PriroVik.EntityMain.Stock.eStockCard> data = new eOperationResult<PriroVik.EntityMain.Stock.eStockCard>();

            PriroVik.EntityMain.Stock.eStockCardSP context = new PriroVik.EntityMain.Stock.eStockCardSP();
            var activeUser = sData.ActiveUser != null ? sData.ActiveUser : null;
            var activeFiche = sData.ActiveFiche != null ? sData.ActiveFiche : null;

            var generalSetting = activeUser.GeneralSettings;

            context.Company = sData.Company;
            context.ItemRef = ItemRef;
            context.WarehouseNumber = activeUser.UserDetail.Warehouse.NR;

            // Without an active fiche, the sales price list is used.
            int priceType = (int)ServiceBasePriceSelection.SalesPriceList;

            if (activeFiche != null)
            {
                // Here an input document selects the purchase price list and any other direction
                // selects the sales price list. This is the opposite pairing to the stock-card
                // methods, which use sales prices for input documents. The WarehousePrice override
                // below still applies to POS, retail, wholesale and order fiches.
                priceType = activeFiche.InputOutput == (int)InputOutput_.input ? (int)ServiceBasePriceSelection.PurchPriceList : (int)ServiceBasePriceSelection.SalesPriceList;

                if (activeFiche.TRCODE == (int)FicheTypes.PosSlip
                    || activeFiche.TRCODE == (int)FicheTypes.Retail
                    || activeFiche.TRCODE == (int)FicheTypes.Wholesale
                    || activeFiche.TRCODE == (int)FicheTypes.Orders)
                {
                    if (generalSetting.WarehousePrice != 0)
                    {
                        priceType = generalSetting.WarehousePrice;
                    }
                }

                context.CustomerCode = activeFiche.CustomerCode;
                context.CustomerID = activeFiche.CustomerID;
            }
            context.PriceType = priceType;
            ServiceObject<PriroVik.EntityMain.Stock.eStockCard> service = new ServiceObject<PriroVik.EntityMain.Stock.eStockCard>();
            data = await service.GetData(60, "Stock/GetServiceCard", context);
            return data;
        }

        public async Task<double> StockBalance(PriroVik.EntityMain.Stock.eStockBalanceSP Parameters)
        {
            Parameters.Company = sData.Company;

            PriroVik.Model.eOperationResult<string> data = new eOperationResult<string>();
            ServiceObject<string> service = new ServiceObject<string>();
            data = await service.GetData(60, "Stock/GetBalance", Parameters);

            if (data.IsSucceeded)
            {
                try
                {
                    return Convert.ToDouble(data.ReturnData);
                }
                catch (Exception ex)
                {
                    return 0;
                }
            }
            return 0;
        }
        /// <summary>
        /// Fetches the full balance record. ReturnData is turned into text and deserialized with
        /// Json.NET into an eStockBalance. A failed call returns null. Any exception inside the
        /// try, including a null ReturnData or malformed JSON, is caught and also returns null.
        /// </summary>
        public async Task<PriroVik.EntityMain.Stock.eStockBalance> GetFullBalance(PriroVik.EntityMain.Stock.eStockBalanceSP Parameters)
        {
            Parameters.Company = sData.Company;

            eOperationResult<PriroVik.EntityMain.Stock.eStockBalance> data = new eOperationResult<PriroVik.EntityMain.Stock.eStockBalance>();
            ServiceObject<PriroVik.EntityMain.Stock.eStockBalance> service = new ServiceObject<PriroVik.EntityMain.Stock.eStockBalance>();
            data = await service.GetData(60, "Stock/GetFullBalance", Parameters);

            if (data.IsSucceeded)
            {
                try
                {
                    return JsonConvert.DeserializeObject<PriroVik.EntityMain.Stock.eStockBalance>(data.ReturnData.ToString());
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
            return null;
        }


        /// <summary>
        /// Fetches card details for ItemRef and Code from Stock/GetItemCardDetail. It uses the same
        /// warehouse, shelf, sales-condition and price-type rules as GetStockCard but sends no
        /// minimum-price settings.
        /// </summary>
        public async Task<PriroVik.Model.eOperationResult<PriroVik.EntityMain.Stock.eStockCard>> StockCardDetail(int ItemRef, string Code)
        {
            eOperationResult<PriroVik.EntityMain.Stock.eStockCard> data = new eOperationResult<PriroVik.EntityMain.Stock.eStockCard>();

            PriroVik.EntityMain.Stock.eStockCardSP context = new PriroVik.EntityMain.Stock.eStockCardSP();
            var activeUser = sData.ActiveUser != null ? sData.ActiveUser : null;
            var activeFiche = sData.ActiveFiche != null ? sData.ActiveFiche : null;

            var generalSetting = activeUser.GeneralSettings;

            context.Company = sData.Company;
            context.ItemRef = ItemRef;
            context.Code = Code;
            context.UseSalesCondition = activeUser.GeneralSettings.UseSaleCondition;

            context.WarehouseNumber = activeUser.UserDetail.Warehouse.NR;
            context.ShelfArea = activeUser.GeneralSettings.WarehouseShelfArea;

            int priceType = 2;
            if (activeFiche != null)
            {
                // Direction decides the base price: SalesPrice1 for input fiches, PurchPrice1 for
                // all others.
                priceType = activeFiche.InputOutput == (int)InputOutput_.input ? (int)BasePriceSelection.SalesPrice1 : (int)BasePriceSelection.PurchPrice1;

                // A non-zero WarehousePrice takes over for POS, retail, wholesale and order
                // fiches. When it is 0, the direction-based choice stays.
                if (activeFiche.TRCODE == (int)FicheTypes.PosSlip
                    || activeFiche.TRCODE == (int)FicheTypes.Retail
                    || activeFiche.TRCODE == (int)FicheTypes.Wholesale
                    || activeFiche.TRCODE == (int)FicheTypes.Orders)
                {
                    if (generalSetting.WarehousePrice != 0)
                    {
                        priceType = generalSetting.WarehousePrice;
                    }
                }

                context.CustomerCode = activeFiche.CustomerCode;
                context.CustomerID = activeFiche.CustomerID;
                context.inputOutput = activeFiche.InputOutput;
            }
            context.PriceType = priceType;
            ServiceObject<PriroVik.EntityMain.Stock.eStockCard> service = new ServiceObject<PriroVik.EntityMain.Stock.eStockCard>();
            data = await service.GetData(60, "Stock/GetItemCardDetail", context);
            return data;
        }


        /// <summary>
        /// Lists serial numbers of ItemRef available for sale. The warehouse is the one the caller
        /// passes, not the user's. SLTYPE is sent as given, and no session user or fiche state is
        /// read beyond the company.
        /// </summary>
        public async Task<PriroVik.Model.eOperationResult<PriroVik.Model.lorlarixProcess.ItemLine.eStockSerialNumber>> StockSerialNumberListForSales(int ItemRef, int SLTYPE, int WarehouseNR)
        {
            eOperationResult<Model.lorlarixProcess.ItemLine.eStockSerialNumber> data = new eOperationResult<Model.lorlarixProcess.ItemLine.eStockSerialNumber>();

            var Context = new PriroVik.EntityMain.Stock.eStockCardSP
            {
                Company = sData.Company,
                ItemRef = ItemRef,
                WarehouseNumber = WarehouseNR,
                SLTYPE = SLTYPE
            };

            ServiceObject<Model.lorlarixProcess.ItemLine.eStockSerialNumber> service2 = new ServiceObject<Model.lorlarixProcess.ItemLine.eStockSerialNumber>();
            data = await service2.GetData(60, "Stock/GetStockSerialNumberForSales", Context);
            return data;
        }

        /// <summary>
        /// Lists serial numbers of ItemRef for a sales return. Instead of a warehouse, it sends the
        /// CustomerID the caller supplies, with SLTYPE passed as given.
        /// </summary>
        public async Task<PriroVik.Model.eOperationResult<PriroVik.Model.lorlarixProcess.ItemLine.eStockSerialNumber>> GetStockSerialNumberForSalesReturns(int ItemRef, int SLTYPE, int CustomerID)
        {
            eOperationResult<Model.lorlarixProcess.ItemLine.eStockSerialNumber> data = new eOperationResult<Model.lorlarixProcess.ItemLine.eStockSerialNumber>();

            var Context = new PriroVik.EntityMain.Stock.eStockCardSP
            {
                Company = sData.Company,
                ItemRef = ItemRef,
                CustomerID = CustomerID,
                SLTYPE = SLTYPE
            };

            ServiceObject<Model.lorlarixProcess.ItemLine.eStockSerialNumber> service2 = new ServiceObject<Model.lorlarixProcess.ItemLine.eStockSerialNumber>();
            data = await service2.GetData(60, "Stock/GetStockSerialNumberForSalesReturns", Context);
            return data;
        }

        /// <summary>
        /// Sends the caller's serial numbers for a purchase item to
        /// Stock/ControlSerialListForPurch. The request is an anonymous object with two members:
        /// context (company, ItemRef, SLTYPE) and SerialNumbers. Those member names form the
        /// request's shape.
        /// </summary>
        public async Task<PriroVik.Model.eOperationResult<PriroVik.Model.lorlarixProcess.ItemLine.eStockSerialNumber>> ControlSerialNumberListForPurch(int ItemRef, int SLTYPE, List<Model.lorlarixProcess.ItemLine.eStockSerialNumber> SerialNumbers)
        {
            eOperationResult<Model.lorlarixProcess.ItemLine.eStockSerialNumber> data = new eOperationResult<Model.lorlarixProcess.ItemLine.eStockSerialNumber>();

            var context = new
            {
                context = new PriroVik.EntityMain.Stock.eStockCardSP
                {
                    Company = sData.Company,
                    ItemRef = ItemRef,
                    SLTYPE = SLTYPE
                },
                SerialNumbers = SerialNumbers
            };

            ServiceObject<Model.lorlarixProcess.ItemLine.eStockSerialNumber> service = new ServiceObject<Model.lorlarixProcess.ItemLine.eStockSerialNumber>();
            data = await service.GetData(60, "Stock/ControlSerialListForPurch", context);
            return data;
        }

        /// <summary>
        /// Lists the barcodes of ItemRef. LineType is always 1 for this request.
        /// </summary>
        public async Task<PriroVik.Model.eOperationResult<PriroVik.EntityMain.Stock.eStockBarcode>> BarcodeList(int ItemRef)
        {
            eOperationResult<PriroVik.EntityMain.Stock.eStockBarcode> data = new eOperationResult<PriroVik.EntityMain.Stock.eStockBarcode>();

            PriroVik.EntityMain.Stock.eStockCardSP context = new PriroVik.EntityMain.Stock.eStockCardSP();
            context.Company = sData.Company;
            context.ItemRef = ItemRef;
            context.LineType = 1;
            ServiceObject<PriroVik.EntityMain.Stock.eStockBarcode> service = new ServiceObject<PriroVik.EntityMain.Stock.eStockBarcode>();
            data = await service.GetData(60, "Stock/BarcodeList", context);

            return data;
        }

        /// <summary>
        /// Saves one barcode. The request pairs the session company with the barcode object under
        /// the names Company and Barcode.
        /// </summary>
        public async Task<eOperationResult<string>> SaveBarcode(PriroVik.EntityMain.Stock.eStockBarcode BarCode)
        {
            eOperationResult<string> data = new eOperationResult<string>();

            var Context = new
            {
                Company = sData.Company,
                Barcode = BarCode
            };
            ServiceObject<string> service = new ServiceObject<string>();
            data = await service.GetData(60, "Stock/SaveBarcode", Context);

            return data;
        }

        /// <summary>
        /// Fetches warehouse balances of ItemRef. Only company and item are sent, with no warehouse
        /// number and no user or fiche settings.
        /// </summary>
        public async Task<eOperationResult<PriroVik.EntityMain.Stock.eStockBalance>> warehouseBalance(int ItemRef)
        {
            eOperationResult<PriroVik.EntityMain.Stock.eStockBalance> data = new eOperationResult<PriroVik.EntityMain.Stock.eStockBalance>();

            PriroVik.EntityMain.Stock.eStockCardSP context = new PriroVik.EntityMain.Stock.eStockCardSP();
            context.Company = sData.Company;
            context.ItemRef = ItemRef;
            ServiceObject<PriroVik.EntityMain.Stock.eStockBalance> service = new ServiceObject<PriroVik.EntityMain.Stock.eStockBalance>();
            data = await service.GetData(60, "Stock/GetWarehouseBalance", context);

            return data;
        }

        /// <summary>
        /// Lists the variants of an item. The ItemRef argument is sent as StockRef of an
        /// eStockVariantSP.
        /// </summary>
        public async Task<eOperationResult<PriroVik.EntityMain.Stock.eStockVariant>> StockVariantList(int ItemRef)
        {
            eOperationResult<PriroVik.EntityMain.Stock.eStockVariant> data = new eOperationResult<PriroVik.EntityMain.Stock.eStockVariant>();

            PriroVik.EntityMain.Stock.eStockVariantSP context = new PriroVik.EntityMain.Stock.eStockVariantSP();

            context.Company = sData.Company;
            context.StockRef = ItemRef;

            ServiceObject<PriroVik.EntityMain.Stock.eStockVariant> service = new ServiceObject<PriroVik.EntityMain.Stock.eStockVariant>();
            data = await service.GetData(60, "Stock/StockVariantList", context);

            return data;
        }

        /// <summary>
        /// Same unwrapping as StockBalance, for a variant. The reply becomes a double, and a failed
        /// call, a null reply or an unconvertible reply gives 0.
        /// </summary>
        public async Task<double> VariantBalance(PriroVik.EntityMain.Stock.eStockVariantSP Parameters)
        {
            Parameters.Company = sData.Company;

            eOperationResult<string> data = new eOperationResult<string>();
            ServiceObject<string> service = new ServiceObject<string>();
            data = await service.GetData(60, "Stock/GetVariantBalance", Parameters);

            if (data.IsSucceeded)
            {
                try
                {
                    return Convert.ToDouble(data.ReturnData);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns a picture count from the Genel/GetPictureCount endpoint rather than a Stock one.
        /// Convert.ToInt32 accepts only whole-number text, so a reply such as "2.5" throws, is
        /// caught and gives 0, just as a failed call does.
        /// </summary>
        public async Task<int> GetPictureCount(PriroVik.EntityMain.Stock.eStockPictureSP Parameters)
        {
            Parameters.Company = sData.Company;

            eOperationResult<string> data = new eOperationResult<string>();
            ServiceObject<string> service = new ServiceObject<string>();
            data = await service.GetData(60, "Genel/GetPictureCount", Parameters);

            if (data.IsSucceeded)
            {

                try
                {
                    return Convert.ToInt32(data.ReturnData);
                }
                catch (Exception ex)
                {
                    return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the listed pictures, or null when the call fails. This method has no try block,
        /// so a null ReturnData or JSON that does not fit the list shape raises an exception to the
        /// caller, unlike GetFullBalance.
        /// </summary>
        public async Task<List<PriroVik.EntityMain.Stock.eStockPicture>> StockPictureList(PriroVik.EntityMain.Stock.eStockPictureSP Parameters)
        {
            eOperationResult<PriroVik.EntityMain.Stock.eStockPicture> data = new eOperationResult<PriroVik.EntityMain.Stock.eStockPicture>();

            Parameters.Company = sData.Company;

            ServiceObject<PriroVik.EntityMain.Stock.eStockPicture> service = new ServiceObject<PriroVik.EntityMain.Stock.eStockPicture>();
            data = await service.GetData(60, "Stock/StockPictureList", Parameters);

            if (data.IsSucceeded)
            {
                return JsonConvert.DeserializeObject<List<PriroVik.EntityMain.Stock.eStockPicture>>(data.ReturnData.ToString());
            }
            return null;
        }
        /// <summary>
        /// Records picture references taken on this device. The image name is "lorlarix" followed
        /// by the device Id from Plugin.DeviceInfo; for example, Id "A1" gives "lorlarixA1".
        /// </summary>
        public async Task<eOperationResult<string>> SavePictureRefFromDevice(List<int> RefList, int PictureSource)
        {
            eOperationResult<string> data = new eOperationResult<string>();

            var deviceUniqueCode = Plugin.DeviceInfo.CrossDeviceInfo.Current;
            string imagePostFix = "lorlarix" + deviceUniqueCode.Id;

            var Context = new
            {
                Company = sData.Company,
                RefList = RefList,
                ImageName = imagePostFix,
                PictureSource = PictureSource

            };
            ServiceObject<string> service = new ServiceObject<string>();
            // Passes 120 as the first GetData argument, where every other call in this class
            // passes 60.
            data = await service.GetData(120, "Stock/SavePictureRefFromDevice", Context);

            return data;
        }

        /// <summary>
        /// Returns picture references stored on the server, or null when the call fails. As in
        /// StockPictureList, errors while deserializing the reply are not caught here.
        /// </summary>
        public async Task<List<PriroVik.EntityMain.Picture.ePictureServerTemp>> GetPictureRefFromServer(PriroVik.EntityMain.Stock.eStockPictureSP Parameters)
        {
            eOperationResult<PriroVik.EntityMain.Picture.ePictureServerTemp> data = new eOperationResult<PriroVik.EntityMain.Picture.ePictureServerTemp>();

            Parameters.Company = sData.Company;

            ServiceObject<PriroVik.EntityMain.Picture.ePictureServerTemp> service = new ServiceObject<PriroVik.EntityMain.Picture.ePictureServerTemp>();
            data = await service.GetData(60, "Stock/GetPictureRefFromServer", Parameters);

            if (data.IsSucceeded)
            {
                return JsonConvert.DeserializeObject<List<PriroVik.EntityMain.Picture.ePictureServerTemp>>(data.ReturnData.ToString());
            }
            return null;
        }

        /// <summary>
        /// Saves a stock card definition. The request sends the company under the lowercase name
        /// company, together with the item and the whole active user object as User.
        /// </summary>
        public async Task<PriroVik.Model.eOperationResult<string>> SaveItem(PriroVik.EntityMain.Stock.eStockCardDefinition Item)
        {
            eOperationResult<string> data = new eOperationResult<string>();

            var context = new
            {
                company = sData.Company,
                Item = Item,
                User = sData.ActiveUser
            };

            ServiceObject<string> service = new ServiceObject<string>();
            data = await service.GetData(60, "Stock/SaveItem", context);

            return data;
        }
    }
}
