/*
 * Builds and validates stock fiches and their lines. A fiche is prepared and inserted in the local
 * store, then registered as sData's active fiche and opened in pageStockFiche. PrepareTempLine,
 * GetPrice and PrepareTempLineForSave all read that active fiche, so they can only succeed after
 * one is set. Lines flow from PrepareTempLine (unit, quantity and price through GetPrice) into
 * PrepareTempLineForSave (quantity, balance, serial or lot, variant and weight checks), and
 * SaveSeriallyRecord stores them. GetSeriallyItemLine chains these steps for barcode quick entry,
 * and fiche lists and headers come from the server, the local database or either, according to
 * sData.LocalDb.UsageType.
 */
using PriroVik.EntityMain.Common;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.Services.Fiche;
using PriroVik.SQLiteManager.Currency;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.Stock;
using PriroVik.Views.Stock.StockFiche;
using PriroVik.Worker.Stock;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Fiche;
using MobileLanguages.Language.Main;
using MobileLanguages.Language.Stock;
using Newtonsoft.Json;
using Syncfusion.SfBusyIndicator.XForms;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PriroVik.Worker.Fiche
{
    /// <summary>
    /// Holds no fiche state of its own. Apart from the two settings references taken in the
    /// constructor, everything it works on lives in sData and the local databases.
    /// </summary>
    public class wStockFicheManager : WorkerBase
    {
        /// <summary>
        /// Authorization reference of the active user, taken once at construction.
        /// PrepareTempLineForSave reads sData.ActiveUser again into a local of the same name
        /// instead of using this field.
        /// </summary>
        private eAuthorization _Auth;
        /// <summary>
        /// General settings reference taken at construction. GetSeriallyItemLine reads this field
        /// for UseOnlyMainUnit. PrepareTempLine and PrepareTempLineForSave read
        /// sData.ActiveUser.GeneralSettings again into locals that hide it.
        /// </summary>
        private eGeneralSettings _General;

        #region Contractor
        /// <summary>
        /// Requires sData.ActiveUser to be set before the worker is created, because both fields
        /// are read from it here.
        /// </summary>
        public wStockFicheManager()
        {
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
        }
        #endregion

        #region Local Function
        /// <summary>
        /// TempStockFiche hazırlar
        /// </summary>
        /// <param name="Parameters"></param>
        /// <returns></returns>
        private eTempStockFiche PrepareTempStockFiche(eTempFicheParameters Parameters)
        {
            eTempStockFiche TempFiche = null;
            eOperationResult<eTempStockFiche> Result = null;

            // A local database handle is opened only for preparation and is disposed before the
            // fiche is returned. SetTempStockFiche opens its own handle for the insert.
            using (var fm = new StockFicheLocalDB())
            {
                // The outcome arrives through the out Result. On failure only a short message is
                // shown, and whatever PrepareStockFiche returned is still passed back, so the
                // caller decides by testing the returned fiche for null.
                TempFiche = fm.PrepareStockFiche(Parameters, out Result);
                if (!Result.IsSucceeded)
                    sData.ShortMessage(Result.Message);
            }

            return TempFiche;
        }
        #endregion    

        #region Fiche Function
        /// <summary>
        /// Belgeyi oluşturur ve insert eder ardından sayfaya yönlendirir.
        /// </summary>
        /// <param name="Navigation"></param>
        /// <param name="indicator"></param>
        /// <param name="_PageSource"></param>
        /// <param name="_Parameters"></param>
        public async void SetTempStockFiche(INavigation Navigation, SfBusyIndicator indicator, int _PageSource, eTempFicheParameters _Parameters)
        {
            // Declared async void, so callers cannot await completion. The busy indicator passed
            // in is hidden here only on the two failure paths.
            using (var fm = new StockFicheLocalDB())
            {
                // Writes the current company into the caller's parameter object before
                // preparation. The same object is later stored with the active fiche.
                _Parameters.Company = sData.Company;
                eTempStockFiche TempFiche = PrepareTempStockFiche(_Parameters);
                if (TempFiche != null)
                {
                    eOperationResult<eTempStockFiche> Result = null;
                    // The header is inserted before navigation, so the fiche page and its line
                    // methods work against a persisted fiche. The insert outcome comes back
                    // through the out Result.
                    fm.InsertFiche(TempFiche, out Result);
                    if (Result.IsSucceeded)
                    {
                        // Makes this fiche and its parameters the active fiche in sData, which the
                        // line methods read. It has to happen before the page is pushed.
                        sData.SetStockActiveFiche(TempFiche, _Parameters);
                        await Navigation.PushAsync(new pageStockFiche(TempFiche), true);
                    }
                    else
                    {
                        // On insert failure the indicator is hidden and the long message shown.
                        // The active fiche is not changed and no page opens.
                        sData.hideIndicator(indicator);
                        sData.LongMessage(Result.Message);
                    }
                }
                else
                    sData.hideIndicator(indicator);

            }
        }

        /// <summary>
        /// Stok fiş listesini getirir
        /// Kullanıcı lokal çalışıyorsa lokalden getirdecek
        /// Kullanıcı hibrit veya server modda çalışıyorsa servisten getirdecek
        /// </summary>
        /// <param name="Parameters"></param>
        /// <returns></returns>
        public async Task<List<eTempStockFiche>> FicheList(eTempFicheParameters Parameters)
        {
            // Stays null on every path that loads nothing: a failed service call, no connection in
            // Server mode, or a UsageType outside the three handled cases. Callers must handle
            // null as well as an empty list.
            List<eTempStockFiche> ficheList = null;
            eOperationResult<List<eTempStockFiche>> Result = null;

            // UsageType is stored as an int and compared against eAPIConnectionType values cast to
            // int.
            switch (sData.LocalDb.UsageType)
            {
                case (int)eAPIConnectionType.Server:
                    if (await sData.isServerConnected())          //Sunucuya bağlanabiliyorsa
                    {
                        using (FicheService fService = new FicheService())
                        {
                            // The service returns the list inside ReturnData. That value is turned
                            // into text with ToString and parsed back as JSON, so ReturnData must
                            // render as the list's JSON. A failed result leaves the list null
                            // without any message.
                            Result = await fService.StockFicheList(Parameters);
                            if (Result.IsSucceeded)
                                ficheList = JsonConvert.DeserializeObject<List<eTempStockFiche>>(Result.ReturnData.ToString());
                        }
                    }
                    else
                    {
                        // A short pause comes before the toast. Server mode has no local fallback,
                        // so the method returns null here.
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;

                case (int)eAPIConnectionType.Local:       //Tamamen Lokal
                    // Local mode reads only the local database and never checks the server
                    // connection.
                    using (StockFicheLocalDB fm = new StockFicheLocalDB())
                        ficheList = fm.GetStockFicheList(Parameters);
                    break;

                case (int)eAPIConnectionType.Hibrit:
                    // Hybrid mode uses the server when a connection is found. It falls back to the
                    // local list, with the offline notice, only when no connection exists. A
                    // failed service call while connected does not fall back.
                    if (await sData.isServerConnected())
                        using (FicheService fService = new FicheService())
                        {
                            Result = await fService.StockFicheList(Parameters);
                            if (Result.IsSucceeded)
                                ficheList = JsonConvert.DeserializeObject<List<eTempStockFiche>>(Result.ReturnData.ToString());
                        }
                    else
                        using (StockFicheLocalDB fm = new StockFicheLocalDB())
                        {
                            ficheList = fm.GetStockFicheList(Parameters);
                            sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OfflineWorkMessage);
                        }
                    break;
            }

            return ficheList;
        }

        /// <summary>
        /// Stok fiş bilgisini getirir.
        /// Kullanıcı local çalışıyorsa lokalden getirir
        /// Sunucu veya hibrit çalışıyorsa servisten getirir
        /// </summary>
        /// <param name="Parameters"></param>
        /// <returns></returns>
        public async Task<STOCKFICHE> GetStockFiche(eTempFicheParameters Parameters)
        {
            // Uses the same three-way routing as FicheList. The server call sends the whole
            // parameter object, while the local lookups use only Parameters.RefNo.
            STOCKFICHE Fiche = null;
            eOperationResult<STOCKFICHE> Result = null;
            switch (sData.LocalDb.UsageType)
            {
                case (int)eAPIConnectionType.Server:        //Sunucudan çalışıyorsa
                    if (await sData.isServerConnected())          //Sunucuya bağlanabiliyorsa
                    {
                        using (FicheService fService = new FicheService())
                        {
                            // Deserialized from the text form of ReturnData, as in FicheList. A
                            // failed result returns null without a message.
                            Result = await fService.GetStockFICHE(Parameters);
                            if (Result.IsSucceeded)
                                Fiche = JsonConvert.DeserializeObject<STOCKFICHE>(Result.ReturnData.ToString());
                        }
                    }
                    else
                    {
                        // No connection in Server mode shows the connection error and returns
                        // null.
                        await Task.Delay(50);
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;

                case (int)eAPIConnectionType.Local:             //Tamamen Lokal
                    // Local lookup uses the reference number only.
                    using (StockFicheLocalDB fm = new StockFicheLocalDB())
                        Fiche = fm.GetStockFICHE(Parameters.RefNo);
                    break;

                case (int)eAPIConnectionType.Hibrit:
                    // Hybrid mode uses the server when reachable. Otherwise it reads locally by
                    // RefNo and shows the offline notice.
                    if (await sData.isServerConnected())
                        using (FicheService fService = new FicheService())
                        {
                            Result = await fService.GetStockFICHE(Parameters);
                            if (Result.IsSucceeded)
                                Fiche = JsonConvert.DeserializeObject<STOCKFICHE>(Result.ReturnData.ToString());
                        }
                    else
                        using (StockFicheLocalDB fm = new StockFicheLocalDB())
                        {
                            Fiche = fm.GetStockFICHE(Parameters.RefNo);
                            sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.OfflineWorkMessage);
                        }
                    break;
            }

            return Fiche;
        }

        /// <summary>
        /// Belgeye eklenmek üzere geçici satır oluşturur. (Miktar 1)
        /// </summary>
        /// <param name="Card"></param>
        /// <param name="Result"></param>
        /// <returns></returns>
        public eTempStockLine PrepareTempLine(eStockCard Card, out eOperationResult<eTempStockLine> Result)
        {
            // The currency database stays open for the whole method because the price step may
            // need today's exchange rate.
            using (CurrencyLocalDB currencyDB = new CurrencyLocalDB())
            {

                // Every return path assigns the out Result. Failures return null with a Failed
                // result, and the end returns the line with a Succeeded result.
                eTempStockLine TempLine = new eTempStockLine();
                eGeneralSettings _General = sData.ActiveUser.GeneralSettings;
                if (_General == null)
                {
                    Result = new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Genel Ayarlar", lngCommon.GeneralSettingsNotFound);
                    return null;
                }


                // The active fiche supplies TRCODE for pricing and the source and warehouse number
                // copied onto the line. A line can therefore only be prepared once a fiche is
                // active.
                eActiveFiche AF = sData.ActiveFiche;
                if (AF == null)
                {
                    Result = new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Aktif Fiş", lngFicheMessage.FicheNotFound);
                    return null;
                }

                // A card with a null or empty unit list is rejected by the else branch further
                // down with the unit-not-found message.
                if (Card.Units != null && Card.Units.Count > 0)         //Stok birimi olmalıdır
                {

                    //Açık miktardan hesaplanacaksa
                    if (!string.IsNullOrWhiteSpace(Card.UNITLY_AMOUNT))     //Hızlı girişten kullanılacaksa
                    {
                        try
                        {
                            eStockUnit Unit = Card.Units[0];

                            TempLine.USREF = Unit.USREF;
                            TempLine.UOMREF = Unit.UOMREF;
                            // UINFO1 and UINFO2 form the unit's conversion ratio. Zero is replaced
                            // by 1 so later divisions by UINFO1 stay defined.
                            TempLine.UINFO1 = Unit.UINFO1 == 0 ? 1 : Unit.UINFO1;
                            TempLine.UINFO2 = Unit.UINFO2 == 0 ? 1 : Unit.UINFO2;
                            TempLine.UNIT_NAME = Unit.NAME;
                            TempLine.BARCODE = Unit.BARCODE;

                            TempLine.SECOND_UINFO1 = Unit.UINFO1 == 0 ? 1 : Unit.UINFO1;
                            TempLine.SECOND_UINFO2 = Unit.UINFO2 == 0 ? 1 : Unit.UINFO2;
                            TempLine.SECOND_UNIT_NAME = Unit.NAME;

                            // Any exception in this block, including one from parsing the amount
                            // text, is reported by the catch below as the unit-not-found message.
                            double _unitlyAmount = sData.convertDoubleFromString(Card.UNITLY_AMOUNT);
                            TempLine.AMOUNT = _unitlyAmount;
                            TempLine.SECOND_AMOUNT = _unitlyAmount;
                        }
                        catch (Exception)
                        {
                            Result = new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Stok Birimi", lngFicheMessage.StockUnitsNotFoundMessage);
                            return null;
                        }
                    }
                    else
                    {
                        // Without an amount text, the main unit is required: the first unit whose
                        // UINFO1 and UINFO2 are both 1. A card with no such unit is rejected.
                        eStockUnit Unit = Card.Units.FirstOrDefault(x => x.UINFO1 == 1 && x.UINFO2 == 1);
                        if (Unit == null)
                        {
                            Result = new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Stok Birimi", lngFicheMessage.StockUnitsNotFoundMessage);
                            return null;
                        }

                        TempLine.USREF = Unit.USREF;
                        TempLine.UOMREF = Unit.UOMREF;
                        TempLine.UINFO1 = Unit.UINFO1 == 0 ? 1 : Unit.UINFO1;
                        TempLine.UINFO2 = Unit.UINFO2 == 0 ? 1 : Unit.UINFO2;
                        TempLine.UNIT_NAME = Unit.NAME;
                        TempLine.BARCODE = Unit.BARCODE;    //17 karakterden fazla olamaz

                        // The second unit is the one whose LINENR equals the DefaultUnitNumber
                        // setting, falling back to the main unit. SECOND_AMOUNT always starts at 1
                        // of that unit.
                        eStockUnit Unit2 = Card.Units.FirstOrDefault(x => x.LINENR == _General.DefaultUnitNumber);
                        if (Unit2 == null)
                            Unit2 = Unit;
                        TempLine.SECOND_AMOUNT = 1;
                        TempLine.SECOND_UINFO1 = Unit2.UINFO1 == 0 ? 1 : Unit2.UINFO1;
                        TempLine.SECOND_UINFO2 = Unit2.UINFO2 == 0 ? 1 : Unit2.UINFO2;
                        TempLine.SECOND_UNIT_NAME = Unit2.NAME;

                        //Yalnızca ana birim seçiliy. Unitly amount yok ise
                        if (_General.UseOnlyMainUnit)
                        {
                            // Expresses one second unit in main units as 1 × UINFO2 / UINFO1.
                            // Example: a second unit with UINFO1 1 and UINFO2 12 gives AMOUNT 12.
                            TempLine.AMOUNT = TempLine.SECOND_AMOUNT * TempLine.SECOND_UINFO2 / TempLine.SECOND_UINFO1;
                            if (Card.TRACKTYPE == 1) // lotluysa
                            {
                                // For lot-tracked cards whose default lot has REM_AMOUNT above 0,
                                // the amount is multiplied by it. With REM_AMOUNT 5, the 12 above
                                // becomes 60.
                                if (Card.DefaultSerialNumber != null && Card.DefaultSerialNumber.REM_AMOUNT > 0)
                                    TempLine.AMOUNT = TempLine.AMOUNT * Card.DefaultSerialNumber.REM_AMOUNT;
                            }

                        }
                        else       //Hızlı satış girişi apk tarafından ana birim seçimi
                        {
                            //Yalnızca ana birimdeki miktarlar üzerinden çalışılacaksa
                            Unit2 = Card.Units[0];

                            // On this path the first unit in Units replaces the main unit chosen
                            // above as the line's unit, and AMOUNT is 1 of it. The SECOND_* fields
                            // keep the default unit chosen earlier.
                            TempLine.AMOUNT = 1;  // TempLine.SECOND_AMOUNT miktar üzerinden işlem yapılacağındantemplate miktarına bir set edilip ayrı bir fonk.da hesaplanacak

                            //Lotlu ise seri olup olmadığını bilemiyorum o yüzden DefaultSerialNumber field'ını ekledim. Lotlu ise 0'dan farklı bir değeri olacaktır.
                            //Bu koşula girerse static lotlu bir ürün olduğunu bilmiş olacağız ve birim değişimlerinden sonra bu eklemiş olduğumuz REM_AMOUNT değerini
                            // hesaplamaya ekliyor olacağız
                            if (Card.TRACKTYPE == 1) // lotluysa
                            {
                                // For a lot-tracked card with a positive default lot REM_AMOUNT,
                                // AMOUNT 1 becomes that REM_AMOUNT, for example 5.
                                if (Card.DefaultSerialNumber != null && Card.DefaultSerialNumber.REM_AMOUNT > 0)
                                    TempLine.AMOUNT = TempLine.AMOUNT * Card.DefaultSerialNumber.REM_AMOUNT;
                            }

                            // Overwrites USREF, UOMREF, ratios, name and barcode with the first
                            // unit's values, again turning zero ratios into 1.
                            TempLine.USREF = Unit2.USREF;
                            TempLine.UOMREF = Unit2.UOMREF;
                            TempLine.UINFO1 = Unit2.UINFO1 == 0 ? 1 : Unit2.UINFO1;
                            TempLine.UINFO2 = Unit2.UINFO2 == 0 ? 1 : Unit2.UINFO2;
                            TempLine.UNIT_NAME = Unit2.NAME;
                            TempLine.BARCODE = Unit2.BARCODE;
                        }
                    }
                }
                else
                {
                    // Reached when the card has no units at all.
                    Result = new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Stok Birimi", lngFicheMessage.StockUnitsNotFoundMessage);
                    return null;
                }

                #region FiyatHesaplama
                // Price starts at 0 and stays 0 unless all of these hold: WarehousePrice is
                // non-zero, the card has prices, and the active fiche's TRCODE is one of the four
                // listed types.
                TempLine.PRICE = 0;
                //25 Perakende Satış Fişi
                //12 Satınalma Siparişi
                //13 Satış Fişi
                //200 Sipariş
                if (_General.WarehousePrice != 0)            // Zaten default seçili geliyor günün fiyatına göre sorun yok
                    if (Card.Price != null && Card.Price.Count > 0)
                        if (AF.TRCODE == (int)PriroVik.EntityMain.Stock.eStockFicheTypes.RetailSalesInvoice ||
                            AF.TRCODE == (int)PriroVik.EntityMain.Stock.eStockFicheTypes.PurchaseOrder ||
                            AF.TRCODE == (int)PriroVik.EntityMain.Stock.eStockFicheTypes.Invoice ||
                            AF.TRCODE == (int)PriroVik.EntityMain.Stock.eStockFicheTypes.Order)
                        {
                            // GetPrice narrows the card's price list in place and picks one
                            // record. A null result leaves the price at 0.
                            eStockPrice _Price = GetPrice(Card.Price, TempLine);
                            if (_Price != null)
                            {
                                double _tempPrice = _Price.PRICE;
                                //Seçilen fiyattaki birim ile bulunulan birimler karşılaştırılıyor
                                eStockUnit PriceUnit = Card.Units.FirstOrDefault(x => x.UOMREF == _Price.UOMREF);
                                // Only a price whose unit exists on the card and differs from the
                                // line's unit is rescaled. The branch is chosen by the price
                                // unit's ratios first, then the line unit's. Example: price 120
                                // for a unit with UINFO1 1 and UINFO2 12 takes the second branch,
                                // giving 120 / 12 × (1 × 1) = 10 for a line in a 1/1 unit.
                                if (PriceUnit != null)
                                {
                                    if (TempLine.UOMREF != PriceUnit.UOMREF)        //Seçilen fiyat einfosu bulunduğumuz birimden farklı ise fiyat eşitleme yapılıyor
                                    {
                                        // Zero ratios are replaced by 1 before they take part in
                                        // the multiplication or division.
                                        PriceUnit.UINFO1 = PriceUnit.UINFO1 == 0 ? 1 : PriceUnit.UINFO1;
                                        PriceUnit.UINFO2 = PriceUnit.UINFO2 == 0 ? 1 : PriceUnit.UINFO2;

                                        if (PriceUnit.UINFO1 > PriceUnit.UINFO2)
                                            _tempPrice = _tempPrice * (PriceUnit.UINFO2 * PriceUnit.UINFO1) * (TempLine.UINFO2 * TempLine.UINFO1);
                                        else if (PriceUnit.UINFO2 > PriceUnit.UINFO1)
                                            _tempPrice = _tempPrice / (PriceUnit.UINFO2 * PriceUnit.UINFO1) * (TempLine.UINFO2 * TempLine.UINFO1);
                                        else if (TempLine.UINFO2 > TempLine.UINFO1)
                                            _tempPrice = _tempPrice * (TempLine.UINFO2 * TempLine.UINFO1) * (PriceUnit.UINFO2 * PriceUnit.UINFO1);
                                        else
                                            _tempPrice = _tempPrice / (TempLine.UINFO2 * TempLine.UINFO1) * (PriceUnit.UINFO2 * PriceUnit.UINFO1);
                                    }
                                }

                                // A price in a currency that is neither 0 nor the default currency
                                // is multiplied by today's rate from the local currency table:
                                // price 10 at rate 30 becomes 300. Currency 0 or the default
                                // currency keeps the price unchanged.
                                int _fiyatDoviz = _Price.CURRENCY;
                                if (_fiyatDoviz != _General.DefaultCurrencyNo && _fiyatDoviz != 0)
                                {
                                    double _exchRate = currencyDB.GetCurrencyRate(DateTime.Now.Date, _fiyatDoviz);
                                    TempLine.PRICE = _tempPrice * _exchRate;
                                }
                                else
                                    TempLine.PRICE = _tempPrice;

                            }
                        }
                #endregion

                // Card identity, tracking type and card type are copied whichever unit path was
                // taken.
                TempLine.TRACKTYPE = Card.TRACKTYPE;
                TempLine.STOCKREF = Card.LOGICALREF;
                TempLine.STOCK_CODE = Card.CODE;
                TempLine.STOCK_NAME = Card.NAME;
                TempLine.CARDTYPE = Card.CARDTYPE;
                TempLine.LINEEXP = "";

                // Source and warehouse number come from the active fiche, so each new line starts
                // with the fiche's warehouse.
                TempLine.SOURCE_ = sData.ActiveFiche.Source;
                TempLine.SOURCEINDEX = sData.ActiveFiche.WarehouseNR;

                TempLine.VARIANTREF = Card.VARIANTREF;
                // VARIANTCODE is set only for a positive VARIANTREF with a non-empty variant list.
                // It becomes the matching variant's DETAIL, or an empty string when none matches.
                // Otherwise the code keeps its default value.
                if (TempLine.VARIANTREF > 0)                                        //Seçilen ürün varyanta sahip ise, varyant kodunu ekle
                    if (Card.Variants != null && Card.Variants.Count > 0)
                    {
                        eStockVariant Variant = Card.Variants.FirstOrDefault(c => c.LOGICALREF == TempLine.VARIANTREF);
                        TempLine.VARIANTCODE = Variant != null ? Variant.DETAIL : "";
                    }

                // Success result; the caller still has to pass the line through
                // PrepareTempLineForSave before storing it.
                Result = new eOperationResult<eTempStockLine>(eOperationResultType.Succeeded, "", lngCommon.OK);

                return TempLine;

            }
        }

        /// <summary>
        /// Geçici satırı kontrol edip belgeye kaydedilmek üzere hazırlar.
        /// </summary>
        /// <param name="Card"></param>
        /// <param name="e"></param>
        /// <param name="_isUpdate"></param>
        /// <param name="SerialNumbers"></param>
        /// <returns></returns>
        public async Task<eOperationResult<eTempStockLine>> PrepareTempLineForSave(eStockCard Card, eTempStockLine e, bool _isUpdate, List<PriroVik.Model.lorlarixProcess.ItemLine.eStockSerialNumber> SerialNumbers)
        {
            // Checks run in a fixed order: settings, rights, active fiche, quantity, stock
            // balance, serial or lot numbers, then variant. The first failure returns a Failed
            // result with null ReturnData. After the checks, weights are filled and a new line
            // object is built.
            eOperationResult<eTempStockLine> Result = new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "", "");       //invalid değer oluşturul

            double Price = 0;
            double Amount = 0;
            double TOTAL = 0;
            // Warnings collected by the balance checks do not stop the save. They are returned
            // alongside a Succeeded result.
            bool isWarning = false;
            string WarningMessage = "";
            // Settings and rights are read from the active user at call time here, not from the
            // class fields.
            var _General = sData.ActiveUser.GeneralSettings;
            var _Auth = sData.ActiveUser.AuthorizationDetail;
            if (_General == null)
                return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Genel Ayarlar", lngCommon.GeneralSettingsNotFound) { ReturnData = null };

            if (_Auth == null)
                return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Kullanıcı yetkileri", MobileLanguages.Language.Common.lngCommon.UserAuthorizeNotFound) { ReturnData = null };

            eActiveFiche _AF = sData.ActiveFiche;
            if (_AF == null)
                return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Aktif Fiş", lngFicheMessage.FicheNotFound) { ReturnData = null };

            // Amount is in the line's own unit. The stock and tracking checks below convert it to
            // main units first.
            Amount = e.AMOUNT;
            #region Miktar kontrolleri
            // Zero or negative quantities are rejected before any database work.
            if (Amount <= 0)
                return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Ürün Miktarı", lngStockMessage.ZeroQuantityError) { ReturnData = null };
            #endregion

            #region Fiyat Kontrolleri
            // The entered price is kept as given and only feeds TOTAL below.
            Price = e.PRICE;
            #endregion

            // The active fiche's InputOutput decides whether the balance checks apply. They run
            // only for output fiches.
            int _IO_CODE = _AF.InputOutput;
            #region Yetersiz Stok Kontrolleri
            #region Ürün Bakiyesi
            // Converts to main units. For example, 2 of a unit with UINFO1 1 and UINFO2 12 gives
            // 24. The serial and lot checks later compare against this same value.
            double _salesAmount = Amount * e.UINFO2 / e.UINFO1;     // Satılmak istenen miktar
            if (_IO_CODE == (int)PriroVik.EntityMain.Common.eInputOutPutCode.Output) //Seçilen işlem tipi çıkış fişler için
            {
                //Stoklar yalnızca belli bir kısmın üzerinden kontrol edilecek ise
                if (_General.NegativeBalCont == 1 || _General.NegativeBalCont == 2)
                {
                    // Balance checks run only when NegativeBalCont is 1 or 2. Only the OnlyItem
                    // and ItemAndDocument cases of the switch below act on a shortfall.
                    using (StockFicheLocalDB ficheDB = new StockFicheLocalDB())
                    {
                        using (wStockManager stockManager = new wStockManager())
                        {
                            //Eğer stok listede varsa seçilen ürünün fişte olan miktarı tespit ediliyor
                            double InListAmount = ficheDB.totalAmountInList(e.STOCK_CODE);
                            // InListAmount is what totalAmountInList reports for this stock code
                            // on the fiche. temp is the stored quantity of the line being edited,
                            // in main units.
                            double total = 0;
                            double temp = 0;

                            //Eğer güncelleme varsa yeni kaydedilecek miktar için en eski haline el olabilmek için calculate  ediliyor.
                            if (e.ID > 0)       //Id > 0 ise ürün, fişe eklenip geçici olarak kayıtlanmış
                            {
                                // An edited line (ID above 0) is already counted in that total.
                                // Its stored quantity is subtracted before the new one is added,
                                // so it is not counted twice.
                                eTempStockLine OldTempLine = ficheDB.GetLine(_AF.FicheID, e.ID);
                                if (OldTempLine != null)
                                    temp = OldTempLine.AMOUNT * OldTempLine.UINFO2 / OldTempLine.UINFO1;
                            }

                            InListAmount -= temp;       //Eski eklenen miktarı, listedeki stoktan düşür

                            // Example: the fiche holds 10, including this line's old 4. The new
                            // entry is 6, so total = 10 − 4 + 6 = 12.
                            total = InListAmount + _salesAmount;


                            //Stok miktarı, eklenmek (kendisi ve listedeki miktar aynı ürünse toplamı) istenen stok miktarından az ise hata ver
                            eStockBalanceSP stockBalanceSP = new eStockBalanceSP
                            {
                                StockRef = e.STOCKREF,
                                WarehouseNumber = _General.NegativeBalanceControlArea == 0 ? -1 : e.SOURCEINDEX,
                                NegativeBalanceControlType = _General.NegativeBalanceControlType
                            };
                            // WarehouseNumber is -1 when NegativeBalanceControlArea is 0,
                            // otherwise the line's warehouse. wStockManager performs the balance
                            // query.
                            double balance = await stockManager.StockBalance(stockBalanceSP);
                            // With balance 11 and total 12, the message reports 11 available and 1
                            // more needed.
                            if (balance < total)
                            {
                                string _warningMessage = lngStockMessage.QuantityIsnotEnough +
                                               "\n(" + lngMain.Available + " : " + balance.ToString() + ") " +
                                               "\n(" + lngStock.MoreQuantity + " : " + (total - balance).ToString() + ") " + "\n";

                                // OnlyItem stops the save with a Failed result. ItemAndDocument
                                // appends the text to WarningMessage and continues, so stock and
                                // variant shortfalls can both appear in one warning.
                                switch (_General.NegativeBalCont)
                                {
                                    case (int)PriroVik.EntityMain.User.eNegativeBalanceControl.OnlyItem:
                                        return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Ürün Bakiyesi", _warningMessage) { ReturnData = null };
                                    case (int)PriroVik.EntityMain.User.eNegativeBalanceControl.ItemAndDocument:
                                        isWarning = true;
                                        WarningMessage += _warningMessage;
                                        break;
                                }
                            }

                            #region Varyant Balance
                            // Runs the same check per variant, but only for configurable cards
                            // when ApplyBalanceForVariant is set. InListAmount, temp and total are
                            // reused and recomputed here from the variant totals.
                            if (Card.CANCONFIGURE == 1 && _General.ApplyBalanceForVariant == true)
                            {
                                InListAmount = ficheDB.totalVariantAmountInList(e.STOCK_CODE, e.VARIANTREF);
                                temp = 0;
                                //Eğer güncelleme varsa yeni kaydedilecek miktar için en eski haline el olabilmek için calculate  ediliyor.
                                if (e.ID > 0)       //Id > 0 ise ürün, fişe eklenip geçici olarak kayıtlanmış
                                {
                                    eTempStockLine OldTempLine = ficheDB.GetLine(_AF.FicheID, e.ID);
                                    if (OldTempLine != null)
                                        temp = OldTempLine.AMOUNT * OldTempLine.UINFO2 / OldTempLine.UINFO1;
                                }

                                InListAmount -= temp;       //Eski eklenen miktarı, listedeki stoktan düşür

                                total = InListAmount + _salesAmount;

                                eStockVariantSP stockVariantSP = new eStockVariantSP
                                {
                                    StockRef = e.STOCKREF,
                                    VariantRef = e.VARIANTREF,
                                    WarehouseNumber = _General.NegativeBalanceControlArea == 0 ? -1 : e.SOURCEINDEX,
                                    NegativeBalanceControlType = _General.NegativeBalanceControlType
                                };
                                // The variant balance uses the same warehouse rule as the stock
                                // balance above.
                                balance = await stockManager.VariantBalance(stockVariantSP);

                                //Stok miktarı, eklenmek (kendisi ve listedeki miktar aynı üründe varyantsa toplamı) istenen stok miktarından az ise hata ver
                                if (balance < total)
                                {
                                    string _warningMessage = MobileLanguages.Language.Stock.lngStockMessage.VariantQuantityIsnotEnough +
                                                "\n(" + lngMain.Available + " : " + balance.ToString() + ") " +
                                                "\n(" + lngStock.MoreQuantity + " : " + (total - balance).ToString() + ")\n";

                                    switch (_General.NegativeBalCont)
                                    {
                                        case (int)PriroVik.EntityMain.User.eNegativeBalanceControl.OnlyItem:
                                            return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Ürün Bakiyesi", _warningMessage) { ReturnData = null };
                                        case (int)PriroVik.EntityMain.User.eNegativeBalanceControl.ItemAndDocument:
                                            isWarning = true;
                                            WarningMessage += _warningMessage;
                                            break;
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
            }
            #endregion
            #region Seri No / Lot Numarası
            // A serial-tracked line needs one serial per main unit, so 3 units need exactly 3
            // serials. A null or empty list fails with the same count message.
            if (e.TRACKTYPE == 2)           //Seri Numaralı
            {
                if (SerialNumbers != null && SerialNumbers.Count > 0)
                {
                    if (_salesAmount != SerialNumbers.Count)
                        return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Seri No", lngStockMessage.SerialCountEqualItemQuantityMessage) { ReturnData = null };

                    using (var ficheDB = new StockFicheLocalDB())
                    {
                        // Each serial is checked against the active fiche and this line number.
                        // The first one that isSerialNumberUsed reports stops the save, with its
                        // CODE in the message.
                        for (int i = 0; i < SerialNumbers.Count; i++)
                            if (ficheDB.isSerialNumberUsed(sData.ActiveFiche.FicheID, e.LINE_NUMBER, SerialNumbers[i]))
                                return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Seri No", lngStockMessage.SerialNumberUsedInSameDocument + " [ " + SerialNumbers[i].CODE+" ] ") { ReturnData = null };
                    }
                }
                else
                    return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Seri No", lngStockMessage.SerialCountEqualItemQuantityMessage) { ReturnData = null };
            }
            // A lot-tracked line needs lot deliveries whose DELV_AMOUNT sum equals the quantity in
            // main units, for example lots of 10 and 14 for 24.
            if (e.TRACKTYPE == 1)           //Lot No
            {
                if (SerialNumbers != null && SerialNumbers.Count > 0)
                {
                    var serialNumberAmount = SerialNumbers.Sum(v => v.DELV_AMOUNT);
                    if (_salesAmount != serialNumberAmount)
                        return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Seri No", lngStockMessage.SerialCountEqualItemQuantityMessage) { ReturnData = null };

                    using (var ficheDB = new StockFicheLocalDB())
                    {
                        for (int i = 0; i < SerialNumbers.Count; i++)
                        {
                            var stockRemAmount = SerialNumbers[i].REM_AMOUNT;
                            var ammountUsedBySlip = SerialNumbers[i].DELV_AMOUNT;
                            // For each lot, LotNumberAmountTotal for this fiche, lot and line
                            // number plus this delivery must not exceed the lot's REM_AMOUNT.
                            // Example: with 5 used, 4 delivered and 8 remaining, 9 > 8 fails.
                            if (ficheDB.LotNumberAmountTotal(sData.ActiveFiche.FicheID, SerialNumbers[i], e.LINE_NUMBER) + ammountUsedBySlip > stockRemAmount)
                                return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Seri No", lngStockMessage.LotNumberUsedInSameDocument + lngFicheMessage.MoreDeliveryErrorMessage + " [ " + SerialNumbers[i].CODE + " ] ") { ReturnData = null };
                        }
                    }
                }
                else
                    return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Seri No", lngStockMessage.SerialCountEqualItemQuantityMessage) { ReturnData = null };
            }
            #endregion
            // A configurable card must have a variant chosen. VARIANTREF below 1 is rejected, but
            // only after the balance and tracking checks.
            if (Card.CANCONFIGURE == 1 && e.VARIANTREF < 1)     //Configurasyon varsa ama varyant seçilmemiş ise hata ver
                return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, "Varyant", lngStockMessage.VariantCannotBlank) { ReturnData = null };
            #endregion

            #region Boyut/Ağırlık Hesapları
            // Weights and volumes are filled only when CalculateItemSize is set and the card has a
            // unit with UOMREF and USREF both 1. Otherwise the line keeps whatever size values e
            // already carries.
            if (_General.CalculateItemSize == true)     //Genel Ayarlarda boyut hesaplama varsa
            {
                eStockUnit Unit1 = Card.Units.FirstOrDefault(x => x.UOMREF == 1 && x.USREF == 1);           //Stok Birimlerinde ana birime ait barkod ve ayrıca boyut/ağırlık varsa alınır.
                if (Unit1 != null)
                {
                    // These assignments change the caller's line e, and the new line then copies
                    // them.
                    e.UINFO1 = e.UINFO1 == 0 ? 1 : e.UINFO1;
                    e.UINFO2 = e.UINFO2 == 0 ? 1 : e.UINFO2;
                    double amount = Amount * e.UINFO2 / e.UINFO1;
                    // UseItemUnitArea takes the per-unit figures from that unit, otherwise from
                    // the card. Either is multiplied by the quantity in main units, so 24 units of
                    // weight 0.5 give 12.
                    if (_General.UseItemUnitArea)
                    {
                        e.ITEM_WEIGHT = Unit1.WEIGHT * amount;
                        e.ITEM_GROSS_WEIGHT = Unit1.GROSS_WEIGHT * amount;
                        e.ITEM_SIZE = Unit1.VOLUME * amount;
                        e.ITEM_GROSS_SIZE = Unit1.GROSS_VOLUME * amount;
                    }
                    else
                    {
                        e.ITEM_WEIGHT = Card.WEIGHT * amount;
                        e.ITEM_GROSS_WEIGHT = Card.GROSS_WEIGHT * amount;
                        e.ITEM_SIZE = Card.VOLUME * amount;
                        e.ITEM_GROSS_SIZE = Card.GROSS_VOLUME * amount;
                    }

                }
            }
            #endregion

            // TOTAL is price times quantity in the line's own unit, for example 3 × 2.5 = 7.5. The
            // same value is also stored as VATMATRAH.
            TOTAL = Price * Amount;
            // A new line object is returned rather than e. FICHE_ID, SOURCE_ and IO_CODE come from
            // the active fiche, the rest from e. A barcode of 17 or more characters is cut to its
            // first 17, so a 20-character code keeps 17.
            eTempStockLine TempLine = new eTempStockLine
            {
                ID = e.ID,
                LINETYPE = (int)PriroVik.EntityMain.Common.eLineType.Stock,
                LINE_NUMBER = e.LINE_NUMBER,
                FICHE_ID = _AF.FicheID,

                SOURCE_ = _AF.Source,
                STOCKREF = e.STOCKREF,
                STOCK_CODE = e.STOCK_CODE,
                STOCK_NAME = e.STOCK_NAME,
                CARDTYPE = e.CARDTYPE,

                IO_CODE = _IO_CODE,

                UOMREF = e.UOMREF,
                USREF = e.USREF,
                UNIT_NAME = e.UNIT_NAME,
                UINFO1 = e.UINFO1,
                UINFO2 = e.UINFO2,
                BARCODE = e.BARCODE != null && e.BARCODE.Length >= 17 ? e.BARCODE.Substring(0, 17) : e.BARCODE,

                AMOUNT = Amount,
                PRICE = Price,
                TOTAL = TOTAL,

                LINEEXP = e.LINEEXP,

                VATMATRAH = TOTAL,

                SOURCEINDEX = e.SOURCEINDEX,
                SOURCECOSTGRP = e.SOURCECOSTGRP,
                SOURCE_NAME = e.SOURCE_NAME,

                TRACKTYPE = e.TRACKTYPE,
                SERIAL_NUMBERS = e.SERIAL_NUMBERS,

                ITEM_SIZE = e.ITEM_SIZE,
                ITEM_GROSS_SIZE = e.ITEM_GROSS_SIZE,
                ITEM_WEIGHT = e.ITEM_WEIGHT,
                ITEM_GROSS_WEIGHT = e.ITEM_GROSS_WEIGHT,

                SECOND_AMOUNT = e.SECOND_AMOUNT,
                SECOND_UINFO1 = e.SECOND_UINFO1,
                SECOND_UINFO2 = e.SECOND_UINFO2,
                SECOND_UNIT_NAME = e.SECOND_UNIT_NAME,

                VARIANTREF = e.VARIANTREF,
                VARIANTCODE = e.VARIANTCODE
            };

            // Success carries the line in ReturnData plus any balance warning text. Storing the
            // line is left to the caller, for example through SaveSeriallyRecord.
            return new eOperationResult<eTempStockLine>(eOperationResultType.Succeeded, "TempLine", lngCommon.OK) { ReturnData = TempLine, IsWarning = isWarning, WarningMessage = WarningMessage };


        }

        /// <summary>
        /// Picks one price for the active fiche's customer in this order: the customer's own price
        /// with the lowest PRIORITY, then a price matching the user's cipher code, then one for the
        /// line's unit, then the first remaining record. Returns null when no fiche is active or
        /// nothing is left. RemoveAll narrows the passed list in place.
        /// </summary>
        public eStockPrice GetPrice(List<eStockPrice> PriceList, eTempStockLine TempLine)
        {
            using (FicheLocalDB fDB = new FicheLocalDB())
            {
                eStockPrice SelectedPrice = null;
                string CyphCodes = "";

                eActiveFiche AF = sData.ActiveFiche;
                if (AF == null)
                    return null;

                //Aktif Kullanıcının şifreli fiyatı varsa, diğer şifreli fiyatları çıkarılır.
                if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
                {
                    // The cipher code for stock price cards is read from local settings only when
                    // the user has cipher codes enabled.
                    using (PriroVik.SQLiteManager.General.GeneralLocalDB dbGeneral = new PriroVik.SQLiteManager.General.GeneralLocalDB())
                        CyphCodes = dbGeneral.CyphCode(new eCyphCode { ModuleName = PriroVik.EntityMain.User.CyphCodes.StockPriceCard }, true);

                    if (!string.IsNullOrWhiteSpace(CyphCodes))    //Şifre girilmiş ise
                    {
                        // Prices locked with a different cipher code are dropped. Prices without a
                        // cipher code stay.
                        var IncorrectCodes = PriceList.Where(x => (x.CYPHCODE != CyphCodes) && !string.IsNullOrWhiteSpace(x.CYPHCODE)).ToList();     //Şifre girilmiş, uygun olmayan şifreli fiyatları bulup listeden çıkarır
                        if (IncorrectCodes != null && IncorrectCodes.Count > 0)
                            PriceList.RemoveAll(x => (x.CYPHCODE != CyphCodes) && !string.IsNullOrWhiteSpace(x.CYPHCODE));
                    }
                }

                //Seçili cariye SPECODE değeri dolu olan tüm özel fiyatlar
                if (PriceList != null && PriceList.Count > 0)
                {
                    // Customer-specific prices for other customers are dropped. Prices with no
                    // customer code stay available to everyone.
                    var Incorrect = PriceList.Where(x => x.CUSTOMERCODE != AF.CustomerCode && !string.IsNullOrWhiteSpace(x.CUSTOMERCODE)).ToList();     //Bulunan ürüne ait özel cari kodunda seçilen cari haricindekileri bul 
                    if (Incorrect != null && Incorrect.Count > 0)                                                                                   //Eğer yok ise bu kayıtları çıkar
                        PriceList.RemoveAll(x => x.CUSTOMERCODE != AF.CustomerCode && !string.IsNullOrWhiteSpace(x.CUSTOMERCODE));
                }

                List<eStockPrice> CariList = null;
                eStockPrice eFiyat = null;
                if (PriceList != null && PriceList.Count > 0)
                {

                    // Prices whose CUSTOMERCODE equals the fiche's customer win. They are sorted
                    // by PRIORITY ascending, so priority 1 is taken before 3.
                    CariList = PriceList.Where(f => f.CUSTOMERCODE == AF.CustomerCode).ToList();       //Cariye ait ve uom ı bulunan stok seç
                    if (CariList != null && CariList.Count > 0)                                       //Stok bulunduysa
                    {
                        CariList = CariList.OrderBy(x => x.PRIORITY ).ToList();
                        eFiyat = CariList[0];
                        SelectedPrice = eFiyat;
                    }

                    //Diğer kayıtlarda birim eşleşirse ona göre fiyatı ver.      
                    if (eFiyat == null)
                    {
                        //Cariye ait olmayan şifreli fiyattaki ile girildiyse onun fiyatını versin
                        if (!string.IsNullOrWhiteSpace(CyphCodes))
                        {
                            // Without a customer price, a price carrying exactly the user's cipher
                            // code is taken next.
                            eFiyat = PriceList.FirstOrDefault(f => f.CYPHCODE == CyphCodes);
                            if (eFiyat != null)         //uomr eşleştiyse çıkacak
                                SelectedPrice = eFiyat;
                        }

                        if (eFiyat == null)     //Şifreli fiyat currentcodeta yoksa diğer kayıtlar boşsa
                        {
                            // Next falls back to the first price for the line's UOMREF.
                            eFiyat = PriceList.FirstOrDefault(f => f.UOMREF == TempLine.UOMREF);
                            if (eFiyat != null)
                                SelectedPrice = eFiyat;
                        }
                    }

                    //Hiçbir eşleşme olmadıysa
                    if (eFiyat == null)
                    {
                        // As a last resort, takes the first record left after filtering, whatever
                        // its unit. PrepareTempLine rescales a unit mismatch afterwards.
                        if (PriceList.Count > 0)
                            SelectedPrice = PriceList[0];
                    }
                }
                return SelectedPrice;
            }
        }

        private eStockPrice StockPrice(eStockPrice tPrice)
        {
            // Builds a new eStockPrice whose listed fields are copied from tPrice.
            return new eStockPrice()
            {
                BEGDATE = tPrice.BEGDATE,
                CODE = tPrice.CODE,
                CURRENCY = tPrice.CURRENCY,
                CURRENCY_NAME = tPrice.CURRENCY_NAME,
                CUSTOMERCODE = tPrice.CUSTOMERCODE,
                ENDDATE = tPrice.ENDDATE,
                NAME = tPrice.NAME,
                PRICE = tPrice.PRICE,
                PRIORITY = tPrice.PRIORITY,
                STOCKREF = tPrice.STOCKREF,
                TYPE = tPrice.TYPE,
                UNITNAME = tPrice.UNITNAME,
                UOMREF = tPrice.UOMREF,
                VAT_INC = tPrice.VAT_INC,
            };
        }

        #region SeriallyEntry
        /// <summary>
        /// Hızlı miktar girişten seri girişi ya da lot girişini yapar
        /// </summary>
        /// <param name="BarcodeCode"></param>
        /// <param name="DefaultAmount"></param>
        /// <returns></returns>
        public Task<eOperationResult<eTempStockLine>> GetSeriallyItemLine(string BarcodeCode, double DefaultAmount, int? CustomerID)
        {
            // The whole lookup runs on a worker task and ends in PrepareTempLineForSave. The
            // result is therefore a validated line that is not yet stored; SaveSeriallyRecord
            // writes it.
            return Task.Run(async () =>
            {
                eActiveFiche _AF = sData.ActiveFiche;

                eTempStockLine TempLine = null;
                // Starts as an update and becomes false only when no existing line is found for
                // the card.
                bool isUpdate = true;

                using (StockLocalDB sld = new StockLocalDB())
                {
                    using (StockFicheLocalDB fm = new StockFicheLocalDB())
                    {
                        // The card is looked up by barcode, with CustomerID passed through to the
                        // query.
                        eStockCard StCard = await sld.GetStockCardByBarcode(BarcodeCode, CustomerID);
                        if (StCard == null)
                            return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, lngStockMessage.ProductNotFoundMessage + " [ " + BarcodeCode + " ]");

                        // Lot- and serial-tracked cards are refused here. As a result, the null
                        // serial list passed to PrepareTempLineForSave does not meet its tracking
                        // checks for new lines, whose TRACKTYPE is copied from the card.
                        if (StCard.TRACKTYPE == 2 || StCard.TRACKTYPE == 1)        //Lot No ya da seri noda seriallı girişi yapılamaz
                            return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, StCard.NAME + "\n" + lngStockMessage.BatchProcessSerialError);
                        // A configurable card must arrive with its variant already set on the
                        // card.
                        if (StCard.CANCONFIGURE == (int)PriroVik.EntityMain.Stock.eCanConfigure.CanConfigure && StCard.VARIANTREF == 0)
                            return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, StCard.NAME + "\n" + lngStockMessage.BatchProcessVariantError);

                        //Ürün fişte varmı kontrol et
                        if (StCard.VARIANTREF == 0)             //Varyant seçili değil ise kart koda göre lineu getir
                            TempLine = fm.GetLine(_AF.FicheID, StCard.CODE);

                        // An existing line is looked up by stock code only for cards without a
                        // variant, so a variant card always starts a new line.
                        if (TempLine == null)       //Fişte yoksa
                        {
                            isUpdate = false;
                            eOperationResult<eTempStockLine> Result;
                            // A new line is built with PrepareTempLine, which needs the active
                            // fiche and settings; its failure message is passed on unchanged.
                            TempLine = PrepareTempLine(StCard, out Result);
                            if (!Result.IsSucceeded)
                            {
                                return new eOperationResult<eTempStockLine>(eOperationResultType.Failed, Result.Message);
                            }
                            else
                            {
                                TempLine.SECOND_AMOUNT = DefaultAmount; //Second amount değeri default miktar olarak değiştirilir default birim 1 kabul edilmiş olacak bu durumda

                                // Example: DefaultAmount 2 with a second unit of UINFO1 1 and
                                // UINFO2 6 gives AMOUNT 12. When the card has an amount text and
                                // UseOnlyMainUnit is off, AMOUNT keeps the parsed value from
                                // PrepareTempLine.
                                if (_General.UseOnlyMainUnit)           //Yalnızca ana birim seçiliyor ise default ana birim second unit infodaki değer ile hesaplanır
                                    TempLine.AMOUNT = TempLine.SECOND_AMOUNT * TempLine.SECOND_UINFO2 / TempLine.SECOND_UINFO1;
                                else if (string.IsNullOrWhiteSpace(StCard.UNITLY_AMOUNT))    //Unitly amount var ise hesaplaa eklemekiçin geçici olarak AMOUNTa atayamıyoruz zaten barcode detayıyla canldı ve miktar 1 olarak başlıyor bize aynısı lazım.
                                    TempLine.AMOUNT = DefaultAmount;
                            }
                        }
                        else        //Fişte var ise miktar, default miktar kadar artırılıp fişe eklenir
                        {
                            // Scanning a card already on the fiche adds to that line.
                            // SECOND_AMOUNT 3 plus DefaultAmount 2 becomes 5, and with
                            // UseOnlyMainUnit a 1/6 second unit then gives AMOUNT 30.
                            TempLine.SECOND_AMOUNT += DefaultAmount;    //Second amount default miktar kadar artırılmış tutalım ana birim hesabını vs de ona göre yapıyor aşağıdaki kodlar

                            if (_General.UseOnlyMainUnit)           //Yalnızca ana birim seçiliyor ise default ana birim second unit infodaki değer ile hesaplanır
                                TempLine.AMOUNT = TempLine.SECOND_AMOUNT * TempLine.SECOND_UINFO2 / TempLine.SECOND_UINFO1;
                            else if (string.IsNullOrWhiteSpace(StCard.UNITLY_AMOUNT))    //Unitly amount var ise hesaplaa eklemekiçin geçici olarak AMOUNTa atayamıyoruz zaten barcode detayıyla canldı ve miktar 1 olarak başlıyor bize aynısı lazım.
                                TempLine.AMOUNT += DefaultAmount;
                            else //Fişte bulundu ama aslında miktar aynı olduğu için tekrar taransa bile ekstra miktarda miktar oluşmayacak bu sebepten unitlyamount üzerinden de miktar arttırma işlemi gerçekleştirilmeli
                            {
                                // With an amount text, AMOUNT grows by the parsed amount. A parse
                                // exception is swallowed, leaving AMOUNT unchanged.
                                try
                                {
                                    var _unitlyAmount = sData.convertDoubleFromString(StCard.UNITLY_AMOUNT);
                                    TempLine.AMOUNT += _unitlyAmount;
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }

                        // No serial list is passed. isUpdate is true only when an existing line
                        // was found on the fiche.
                        return await PrepareTempLineForSave(StCard, TempLine, isUpdate, null);
                    }
                }
            });
        }

        /// <summary>
        /// Barkod Detayıyla geçici belgeye, barkod detayı ile kaydedilecek miktarı arttırma işlemi gerçekleştirir
        /// </summary>
        /// <param name="TempLine"></param>
        /// <param name="isUpdate"></param>
        /// <returns></returns>
        public Task<eOperationResult<eTempStockLine>> SaveSeriallyRecord(eTempStockLine TempLine, bool isUpdate)
        {
            // Writes the line on a worker task through AddOrUpdateStockFicheLine, with no serial
            // list. isUpdate chooses between adding and updating, and the returned value is
            // whatever Result that call sets.
            return Task.Run(() =>
            {
                using (StockFicheLocalDB fm = new StockFicheLocalDB())
                {
                    eOperationResult<eTempStockLine> Result;
                    fm.AddOrUpdateStockFicheLine(TempLine, null, isUpdate, out Result);
                    return Result;
                }
            });
        }
        #endregion

        #endregion
    }
}
