/*
 * Builds the screen for adding or updating one stock line on the active fiche, bound to an
 * eTempItemLine. The constructor copies the stock card's price, unit and variant lists into
 * fields, loads the fiche, warehouses, currency codes and any serial or lot numbers from local
 * SQLite stores, and fills the pickers. OnAppearing then subscribes to MessagingCenter messages
 * from popup pages for customer prices, specodes, variants, promotions and serial or lot
 * selections, and writes the results back into controls or the bound line. It re-enables the
 * numeric inputs, loads the balance and only then sets the loaded flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.SQLiteManager.General;
using PriroVik.EntityMain.Common.Specodes;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;
using PriroVik.Model.lorlarixProcess;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Views.Customers;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.EntityMain.Currency;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.Views.Fiche;
using Lottie.Forms;
using Acr.UserDialogs;
using Xamarin.Essentials;
using Syncfusion.SfBusyIndicator.XForms;

namespace PriroVik.Views.Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemLine : PriroVik.CustomControls.mContentPage
    {

        /// <summary>
        /// Card the line is for; the constructor fills this and the list fields below from it only
        /// when a card is passed in.
        /// </summary>
        private eStockCard _StockCard;
        private eTempItemLine _TempLine;
        /// <summary>
        /// Taken from the card's CustomerLastPrice list, while _PurchasePrice comes from its
        /// Top10PurchasePrice list.
        /// </summary>
        private List<eCustomerLastPrice> _CustomerLastPrice;
        private List<eCustomerLastPrice> _PurchasePrice;
        private List<eStockPrice> _StockPrice;
        private List<eStockUnit> _StockUnits;
        private List<eWareHouse> _WarehouseList;
        private List<eStockSerialNumber> _SerialNumbers;
        private List<eStockVariant> _Variants;
        /// <summary>
        /// Fiche read from the local fiche store for the active fiche; it stays null when no fiche
        /// is active.
        /// </summary>
        private eTempFiche _CurrentFiche;

        /// <summary>
        /// Stays false until the last steps of OnAppearing have run.
        /// </summary>
        private bool isPageLoaded = false;

        private eAuthorization _Auth;
        private eGeneralSettings _General;
        private bool NetPriceFocused;
        private bool GrossPriceFocused;

        private bool _isUpdate;
        private int _LineType;

        /// <summary>
        /// Chooses which line specode box the "popSpecode" message fills: 1 for the first, 2 for
        /// the second, any other value ignores the message.
        /// </summary>
        private int _SpecodeNumber;

        public ItemLine(eStockCard StockCard, eTempItemLine TempLine, bool isUpdate, int LineType)
        {
            _Auth = Helper.sData.ActiveUser.AuthorizationDetail;
            _General = Helper.sData.ActiveUser.GeneralSettings;

            if (StockCard != null)
            {
                _StockCard = StockCard;
                _TempLine = TempLine;
                _CustomerLastPrice = StockCard.CustomerLastPrice;
                _PurchasePrice = StockCard.Top10PurchasePrice;
                _StockPrice = StockCard.Price;
                _StockUnits = StockCard.Units;
                _isUpdate = isUpdate;
                _LineType = LineType;
                _Variants = StockCard.Variants;
            }

            // The XAML controls must exist before the numeric controls are disabled and the
            // pickers are filled below.
            InitializeComponent();

            SetDisabledNumericControl();

            // The page binds straight to the line object, so edits through bound controls change
            // the caller's eTempItemLine.
            BindingContext = _TempLine;

            // All three local stores are opened once for the whole setup and disposed together
            // when it ends.
            using (GeneralLocalDB dbGeneralDB = new GeneralLocalDB())
            {
                using (FicheLocalDB dbFicheDB = new FicheLocalDB())
                {
                    using (var dbCurrencyDB = new PriroVik.SQLiteManager.Currency.CurrencyLocalDB())
                    {
                        if (Helper.sData.ActiveFiche != null)
                        {
                            _CurrentFiche = dbFicheDB.GetFicheLocalDB(Helper.sData.ActiveFiche.Source, Helper.sData.ActiveFiche.FicheID);
                        }

                        int? Branch = null;
                        int? Factory = null;

                        if (_General.BranchWarehouseRelation)
                        {
                            // The fiche's own branch and factory take priority over the user's.
                            // Without a fiche, a user with no factory gets factory 0, so only
                            // warehouses matching branch and factory 0 are listed.
                            Branch = _CurrentFiche != null ? _CurrentFiche.BRANCH_NR : Helper.sData.ActiveUser.UserDetail.Branch.NR;
                            Factory = _CurrentFiche != null ? _CurrentFiche.FACTORY_NR : Helper.sData.ActiveUser.UserDetail.Factory == null ? 0 : Helper.sData.ActiveUser.UserDetail.Factory.NR;
                            _WarehouseList = dbGeneralDB.GetWareHouseList(Branch, Factory);
                        }
                        else
                        {
                            // With no branch-warehouse relation, both filters are null and the
                            // full warehouse list is requested.
                            _WarehouseList = dbGeneralDB.GetWareHouseList(null, null);
                        }

                        if (_WarehouseList != null)
                        {
                            // Each picker gets names in list order, so a selected index in a
                            // picker points to the same position in its backing list.
                            foreach (eWareHouse item in _WarehouseList)
                            {
                                PickerWarehouse.Items.Add(item.NAME);
                            }
                        }

                        if (_StockUnits != null && _StockUnits.Count > 0)
                        {
                            foreach (var item in _StockUnits)
                            {
                                PickerUnitList.Items.Add(item.NAME);
                            }
                        }

                        if (_StockPrice != null && _StockPrice.Count > 0)
                        {
                            foreach (var item in _StockPrice)
                            {
                                PickerPriceList.Items.Add(item.NAME);
                            }
                        }

                        Title = _isUpdate ? MobileLanguages.Language.Stock.lngStock.UpdateProduct : MobileLanguages.Language.Stock.lngStock.AddProduct;
                        lblSaveDocument.Text = _isUpdate ? MobileLanguages.Language.Common.lngCommon.Update : MobileLanguages.Language.Common.lngCommon.Add;
                        
                        // Serial and lot tracked cards show their numbers in a label; other track
                        // types skip this block.
                        if (_StockCard.TRACKTYPE == (int)eStockTrackTypes.Serial || _StockCard.TRACKTYPE == (int)eStockTrackTypes.Lot)
                        {
                            if (_isUpdate)
                            {
                                // An existing line reloads the numbers saved for it, found by
                                // fiche id and line number.
                                _SerialNumbers = dbFicheDB.GetSerialNumbers(_TempLine.FICHE_ID, _TempLine.LINE_NUMBER);
                            }
                            else if (_StockCard.DefaultSerialNumber != null)
                            {
                                // A new line starts with a fresh copy of the card's default serial
                                // number, so the default entry is not the one placed in the line's
                                // list.
                                _SerialNumbers = new List<eStockSerialNumber>();
                                _SerialNumbers.Add(new eStockSerialNumber
                                {
                                    ITEMREF = _StockCard.DefaultSerialNumber.ITEMREF,
                                    CODE = _StockCard.DefaultSerialNumber.CODE,
                                    SLREF = _StockCard.DefaultSerialNumber.SLREF,
                                    INVENNO = _StockCard.DefaultSerialNumber.INVENNO,
                                    REM_AMOUNT = _StockCard.DefaultSerialNumber.REM_AMOUNT,
                                    DELV_AMOUNT = _StockCard.DefaultSerialNumber.DELV_AMOUNT,
                                    SOURCE_LINEREF = _StockCard.DefaultSerialNumber.SOURCE_LINEREF
                                });
                            }

                            if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                            {
                                for (int i = 0; i < _SerialNumbers.Count; i++)
                                {
                                    // Codes are joined with two spaces, each one followed by them,
                                    // e.g. codes A1 and B2 give "A1  B2  ".
                                    lblSerialNumbers.Text += _SerialNumbers[i].CODE + "  ";
                                }
                            }
                        }

                        List<eCurrencyCode> currencyCodes = dbCurrencyDB.GetCurrencyCodes();
                        if (currencyCodes != null && currencyCodes.Count > 0)
                        {
                            foreach (var item in currencyCodes)
                            {
                                PickerCurrencyCode.Items.Add(item.CURCODE);
                            }
                        }

                        if (_CurrentFiche != null)
                        {
                            // With a value of 2 the fiche's currency code is preselected, and with
                            // 0 the currency row is hidden. Any other value leaves the row visible
                            // with nothing selected.
                            switch (_CurrentFiche.LINEEXCTYP)
                            {
                                case 2:
                                    PickerCurrencyCode.SelectedItem = _CurrentFiche.TRCURRCODE;
                                    break;
                                case 0:
                                    stackCurrency.IsVisible = false;
                                    break;
                            }
                        }

                        stackSaveTempLine.IsVisible = true;

                        string _Title = _StockCard.CODE;

                        // When minimum price control is on, the title adds the card's cost price,
                        // formatted with the price decimal format string.
                        if (_Auth.MinPriceControl)
                        {
                            _Title += " / Minimum : " + _StockCard.COST_PRICE.ToString(Helper.sData.PriceDecimal());
                        }

                        lblItemCode.Text = _Title;

                        // Runs only after every picker has been filled and the fiche's currency
                        // rule applied.
                        PrepareTempLineForScreen(_TempLine);
                        SetAuthorize();
                        Helper.sData.hideIndicator(indicator);
                    }
                }
            }
        }
        /// <summary>
        /// Subscriptions are made each time the page appears, so messages from popups opened from
        /// this page are handled once control returns to it.
        /// </summary>
        protected override void OnAppearing()
        {
            MessagingCenter.Subscribe<CustomerLastPrice, eCustomerLastPrice>(this, "customerPrice", (page, price) =>
            {
                // A customer price chosen on the CustomerLastPrice page is passed to
                // selectCustomerPrice.
                selectCustomerPrice(price);
            });

            // A null specode changes nothing; otherwise the box chosen by _SpecodeNumber at the
            // time the message arrives receives the code.
            MessagingCenter.Subscribe<popSpecodes, eSpecodes>(this, "popSpecode", (page, specode) =>
            {
                if (specode != null)
                {
                    switch (_SpecodeNumber)
                    {
                        case 1:
                            txtLineSpecode1.Text = specode.SPECODE;
                            break;
                        case 2:
                            txtLineSpecode2.Text = specode.SPECODE;
                            break;
                    }
                }
            });

            MessagingCenter.Subscribe<popVariants, eStockVariant>(this, "popVariant", (page, variant) =>
            {
                if (variant != null)
                {
                    lblVariant.Text = variant.DETAIL;
                    // The first price entry whose VARIANTCODE equals the chosen variant's CODE is
                    // applied. With no match the label still shows the variant detail, but the
                    // price stays as it was.
                    eStockPrice stockPrice = _StockPrice?.FirstOrDefault(x => x.VARIANTCODE == variant.CODE);
                    if (stockPrice != null)
                    {
                        SetItemPrice(stockPrice, false, true);
                    }
                }
            });


            // Serial and lot messages are only listened for when there is an active fiche, the
            // card is serial or lot tracked and the fiche source is not 3.
            if (Helper.sData.ActiveFiche != null)
            {
                eActiveFiche _fiche = Helper.sData.ActiveFiche;

                if (_StockCard.TRACKTYPE == (int)eStockTrackTypes.Serial || _StockCard.TRACKTYPE == (int)eStockTrackTypes.Lot)
                {
                    if (_fiche.Source != 3)
                    {
                        // For TRCODE 1 or 26, the "ForPurch" pages send the whole list and every
                        // entry is used.
                        if (_fiche.TRCODE == 1 || _fiche.TRCODE == 26)
                        {
                            if (_StockCard.TRACKTYPE == (int)eStockTrackTypes.Serial)
                            {
                                MessagingCenter.Subscribe<StockSerialNumbersForPurch, List<eStockSerialNumber>>(this, "serialNumberListForPurche", (page, listSerialNumber) =>
                                {
                                    // The received list replaces the line's numbers. A null or
                                    // empty list clears the label but leaves the amount box as it
                                    // was.
                                    _SerialNumbers = listSerialNumber;
                                    lblSerialNumbers.Text = "";
                                    if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                                    {
                                        for (int i = 0; i < _SerialNumbers.Count; i++)
                                        {
                                            lblSerialNumbers.Text += _SerialNumbers[i].CODE + "  ";
                                        }
                                        // Serial numbers count one unit each, e.g. three serials
                                        // set the amount to 3, formatted with the unit decimal
                                        // setting.
                                        var _amount = _SerialNumbers.Count;
                                        txtAmount.Text = Helper.sData.convertStringFromDouble(Helper.sData.UnitDecimal(), _amount);
                                    }

                                });
                            }
                            else
                            {
                                MessagingCenter.Subscribe<StockLotNumbersForPurch, List<eStockSerialNumber>>(this, "lotNumberListForPurche", (page, listSerialNumber) =>
                                {
                                    _SerialNumbers = listSerialNumber;
                                    lblSerialNumbers.Text = "";
                                    if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                                    {
                                        for (int i = 0; i < _SerialNumbers.Count; i++)
                                        {
                                            lblSerialNumbers.Text += _SerialNumbers[i].CODE + "  ";
                                        }
                                        // Lot entries add up their delivered amounts, e.g. lots
                                        // with 2.5 and 1.5 give an amount of 4.
                                        var _amount = _SerialNumbers.Sum(x => x.DELV_AMOUNT);
                                        txtAmount.Text = Helper.sData.convertStringFromDouble(Helper.sData.UnitDecimal(), _amount);
                                    }
                                });
                            }
                        }
                        else if (_StockCard.TRACKTYPE == (int)eStockTrackTypes.Serial)
                        {
                            if (_fiche.TRCODE == 7 || _fiche.TRCODE == 8 || _fiche.TRCODE == 2 ||
                            _fiche.TRCODE == 3 || _fiche.TRCODE == 6)
                            {
                                MessagingCenter.Subscribe<StockSerialNumbersForSales, List<eStockSerialNumber>>(this, "serialNumberListForSales", (page, listSerialNumber) =>
                                {
                                    // Only entries flagged IS_SELECTED are kept, so the amount
                                    // counts just the chosen serials.
                                    _SerialNumbers = listSerialNumber.Where(c => c.IS_SELECTED == true).ToList();
                                    lblSerialNumbers.Text = "";
                                    if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                                    {
                                        for (int i = 0; i < _SerialNumbers.Count; i++)
                                        {
                                            lblSerialNumbers.Text += _SerialNumbers[i].CODE + "  ";
                                        }
                                        var _amount = _SerialNumbers.Count;
                                        txtAmount.Text = Helper.sData.convertStringFromDouble(Helper.sData.UnitDecimal(), _amount);
                                    }
                                });
                            }
                        }
                        else
                        {
                            if (_fiche.TRCODE == 7 || _fiche.TRCODE == 8 || _fiche.TRCODE == 2 ||
                            _fiche.TRCODE == 3 || _fiche.TRCODE == 6)
                            {
                                MessagingCenter.Subscribe<StockLotNumbersForSales, List<eStockSerialNumber>>(this, "lotNumberListForSales", (page, listSerialNumber) =>
                                {
                                    _SerialNumbers = listSerialNumber.Where(c => c.IS_SELECTED == true).ToList();
                                    lblSerialNumbers.Text = "";
                                    if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                                    {
                                        for (int i = 0; i < _SerialNumbers.Count; i++)
                                        {
                                            lblSerialNumbers.Text += _SerialNumbers[i].CODE + "  ";
                                        }
                                        // The list already holds only selected lots; the sum adds
                                        // their delivered amounts, e.g. two selected lots of 5 and
                                        // 3 give 8.
                                        var _amount = _SerialNumbers.Where(d => d.IS_SELECTED == true).Sum(d => d.DELV_AMOUNT);
                                        txtAmount.Text = Helper.sData.convertStringFromDouble(Helper.sData.UnitDecimal(), _amount);
                                    }
                                });
                            }
                        }
                    }
                }

            }

            // A promotion item picked from the list links this line to it by storing that item's
            // line number in PROM_LINE_NUMBER; a null item changes nothing.
            MessagingCenter.Subscribe<ItemListForPromotion, eTempItemLine>(this, "promotionItem",
                (page, itemLine) =>
                {
                    if (itemLine != null)
                    {
                        _TempLine.PROM_LINE_NUMBER = itemLine.LINE_NUMBER;
                    }
                });

            // Numeric inputs disabled in the constructor are only re-enabled here, after all
            // subscriptions exist.
            SetEnabledNumericControl();
            Helper.sData.hideIndicator(indicator);
            // The balance is looked up from the bound line's stock reference and source index.
            GetBalance(_TempLine.STOCKREF, _TempLine.SOURCEINDEX);
            // Set only after controls are enabled and the balance has been requested.
            isPageLoaded = true;

            base.OnAppearing();
        }
    }
}
