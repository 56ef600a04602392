/*
 * Popup page where the user types or scans serial numbers for one item line; the entry box both
 * filters the shown list and, on completion, adds an upper-cased code. The page edits the list it
 * was given and keeps a separate copy taken at construction. On disappearing it sends one of the
 * two through MessagingCenter: the edited list if Select was pressed last, or the untouched copy
 * if not. Select first checks the list with wStockManager unless the active fiche's TRCODE is 50;
 * any serials reported back as selected are removed, and the page stays open.
 */
using PriroVik.Helper;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockSerialNumbersForPurch : PopupPage
    {
        /// <summary>
        /// Target quantity; shown as the left side of "Total : target / entered" and never enforced
        /// against the list size.
        /// </summary>
        double _ItemCount;
        int _ItemRef;
        int _SLTYPE;
        List<Model.lorlarixProcess.ItemLine.eStockSerialNumber> _SerialNumberList;
        List<Model.lorlarixProcess.ItemLine.eStockSerialNumber> _OldList;
        /// <summary>
        /// Chooses which list OnDisappearing sends; set to true by Select and to false by Close.
        /// </summary>
        bool SelectClicked;
        public StockSerialNumbersForPurch(List<Model.lorlarixProcess.ItemLine.eStockSerialNumber> SerialNumberList, double ItemCount, int ItemRef, int SLTYPE)
        {
            // Holds the caller's own list object, so additions and removals change that list
            // directly; only _OldList keeps the contents as they were on entry.
            _SerialNumberList = SerialNumberList;
            if (_SerialNumberList == null)
            {
                _SerialNumberList = new List<Model.lorlarixProcess.ItemLine.eStockSerialNumber>();
            }
            // The snapshot is taken before any renumbering or editing, so Close can hand back the
            // original items and line numbers.
            _OldList = ConvertList(_SerialNumberList);

            _ItemRef = ItemRef;
            _ItemCount = ItemCount;
            _SLTYPE = SLTYPE;
            InitializeComponent();
            // For example, ItemCount 5 gives "Total : 5 / 0"; later handlers rewrite the right
            // side with the current list count.
            lblItemCount.Text = MobileLanguages.Language.Stock.lngStock.Total + " : " + _ItemCount.ToString() + " / 0";
            sData.hideIndicator(indicator);
        }
        protected override void OnAppearing()
        {
            // An empty search binds the whole list.
            getSerialNumberList("");
            FocusAddTextEntry();
            base.OnAppearing();
        }
        private void FocusAddTextEntry()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                txtAddSerial.Text = "";
                txtAddSerial.Focus();
            });
        }
        /// <summary>
        /// Returning false keeps the popup open on outside taps, so it closes only through Select
        /// or Close.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            return false;
        }
        protected override void OnDisappearing()
        {
            var sendLists = SelectClicked ? _SerialNumberList : _OldList; 
            MessagingCenter.Send(this, "serialNumberListForPurche", sendLists);
            base.OnDisappearing();
        }
        /// <summary>
        /// The flag is set before the empty check, so an empty list leaves the popup open with the
        /// flag still true until Close resets it.
        /// </summary>
        private async void btnSelect_Clicked(object sender, EventArgs e)
        {
            SelectClicked = true;
            if (_SerialNumberList == null || _SerialNumberList.Count == 0)
                return;

            if (sData.ActiveFiche.TRCODE != 50)
            {
                sData.showIndicator(indicator);
                if (await ControlSerialList(true) == false)
                {
                    sData.hideIndicator(indicator);
                    return;
                }
                sData.hideIndicator(indicator);
            }
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync(true);
        }
        /// <summary>
        /// Returns true when the check is skipped or nothing is flagged. Otherwise it removes every
        /// serial the service returns with IS_SELECTED true, refreshes the view and returns false,
        /// so btnSelect_Clicked does not close the page.
        /// </summary>
        async Task<bool> ControlSerialList(bool ShowAlert)
        {
            if (sData.ActiveFiche.TRCODE != 50)
            {
                using (Worker.Stock.wStockManager ws = new Worker.Stock.wStockManager())
                {
                    string UsedSerials = "";
                    List<Model.lorlarixProcess.ItemLine.eStockSerialNumber> GetControledSerials = await ws.ControlSerialNumberListForPurch(_ItemRef, _SLTYPE, _SerialNumberList);
                    if (GetControledSerials != null && GetControledSerials.Count > 0)
                    {
                        // Codes are snapshotted in a parallel list whose indexes stay aligned with
                        // _SerialNumberList as both shrink together.
                        List<string> existSerial = _SerialNumberList.Select(c => c.CODE).ToList();
                        for (int i = 0; i < existSerial.Count; i++)
                        {
                            var tempSerial = GetControledSerials.FirstOrDefault(f => f.CODE == existSerial[i]);
                            if (tempSerial != null && tempSerial.IS_SELECTED == true)
                            {
                                UsedSerials += tempSerial.CODE + "   ";
                                var removeItem = _SerialNumberList.FirstOrDefault(v => v.CODE == tempSerial.CODE);
                                if (removeItem != null)
                                {
                                    existSerial.Remove(existSerial[i]);
                                    _SerialNumberList.Remove(removeItem);
                                    // Stepping back keeps the element that slides into slot i from
                                    // being skipped; with A, B, C and B flagged, removing B at i=1
                                    // returns i to 0, and the next pass reads C at index 1.
                                    i--;
                                }
                            }
                        }
                    }
                    // A non-empty string means at least one serial was removed above.
                    if (!string.IsNullOrWhiteSpace(UsedSerials))
                    {
                        sData.hideIndicator(indicator);
                        if (ShowAlert)
                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Stock.lngStockMessage.UsedSerialNumbersFoundedMessage + " [ " + UsedSerials + " ]", MobileLanguages.Language.Common.lngCommon.OK);

                        // Renumbering closes the gaps the removals left in LINE_NUMBER before the
                        // list is rebound.
                        ReOrderList();
                        // A fresh copy is bound each time so the ListView gets a new context
                        // object rather than the same reference.
                        lstSerialNumbers.BindingContext = _SerialNumberList?.ToList();
                        lblItemCount.Text = MobileLanguages.Language.Stock.lngStock.Total + " : " + _ItemCount.ToString() + " / " + _SerialNumberList.Count.ToString();
                        lstSerialNumbers.SelectedItem = null;
                        if (ShowAlert)
                            FocusAddTextEntry();

                        return false;
                    }
                }
            }
            return true;
        }
        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            SelectClicked = false;
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync(true);
        }

        /// <summary>
        /// Tapping an item offers Delete; Cancel still renumbers and clears the selection. Setting
        /// SelectedItem to null at the end can run this handler again, and the null check limits
        /// that pass to rebinding and refocusing.
        /// </summary>
        private async void SerialNumbers_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (lstSerialNumbers.SelectedItem != null)
            {
                string DeleteString = MobileLanguages.Language.Common.lngCommon.Delete;
                string action = await DisplayActionSheet(MobileLanguages.Language.Common.lngCommon.Choose, MobileLanguages.Language.Common.lngCommon.Cancel, null, DeleteString);
                if (action == DeleteString)
                {
                    var selectedItem = (lstSerialNumbers.SelectedItem as Model.lorlarixProcess.ItemLine.eStockSerialNumber);
                    if (selectedItem != null)
                    {
                        _SerialNumberList.Remove(selectedItem);
                    }
                }
                ReOrderList();
            }
            lstSerialNumbers.BindingContext = _SerialNumberList?.ToList();
            lblItemCount.Text = MobileLanguages.Language.Stock.lngStock.Total + " : " + _ItemCount.ToString() + " / " + _SerialNumberList.Count.ToString();
            lstSerialNumbers.SelectedItem = null;
            FocusAddTextEntry();
        }
        /// <summary>
        /// Codes are stored upper-cased, so "ab12" is added as "AB12" and a later "Ab12" counts as
        /// a duplicate. A duplicate shows an alert and returns with the typed text left in place.
        /// </summary>
        private async void txtAddSerial_Completed(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtAddSerial.Text))
            {
                FocusAddTextEntry();
                return;
            }
            if (_SerialNumberList.FirstOrDefault(c => c.CODE == txtAddSerial.Text.ToUpper()) != null)
            {
                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Stock.lngStockMessage.UsedSerialNumbersFoundedMessage + "[ " + txtAddSerial.Text + " ]", MobileLanguages.Language.Common.lngCommon.OK);
                return;
            }
            // Renumbering first makes Count + 1 the next free line number; with three items the
            // new one gets 4.
            ReOrderList();
            _SerialNumberList.Add(new Model.lorlarixProcess.ItemLine.eStockSerialNumber()
            {
                ITEMREF = _ItemRef,
                CODE = txtAddSerial.Text.ToUpper(),
                LINE_NUMBER = _SerialNumberList.Count + 1
            });
            // Rebinds the full list; the search filter is dropped because FocusAddTextEntry then
            // clears the entry.
            getSerialNumberList();
            lblItemCount.Text = MobileLanguages.Language.Stock.lngStock.Total + " : " + _ItemCount.ToString() + " / " + _SerialNumberList.Count.ToString();
            FocusAddTextEntry();
        }
        private void ReOrderList()
        {
            if (_SerialNumberList != null)
            {
                for (int i = 0; i < _SerialNumberList.Count; i++)
                {
                    _SerialNumberList[i].LINE_NUMBER = (i + 1);
                }
            }
        }
        /// <summary>
        /// Matches NAME or CODE as typed, lower-cased or upper-cased; a null NAME counts as empty.
        /// For example, "ab" finds "XAB1" through the upper-case comparison.
        /// </summary>
        void getSerialNumberList(string SearchText = "")
        {
            var list = _SerialNumberList;
            if (!string.IsNullOrWhiteSpace(SearchText))
                list = list.Where(c => (c.NAME ?? "").Contains(SearchText) || c.CODE.Contains(SearchText) || (c.NAME ?? "").ToLower().Contains(SearchText.ToLower()) || c.CODE.ToLower().Contains(SearchText.ToLower()) || (c.NAME ?? "").ToUpper().Contains(SearchText.ToUpper()) || c.CODE.ToUpper().Contains(SearchText.ToUpper())).ToList();
            lstSerialNumbers.BindingContext = list?.ToList();
        }
        /// <summary>
        /// Every keystroke in the add box filters the list, so the box also works as a search
        /// field.
        /// </summary>
        private void txtAddSerial_TextChanged(object sender, TextChangedEventArgs e)
        {
            getSerialNumberList(e.NewTextValue);
        }
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    // On tablets each side gets a sixth of the width; at 1200 that is 200 on each
                    // side, leaving 800 for content.
                    stackPage.Margin = new Thickness((width / 6), 0, (width / 6), 0);
                }
                base.OnSizeAllocated(width, height);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds new objects holding the seventeen properties assigned below, so later changes to
        /// the working items, such as renumbering, do not reach the copy. Null input gives null.
        /// </summary>
        private List<Model.lorlarixProcess.ItemLine.eStockSerialNumber> ConvertList(List<Model.lorlarixProcess.ItemLine.eStockSerialNumber> list)
        {
            if (list == null)
            {
                return null;
            }
            List<Model.lorlarixProcess.ItemLine.eStockSerialNumber> temp = new List<Model.lorlarixProcess.ItemLine.eStockSerialNumber>();
            for (int i = 0; i < list.Count; i++)
            {
                var c = list[i];
                var a = new Model.lorlarixProcess.ItemLine.eStockSerialNumber();

                a.SOURCE_LINEREF = c.SOURCE_LINEREF;
                a.CODE = c.CODE;
                a.COST = c.COST;
                a.DELV_AMOUNT = c.DELV_AMOUNT;
                a.FICHE_ID = c.FICHE_ID;
                a.FIRST_TRANS_DATE = c.FIRST_TRANS_DATE;
                a.ID = c.ID;
                a.INVENNO = c.INVENNO;
                a.INVEN_NAME = c.INVEN_NAME;
                a.IS_SELECTED = c.IS_SELECTED;
                a.ITEMREF = c.ITEMREF;
                a.LAST_TRANS_DATE = c.LAST_TRANS_DATE;
                a.LINE_NUMBER = c.LINE_NUMBER;
                a.NAME = c.NAME;
                a.REM_AMOUNT = c.REM_AMOUNT;
                a.SLREF = c.SLREF;
                a.EXPDATE = c.EXPDATE;

                temp.Add(a);
            }
            return temp;
        }
    }
}
