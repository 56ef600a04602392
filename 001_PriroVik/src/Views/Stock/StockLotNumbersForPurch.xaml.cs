/*
 * Runs a popup where the user enters lot codes with delivered amounts for one item line, keeping a
 * working list and a snapshot of copies of the entries it started with. Each completed amount
 * entry is checked and appended, and tapping an entry offers to delete it. The header compares the
 * expected total with the amount entered so far. Select first asks wStockManager whether any
 * entered lot is already selected on the server, removes those lots and keeps the popup open, and
 * otherwise closes all popups. On disappearing, the page sends either the edited list or the
 * snapshot through MessagingCenter under "lotNumberListForPurche".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.Worker.Stock;
using MobileLanguages;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockLotNumbersForPurch : Rg.Plugins.Popup.Pages.PopupPage
    {
        private double _ItemCount;
        private int _ItemRef, _SLTYPE;
        /// <summary>
        /// _SerialNumberList is the caller's own list when one is passed, so adds, removes and
        /// renumbering change that list directly. _OldList holds new copies made at construction.
        /// </summary>
        private List<eStockSerialNumber> _SerialNumberList, _OldList;
        /// <summary>
        /// Select sets this to true and Close sets it to false. OnDisappearing reads it to choose
        /// between the working list and the snapshot.
        /// </summary>
        private bool SelectClicked;

        public StockLotNumbersForPurch(List<eStockSerialNumber> SerialNumberList, double ItemCount, int ItemRef, int SLTYPE)
        {
            _SerialNumberList = SerialNumberList;
            if (_SerialNumberList == null)
            {
                _SerialNumberList = new List<eStockSerialNumber>();
            }
            // The copy is taken before any edit, so it keeps the incoming entries and their
            // LINE_NUMBER values unchanged.
            _OldList = ConvertList(_SerialNumberList);
            _ItemRef = ItemRef;
            _SLTYPE = SLTYPE;
            _ItemCount = ItemCount;

            InitializeComponent();
            // The header format is "Total : expected / entered".
            lblItemCount.Text = MobileLanguages.Language.Stock.lngStock.Total + " : " + _ItemCount.ToString() + " / 0";
            sData.hideIndicator(indicator);
            txtAddAmount.IsEditable = true;
        }

        protected override void OnAppearing()
        {
            getSerialNumberList();
            FocusAddTextEntry();
            base.OnAppearing();
        }

        private void FocusAddTextEntry()
        {
            // Clears both fields so that each new entry starts from an empty lot and amount.
            Device.BeginInvokeOnMainThread(() =>
            {
                txtAddLot.Text = "";
                txtAddAmount.Text = "";
                txtAddLot.Focus();
            });
        }

        /// <summary>
        /// Returning false stops a tap outside the popup from closing it.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            return false;
        }

        protected override void OnDisappearing()
        {
            // Example: the user adds two lots and then taps Close. SelectClicked is false, so the
            // unchanged copies in _OldList are sent instead of the two-lot list.
            List<eStockSerialNumber> li = SelectClicked ? _SerialNumberList : _OldList;
            MessagingCenter.Send<StockLotNumbersForPurch, List<eStockSerialNumber>>(this, "lotNumberListForPurche", li);
            base.OnDisappearing();
        }

        /// <summary>
        /// Returns true when the list may be accepted, and the server check is skipped when TRCODE
        /// is 50. Otherwise the service returns entries for this item and lot type. Any entry whose
        /// CODE matches a local entry and has IS_SELECTED set is added to UsedSerials and removed
        /// locally.
        /// </summary>
        private async Task<bool> ControlSerialList(bool ShowAlert)
        {
            if (sData.ActiveFiche.TRCODE != 50)
            {
                using (wStockManager ws = new wStockManager())
                {
                    string UsedSerials = "";
                    var SerialNumbers = await ws.ControlSerialNumberListForPurch(_ItemRef, _SLTYPE, _SerialNumberList);
                    if (SerialNumbers != null && SerialNumbers.Count > 0)
                    {
                        List<string> existSerial = _SerialNumberList.Select(c => c.CODE).ToList();
                        // existSerial is trimmed alongside the list, and i-- keeps the code that
                        // shifts into slot i from being skipped. Example: with codes A, B and C
                        // where A is used, A is removed at i=0, i becomes -1, and the next pass
                        // checks B at 0.
                        for (int i = 0; i < existSerial.Count; i++)
                        {
                            var tempSerial = SerialNumbers.FirstOrDefault(f => f.CODE == existSerial[i]);
                            if (tempSerial != null && tempSerial.IS_SELECTED)
                            {
                                UsedSerials += tempSerial.CODE + "   ";
                                var item = _SerialNumberList.FirstOrDefault(v => v.CODE == tempSerial.CODE);
                                if (item != null)
                                {
                                    existSerial.Remove(existSerial[i]);
                                    _SerialNumberList.Remove(item);
                                    i--;
                                }
                            }
                        }
                    }
                    // Any removal rejects the list: it is renumbered and rebound, the header shows
                    // the count of remaining entries, and false keeps the popup open.
                    if (!string.IsNullOrWhiteSpace(UsedSerials))
                    {
                        sData.hideIndicator(indicator);
                        if (ShowAlert)
                        {
                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Stock.lngStockMessage.UsedSerialNumbersFoundedMessage + " [ " + UsedSerials + " ]", MobileLanguages.Language.Common.lngCommon.OK);
                        }
                        ReOrderList();
                        lstSerialNumbers.BindingContext = _SerialNumberList?.ToList();
                        lblItemCount.Text = MobileLanguages.Language.Stock.lngStock.Total + " : " + _ItemCount.ToString() + " / " + _SerialNumberList.Count.ToString();
                        lstSerialNumbers.SelectedItem = null;
                        if (ShowAlert)
                        {
                            FocusAddTextEntry();
                        }
                        return false;
                    }
                }
            }
            return true;
        }

        private async void btnSelect_Clicked(object sender, EventArgs e)
        {
            SelectClicked = true;
            // With nothing entered, Select only sets the flag and the popup stays open.
            if (_SerialNumberList == null || _SerialNumberList.Count == 0)
            {
                return;
            }
            if (await ControlSerialList(true))
            {
                await Task.Delay(100);
                // PopAllPopupAsync closes every open popup, not just this one.
                await Navigation.PopAllPopupAsync(true);
            }
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            SelectClicked = false;
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync(true);
        }

        private async void SerialNumbers_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Resetting SelectedItem to null below raises this event again. That pass skips the
            // action sheet but still rebinds and refocuses.
            if (lstSerialNumbers.SelectedItem != null)
            {
                string Delete = MobileLanguages.Language.Common.lngCommon.Delete;
                // Cancel or dismissing the sheet gives a result other than Delete, so the list is
                // left as it is, though it is still renumbered.
                var result = await DisplayActionSheet(MobileLanguages.Language.Common.lngCommon.Choose, MobileLanguages.Language.Common.lngCommon.Cancel, null, Delete);

                if (result == Delete)
                {
                    var item = lstSerialNumbers.SelectedItem as eStockSerialNumber;
                    if (item != null)
                    {
                        _SerialNumberList.Remove(item);
                    }
                }
                ReOrderList();
            }
            lstSerialNumbers.BindingContext = _SerialNumberList.ToList();
            // Example: an expected total of 10 with entries of 4 and 3.5 shows "Total : 10 / 7.5".
            lblItemCount.Text = MobileLanguages.Language.Stock.lngStock.Total + " : " + _ItemCount.ToString() + " / " + _SerialNumberList.Sum(x => x.DELV_AMOUNT).ToString();
            lstSerialNumbers.SelectedItem = null;
            FocusAddTextEntry();
        }

        private void txtAddSerial_Completed(object sender, EventArgs e)
        {
            // Pressing completion on the lot field moves straight to a cleared amount field.
            txtAddAmount.Text = "";
            txtAddAmount.Focus();
        }

        /// <summary>
        /// Sets LINE_NUMBER to the 1-based position of each entry, so numbering stays gapless after
        /// removals.
        /// </summary>
        private void ReOrderList()
        {
            if (_SerialNumberList != null)
            {
                for (int i = 0; i < _SerialNumberList.Count; i++)
                {
                    _SerialNumberList[i].LINE_NUMBER = i + 1;
                }
            }
        }

        private void getSerialNumberList(string SearchText = "")
        {
            var seriaList = _SerialNumberList;
            // The filter matches NAME (null is treated as empty) or CODE as typed, lowercased or
            // uppercased. Example: "ab" matches code "LOTAB1" through the uppercase comparison.
            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                seriaList = seriaList.Where(c =>
                ((c.NAME ?? "").Contains(SearchText) || c.CODE.Contains(SearchText) ||
                (c.NAME ?? "").ToLower().Contains(SearchText.ToLower()) || c.CODE.ToLower().Contains(SearchText.ToLower()) ||
                (c.NAME ?? "").ToUpper().Contains(SearchText.ToUpper()) || c.CODE.ToUpper().Contains(SearchText.ToUpper()))).ToList();
            }
            var li = seriaList?.ToList();
            // The binding gets a new list rather than _SerialNumberList itself.
            lstSerialNumbers.BindingContext = li;
        }

        private void txtAddSerial_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Typing a lot code narrows the shown list live to existing entries containing that
            // text.
            getSerialNumberList(e.NewTextValue);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                // On tablets each side gets a margin of one sixth of the width. Example: a width
                // of 1200 gives 200 on each side, leaving 800 for content.
                if (Xamarin.Forms.Device.Idiom == TargetIdiom.Tablet)
                {
                    stackPage.Margin = new Thickness(width / 6, 0, width / 6, 0);
                }
                base.OnSizeAllocated(width, height);
            }
            catch (Exception)
            {
            }
        }

        private async void txtAddAmount_Completed(object sender, EventArgs e)
        {
            // An empty lot restarts entry. An empty amount returns focus to the amount field.
            if (string.IsNullOrWhiteSpace(txtAddLot.Text))
            {
                FocusAddTextEntry();
                return;
            }
            if (string.IsNullOrWhiteSpace(txtAddAmount.Text))
            {
                txtAddAmount.Text = "";
                txtAddAmount.Focus();
                return;
            }
            // Codes are stored in uppercase and the input is uppercased before comparing, so
            // "lot1" is rejected when "LOT1" exists.
            var data = _SerialNumberList.FirstOrDefault(c => c.CODE == txtAddLot.Text.ToUpper());
            if (data != null)
            {
                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Stock.lngStockMessage.UsedSerialNumbersFoundedMessage + "[ " + txtAddLot.Text + " ]", MobileLanguages.Language.Common.lngCommon.OK);
                return;
            }

            double amount = sData.convertDoubleFromString(txtAddAmount.Text);
            // A converted amount of zero is rejected, and the amount field is cleared for a new
            // try.
            if (amount == 0)
            {
                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Stock.lngStockMessage.ZeroQuantityError, MobileLanguages.Language.Common.lngCommon.OK);
                txtAddAmount.Text = "";
                txtAddAmount.Focus();
                return;
            }

            // Renumbering first lets the new entry continue the sequence. Example: with three
            // entries it gets LINE_NUMBER 4.
            ReOrderList();
            _SerialNumberList.Add(new eStockSerialNumber
            {
                ITEMREF = _ItemRef,
                CODE = txtAddLot.Text.ToUpper(),
                LINE_NUMBER = _SerialNumberList.Count + 1,
                DELV_AMOUNT = amount,
            });
            // Rebinds the unfiltered list. FocusAddTextEntry then clears the lot field that drove
            // the filter.
            getSerialNumberList();
            lblItemCount.Text = MobileLanguages.Language.Stock.lngStock.Total + " : " + _ItemCount.ToString() + " / " + _SerialNumberList.Sum(x => x.DELV_AMOUNT).ToString();
            FocusAddTextEntry();
        }

        /// <summary>
        /// Copies each entry field by field into a new object, so later edits to working entries do
        /// not reach the snapshot. A null input returns null.
        /// </summary>
        private List<eStockSerialNumber> ConvertList(List<eStockSerialNumber> list)
        {
            if (list == null)
            {
                return null;
            }
            List<eStockSerialNumber> temp = new List<eStockSerialNumber>();
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                eStockSerialNumber t = new eStockSerialNumber();
                t.SOURCE_LINEREF = item.SOURCE_LINEREF;
                t.CODE = item.CODE;
                t.COST = item.COST;
                t.DELV_AMOUNT = item.DELV_AMOUNT;
                t.FICHE_ID = item.FICHE_ID;
                t.FIRST_TRANS_DATE = item.FIRST_TRANS_DATE;
                t.ID = item.ID;
                t.INVENNO = item.INVENNO;
                t.INVEN_NAME = item.INVEN_NAME;
                t.IS_SELECTED = item.IS_SELECTED;
                t.ITEMREF = item.ITEMREF;
                t.LAST_TRANS_DATE = item.LAST_TRANS_DATE;
                t.LINE_NUMBER = item.LINE_NUMBER;
                t.NAME = item.NAME;
                t.REM_AMOUNT = item.REM_AMOUNT;
                t.SLREF = item.SLREF;
                t.EXPDATE = item.EXPDATE;
                temp.Add(t);
            }
            return temp;
        }
    }
}
