/*
 * Looks up stock and service cards, balances, serial numbers, barcodes and variants, and saves
 * barcodes and item definitions. Most methods branch on sData.LocalDb.UsageType: mode 0 calls
 * StockService only, mode 1 reads the local SQLite classes only, and mode 2 calls the server when
 * sData.isServerConnected() succeeds and otherwise falls back to local data (some methods have no
 * such fallback). Server replies arrive as eOperationResult objects whose ReturnData is JSON text
 * that Newtonsoft deserialises into the entity types, and problems are reported to the user
 * through sData.ShortMessage. SelectStockCard and CardDetailInfo drive pages from these lookups.
 * GetSalesCondition feeds isCardOK, its pattern matchers and CalculateDiscount to produce
 * percentage lists, and CalculateNetPrice and CalculateGrossPrice apply or undo such lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PriroVik.EntityMain.Common.Specodes;
using PriroVik.EntityMain.SalesCondition;
using PriroVik.EntityMain.Stock;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.Services.Stock;
using PriroVik.SQLiteManager.Stock;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.Customer;
using PriroVik.SQLiteManager.General;
using PriroVik.SQLiteManager.Pictures;
using PriroVik.Views.Stock;
using Newtonsoft.Json;
using Syncfusion.SfBusyIndicator.XForms;
using PriroVik.Worker.Fiche;
using PriroVik.Services;

namespace PriroVik.Worker.Stock
{
    /// <summary>
    /// The methods shown keep no state between calls. The data methods open their StockService or
    /// local database objects in using blocks and dispose them before returning, and read mode,
    /// settings, user and active fiche from the shared sData object on every call.
    /// </summary>
    public class wStockManager : WorkerBase
    {
        #region Methods

        /// <summary>
        /// Miktar sipariş girişi sırasında gerekli ürünün listesini çeker
        /// </summary>
        /// <param name="Code">Ürün Barkod veya Divit Kodu</param>
        /// <param name="lineType">Satış Kalem Tipi</param>
        /// <returns>Gerekli Ürünü Bulunan Kart Listesini Döner</returns>
        public async Task<List<eStockCard>> stockCardListByCode(string Code, int lineType)
        {         
            // The StockLocalDB is opened for the whole call so the local branches of modes 1 and 2
            // can share it, and the switch only fills CardList. Picture loading and the not-found
            // message come after the switch, so they apply whatever the source was.
            using (StockLocalDB fStock = new StockLocalDB())
            {
                // CardList stays null when the server reply fails or the device is offline in mode
                // 0. The not-found branch after the switch then also runs, so the user sees the
                // service or connection message first and then the product-not-found message.
                List<eStockCard> CardList = null;
                switch (sData.LocalDb.UsageType)
                {
                    case 0:
                        if (await sData.isServerConnected())
                        {
                            using (StockService p = new StockService())
                            {
                                eOperationResult<eStockCard> opResult = null;
                                // Line types 0, 1 and 6 search stock cards, and every other line
                                // type searches service cards. The same three-value test is
                                // repeated in every branch here and in GetCard, so a change to it
                                // must be made in all of them.
                                if ((lineType == 0) || (lineType == 6) || (lineType == 1))
                                {
                                    opResult = await p.stockCardList(Code);
                                }
                                else
                                {
                                    opResult = await p.serviceCardList(Code);
                                }
                                // A successful reply carries the card list as JSON in ReturnData,
                                // which is deserialised into eStockCard objects. A failed reply
                                // shows the server's own message and leaves CardList null.
                                if (opResult.IsSucceeded)
                                    CardList = JsonConvert.DeserializeObject<List<eStockCard>>(opResult.ReturnData.ToString());
                                else
                                {
                                    await Task.Delay(80);
                                    sData.ShortMessage(opResult.Message);
                                }
                            }
                        }
                        else
                        {
                            await Task.Delay(50);
                            sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                        }
                        break;
                    case 1:
                        // In mode 1 there is no connection check. Stock line types read
                        // StockLocalDB and the others read service cards from GeneralLocalDB, and
                        // no message is shown here because the shared not-found handling below
                        // covers an empty result.
                        using (GeneralLocalDB g = new GeneralLocalDB())
                        {
                            if ((lineType == 0) || (lineType == 6) || (lineType == 1))
                            {
                                CardList = await fStock.stockCardList(Code, false);
                            }
                            else
                            {
                                CardList = await g.ServicesCardList(Code);
                            }
                        }
                        break;
                    case 2:
                        // Mode 2 repeats the mode 0 server path when the connection check passes.
                        // It uses the local path of mode 1 only when that check fails.
                        if (await sData.isServerConnected())
                        {
                            using (StockService p = new StockService())
                            {
                                eOperationResult<eStockCard> opResult = null;
                                if ((lineType == 0) || (lineType == 6) || (lineType == 1))
                                {
                                    opResult = await p.stockCardList(Code);
                                }
                                else
                                {
                                    opResult = await p.serviceCardList(Code);
                                }
                                if (opResult.IsSucceeded)
                                    CardList = JsonConvert.DeserializeObject<List<eStockCard>>(opResult.ReturnData.ToString());
                                else
                                {
                                    await Task.Delay(80);
                                    sData.ShortMessage(opResult.Message);
                                }
                            }
                        }
                        else
                        {
                            using (GeneralLocalDB g = new GeneralLocalDB())
                            {
                                if ((lineType == 0) || (lineType == 6) || (lineType == 1))
                                {
                                    CardList = await fStock.stockCardList(Code, false);
                                }
                                else
                                {
                                    CardList = await g.ServicesCardList(Code);
                                }
                                // The offline notice is shown only when local data actually
                                // produced cards. An empty local result is left to the not-found
                                // message after the switch, so the user gets one message rather
                                // than two.
                                if (CardList != null && CardList.Count > 0)
                                {
                                    await Task.Delay(80);
                                    sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OfflineWorkMessage);
                                }
                            }
                        }
                        break;
                }
                // Pictures are merged from PictureLocalDB in every mode whenever the
                // GetStockPictures setting is on, so server results are enriched from the device's
                // picture store too.
                if (CardList != null && CardList.Count > 0)
                {
                    if ((sData.ActiveUser.GeneralSettings.GetStockPictures))
                    {
                        using (PictureLocalDB p = new PictureLocalDB())
                        {
                            CardList = p.AddPictureStockCardList(CardList);
                        }
                    }
                }
                else
                {
                    await Task.Delay(80);
                    // When the search code is not blank it is added in brackets. For example, code
                    // ABC gives the not-found text followed by " [ ABC ]", and a blank code gives
                    // the bare text.
                    if (!string.IsNullOrWhiteSpace(Code))
                        sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.ProductNotFoundMessage + " [ " + Code + " ]");
                    else
                        sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.ProductNotFoundMessage);
                }
                // The result may be null (server failure, offline in mode 0) or a list with no
                // entries, depending on the source, so callers must test both.
                return CardList;
            }
        }

        /// <summary>
        /// Seçilen diviti özelliğine göre ürün listesini çeker
        /// </summary>
        /// <param name="GroupCode">Seçilen Ürün Grup Kodu</param>
        /// <param name="GroupArea">Seçilen Ürün Grubunun Dotu</param>
        /// <returns>Seçilen Filtrelere Uygun Ürünleri Döner</returns>
        public async Task<List<eStockCard>> stockCardListByGroupCode(string GroupCode, string GroupArea)
        {
            // Uses the same three-mode pattern as stockCardListByCode, but without a stock/service
            // split: GroupCode and GroupArea are passed unchanged to the server or to
            // StockLocalDB.stockCardListByGroup. Not-found messages here are shown inside the
            // local branches, not after the switch, so a failed server reply in mode 0 or 2 shows
            // only the server message.
            using (StockLocalDB fStock = new StockLocalDB())
            {
                List<eStockCard> _List = null;
                switch (sData.LocalDb.UsageType)
                {
                    case 0:
                        if (await sData.isServerConnected())
                        {
                            using (StockService p = new StockService())
                            {
                                eOperationResult<eStockCard> opResult = await p.stockCardListByGroup(GroupCode, GroupArea);

                                if (opResult.IsSucceeded)
                                {
                                    _List = JsonConvert.DeserializeObject<List<eStockCard>>(opResult.ReturnData.ToString());
                                }
                                else
                                {
                                    await Task.Delay(80);
                                    sData.ShortMessage(opResult.Message);
                                }
                            }
                        }
                        else
                        {
                            await Task.Delay(50);
                            sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                        }
                        break;
                    case 1:
                        using (GeneralLocalDB g = new GeneralLocalDB())
                        {
                            _List = await fStock.stockCardListByGroup(GroupCode, GroupArea);
                            // A local result counts as not found when it is null or has no
                            // entries. The message adds the group code in brackets only when
                            // GroupCode is not blank.
                            if (_List == null || _List.Count <= 0)
                            {
                                if (!string.IsNullOrWhiteSpace(GroupCode))
                                    sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.ProductNotFoundMessage + " [ " + GroupCode + " ]");
                                else
                                    sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.ProductNotFoundMessage);
                            }
                        }
                        break;
                    case 2:
                        if (await sData.isServerConnected())
                        {
                            using (StockService p = new StockService())
                            {
                                eOperationResult<eStockCard> opResult = await p.stockCardListByGroup(GroupCode, GroupArea);

                                if (opResult.IsSucceeded)
                                {
                                    _List = JsonConvert.DeserializeObject<List<eStockCard>>(opResult.ReturnData.ToString());
                                }
                                else
                                {
                                    await Task.Delay(80);
                                    sData.ShortMessage(opResult.Message);
                                }
                            }
                        }
                        else
                        {
                            using (GeneralLocalDB g = new GeneralLocalDB())
                            {
                                _List = await fStock.stockCardListByGroup(GroupCode, GroupArea);
                                // Offline in mode 2, the user sees either the offline notice, when
                                // local data was found, or the not-found message, never both.
                                if (_List != null && _List.Count > 0)
                                {
                                    await Task.Delay(80);
                                    sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OfflineWorkMessage);
                                }
                                else
                                {
                                    if (!string.IsNullOrWhiteSpace(GroupCode))
                                    {
                                        await Task.Delay(80);
                                        sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.ProductNotFoundMessage + " [ " + GroupCode + " ]");
                                    }
                                    else
                                    {
                                        await Task.Delay(80);
                                        sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.ProductNotFoundMessage);
                                    }
                                }
                            }
                        }
                        break;
                }
                // Pictures are attached only to a list that has entries and only when the
                // GetStockPictures setting is on. The picture database is not opened otherwise.
                if ((_List != null) && (_List.Count > 0) && (sData.ActiveUser.GeneralSettings.GetStockPictures))
                {
                    using (PictureLocalDB picDb = new PictureLocalDB())
                    {
                        _List = picDb.AddPictureStockCardList(_List);
                    }
                }
                return _List;
            }
        }
        /// <summary>
        /// Ürün bilgilerini çeker
        /// </summary>
        /// <param name="ItemRef">Stok referansı.(Ürün Detayından Ulaşabilir)</param>
        /// <param name="ItemCode">Satır Kodu (Kod Alanından)</param>
        /// <param name="lineType">Satır Tipi</param>
        /// <param name="CustomerID">Cari Referansı (Opsiyonel)</param>
        /// <returns>Seçilen Filtrelere Uygun ürünü Döner</returns>
        public async Task<eStockCard> GetCard(int ItemRef, string ItemCode, int lineType, int? CustomerID)
        {
            // Returns one card or null. The server is queried with ItemRef plus ItemCode for stock
            // lines and ItemRef alone for service lines. The local stock query uses ItemRef plus
            // CustomerID, so ItemCode matters only on the server path and CustomerID only on the
            // local one.
            eStockCard Card = null;
            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            eOperationResult<eStockCard> opResult;
                            // The stock-versus-service decision uses the same line types 0, 1 and
                            // 6 as stockCardListByCode, so a line type that searched stock cards
                            // there also loads a stock card here.
                            if ((lineType == 0) || (lineType == 6) || (lineType == 1))
                            {
                                opResult = await p.GetStockCard(ItemRef, ItemCode);
                            }
                            else
                            {
                                opResult = await p.GetServiceCard(ItemRef);
                            }

                            // Here ReturnData holds a single card, so it is deserialised into one
                            // eStockCard rather than a list.
                            if (opResult.IsSucceeded)
                            {
                                Card = JsonConvert.DeserializeObject<eStockCard>(opResult.ReturnData.ToString());
                            }
                            else
                            {
                                await Task.Delay(80);
                                sData.ShortMessage(opResult.Message);
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
                case 1:
                    using (StockLocalDB f = new StockLocalDB())
                    using (GeneralLocalDB g = new GeneralLocalDB())
                    {
                        if ((lineType == 0) || (lineType == 6) || (lineType == 1))
                        {
                            Card = await f.GetStockCard(ItemRef, CustomerID);
                        }
                        else
                        {
                            Card = await g.GetServiceCard(ItemRef);
                        }
                        // A null local result shows the not-found message here, because GetCard
                        // has no shared not-found step after the switch.
                        if (Card == null)
                        {
                            await Task.Delay(80);
                            sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.ProductNotFoundMessage);
                        }
                    }
                    break;
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            eOperationResult<eStockCard> opResult;
                            if ((lineType == 0) || (lineType == 6) || (lineType == 1))
                            {
                                opResult = await p.GetStockCard(ItemRef, ItemCode);
                            }
                            else
                            {
                                opResult = await p.GetServiceCard(ItemRef);
                            }
                            if (opResult.IsSucceeded)
                            {
                                Card = JsonConvert.DeserializeObject<eStockCard>(opResult.ReturnData.ToString());
                            }
                            else
                            {
                                await Task.Delay(80);
                                sData.ShortMessage(opResult.Message);
                            }
                        }
                    }
                    else
                    {
                        using (StockLocalDB f = new StockLocalDB())
                        using (GeneralLocalDB g = new GeneralLocalDB())
                        {
                    
                            if ((lineType == 0) || (lineType == 6) || (lineType == 1))
                            {
                                Card = await f.GetStockCard(ItemRef, CustomerID);
                            }
                            else
                            {
                                Card = await g.GetServiceCard(ItemRef);
                            }
                            // Offline in mode 2, exactly one message follows: the offline notice
                            // when the card was found locally, or the not-found message when it
                            // was not.
                            if (Card != null)
                            {
                                await Task.Delay(80);
                                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OfflineWorkMessage);
                            }
                            else
                            {
                                await Task.Delay(80);
                                sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.ProductNotFoundMessage);
                            }
                        }
                    }
                    break;
            }
            // SelectStockCard treats a null result as a reason to stop and restore its list and
            // indicator, so every failure path here must leave Card null.
            return Card;
        }

        /// <summary>
        /// Barkod/Seri bilgisine göre kart verilerini çeker
        /// </summary>
        public async Task<List<eStockCard>> GetStockCardByBarcodeOrSerial(string Barcode, int? CustomerID)
        {
            // Returns a list because the server may match a barcode or serial to several cards. A
            // failed server reply leaves CardList null without any message, unlike the other
            // lookups in this class.
            List<eStockCard> CardList = null;
            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            eOperationResult<eStockCard> OpResult = null;
                            OpResult = await p.GetStockCardByBarcodeOrSerial(Barcode);
                            if (OpResult.IsSucceeded)
                            {
                                CardList = JsonConvert.DeserializeObject<List<eStockCard>>(OpResult.ReturnData.ToString());
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
                case 1:
                    using (StockLocalDB f = new StockLocalDB())
                    {
                        // The local store is searched by barcode with the customer reference and
                        // yields at most one card. It is wrapped in a one-item list so callers
                        // handle the same shape as the server reply, and a miss leaves CardList
                        // null without a message.
                        eStockCard _StockCard = await f.GetStockCardByBarcode(Barcode, CustomerID);
                        if (_StockCard != null)
                        {
                            CardList = new List<eStockCard>();
                            CardList.Add(_StockCard);
                            await Task.Delay(50);
                        }
                    }
                    break;
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            eOperationResult<eStockCard> OpResult = null;
                            OpResult = await p.GetStockCardByBarcodeOrSerial(Barcode);
                            if (OpResult.IsSucceeded)
                            {
                                CardList = JsonConvert.DeserializeObject<List<eStockCard>>(OpResult.ReturnData.ToString());
                            }
                        }
                    }
                    else
                    {
                        using (StockLocalDB f = new StockLocalDB())
                        {
                            eStockCard _StockCard = await f.GetStockCardByBarcode(Barcode, CustomerID);
                            if (_StockCard != null)
                            {
                                CardList = new List<eStockCard>();
                                CardList.Add(_StockCard);
                                // Offline in mode 2, the offline notice appears only when the
                                // local barcode search found a card.
                                await Task.Delay(50);
                                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OfflineWorkMessage);
                            }
                        }
                    }
                    break;
            }
            return CardList;
        }

        /// <summary>
        /// Üst Ürün Grubu Listesi
        /// </summary>
        /// <returns>Ürün Ana Grup Listesini Döner</returns>
        public List<eStockGroup> stockCardGroupList()
        {
            // Reads main groups from the local database in every usage mode and never calls the
            // server.
            using (GeneralLocalDB g = new GeneralLocalDB())
            {
                List<eStockGroup> li = g.StockMainGroup();
                // A blank entry (empty CODE and NAME) is added only when groups exist, and sorting
                // by NAME puts it first because the empty string sorts before any other name. For
                // example, groups named B and A become blank, A, B. A null or empty list is
                // returned unchanged with no blank entry.
                if (li != null && li.Count > 0)
                {
                    eStockGroup All = new eStockGroup();
                    All.CODE = "";
                    All.NAME = "";
                    li.Add(All);
                    li = li.OrderBy(c => c.NAME).ToList();
                }
                return li;
            } 
        }

        /// <summary>
        /// Ürün Alt Grup Listesini Döner 
        /// </summary>
        /// <param name="_CriteriaNumber">Hangi Kriter Alt Grubu Getirilecek</param>
        /// <param name="GroupCode">Seçilen Kriter Kodu</param>
        /// <param name="FromPicturePage">Resim Yükleme Sayfasından Gelinmiş mi ?</param>
        public List<eStockGroup> StockSubGroupList(int _CriteriaNumber, string GroupCode, bool FromPicturePage)
        {
            // A blank parent group code returns null at once, so no sub-groups are ever listed
            // without a parent prefix.
            if (string.IsNullOrWhiteSpace(GroupCode))
                return null;
            List<eStockGroup> _List = null;
            string[] StockCriteriaArray = null;
            // The comma-separated StockCategoryCriteria setting has all spaces removed before
            // splitting. For example, "SPECODE, SPECODE3" becomes the entries SPECODE and
            // SPECODE3, and _CriteriaNumber 1 then selects SPECODE3.
            StockCriteriaArray = sData.ActiveUser.GeneralSettings.StockCategoryCriteria.Replace(" ", "").Trim().Split(',');
            if (StockCriteriaArray != null && StockCriteriaArray.Length > 0)
            {
                // An index past the end of the criteria yields an empty name, and the method then
                // returns null.
                string Cr = _CriteriaNumber < StockCriteriaArray.Length ? StockCriteriaArray[_CriteriaNumber] : "";
                if (!string.IsNullOrWhiteSpace(Cr))
                {
                    Cr = Cr.Trim();
                    // Only criterion names containing SPECODE are handled. Within that, only the
                    // five exact names in the switch fetch a list, so any other name that contains
                    // SPECODE leaves specodeList null and the method returns null.
                    if ((Cr.Contains("SPECODE")))
                    {
                        using (CustomerLocalDB fCustomer = new CustomerLocalDB())
                        {
                            IList<eSpecodes> specodeList = null;
                            switch (Cr)
                            {
                                case "SPECODE":
                                    // All five queries ask for item special codes in both the code
                                    // type and the special code type, and differ only in
                                    // SpecodeNumber, which follows the digit in the criterion
                                    // name.
                                    specodeList = fCustomer.SpecodeList(new eSpecodeSP()
                                    {
                                        CodeType = (int)eSpecodeType.Item,
                                        SpecodeType = (int)eSpecodeType.Item,
                                        SpecodeNumber = 1
                                    }, false);
                                    break;
                                case "SPECODE2":
                                    specodeList = fCustomer.SpecodeList(new eSpecodeSP()
                                    {
                                        CodeType = (int)eSpecodeType.Item,
                                        SpecodeType = (int)eSpecodeType.Item,
                                        SpecodeNumber = 2
                                    }, false);
                                    break;
                                case "SPECODE3":
                                    specodeList = fCustomer.SpecodeList(new eSpecodeSP()
                                    {
                                        CodeType = (int)eSpecodeType.Item,
                                        SpecodeType = (int)eSpecodeType.Item,
                                        SpecodeNumber = 3
                                    }, false);
                                    break;
                                case "SPECODE4":
                                    specodeList = fCustomer.SpecodeList(new eSpecodeSP()
                                    {
                                        CodeType = (int)eSpecodeType.Item,
                                        SpecodeType = (int)eSpecodeType.Item,
                                        SpecodeNumber = 4
                                    }, false);
                                    break;
                                case "SPECODE5":
                                    specodeList = fCustomer.SpecodeList(new eSpecodeSP()
                                    {
                                        CodeType = (int)eSpecodeType.Item,
                                        SpecodeType = (int)eSpecodeType.Item,
                                        SpecodeNumber = 5
                                    }, false);
                                    break;
                            }
                            if (specodeList != null && specodeList.Count > 0)
                            {
                                // Special codes are kept when they start with GroupCode. For
                                // example, GroupCode 10 keeps 10, 101 and 10A but not 210.
                                // String.StartsWith(string) compares using the current culture.
                                var Spcodes = specodeList.Where(x => x.SPECODE.StartsWith(GroupCode)).ToList();
                                if (Spcodes != null && Spcodes.Count > 0)
                                {
                                    _List = new List<eStockGroup>();
                                    for (int i = 0; i < Spcodes.Count; i++)
                                    {
                                        var Item = Spcodes[i];
                                        // Each kept special code becomes a group entry: SPECODE
                                        // goes into CODE and DEFINITION_ into NAME, keeping the
                                        // order of the specode list.
                                        eStockGroup G = new eStockGroup();
                                        G.CODE = Item.SPECODE;
                                        G.NAME = Item.DEFINITION_;
                                        _List.Add(G);
                                    }
                                    if (_List != null && _List.Count > 0)
                                    {
                                        // When called from the picture upload page, a blank entry
                                        // is inserted at position 0 so it is shown first, ahead of
                                        // the real sub-groups.
                                        if (FromPicturePage)
                                        {
                                            eStockGroup G = new eStockGroup();
                                            G.CODE = "";
                                            G.NAME = "";
                                            _List.Insert(0, G);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The result is null in every no-match case, so a non-null list always has at least
            // one entry.
            return _List;
        }

        /// <summary>
        /// Returns a single quantity. Offline in mode 0 it shows a connection message and returns
        /// 0, so callers cannot tell "no stock" from "no connection" by the value alone. Mode 2
        /// falls back to the local balance without telling the user, and an unknown mode yields 0.
        /// </summary>
        public async Task<double> StockBalance(eStockBalanceSP Parameters)
        {
            double result;
            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            // The server call returns the number directly, with no
                            // eOperationResult wrapper, so no JSON step or failure message is
                            // involved.
                            result = await p.StockBalance(Parameters);
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                        return 0;
                    }
                    break;
                case 1:
                    using (StockLocalDB f = new StockLocalDB())
                    {
                        result = await f.StockBalance(Parameters);
                    }
                    break;
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            result = await p.StockBalance(Parameters);
                        }
                    }
                    else
                    {
                        using (StockLocalDB f = new StockLocalDB())
                        {
                            result = await f.StockBalance(Parameters);
                        }
                    }
                    break;
                default:
                    result = 0;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Same flow as StockBalance, but returns the full eStockBalance object. Null stands for
        /// offline in mode 0 or an unknown mode, and mode 2 falls back to the local store silently.
        /// </summary>
        public async Task<eStockBalance> FullStockBalance(eStockBalanceSP Parameters)
        {
            eStockBalance result;
            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            result = await p.GetFullBalance(Parameters);
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                        return null;
                    }
                    break;
                case 1:
                    using (StockLocalDB f = new StockLocalDB())
                    {
                        result = await f.GetFullBalance(Parameters);
                    }
                    break;
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            result = await p.GetFullBalance(Parameters);
                        }
                    }
                    else
                    {
                        using (StockLocalDB f = new StockLocalDB())
                        {
                            result = await f.GetFullBalance(Parameters);
                        }
                    }
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        /// <summary>
        /// The server is queried with ItemRef and Code, and the local store with ItemRef and
        /// CustomerID. A failed server reply leaves the detail null without a message, while local
        /// misses show the detail-not-found message.
        /// </summary>
        public async Task<eStockCard> StockCardDetail(int ItemRef, string Code, int? CustomerID)
        {
            eStockCard detail = null;
            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            eOperationResult<eStockCard> opResult = null;
                            opResult = await p.StockCardDetail(ItemRef, Code);
                            if (opResult.IsSucceeded)
                            {
                                detail = JsonConvert.DeserializeObject<eStockCard>(opResult.ReturnData.ToString());
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
                case 1:
                    using (StockLocalDB f = new StockLocalDB())
                    {
                        detail = await f.GetStockCardDetail(ItemRef, CustomerID);
                        // CardDetailInfo shows its own not-found message when this returns null,
                        // so a local miss in mode 1 reaches the user twice: first this message,
                        // then the one with the card code.
                        if (detail == null)
                        {
                            sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.ProductDetailNotFoundMessage);
                        }
                    }
                    break;
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            eOperationResult<eStockCard> opResult = null;
                            opResult = await p.StockCardDetail(ItemRef, Code);
                            if (opResult.IsSucceeded)
                            {
                                detail = JsonConvert.DeserializeObject<eStockCard>(opResult.ReturnData.ToString());
                            }
                        }
                    }
                    else
                    {
                        using (StockLocalDB f = new StockLocalDB())
                        {
                            detail = await f.GetStockCardDetail(ItemRef, CustomerID);
                            // Offline in mode 2, exactly one message follows: the offline notice
                            // when the detail was found locally, or detail-not-found otherwise.
                            if (detail != null)
                                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OfflineWorkMessage);
                            else
                                sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.ProductDetailNotFoundMessage);
                        }
                    }
                    break;
            }
            return detail;
        }

        public async Task<List<eStockSerialNumber>> StockSerialNumberListForSales(int ItemRef, int SLTYPE, int WarehouseNR)
        {
            // Serial numbers for sales come only from the server. Mode 1 always returns null with
            // the server-required message, and mode 2 offline shows the same message instead of
            // falling back to local data.
            List<eStockSerialNumber> _List = null;
            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            eOperationResult<eStockSerialNumber> opResult = null;
                            opResult = await p.StockSerialNumberListForSales(ItemRef, SLTYPE, WarehouseNR);
                            if (opResult.IsSucceeded)
                            {
                                _List = JsonConvert.DeserializeObject<List<eStockSerialNumber>>(opResult.ReturnData.ToString());
                            }
                            else
                            {
                                await Task.Delay(50);
                                sData.ShortMessage(opResult.Message);
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.SerialNumberNeedServerConnection);
                    }
                    break;
                case 1:
                    // Returns at once, so the switch's null result is not reached through break in
                    // this mode.
                    await Task.Delay(50);
                    sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.SerialNumberNeedServerConnection);
                    return null;
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            eOperationResult<eStockSerialNumber> opResult = null;
                            opResult = await p.StockSerialNumberListForSales(ItemRef, SLTYPE, WarehouseNR);
                            if (opResult.IsSucceeded)
                            {
                                _List = JsonConvert.DeserializeObject<List<eStockSerialNumber>>(opResult.ReturnData.ToString());
                            }
                            else
                            {
                                await Task.Delay(50);
                                sData.ShortMessage(opResult.Message);
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.SerialNumberNeedServerConnection);
                    }
                    break;
            }
            return _List;
        }

        /// <summary>
        /// Satış İade - Iskarta Belgelerinde Seri No getirir
        /// </summary>
        public async Task<List<eStockSerialNumber>> GetStockSerialNumberForSalesReturns(int ItemRef, int SLTYPE, int CustomerID)
        {
            // Same server-only flow as StockSerialNumberListForSales, but the server filters by
            // customer reference instead of warehouse number. Mode 1 and mode 2 offline return
            // null with the server-required message.
            List<eStockSerialNumber> _List = null;
            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            eOperationResult<eStockSerialNumber> opResult = null;
                            opResult = await p.GetStockSerialNumberForSalesReturns(ItemRef, SLTYPE, CustomerID);
                            if (opResult.IsSucceeded)
                            {
                                _List = JsonConvert.DeserializeObject<List<eStockSerialNumber>>(opResult.ReturnData.ToString());
                            }
                            else
                            {
                                await Task.Delay(50);
                                sData.ShortMessage(opResult.Message);
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.SerialNumberNeedServerConnection);
                    }
                    break;
                case 1:
                    await Task.Delay(50);
                    sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.SerialNumberNeedServerConnection);
                    return null;
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            eOperationResult<eStockSerialNumber> opResult = null;
                            opResult = await p.GetStockSerialNumberForSalesReturns(ItemRef, SLTYPE, CustomerID);
                            if (opResult.IsSucceeded)
                            {
                                _List = JsonConvert.DeserializeObject<List<eStockSerialNumber>>(opResult.ReturnData.ToString());
                            }
                            else
                            {
                                await Task.Delay(50);
                                sData.ShortMessage(opResult.Message);
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.SerialNumberNeedServerConnection);
                    }
                    break;
            }
            return _List;
        }

        /// <summary>
        /// Alım belgelerinde Seri no (1 -> *) döers 
        /// </summary>
        public async Task<List<eStockSerialNumber>> ControlSerialNumberListForPurch(int ItemRef, int SLTYPE, List<eStockSerialNumber> SerialNumbers)
        {
            // Sends the caller's SerialNumbers to the server together with item and type, and
            // returns the server's list. The success test also requires ReturnData to be non-null,
            // so a succeeded reply with no data is handled like a failure and shows
            // opResult.Message.
            List<eStockSerialNumber> _List = null;
            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            eOperationResult<eStockSerialNumber> opResult = null;
                            opResult = await p.ControlSerialNumberListForPurch(ItemRef, SLTYPE, SerialNumbers);
                            if (opResult.IsSucceeded && opResult.ReturnData != null)
                            {
                                _List = JsonConvert.DeserializeObject<List<eStockSerialNumber>>(opResult.ReturnData.ToString());
                            }
                            else
                            {
                                await Task.Delay(50);
                                sData.ShortMessage(opResult.Message);
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.SerialNumberNeedServerConnection);
                    }
                    break;
                case 1:
                    await Task.Delay(50);
                    sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.SerialNumberNeedServerConnection);
                    // Mode 1 cannot check serial numbers at all and always returns null after the
                    // server-required message.
                    return null;
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            eOperationResult<eStockSerialNumber> opResult = null;
                            opResult = await p.ControlSerialNumberListForPurch(ItemRef, SLTYPE, SerialNumbers);
                            if (opResult.IsSucceeded && opResult.ReturnData != null)
                            {
                                _List = JsonConvert.DeserializeObject<List<eStockSerialNumber>>(opResult.ReturnData.ToString());
                            }
                            else
                            {
                                await Task.Delay(50);
                                sData.ShortMessage(opResult.Message);
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.SerialNumberNeedServerConnection);
                    }
                    break;
            }
            return _List;
        }

        public async Task<IList<eStockBarcode>> BarcodeList(int ItemCode)
        {
            // Barcodes are read only from the server. Offline in mode 0 shows
            // ServerConnectionRequiredMessage, while mode 1 and mode 2 offline show
            // ServerConnectionErrorShortMessage, and a failed server reply returns null without
            // any message.
            IList<eStockBarcode> _List = null;
            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            eOperationResult<eStockBarcode> opResult = null;
                            opResult = await p.BarcodeList(ItemCode);
                            if (opResult.IsSucceeded)
                            {
                                _List = JsonConvert.DeserializeObject<IList<eStockBarcode>>(opResult.ReturnData.ToString());
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionRequiredMessage);
                    }
                    break;
                case 1:
                    await Task.Delay(50);
                    sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    return null;
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            eOperationResult<eStockBarcode> opResult = null;
                            opResult = await p.BarcodeList(ItemCode);
                            if (opResult.IsSucceeded)
                            {
                                _List = JsonConvert.DeserializeObject<IList<eStockBarcode>>(opResult.ReturnData.ToString());
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
            }
            return _List;
        }

        public async Task<eOperationResult<string>> SaveBarcode(eStockBarcode BarCode)
        {
            // Shows no message itself. Every path that cannot reach the server builds a Failed
            // result with the connection message, so the caller must check IsSucceeded and display
            // Message. Mode 1 always fails, and an unknown mode returns null.
            eOperationResult<string> opResult = null;
            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            opResult = await p.SaveBarcode(BarCode);
                        }
                    }
                    else
                    {
                        opResult = new eOperationResult<string>(eOperationResultType.Failed, "",
                            MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
                case 1:
                    opResult = new eOperationResult<string>(eOperationResultType.Failed, "",
                            MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    break;
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            opResult = await p.SaveBarcode(BarCode);
                        }
                    }
                    else
                    {
                        opResult = new eOperationResult<string>(eOperationResultType.Failed, "",
                            MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
            }
            return opResult;
        }

        /// <summary>
        /// Applies percentage discounts one after another, each on the amount left by the previous
        /// one: first every discount stored on the fiche, then the Discounts list. For example,
        /// Total 1000 with a fiche discount of 10 and a list discount of 5 gives 1000 → 900 → 855.
        /// GetSalesCondition returns a list of this shape.
        /// </summary>
        public double CalculateNetPrice(int FicheID, double Total, List<double> Discounts)
        {
            using (FicheLocalDB f = new FicheLocalDB())
            {
                double TOTAL = Total;
                //Parası Geçmiş olamlardan önce bu fiş üzerindeki iskontolar
                double DiscAmount = 0;
                // Only positive percentages change TOTAL, so zero or negative entries are skipped.
                // DiscAmount keeps only the last step's amount and is not part of the result.
                List<eGeneralDiscount> Discs = f.GetAllDiscount(FicheID);
                if (Discs != null && Discs.Count > 0)
                {
                    for (int i = 0; i < Discs.Count; i++)
                    {
                        eGeneralDiscount D = Discs[i];
                        if (D.DISCPER > 0)
                        {
                            DiscAmount = (TOTAL * D.DISCPER) / 100;
                            TOTAL -= DiscAmount;
                        }
                    }
                }
                //Satış şartlarından gelmiş olan iskontolar
                if (Discounts != null && Discounts.Count > 0)
                {
                    for (int i = 0; i < Discounts.Count; i++)
                    {
                        double Disc = Discounts[i];
                        if (Disc > 0)
                        {
                            DiscAmount = (TOTAL * Disc) / 100;
                            TOTAL -= DiscAmount;
                        }
                    }
                }
                return TOTAL;
            }
        }

        /// <summary>
        /// Undoes the discounts that CalculateNetPrice applies: each positive percentage d turns
        /// TOTAL into TOTAL × 100 / (100 − d), walking both lists backwards. For example, 855 with
        /// a list discount of 5 and a fiche discount of 10 gives 855 → 900 → 1000, which matches
        /// the net example.
        /// </summary>
        public double CalculateGrossPrice(int FicheID, double Total, List<double> Discounts)
        {
            using (FicheLocalDB f = new FicheLocalDB())
            {
                double TOTAL = Total;
                List<eGeneralDiscount> Discs = f.GetAllDiscount(FicheID);
                if (Discs != null && Discs.Count > 0)
                {
                    // Reversing the fiche discounts means the discount applied last by
                    // CalculateNetPrice is removed first.
                    Discs.Reverse();
                    for (int i = 0; i < Discs.Count; i++)
                    {
                        eGeneralDiscount D = Discs[i];
                        if (D.DISCPER > 0)
                        {
                            TOTAL = TOTAL * 100 / (100 - D.DISCPER);
                        }
                    }
                }
                // The condition list is undone before the fiche list because CalculateNetPrice
                // applied it after them.
                if (Discounts != null && Discounts.Count > 0)
                {
                    Discounts.Reverse();
                    for (int i = 0; i < Discounts.Count; i++)
                    {
                        double Disc = Discounts[i];
                        if (Disc > 0)
                        {
                            TOTAL = TOTAL * 100 / (100 - Disc);
                        }
                    }
                }
                return TOTAL;
            }
        }

        /// <summary>
        /// Returns one balance entry per warehouse. The local store is read synchronously through
        /// WareHouseBalance, and a null local result shows RecordNotFound.
        /// </summary>
        public async Task<List<eStockBalance>> GetWareHouseBalance(int ItemRef)
        {
            List<eStockBalance> _List = null;
            int UsageType = sData.LocalDb.UsageType;
            switch (UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            var ts = await p.warehouseBalance(ItemRef);
                            var opResult = ts;

                            // Mode 0 checks the reply for null before reading IsSucceeded. Mode 2
                            // below reads IsSucceeded directly.
                            if ((opResult != null) && (opResult.IsSucceeded))
                            {
                                _List = JsonConvert.DeserializeObject<List<eStockBalance>>(opResult.ReturnData.ToString());
                            }
                            else
                            {
                                await Task.Delay(50);
                                sData.ShortMessage(opResult.Message);
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
                case 1:
                    using (StockLocalDB f = new StockLocalDB())
                    {
                        _List = f.WareHouseBalance(ItemRef);
                        if (_List == null)
                        {
                            sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.RecordNotFound);
                        }
                    }
                    break;
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            var ts = await p.warehouseBalance(ItemRef);
                            var opResult = ts;

                            if (opResult.IsSucceeded)
                            {
                                _List = JsonConvert.DeserializeObject<List<eStockBalance>>(opResult.ReturnData.ToString());
                            }
                            else
                            {
                                await Task.Delay(50);
                                sData.ShortMessage(opResult.Message);
                            }
                        }
                    }
                    else
                    {
                        using (StockLocalDB f = new StockLocalDB())
                        {
                            // Offline in mode 2, the offline notice is always shown, and it
                            // follows RecordNotFound when the local result is null, so a miss
                            // produces two messages.
                            _List = f.WareHouseBalance(ItemRef);
                            if (_List == null)
                            {
                                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.RecordNotFound);
                            }
                            sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OfflineWorkMessage);
                        }
                    }
                    break;
            }
            return _List;
        }

        public async Task<eOperationResult<string>> SaveItem(eStockCardDefinition Item)
        {
            // Same result-returning flow as SaveBarcode: no messages, a Failed result with the
            // connection message when the server cannot be used, always failed in mode 1, and null
            // for an unknown mode.
            eOperationResult<string> opResult = null;
            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            opResult = await p.SaveItem(Item);
                        }
                    }
                    else
                    {
                        opResult = new eOperationResult<string>(eOperationResultType.Failed, "",
                           MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
                case 1:
                    opResult = new eOperationResult<string>(eOperationResultType.Failed, "",
                        MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    break;
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            opResult = await p.SaveItem(Item);
                        }
                    }
                    else
                    {
                        opResult = new eOperationResult<string>(eOperationResultType.Failed, "",
                            MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
            }
            return opResult;
        }

        public async Task<List<eStockVariant>> StockVariantList(int ItemRef)
        {
            // Variants come from the server in modes 0 and 2 when online. The local
            // StockVariantList call, used in mode 1 and in mode 2 offline, is synchronous and
            // shows no message for either an empty or a found result.
            using (StockLocalDB f = new StockLocalDB())
            {
                List<eStockVariant> _List = null;
                switch (sData.LocalDb.UsageType)
                {
                    case 0:
                        if (await sData.isServerConnected())
                        {
                            using (StockService p = new StockService())
                            {
                                eOperationResult<eStockVariant> opResult;

                                opResult = await p.StockVariantList(ItemRef);
                                if (opResult.IsSucceeded)
                                {
                                    _List = JsonConvert.DeserializeObject<List<eStockVariant>>(opResult.ReturnData.ToString());
                                }
                                else
                                {
                                    await Task.Delay(80);
                                    sData.ShortMessage(opResult.Message);
                                }
                            }
                        }
                        else
                        {
                            await Task.Delay(50);
                            sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                        }
                        break;
                    case 1:
                        _List = f.StockVariantList(ItemRef);
                        break;
                    case 2:
                        if (await sData.isServerConnected())
                        {
                            using (StockService p = new StockService())
                            {
                                eOperationResult<eStockVariant> opResult;
                                opResult = await p.StockVariantList(ItemRef);
                                if (opResult.IsSucceeded)
                                {
                                    _List = JsonConvert.DeserializeObject<List<eStockVariant>>(opResult.ReturnData.ToString());
                                }
                                else
                                {
                                    await Task.Delay(80);
                                    sData.ShortMessage(opResult.Message);
                                }
                            }
                        }
                        else
                        {
                            _List = f.StockVariantList(ItemRef);
                        }
                        break;
                }
                return _List;
            }
        }

        public async Task<double> VariantBalance(eStockVariantSP Parameters)
        {
            // Same flow as StockBalance, but for a variant. Offline in mode 0 shows a message and
            // returns 0, mode 2 falls back to the local figure silently, and an unknown mode
            // returns 0.
            double result;
            switch (sData.LocalDb.UsageType)
            {
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            result = await p.VariantBalance(Parameters);
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                        return 0;
                    }
                    break;
                case 1:
                    using (StockLocalDB f = new StockLocalDB())
                    {
                        result = await f.VariantBalance(Parameters);
                    }
                    break;
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (StockService p = new StockService())
                        {
                            result = await p.VariantBalance(Parameters);
                        }
                    }
                    else
                    {
                        using (StockLocalDB f = new StockLocalDB())
                        {
                            result = await f.VariantBalance(Parameters);
                        }
                    }
                    break;
                default:
                    result = 0;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Opens the line editor for a picked card. It reloads the full card, enforces the server
        /// rule for serial- and lot-tracked items, and then either reopens an existing line with
        /// the same code or prepares a new temporary line. _Source chooses between sales fiche
        /// lines (ItemLine page) and stock fiche lines (sfItemLine page). The local databases and
        /// both fiche managers stay open until the navigation call has been awaited.
        /// </summary>
        public async Task SelectStockCard(Page page, ListView lstStockCard, SfBusyIndicator indicator, int _LineType, int _Source, eStockCard Card)
        {
            using (FicheLocalDB f = new FicheLocalDB())
            using (wFicheManager wf = new wFicheManager())
            using (StockFicheLocalDB fld = new StockFicheLocalDB())
            using (wStockFicheManager swf = new wStockFicheManager())
            {
                // The list is disabled while the card loads. The failure returns below re-enable
                // it and hide the indicator so the user can pick again.
                if (lstStockCard != null)
                    lstStockCard.IsEnabled = false;
                await Task.Delay(50);
                sData.showIndicator(indicator);
                // The picked list entry is replaced by the full card from GetCard, using the
                // active fiche's customer reference, or 0 when no fiche is active. All later
                // steps, including the line editor, use this reloaded card.
                Card = await GetCard(Card.LOGICALREF, Card.CODE, _LineType, sData.ActiveFiche == null ? 0 : sData.ActiveFiche.CustomerID);
                if (Card == null)
                {
                    sData.hideIndicator(indicator);
                    if (lstStockCard != null)
                        lstStockCard.IsEnabled = true;
                    return;
                }
                // Serial- and lot-tracked cards need a server connection unless the active fiche
                // comes from fast document entry.
                if ((Card.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Serial) || (Card.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Lot))
                {
                    if (sData.ActiveFiche.Source != (int)eFicheSource.FastDocumentEntry)
                    {
                        // Modes 0 and 2 pass only when the connection check succeeds. Any other
                        // mode, where there is no server at all, is refused outright with the
                        // serial-number message.
                        if (sData.LocalDb.UsageType == 0 || sData.LocalDb.UsageType == 2)
                        {
                            if (!await sData.isServerConnected())
                            {
                                if (lstStockCard != null)
                                    lstStockCard.IsEnabled = true;
                                sData.hideIndicator(indicator);
                                sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.SerialNumberNeedServerConnection);
                                return;
                            }
                        }
                        else
                        {
                            if (lstStockCard != null)
                                lstStockCard.IsEnabled = true;
                            sData.hideIndicator(indicator);
                            sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.SerialNumberNeedServerConnection);
                            return;
                        }
                    }
                }
                if (_Source == (int)eStockRequestSource.Fiche) //FicheLine
                {
                    eTempItemLine P = null;
                    // With CombineSameCode on, a line already on the active fiche with the same
                    // card code is reopened instead of adding a second line.
                    if (sData.ActiveUser.GeneralSettings.CombineSameCode)
                    {
                        try
                        {
                            // A failed lookup is treated like "no such line", and the flow
                            // continues to create a new line.
                            P = f.GetLine(sData.ActiveFiche.FicheID, Card.CODE);
                        }
                        catch (Exception)
                        {
                            sData.hideIndicator(indicator);
                            P = null;
                        }
                        //Aynı koda sahip bir satır varsa
                        if (P != null && P.LINETYPE != (int)eFicheLineType.ServiceLine)
                        {
                            // An existing non-service line is opened with the edit flag set to
                            // true, and the method returns without preparing a new temporary line.
                            sData.hideIndicator(indicator);
                            await page.Navigation.PushAsync(new ItemLine(Card, P, true, _LineType), true);
                            return;
                        }
                    }
                    // The fiche manager builds the new temporary line from the card. A failed
                    // response is shown in an alert, with the list re-enabled and the indicator
                    // hidden.
                    var response = await wf.PrepareTempLine(Card, false);

                    if (!response.IsSucceeded)
                    {
                        if (lstStockCard != null)
                            lstStockCard.IsEnabled = true;
                        sData.hideIndicator(indicator);
                        await page.DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, response.Message, MobileLanguages.Language.Common.lngCommon.OK);
                        return;
                    }
                    // The prepared line is taken from ReturnData with an as cast and handed to the
                    // ItemLine page with the edit flag false.
                    P = response.ReturnData as eTempItemLine;
                    sData.hideIndicator(indicator);
                    await page.Navigation.PushAsync(new ItemLine(Card, P, false, _LineType), true);
                    sData.hideIndicator(indicator);
                }
                else if (_Source == (int)eStockRequestSource.StockFicheLine) //StockFicheLine
                {
                    await Task.Delay(50);
                    eTempStockLine P = null;
                    // For stock fiches, same-code combining is applied only to the four fiche
                    // types listed in the next condition and only when an active fiche exists.
                    if (sData.ActiveUser.GeneralSettings.CombineSameCode && sData.ActiveFiche != null)
                    {
                        if ((sData.ActiveFiche.TRCODE == (int)eFicheType.VirementFiche || sData.ActiveFiche.TRCODE == (int)eFicheType.ConsumptionVoucher
                          || sData.ActiveFiche.TRCODE == ((int)eFicheType.Production) || (sData.ActiveFiche.TRCODE == (int)eFicheType.FreePriceProduction)))
                        {
                            // When the user is authorised to combine serials and lots and the card
                            // is lot- or serial-tracked, the lookup is skipped. P then stays null,
                            // so such cards always get a new line here.
                            if (!(sData.ActiveUser.AuthorizationDetail.CombineSerials_Lots && ((Card.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Lot) || (Card.TRACKTYPE == (int)Model.lorlarixProcess.eStockTrackTypes.Serial))))
                            {
                                try
                                {
                                    P = fld.GetLine(sData.ActiveFiche.FicheID, Card.CODE);
                                }
                                catch (Exception)
                                {
                                    sData.hideIndicator(indicator);
                                    P = null;
                                }
                            }
                            if (P != null && P.LINETYPE != (int)eFicheLineType.ServiceLine)  //Aynı koda sahip bir satır varsa
                            {
                                sData.hideIndicator(indicator);
                                await page.Navigation.PushAsync(new PriroVik.Views.Stock.StockFiche.sfItemLine(Card, P, true, false), true);
                                return;
                            }
                        }
                    }
                    eOperationResult<eTempStockLine> _Response;

                    // This PrepareTempLine is synchronous and returns the line while passing its
                    // status through the out parameter. The status is checked before the line is
                    // used.
                    P = swf.PrepareTempLine(Card, out _Response);
                    if (!_Response.IsSucceeded)
                    {
                        if (lstStockCard != null)
                            lstStockCard.IsEnabled = true;
                        sData.hideIndicator(indicator);
                        await page.DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, _Response.Message, MobileLanguages.Language.Common.lngCommon.OK);
                        return;
                    }
                    sData.hideIndicator(indicator);
                    await page.Navigation.PushAsync(new PriroVik.Views.Stock.StockFiche.sfItemLine(Card, P, false, false), true);
                    sData.hideIndicator(indicator);
                }
            }
        }

        public async Task CardDetailInfo(eStockCard Card, INavigation Navigation, SfBusyIndicator indicator, ListView lstStockCard)
        {
            // Shows the indicator and disables the list while StockCardDetail runs, using the
            // active fiche's customer reference or 0 when no fiche is active.
            await Task.Delay(50);
            sData.showIndicator(indicator);
            if (lstStockCard != null)
                lstStockCard.IsEnabled = false;

            eStockCard detail = await StockCardDetail(Card.LOGICALREF, Card.CODE, sData.ActiveFiche == null ? 0 : sData.ActiveFiche.CustomerID);
            if (detail != null)
            {
                // A found detail opens the detail page. The list stays disabled on this path and
                // only the indicator is hidden afterwards.
                await Navigation.PushAsync(new PriroVik.Views.Stock.StockDetail.pageStockDetail(detail));
            }
            else
            {
                if (lstStockCard != null)
                    lstStockCard.IsEnabled = true;
                sData.hideIndicator(indicator);
                // On a miss the list is re-enabled and the not-found text is shown with the card
                // code in brackets. This can follow a message StockCardDetail has already shown.
                sData.ShortMessage(MobileLanguages.Language.Stock.lngStockMessage.ProductDetailNotFoundMessage + " [ " + Card.CODE + " ]");
            }
            sData.hideIndicator(indicator);
        }

        public List<double> GetSalesCondition(eSalesConditionSP Parameters)
        {
            // With sales conditions turned off in the user's settings, null is returned, so
            // callers get the same value as when no condition matches.
            if (!sData.ActiveUser.GeneralSettings.UseSaleCondition)
                return null;
            using (StockLocalDB f = new StockLocalDB())
            {
                List<double> Discounts = null;
                // Conditions are always read from the local StockLocalDB, whatever the usage mode.
                List<eSalesCondition> _List = f.SalesCondition(Parameters);
                List<eSalesCondition> SuitableConditions = new List<eSalesCondition>();

                if (_List == null)
                {
                    return null;
                }
                bool MainCodeCheck = false;
                bool DefinitionCheck = false;
                bool PaymentCheck = false;

                for (int i = 0; i < _List.Count; i++)
                {
                    eSalesCondition S = _List[i];

                    // A condition qualifies only when its stock, customer and payment rules all
                    // accept the parameters. All three checks are computed for each condition
                    // before they are combined.
                    MainCodeCheck = isCardOK(S, Parameters, (int)eConditionCardType.Stock);
                    DefinitionCheck = isCardOK(S, Parameters, (int)eConditionCardType.Current);
                    PaymentCheck = isCardOK(S, Parameters, (int)eConditionCardType.Payment);

                    if (MainCodeCheck && DefinitionCheck && PaymentCheck)
                    {
                        SuitableConditions.Add(S);
                    }
                }
                if (SuitableConditions != null && SuitableConditions.Count > 0)
                {
                    Discounts = new List<double>();
                    for (int i = 0; i < SuitableConditions.Count; i++)
                    {
                        // Each qualifying condition contributes one percentage, taken from its
                        // FORMULA in the order the conditions were read. A formula that cannot be
                        // parsed contributes 0, which CalculateNetPrice then ignores.
                        Discounts.Add(CalculateDiscount(SuitableConditions[i].FORMULA));
                    }
                }
                // Null means no condition matched, never an empty list.
                return Discounts;
            }
        }

        private bool isCardOK(eSalesCondition c, eSalesConditionSP p, int CardType)
        {
            // Decides whether one rule field of a condition accepts the parameters. Two syntaxes
            // are read. A bracketed form is KEY:[patterns], optionally followed by a second
            // KEY:[patterns] whose match excludes the card. A plain form is patterns compared with
            // the main code alone. Patterns may be exact codes, prefixes ending in '*', or ranges
            // written with '~'.
            List<string> MainCodes = null;
            List<string> Specodes = null;
            string DefinedCode = "";
            // Each card type has its own keyword lists and its own rule field. A keyword found in
            // MainCodes selects the parameter's main code, and one found in Specodes selects its
            // special code. An unknown CardType leaves DefinedCode empty, which the plain-form
            // path below accepts.
            switch (CardType)
            {
                case (int)eConditionCardType.Stock:
                    MainCodes = new List<string>() { "MALKOD", "MKOD", "ITEMCODE", "ITC", "MFLD_TE" };
                    Specodes = new List<string>() { "MALOKOD", "MOKOD", "ITEMSPECODE", "ICSC" };
                    DefinedCode = c.STCODES.Trim();
                    break;
                case (int)eConditionCardType.Current:
                    MainCodes = new List<string>() { "CARIKOD", "CKOD", "CLCODE", "CLC", "MFLD_TE" };
                    Specodes = new List<string>() { "CARIOKOD", "COKOD", "CLNTSPECODE", "CCSC" };
                    DefinedCode = c.CICODES.Trim();
                    break;
                case (int)eConditionCardType.Payment:
                    MainCodes = new List<string>() { "ODEMEPLANI", "OPL", "PAYPLAN", "PPL", "MFLD_TE" };
                    Specodes = new List<string>() { "ODEMEKOD", "ODEOKOD", "PAYPSPECODE", "PPSC" };
                    DefinedCode = c.PAYCODES.Trim();
                    break;
            }

            // Any bracket switches to the bracketed syntax, and that path returns its own result
            // without reaching the plain-form checks.
            if (DefinedCode.Contains('[') || DefinedCode.Contains(']'))
            {
                int Count = (DefinedCode.Count(x => x == '['));
                int Count1 = (DefinedCode.Count(x => x == ']'));
                // Unbalanced brackets, such as "[A" or "A]]", reject the condition outright.
                if (Count != Count1)
                {
                    return false;
                }
                string MainCode = "";
                string ExcludeCode = "";
                int givenMainCodeControlSection = 0;
                int givenExcludedCodeControlSection = 0;
                string[] MainCodeControl = null;
                string[] ExcludedCodeControl = null;
                bool MainCodeIsOK = false;
                // With one bracket pair there is no exclusion part, so the exclusion test starts
                // as passed.
                bool ExcludeCodeIsOk = Count == 1;
                // The loop runs once per bracket pair. Pass 0 tests the main part, and pass 1
                // tests the exclusion part.
                for (int i = 0; i < Count; i++)
                {
                    int MainLastIndex = -1, ExcludeLastIndex = -1;
                    int MainFirstIndex = -1, ExcludeFirstIndex = -1;
                    ExcludeFirstIndex = DefinedCode.IndexOf('[');
                    ExcludeLastIndex = DefinedCode.IndexOf(']');
                    switch (Count)
                    {
                        case 1:
                            // With one pair, the whole rule must split on ':' into exactly two
                            // pieces, keyword and bracket. A pattern containing ':' makes more
                            // pieces and rejects the condition.
                            MainCode = DefinedCode;
                            MainCodeControl = MainCode.Split(':');
                            if (MainCodeControl == null || MainCodeControl.Length != 2)
                                return false;
                            break;
                        case 2:
                            // With two pairs, the main part runs up to the first ']' and the
                            // exclusion part runs from there to the last ']'. For example,
                            // "ITEMCODE:[A*]ITEMSPECODE:[B1]" splits into "ITEMCODE:[A*]" and
                            // "ITEMSPECODE:[B1]". Each part must split on ':' into exactly two
                            // pieces.
                            MainCode = DefinedCode.Substring(0, ExcludeLastIndex + 1);
                            MainCodeControl = MainCode.Split(':');
                            if (MainCodeControl == null || MainCodeControl.Length != 2)
                                return false;
                            MainFirstIndex = DefinedCode.LastIndexOf('[');
                            MainLastIndex = DefinedCode.LastIndexOf(']');
                            ExcludeCode = DefinedCode.Substring(ExcludeLastIndex + 1, (MainLastIndex - ExcludeLastIndex));
                            ExcludedCodeControl = ExcludeCode.Split(':');
                            if (ExcludedCodeControl == null || ExcludedCodeControl.Length != 2)
                                return false;
                            break;
                    }
                    // The keyword is looked up first in MainCodes (section 1) and then in Specodes
                    // (section 2). A keyword found in neither list rejects the condition.
                    string MainCardCode = MainCodes.FirstOrDefault(x => x == MainCodeControl[0].Trim());
                    if (!string.IsNullOrWhiteSpace(MainCardCode))
                    {
                        givenMainCodeControlSection = 1;
                    }
                    else
                    {
                        MainCardCode = Specodes.FirstOrDefault(x => x == MainCodeControl[0].Trim());
                        if (!string.IsNullOrWhiteSpace(MainCardCode))
                        {
                            givenMainCodeControlSection = 2;
                        }
                    }
                    if (string.IsNullOrWhiteSpace(MainCardCode))
                        return false;

                    string ExcludedCardCode = "";
                    // The exclusion keyword is checked on every pass once it exists, in the same
                    // two lists. An unknown exclusion keyword rejects the condition even during
                    // the main pass.
                    if (ExcludedCodeControl != null)
                    {
                        ExcludedCardCode = MainCodes.FirstOrDefault(x => x == ExcludedCodeControl[0].Trim());
                        if (!string.IsNullOrWhiteSpace(ExcludedCardCode))
                        {
                            givenExcludedCodeControlSection = 1;
                        }
                        else
                        {
                            ExcludedCardCode = Specodes.FirstOrDefault(x => x == ExcludedCodeControl[0].Trim());
                            if (!string.IsNullOrWhiteSpace(ExcludedCardCode))
                            {
                                givenExcludedCodeControlSection = 2;
                            }
                        }
                        if (string.IsNullOrWhiteSpace(ExcludedCardCode))
                            return false;
                    }

                    string MainCodesBrokenIntoSquareBracket = "";
                    if (i == 0)
                    {
                        // Pass 0 takes the bracket text after the main keyword, and pass 1 takes
                        // the one after the exclusion keyword.
                        MainCodesBrokenIntoSquareBracket = MainCodeControl[1].Trim();
                    }
                    else
                    {
                        MainCodesBrokenIntoSquareBracket = ExcludedCodeControl != null && (ExcludedCodeControl.Length == 2) ? ExcludedCodeControl[1].Trim() : "";
                    }
                    if (string.IsNullOrWhiteSpace(MainCodesBrokenIntoSquareBracket))
                        return false;

                    // Only the text between the first '[' and the first ']' of that piece is kept.
                    // For example, "[A*;B1]" becomes "A*;B1". If Substring throws on missing or
                    // misplaced brackets, the condition is rejected, and so is empty bracket
                    // content.
                    int oFirstIndex = MainCodesBrokenIntoSquareBracket.IndexOf('[');
                    int oLastIndex = MainCodesBrokenIntoSquareBracket.IndexOf(']');
                    try
                    {
                        MainCodesBrokenIntoSquareBracket = MainCodesBrokenIntoSquareBracket.Substring(oFirstIndex + 1, (oLastIndex - oFirstIndex - 1)).Trim();
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(MainCodesBrokenIntoSquareBracket))
                        return false;

                    string EditedData = "";
                    // The value to match is the parameter's main code when the keyword came from
                    // MainCodes (section 1) and its special code when it came from Specodes
                    // (section 2), trimmed before comparison.
                    if (i == 0)
                    {
                        switch (CardType)
                        {
                            case (int)eConditionCardType.Stock:
                                EditedData = givenMainCodeControlSection == 1 ? p.ITEM_CODE.Trim() : p.ITEM_SPECODE.Trim();
                                break;
                            case (int)eConditionCardType.Current:
                                EditedData = givenMainCodeControlSection == 1 ? p.CUSTOMER_CODE.Trim() : p.CUSTOMER_SPECODE.Trim();
                                break;
                            case (int)eConditionCardType.Payment:
                                EditedData = givenMainCodeControlSection == 1 ? p.PAYPLAN_CODE.Trim() : p.PAYPLAN_SPECODE.Trim();
                                break;
                        }
                    }
                    else
                    {
                        switch (CardType)
                        {
                            case (int)eConditionCardType.Stock:
                                EditedData = givenExcludedCodeControlSection == 1 ? p.ITEM_CODE.Trim() : p.ITEM_SPECODE.Trim();
                                break;
                            case (int)eConditionCardType.Current:
                                EditedData = givenExcludedCodeControlSection == 1 ? p.CUSTOMER_CODE.Trim() : p.CUSTOMER_SPECODE.Trim();
                                break;
                            case (int)eConditionCardType.Payment:
                                EditedData = givenExcludedCodeControlSection == 1 ? p.PAYPLAN_CODE.Trim() : p.PAYPLAN_SPECODE.Trim();
                                break;
                        }
                    }
                    // The main patterns must match. The exclusion result is negated, so a card
                    // that matches the exclusion patterns fails the condition.
                    if (i == 0)
                    {
                        MainCodeIsOK = isSquareBracketsOK(MainCodesBrokenIntoSquareBracket, EditedData);
                    }
                    else
                    {
                        ExcludeCodeIsOk = !isSquareBracketsOK(MainCodesBrokenIntoSquareBracket, EditedData);
                    }
                }
                // Both flags must hold. For example, with "ITEMCODE:[A*]ITEMSPECODE:[B1]", item
                // code A7 with special code C2 passes, while the same item with special code B1
                // fails.
                return MainCodeIsOK & ExcludeCodeIsOk;
            }

            //TEK SECTION LU 
            string CalcualteCode = "";
            // The plain form always compares against the main item, customer or payment plan code,
            // never the special code.
            switch (CardType)
            {
                case (int)eConditionCardType.Stock:
                    CalcualteCode = p.ITEM_CODE.Trim();
                    break;
                case (int)eConditionCardType.Current:
                    CalcualteCode = p.CUSTOMER_CODE.Trim();
                    break;
                case (int)eConditionCardType.Payment:
                    CalcualteCode = p.PAYPLAN_CODE.Trim();
                    break;
            }

            // An empty rule places no restriction on this card type, so the condition applies.
            if (string.IsNullOrWhiteSpace(DefinedCode))
                return true;
            // In a comma list, the first matching entry accepts the condition. Within an entry '*'
            // is tested before '~', so "A*~B*" here is read as the prefix A.
            if (DefinedCode.Contains(","))
            {
                foreach (var Rule in DefinedCode.Split(','))
                {
                    string _Rule = Rule.Trim();
                    if (_Rule.Contains("*"))
                    {
                        if (isStarSuitable(_Rule, CalcualteCode))
                            return true;
                    }
                    else if (_Rule.Contains("~"))
                    {
                        if (isTildaSuitable(_Rule, CalcualteCode))
                            return true;
                    }
                    else if (_Rule == CalcualteCode)
                    {
                        return true;
                    }
                }
            }
            else if (DefinedCode.Contains("~"))
            {
                // Without commas, '~' is tested before '*', so the same "A*~B*" is read as the
                // range A to B with the stars removed.
                if (isTildaSuitable(DefinedCode, CalcualteCode))
                    return true;
            }
            else if (DefinedCode.Contains("*"))
            {
                if (isStarSuitable(DefinedCode, CalcualteCode))
                    return true;
            }
            else
            {
                if (DefinedCode == CalcualteCode)
                    return true;
            }
            return false;
        }

        private bool isSquareBracketsOK(string DefinedRule, string SectiontobeUsed)
        {
            // Applies the same pattern matching as the plain form in isCardOK, but the
            // alternatives inside brackets are separated by ';' instead of ','. In the list, '*'
            // wins over '~', while a single pattern tests '~' first.
            if (DefinedRule.Contains(";"))
            {
                foreach (string Rule in DefinedRule.Split(';'))
                {
                    string _Rule = Rule.Trim();
                    if (_Rule.Contains("*"))
                    {
                        if (isStarSuitable(_Rule, SectiontobeUsed))
                            return true;
                    }
                    else if (_Rule.Contains("~"))
                    {
                        if (isTildaSuitable(_Rule, SectiontobeUsed))
                            return true;
                    }
                    else if (_Rule == SectiontobeUsed)
                    {
                        return true;
                    }
                }
            }
            else if (DefinedRule.Contains("~"))
            {
                if (isTildaSuitable(DefinedRule, SectiontobeUsed))
                    return true;
            }
            else if (DefinedRule.Contains("*"))
            {
                if (isStarSuitable(DefinedRule, SectiontobeUsed))
                    return true;
            }
            else
            {
                if (DefinedRule == SectiontobeUsed)
                    return true;
            }
            return false;
        }

        private bool isStarSuitable(string ConditionItem, string _IncomingCode)
        {
            try
            {
                // A pattern without '*' never matches here, and a pattern that is only "*" matches
                // any code.
                if (string.IsNullOrWhiteSpace(ConditionItem) || (!ConditionItem.Contains("*")))
                    return false;
                if (ConditionItem == "*")
                {
                    return true;
                }
                string Code = _IncomingCode.Trim();
                // Only the text before the first '*' is compared, and anything after it is
                // ignored. The comparison is case-sensitive. For example, "AB*" matches ABC1 but
                // not abc1, and it fails for A because the prefix is longer than the code. An
                // exception from an unusable input counts as no match.
                string CodetobecomparedToStringWildCard = ConditionItem.Substring(0, ConditionItem.IndexOf('*'));

                if (CodetobecomparedToStringWildCard.Length > Code.Length)
                {
                    return false;
                }
                Code = Code.Substring(0, CodetobecomparedToStringWildCard.Length);
                if (CodetobecomparedToStringWildCard == Code)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool isTildaSuitable(string ConditionItem, string StrCode)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(ConditionItem) || (!ConditionItem.Contains("~")))
                    return false;

                // The bounds are the text before and after the first '~', with '*' removed. Any
                // further '~' segments are ignored.
                string StartingPoint = ConditionItem.Split('~')[0].Trim().Replace("*", "");
                string FinishingPoint = ConditionItem.Split('~')[1].Trim().Replace("*", "");
                string TobeComparedWithTilda = StrCode.Trim();

                // The comparison ignores case and is culture-sensitive, and it works on strings,
                // not numbers. For example, in "100~200", 150 matches, and so does 1500, because
                // "1500" sorts between "100" and "200".
                int i1 = string.Compare(TobeComparedWithTilda, StartingPoint, true);
                int i2 = string.Compare(TobeComparedWithTilda, FinishingPoint, true);
                bool Passed1 = ((i1 == 0) || (i1 == 1));
                bool Passed2 = ((i2 == 0) || (i2 == -1));
                if ((Passed1 && Passed2))
                    return true;

                // The second pass tests the bounds the other way round, so "200~100" accepts the
                // same codes as "100~200".
                i1 = string.Compare(TobeComparedWithTilda, FinishingPoint, true);
                i2 = string.Compare(TobeComparedWithTilda, StartingPoint, true);
                Passed1 = ((i1 == 0) || (i1 == 1));
                Passed2 = ((i2 == 0) || (i2 == -1));
                if ((Passed1 && Passed2))
                    return true;
                return false;
            }
            catch (Exception)
            {
                return false;

            }
        }

        private double CalculateDiscount(string Formula)
        {
            // Takes the number after the first '*' in the formula, with all spaces removed. When
            // the formula has both '(' and ')' the number ends at the first ')', otherwise at the
            // first '/'.
            double _Result = 0;
            Formula = Formula.Replace(" ", "").Trim();
            try
            {
                int FirtstStarInder = Formula.IndexOf('*');
                int SecondIndex = 0;
                if (Formula.Contains('(') && Formula.Contains(')'))
                {
                    // For example, "(X*12.5)/100" has '*' at 2 and ')' at 7, so the length is 7 −
                    // 2 − 1 = 4 and the text read is 12.5.
                    SecondIndex = Formula.IndexOf(')') - FirtstStarInder - 1;
                }
                else
                {
                    // Without parentheses, "X*12.5/100" has '*' at 1 and '/' at 6, so the length
                    // is 4 and the text read is again 12.5.
                    SecondIndex = Formula.IndexOf('/') - FirtstStarInder - 1;
                }
                Formula = Formula.Substring(FirtstStarInder + 1, SecondIndex);
                // The invariant culture means '.' is always the decimal separator. Any parsing or
                // substring error makes the discount 0.
                _Result = Convert.ToDouble(Formula, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                _Result = 0;
            }
            return _Result;
        }
        #endregion

    }
}
