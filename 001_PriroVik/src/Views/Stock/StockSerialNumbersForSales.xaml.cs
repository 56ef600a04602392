/*
 * A popup page where the user picks serial numbers for a sales line from a list the caller passes
 * in. The user can filter the list with a search bar and select entries by submitting text that
 * leaves exactly one match. The constructor first snapshots the incoming items as copies, then
 * rewrites their date fields, binds the list and loads the feedback sounds. Selection lives in
 * each item's IS_SELECTED flag, which the caller's own list shares. Select collects the flagged
 * items, Close falls back to the snapshot, and either result is broadcast through MessagingCenter
 * when the page disappears.
 */
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Linq;
using System.Collections.Generic;
using PriroVik.Helper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using PriroVik.Model.lorlarixProcess.ItemLine;
using Plugin.SimpleAudioPlayer;

namespace PriroVik.Views.Stock
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockSerialNumbersForSales : Rg.Plugins.Popup.Pages.PopupPage
    {
        #region [ - Private Properties - ]

        /// <summary>
        /// Only shown in the count label; nothing here limits how many serial numbers may be
        /// selected.
        /// </summary>
        double _ItemCount = 0;
        List<eStockSerialNumber> _SerialNumberList = null;
        /// <summary>
        /// Stays null until Select or Close runs, and while null OnDisappearing sends no message.
        /// </summary>
        List<eStockSerialNumber> _ReturnList = null;
        List<eStockSerialNumber> _OldList = null;
        ISimpleAudioPlayer successSound;
        ISimpleAudioPlayer errorSound;

        #endregion

        #region [ - ContentPage Events - ]

        public StockSerialNumbersForSales(List<eStockSerialNumber> SerialNumberList, double ItemCount)
        {
            // The snapshot is taken before the date loop, so Close hands back the date strings and
            // selection flags as they were on entry.
            _OldList = ConvertList(SerialNumberList);
            // Holds the caller's own list, so the date rewrites and IS_SELECTED changes made here
            // are visible to the caller.
            _SerialNumberList = SerialNumberList;
            _ItemCount = ItemCount;
            // Must run before getSerialNumberList and the label assignment, which use the named
            // controls.
            InitializeComponent();

            for (int i = 0; i < _SerialNumberList.Count; i++)
            {
                _SerialNumberList[i].FIRST_TRANS_DATE = sData.DateStringFromDatabase(_SerialNumberList[i].FIRST_TRANS_DATE);
                _SerialNumberList[i].LAST_TRANS_DATE = sData.DateStringFromDatabase(_SerialNumberList[i].LAST_TRANS_DATE);
                _SerialNumberList[i].EXPDATE = sData.DateStringFromDatabase(_SerialNumberList[i].EXPDATE);

            }

            getSerialNumberList();
            lblItemCount.Text = MobileLanguages.Language.Stock.lngStock.Total + " : "+_ItemCount.ToString();
            successSound = Plugin.SimpleAudioPlayer.CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            successSound.Load(sData.GetStreamFromFile("success.wav"));

            errorSound = Plugin.SimpleAudioPlayer.CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            errorSound.Load(sData.GetStreamFromFile("error.mp3"));
            FocusSearchBar();
        }
        protected override bool OnBackgroundClicked()
        {
            // Returning false keeps the popup open when the user taps outside it.
            return false;
        }

        protected override void OnDisappearing()
        {
            if (_ReturnList != null)
            {
                MessagingCenter.Send(this, "serialNumberListForSales", _ReturnList);
            }
            base.OnDisappearing();
        }
        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            getSerialNumberList(e.NewTextValue);
        }

        private void txtSearchBar_Completed(object sender, EventArgs e)
        {

            // A submit selects only when the filtered list has exactly one row, e.g. a scanned
            // code matching one item. It then clears the text so the refilter below shows the full
            // list again; zero or several matches play the error sound.
            if (lstSerialNumbers.BindingContext != null)
            {
                List<eStockSerialNumber> data = (lstSerialNumbers.BindingContext as List<eStockSerialNumber>);
                if (data != null && data.Count == 1)
                {
                    data[0].IS_SELECTED = true;
                    txtSearchBar.Text = "";
                    successSound.Play();
                }
                else
                {
                    errorSound.Play();
                }
            }

            getSerialNumberList(txtSearchBar.Text);
            FocusSearchBar();
        }

        public void rbSelectSerialNumber_Toggled(object sender, ToggledEventArgs e)
        {
            if (_SerialNumberList != null && _SerialNumberList.Count > 0)
            {
                // Counts selections across the whole list, not just the rows the current filter
                // shows.
                var s = _SerialNumberList.Where(f => f.IS_SELECTED).ToList();
                int count = s.Count();

                lblItemCount.Text = MobileLanguages.Language.Stock.lngStock.Total+" : "+_ItemCount.ToString()+"   "+ MobileLanguages.Language.Stock.lngStock.Selected+" : "+count.ToString();
            }
        }

        #endregion

        #region [ - Methods - ]

        private void getSerialNumberList(string SearchText = "")
        {

            var list = _SerialNumberList;

            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                // An item matches when NAME or CODE contains the text as typed, or in lower or
                // upper case. For example, "ab" matches the code "XAB1" through the upper-case
                // comparison.
                list = (from c in list
                        where c.NAME.Contains(SearchText)
                        || c.CODE.Contains(SearchText)
                        || c.NAME.ToLower().Contains(SearchText.ToLower())
                        || c.CODE.ToLower().Contains(SearchText.ToLower())
                        || c.NAME.ToUpper().Contains(SearchText.ToUpper())
                        || c.CODE.ToUpper().Contains(SearchText.ToUpper())
                        select c).ToList();
            }


            List<eStockSerialNumber> _list = list == null ? null : list.ToList();
            if (_list != null)
            {
                // OrderBy on a bool puts false first, so unselected items come before selected
                // ones, and each group keeps its original order.
                _list = _list.OrderBy(c => c.IS_SELECTED).ToList();
            }
            lstSerialNumbers.BindingContext = _list;
            FocusSearchBar();
        }

        #endregion


        private void frmMain_Tapped(object sender, EventArgs e)
        {

        }

        private void SerialNumbers_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection stops a tapped row from staying highlighted; selection is
            // tracked through IS_SELECTED instead.
            lstSerialNumbers.SelectedItem = null;
        }

        private async void btnSelect_Clicked(object sender, EventArgs e)
        {
            // Rebuilt from the whole list rather than the filtered view, keeping the list order.
            _ReturnList = new List<eStockSerialNumber>();
            for(int i = 0; i < _SerialNumberList.Count; i++)
            {
                eStockSerialNumber item = _SerialNumberList[i];
                if (item.IS_SELECTED)
                {
                    _ReturnList.Add(item);
                }
            }

            await Task.Delay(100);
            // Closing the popups raises OnDisappearing, which sends _ReturnList.
            await Navigation.PopAllPopupAsync();
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            // Returns the copies made at construction, not the items the user may have changed.
            _ReturnList = _OldList;
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync();
        }

        void FocusSearchBar()
        {
            // The focus call is queued on the main thread rather than made directly from the
            // caller.
            Device.BeginInvokeOnMainThread(() =>
            {
                txtSearchBar.Focus();
            });
        }


        /// <summary>
        /// Builds new objects and copies the listed properties one by one, so later edits to the
        /// originals do not reach the copies; any property not listed keeps its default.
        /// </summary>
        private List<eStockSerialNumber> ConvertList(List<eStockSerialNumber> list)
        {
            List<eStockSerialNumber> _list = new List<eStockSerialNumber>();
            for (int i = 0; i < list.Count; i++)
            {
                eStockSerialNumber item = list[i];

                eStockSerialNumber _data = new eStockSerialNumber();

                _data.SOURCE_LINEREF = item.SOURCE_LINEREF;
                _data.CODE = item.CODE;
                _data.COST = item.COST;
                _data.DELV_AMOUNT = item.DELV_AMOUNT;
                _data.FICHE_ID = item.FICHE_ID;
                _data.FIRST_TRANS_DATE = item.FIRST_TRANS_DATE;
                _data.ID = item.ID;
                _data.INVENNO = item.INVENNO;
                _data.INVEN_NAME = item.INVEN_NAME;
                _data.IS_SELECTED = item.IS_SELECTED;
                _data.ITEMREF = item.ITEMREF;
                _data.LAST_TRANS_DATE = item.LAST_TRANS_DATE;
                _data.LINE_NUMBER = item.LINE_NUMBER;
                _data.NAME = item.NAME;

                _data.REM_AMOUNT = item.REM_AMOUNT;
                _data.SLREF = item.SLREF;
                _data.EXPDATE = item.EXPDATE;
                _list.Add(_data);
            }

            return _list;
        }
    }
}
