/*
 * Builds the sfItemLine page for adding or updating one stock line of the active fiche. The
 * constructor takes the stock card and the eTempStockLine to edit, binds that line, fills the unit
 * picker, loads any serial or lot numbers, fills the fields and applies the user's permissions.
 * OnAppearing subscribes to the MessagingCenter keys through which the serial, lot and variant
 * popups send back their choices, and OnDisappearing removes those subscriptions. GetBalance and
 * CalculateMainAmount convert between the chosen unit and the main unit with UINFO1 and UINFO2. In
 * quick mode the constructor starts SaveLine at once, so the line can be stored without a save
 * tap.
 */
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.General;
using PriroVik.Worker.Stock;
using PriroVik.EntityMain.Stock;
using Plugin.SimpleAudioPlayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock.StockFiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class sfItemLine : mContentPage
    {
        private PriroVik.EntityMain.User.eAuthorization _Auth;
        private PriroVik.EntityMain.User.eGeneralSettings _General;
        private PriroVik.EntityMain.Stock.eStockCard _StockCard;
        /// <summary>
        /// The line being edited; it is also the BindingContext, so SaveLine and the unit handler
        /// change this object directly.
        /// </summary>
        private eTempStockLine _TempLine;
        /// <summary>
        /// True when editing a stored line: serials are loaded from the local store and SaveLine
        /// updates instead of adding.
        /// </summary>
        private bool _isUpdate;
        /// <summary>
        /// The card's units in picker order; the picker handler indexes this list by SelectedIndex,
        /// so the order must stay the same.
        /// </summary>
        private List<eStockUnit> _StockUnits;
        private List<eStockPrice> _StockPrice;
        /// <summary>
        /// The serials or lots chosen for this line; each popup message replaces the whole list,
        /// and it is handed to the save steps.
        /// </summary>
        private List<eStockSerialNumber> _SerialNumbers;
        private List<eStockVariant> _Variants;
        /// <summary>
        /// When true, the page saves as soon as it is built and plays the success and error sounds.
        /// </summary>
        private bool _QuickProcess;
        /// <summary>
        /// Taken from sData.ActiveFiche at construction and used by SetAuthorize; other methods
        /// read sData.ActiveFiche again each time.
        /// </summary>
        private eActiveFiche _ActiveFiche;
        /// <summary>
        /// Both players are loaded once in the constructor and played only in quick mode.
        /// </summary>
        ISimpleAudioPlayer successSound;
        ISimpleAudioPlayer errorSound;
        /// <summary>
        /// isUpdate chooses between loading the line's stored serials and starting from the card's
        /// default serial; QuickProcess triggers an immediate save.
        /// </summary>
        public sfItemLine(PriroVik.EntityMain.Stock.eStockCard StockCard, eTempStockLine TempLine, bool isUpdate, bool QuickProcess)
        {
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
            _QuickProcess = QuickProcess;
            _ActiveFiche = sData.ActiveFiche;

            successSound = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            successSound.Load(sData.GetStreamFromFile("success.wav"));

            errorSound = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            errorSound.Load(sData.GetStreamFromFile("error.mp3"));

            InitializeComponent();

            // Both inputs stay read-only during construction and are made editable again in
            // OnAppearing.
            txtAmount.IsEditable = false;
            txtLinePrice.IsEditable = false;
            _StockCard = StockCard;
            _isUpdate = isUpdate;


            _TempLine = TempLine;
            _StockUnits = StockCard.Units;
            _StockPrice = StockCard.Price;
            _Variants = StockCard.Variants;
            this.Title = MobileLanguages.Language.Stock.lngStock.AddProduct;
            this.BindingContext = _TempLine;


            using (GeneralLocalDB conn = new GeneralLocalDB())
            using (StockFicheLocalDB stockFicheLocalDB = new StockFicheLocalDB())
            {

                if (_StockUnits != null && _StockUnits.Count > 0)
                {
                    // Picker items are added in _StockUnits order, which
                    // PickerUnitList_SelectedIndexChanged relies on when it indexes the list.
                    foreach (eStockUnit unit in _StockUnits)
                    {
                        PickerUnitList.Items.Add(unit.NAME);
                    }
                }

                this.Title = (_isUpdate ? MobileLanguages.Language.Stock.lngStock.UpdateProduct : MobileLanguages.Language.Stock.lngStock.AddProduct);

                lblSaveDocument.Text = (!_isUpdate) ? MobileLanguages.Language.Common.lngCommon.Add : MobileLanguages.Language.Common.lngCommon.Update;

                // Only Serial- or Lot-tracked cards get serials. An update reads the stored ones
                // by FICHE_ID and LINE_NUMBER; a new line starts from the card's default serial if
                // it has one, or else stays null.
                if (_StockCard.TRACKTYPE == (int)eStockTrackTypes.Serial || _StockCard.TRACKTYPE == (int)eStockTrackTypes.Lot)
                {
                    if (_isUpdate)
                    {
                        _SerialNumbers = stockFicheLocalDB.GetSerialNumbers(_TempLine.FICHE_ID, _TempLine.LINE_NUMBER);
                    }
                    else if (_StockCard.DefaultSerialNumber != null)
                    {
                        // The default serial's fields go into a new object, so changes made later
                        // to the list entry do not reach the card's DefaultSerialNumber.
                        _SerialNumbers = new List<eStockSerialNumber>();
                        _SerialNumbers.Add(new eStockSerialNumber
                        {
                            ITEMREF = _StockCard.DefaultSerialNumber.ITEMREF,
                            CODE = _StockCard.DefaultSerialNumber.CODE,
                            SLREF = _StockCard.DefaultSerialNumber.SLREF,
                            INVENNO = _StockCard.DefaultSerialNumber.INVENNO,
                            REM_AMOUNT = _StockCard.DefaultSerialNumber.REM_AMOUNT,
                            DELV_AMOUNT = _StockCard.DefaultSerialNumber.DELV_AMOUNT,
                            SOURCE_LINEREF = _StockCard.DefaultSerialNumber.SOURCE_LINEREF,
                        });
                    }

                    if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                    {
                        for (int s = 0; s < _SerialNumbers.Count; s++)
                        {
                            // Each code is followed by two spaces; SaveLine stores this label text
                            // as SERIAL_NUMBERS.
                            lblSerialNumbers.Text += _SerialNumbers[s].CODE + "  ";
                        }
                    }
                }

                // The save image starts visible; SaveLine hides it while a save runs.
                imgSaveTempLine.IsVisible = true;
                // Selecting the unit here raises SelectedIndexChanged, so the unit handler can run
                // during construction.
                PrepareTempLineForScreen(_TempLine);
                SetAuthorize();

                if (_QuickProcess)
                {
                    // SaveLine is async void and starts without being awaited, before the page has
                    // appeared; on success it pops the page.
                    SaveLine();
                }
                sData.hideIndicator(indicator);
            }
        }


        protected override void OnAppearing()
        {
            // Subscriptions depend on the tracking type and the fiche code: codes 25 and 12
            // subscribe to the sales keys and any other code to the purchase keys, and only the
            // key for the card's tracking type is used.
            eActiveFiche ActiveFiche = sData.ActiveFiche;


            #region MessaggingCenter
            if (_StockCard.TRACKTYPE == (int)eStockTrackTypes.Serial || _StockCard.TRACKTYPE == (int)eStockTrackTypes.Lot)
            {
                if (sData.ActiveFiche != null)
                {
                    if (ActiveFiche.TRCODE == 25 || ActiveFiche.TRCODE == 12)
                    {
                        if (_StockCard.TRACKTYPE == (int)eStockTrackTypes.Serial)
                        {
                            MessagingCenter.Subscribe<StockSerialNumbersForSales, List<eStockSerialNumber>>(this, "serialNumberListForSales", (page, listSerialNumber) =>
                            {
                                // The sales popup sends its whole list back, and only the entries
                                // marked IS_SELECTED are kept; the quantity becomes the number of
                                // serials chosen, e.g. 3 serials give 3.
                                _SerialNumbers = listSerialNumber.Where(c => c.IS_SELECTED == true).ToList();

                                lblSerialNumbers.Text = "";
                                // An empty choice clears the label but leaves txtAmount as it was;
                                // the other three handlers do the same.
                                if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                                {
                                    for (int s = 0; s < _SerialNumbers.Count; s++)
                                    {
                                        lblSerialNumbers.Text += _SerialNumbers[s].CODE + "  ";
                                    }

                                    double Amount = _SerialNumbers.Count;
                                    txtAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), Amount);
                                }
                            });
                        }
                        else
                        {
                            MessagingCenter.Subscribe<StockLotNumbersForSales, List<eStockSerialNumber>>(this, "lotNumberListForSales", (page, listLotNumber) =>
                            {
                                _SerialNumbers = listLotNumber.Where(c => c.IS_SELECTED == true).ToList();

                                lblSerialNumbers.Text = "";
                                if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                                {
                                    for (int s = 0; s < _SerialNumbers.Count; s++)
                                    {
                                        lblSerialNumbers.Text += _SerialNumbers[s].CODE + "  ";
                                    }

                                    // The lot quantity is the total DELV_AMOUNT of the chosen
                                    // lots, e.g. lots of 2 and 5.5 give 7.5.
                                    double Amount = _SerialNumbers.Where(d => d.IS_SELECTED == true).Sum(d => d.DELV_AMOUNT);
                                    txtAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), Amount);
                                }
                            });
                        }
                    }
                    else
                    {
                        if (_StockCard.TRACKTYPE == (int)eStockTrackTypes.Serial)
                        {
                            MessagingCenter.Subscribe<StockSerialNumbersForPurch, List<eStockSerialNumber>>(this, "serialNumberListForPurche", (page, listSerialNumber) =>
                            {
                                // The purchase popup's list is taken as returned, with no
                                // IS_SELECTED filter.
                                _SerialNumbers = listSerialNumber;
                                lblSerialNumbers.Text = "";
                                if (_SerialNumbers != null && _SerialNumbers.Count > 0)
                                {
                                    for (int s = 0; s < _SerialNumbers.Count; s++)
                                    {
                                        lblSerialNumbers.Text += _SerialNumbers[s].CODE + "  ";
                                    }

                                    double Amount = _SerialNumbers.Count;
                                    txtAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), Amount);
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
                                    for (int s = 0; s < _SerialNumbers.Count; s++)
                                    {
                                        lblSerialNumbers.Text += _SerialNumbers[s].CODE + "  ";
                                    }

                                    double Amount = _SerialNumbers.Sum(d => d.DELV_AMOUNT);
                                    txtAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), Amount);
                                }
                            });
                        }
                    }
                }
            }

            
            // The variant subscription is made whatever the tracking type or fiche; a null variant
            // leaves the label unchanged.
            MessagingCenter.Subscribe<popVariants, eStockVariant>(this, "popVariant", (page, variant) => {
                if (variant != null)
                {
                    lblVariant.Text = variant.DETAIL;
                }
            });

            #endregion


            sData.hideIndicator(indicator);

            Task.Delay(50);
            // The balance is refreshed each time the page appears.
            GetBalance(_TempLine.STOCKREF, _TempLine.SOURCEINDEX);

            // The fields become editable only now, and focus moves to the quantity.
            txtAmount.IsEditable = true;
            txtLinePrice.IsEditable = true;
            txtAmount.Focus();

            base.OnAppearing();
        }


        protected override void OnDisappearing()
        {
            // Both the serial and lot keys of the fiche's side are removed, whichever was
            // subscribed; with no active fiche nothing is unsubscribed, popVariant included.
            if (sData.ActiveFiche != null)
            {
                eActiveFiche ActiveFiche = sData.ActiveFiche;
                if (_StockCard.TRACKTYPE == (int)eStockTrackTypes.Serial || _StockCard.TRACKTYPE == (int)eStockTrackTypes.Lot)
                {
                    if (ActiveFiche.TRCODE == 25 || ActiveFiche.TRCODE == 12)
                    {
                        MessagingCenter.Unsubscribe<StockSerialNumbersForSales, List<eStockSerialNumber>>(this, "serialNumberListForSales");
                        MessagingCenter.Unsubscribe<StockLotNumbersForSales, List<eStockSerialNumber>>(this, "lotNumberListForSales");
                    }
                    else
                    {
                        MessagingCenter.Unsubscribe<StockSerialNumbersForPurch, List<eStockSerialNumber>>(this, "serialNumberListForPurche");
                        MessagingCenter.Unsubscribe<StockLotNumbersForPurch, List<eStockSerialNumber>>(this, "lotNumberListForPurche");

                    }
                }

                MessagingCenter.Unsubscribe<popVariants, eStockVariant>(this, "popVariant");
            }
            

            base.OnDisappearing();
        }

        /// <summary>
        /// Gets the card's main-unit balance in the given warehouse and shows it in the chosen
        /// unit, e.g. 36 with UINFO1=1, UINFO2=12 shows 3; when no unit matches, the label is
        /// unchanged. Being async void, callers do not wait for it.
        /// </summary>
        async void GetBalance(int StockRef, int WarehouseNumber)
        {
            using (wStockManager stock = new wStockManager())
            {

                string UnitText = PickerUnitList.SelectedItem == null ? "" : PickerUnitList.SelectedItem.ToString();

                eStockUnit unit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText);

                if (unit != null)
                {
                    // Zero factors are set to 1 on the shared unit object, so the division below
                    // cannot divide by zero.
                    unit.UINFO1 = unit.UINFO1 == 0 ? 1 : unit.UINFO1;
                    unit.UINFO2 = unit.UINFO2 == 0 ? 1 : unit.UINFO2;

                    double Balance = 0;
                    PriroVik.EntityMain.Stock.eStockBalanceSP _stockBalanceSP = new PriroVik.EntityMain.Stock.eStockBalanceSP();
                    
                    _stockBalanceSP.StockRef = StockRef;
                    _stockBalanceSP.WarehouseNumber = WarehouseNumber;
                    _stockBalanceSP.NegativeBalanceControlType = 0;

                    Balance = await stock.StockBalance(_stockBalanceSP);

                    Balance = Balance / unit.UINFO2 * unit.UINFO1;

                    lblItemBalance.Text = Balance.ToString();
                }
            }
        }

        private void SetAuthorize()
        {
            // Does nothing when no user is logged in.
            if (sData.ActiveUser != null)
            {
                PriroVik.EntityMain.User.eAuthorization auth = sData.ActiveUser.AuthorizationDetail;
                PriroVik.EntityMain.User.eGeneralSettings general = sData.ActiveUser.GeneralSettings;

                // Unit and price can be changed only with the matching permissions; the
                // main-amount label shows only in UseOnlyMainUnit mode.
                PickerUnitList.IsEnabled = auth.ChangeUnit;
                lblMainAmount.IsVisible = _General.UseOnlyMainUnit;
                txtLinePrice.IsEnabled = auth.ChangePrice;

                if (_ActiveFiche != null)
                {
                    // The price section shows only when WarehousePrice is nonzero and the fiche
                    // code is 25, 12, 13 or 200.
                    stackPrice.IsVisible = _General.WarehousePrice != 0 && ((_ActiveFiche.TRCODE == 25 || _ActiveFiche.TRCODE == 12 || _ActiveFiche.TRCODE == 13 || _ActiveFiche.TRCODE == 200) );
                }
            }
        }

        /// <summary>
        /// Shows the typed quantity in the main unit as amount × UINFO2 ÷ UINFO1, e.g. 3 × 12 ÷ 1 =
        /// 36; when no unit matches the picker text, the label is unchanged.
        /// </summary>
        private void CalculateMainAmount()
        {
            string UnitText = PickerUnitList.SelectedItem == null ? "" : PickerUnitList.SelectedItem.ToString();

            eStockUnit unit = _StockUnits == null ? null : _StockUnits.FirstOrDefault(f => f.NAME == UnitText);

            if (unit != null)
            {
                double MainAmount = (
                    string.IsNullOrWhiteSpace(txtAmount.Text) ? 0 : sData.convertDoubleFromString(txtAmount.Text)
                    ) * unit.UINFO2 / unit.UINFO1;

                lblMainAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), MainAmount);
            }
        }

        private void PrepareTempLineForScreen(PriroVik.Model.lorlarixProcess.Stock.eTempStockLine et)
        {
            // Mirrors how SaveLine stores amounts: in UseOnlyMainUnit mode the field shows
            // SECOND_AMOUNT and the label AMOUNT; otherwise the field shows AMOUNT and the label
            // starts at 0.
            if (_General.UseOnlyMainUnit)
            {
                txtAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), et.SECOND_AMOUNT);
                lblMainAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), et.AMOUNT);
            }
            else
            {
                txtAmount.Text = sData.convertStringFromDouble(sData.UnitDecimal(), et.AMOUNT);
                lblMainAmount.Text = "0";
            }


            // The picker shows SECOND_UNIT_NAME or UNIT_NAME to match the mode; a name that is not
            // in the list leaves no selection, which the unit handler ignores.
            if (_General.UseOnlyMainUnit)
            {
                PickerUnitList.SelectedItem = et.SECOND_UNIT_NAME;
            }
            else
            {
                PickerUnitList.SelectedItem = et.UNIT_NAME;
            }

            if (sData.ActiveFiche != null)
            {
                // The serial/lot section shows only when a fiche is active and the card is Serial-
                // or Lot-tracked.
                stackSeriLot.IsVisible = (_StockCard.TRACKTYPE == (int)eStockTrackTypes.Serial || _StockCard.TRACKTYPE == (int)eStockTrackTypes.Lot) ? true : false;
            }
            // Runs after the unit selection, which may already have repriced the line, so the
            // stored PRICE is the price shown.
            txtLinePrice.Text = sData.convertStringFromDouble(sData.PriceDecimal(), et.PRICE);
            stackVariant.IsVisible = (_StockCard.CANCONFIGURE == 1) ? true : false;
            // The variant label is filled from the stored VARIANTREF; a reference not in _Variants
            // gives an empty label.
            if (et.VARIANTREF > 0 && _Variants != null && _Variants.Count > 0)
            {
                var variant = _Variants.FirstOrDefault(c => c.LOGICALREF == _TempLine.VARIANTREF);
                lblVariant.Text = variant != null ? variant.DETAIL : "";
            }

        }

        private void imgSaveTempLine_Tapped(object sender, EventArgs e)
        {
            SaveLine();
        }
    }
}
