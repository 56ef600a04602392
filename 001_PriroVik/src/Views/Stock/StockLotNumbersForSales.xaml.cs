/*
 * Shows a popup list of lot rows for one item line and lets the user tick rows and type a
 * delivered amount for each, then sends the result back through MessagingCenter when the popup
 * disappears. The constructor copies the incoming rows, formats the live rows for display and
 * binds them to the list. The search bar filters and re-binds that list, and pressing Enter on a
 * single match ticks it. The select button checks the ticked rows and builds the return list,
 * while the close button hands back the copy instead. Either button must set the return list
 * before the page pops, or nothing is sent.
 */
using PriroVik.CustomControls;
using PriroVik.Model.lorlarixProcess.ItemLine;
using MobileLanguages.Language.Stock;
using Plugin.SimpleAudioPlayer;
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
	public partial class StockLotNumbersForSales : PopupPage
	{
		double _ItemCount = 0;
		List<eStockSerialNumber> _SerialNumberList;
		List<eStockSerialNumber> _ReturnList;
		List<eStockSerialNumber> _OldList;
		bool _isReturnProcess = false;
        ISimpleAudioPlayer successSound;
        ISimpleAudioPlayer errorSound;
        public StockLotNumbersForSales (List<eStockSerialNumber> SerialNumberList, double ItemCount,bool isReturnProcess)
		{
            _isReturnProcess = isReturnProcess;
            // The copy is taken before the loop below reformats the dates, so the copies keep the
            // database form. The live list holds the caller's own objects, so ticks and amounts
            // change them directly, and only this copy keeps the original values.
            _OldList = ConvertList(SerialNumberList);
            _SerialNumberList = SerialNumberList;
			_ItemCount = ItemCount;
			InitializeComponent ();

			// format dates and amounts of each lot number for display
			for (int i = 0; i < _SerialNumberList.Count; i++)
			{
				_SerialNumberList[i].FIRST_TRANS_DATE = Helper.sData.DateStringFromDatabase(_SerialNumberList[i].FIRST_TRANS_DATE);
				_SerialNumberList[i].LAST_TRANS_DATE = Helper.sData.DateStringFromDatabase(_SerialNumberList[i].LAST_TRANS_DATE);
				_SerialNumberList[i].EXPDATE = Helper.sData.DateStringFromDatabase(_SerialNumberList[i].EXPDATE);
                // DELV_AMOUNT_STR is the editable text shown for each row; CalculateAmount parses
                // it back into DELV_AMOUNT.
                _SerialNumberList[i].DELV_AMOUNT_STR = Helper.sData.convertStringFromDouble(Helper.sData.UnitDecimal(), _SerialNumberList[i].DELV_AMOUNT);
            }

            // set listview datasource
            getSerialNumberList();

			// set count label text
			lblItemCount.Text = lngStock.Total + " : " + _ItemCount.ToString();

            successSound = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            successSound.Load(Helper.sData.GetStreamFromFile("success.wav"));

            errorSound = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            errorSound.Load(Helper.sData.GetStreamFromFile("error.mp3"));

            FocusSearchBar();
		}

		/// <summary>
		/// Returning false keeps the popup open when the background is tapped, so it closes only
		/// through the buttons.
		/// </summary>
		protected override bool OnBackgroundClicked()
		{
			return false;
		}

		/// <summary>
		/// Subscribers to "lotNumberListForSales" get either the ticked rows or the original
		/// copies, depending on which button set _ReturnList.
		/// </summary>
		protected override void OnDisappearing()
		{
			// view disapper
			if(_ReturnList != null)
				MessagingCenter.Send(this, "lotNumberListForSales", _ReturnList);

			base.OnDisappearing();
		}

		private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
		{
			// search data
			getSerialNumberList(e.NewTextValue);
		}

        private void txtSearchBar_Completed(object sender, EventArgs e)
        {
            // BindingContext holds the filtered list from getSerialNumberList, so this reads
            // exactly the rows on screen.
            if (lstSerialNumbers.BindingContext != null)
            {
                List<eStockSerialNumber> filteredList = lstSerialNumbers.BindingContext as List<eStockSerialNumber>;

                // A row is ticked only when the filter leaves exactly one row, for example a full
                // lot code typed or scanned. Zero or several matches play the error sound, and
                // nothing is ticked.
                if (filteredList != null && filteredList.Count == 1)
                {
                    filteredList[0].IS_SELECTED = true;
                    
                    // Clearing the text fires TextChanged, which re-binds the full list before the
                    // call below binds it again.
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
            CalculateAmount();
        }

        private void getSerialNumberList(string SearchText = "")
		{
			// listview serial number data source
			var lstData = _SerialNumberList;

			if (!string.IsNullOrWhiteSpace(SearchText))
			{
				// Besides the exact match, lower-case and upper-case forms are compared, so "ab"
				// finds the code "LOT-AB1".
				lstData = lstData.Where(c => c.NAME.Contains(SearchText)
				|| c.CODE.Contains(SearchText)
				|| c.NAME.ToLower().Contains(SearchText.ToLower())
				|| c.CODE.ToLower().Contains(SearchText.ToLower())
				|| c.NAME.ToUpper().Contains(SearchText.ToUpper())
				|| c.CODE.ToUpper().Contains(SearchText.ToUpper())).ToList();
			}

			// Copying into a new list keeps the sort below from reordering _SerialNumberList
			// itself.
			var list = lstData == null ? null : lstData.ToList();

			if (list != null)
			{
				// Sorting on a bool puts unticked rows (false) first and ticked rows last. OrderBy
				// is stable, so rows keep their order within each group.
				list = list.OrderBy(c => c.IS_SELECTED).ToList();
			}

			lstSerialNumbers.BindingContext = list;

            FocusSearchBar();
		}

		private void frmMain_Tapped(object sender, EventArgs e)
		{
			// main page tapped event
		}

		/// <summary>
		/// Rows are ticked through IS_SELECTED, not list selection, so the highlight is cleared at
		/// once.
		/// </summary>
		private void SerialNumbers_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// reset selected item
			lstSerialNumbers.SelectedItem = null;
		}

		private async void btnSelect_Clicked(object sender, EventArgs e)
		{
			// create serial number list
			_ReturnList = new List<eStockSerialNumber>();

			// add only selected rows
			for (int i = 0; i < _SerialNumberList.Count; i++)
			{
				if (_SerialNumberList[i].IS_SELECTED)
				{
                    if(!_isReturnProcess)
                    {
                        // In a sale, the ticked amount may not exceed the remaining amount. With
                        // DELV_AMOUNT 5 and REM_AMOUNT 3, the alert names the code and the popup
                        // stays open. DELV_AMOUNT is the value parsed by the last CalculateAmount.
                        if(_SerialNumberList[i].DELV_AMOUNT > _SerialNumberList[i].REM_AMOUNT)
                        {
                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Error, MobileLanguages.Language.Stock.lngStockMessage.SerialCountEqualItemQuantityMessage + " ["+_SerialNumberList[i].CODE +" ]" , MobileLanguages.Language.Common.lngCommon.OK);
                            return;
                        }
                    }

					_ReturnList.Add(_SerialNumberList[i]);
				}
			}

			// take time for send page get before close
			await Task.Delay(100);
			await Navigation.PopAllPopupAsync(true);
		}

		/// <summary>
		/// Hands back the untouched copies, so the subscriber gets the original ticks and amounts
		/// even though the live objects were changed.
		/// </summary>
		private async void btnClose_Clicked(object sender, EventArgs e)
		{
			// return old list before close
			_ReturnList = _OldList;

			// take time for send page get before close
			await Task.Delay(100);
			await Navigation.PopAllPopupAsync(true);
		}

        void FocusSearchBar()
        {
            // Queuing the focus on the main thread lets it run after the current event or re-bind
            // finishes.
            Device.BeginInvokeOnMainThread(() => { txtSearchBar.Focus(); });
        }

        private void txtAmount_Unfocused(object sender, FocusEventArgs e)
        {
            CalculateAmount();
        }

        private void CalculateAmount()
        {
            if(_SerialNumberList != null && _SerialNumberList.Count > 0)
            {
                for (int i = 0; i < _SerialNumberList.Count; i++)
                {
                    // The text is parsed for every row, ticked or not, so DELV_AMOUNT stays in
                    // step with what is shown.
                    _SerialNumberList[i].DELV_AMOUNT = Helper.sData.convertDoubleFromString(_SerialNumberList[i].DELV_AMOUNT_STR);
                }

                // With ticked rows at 2 and 3.5, TotalSelected is 5.5 and the label shows it as
                // "5.50".
                double TotalSelected = _SerialNumberList.Where(f => f.IS_SELECTED).Sum(f => f.DELV_AMOUNT);
                lblItemCount.Text = lngStock.Total + " : " + _ItemCount.ToString("N2") + "   " + lngStock.Selected + " : " + TotalSelected.ToString("N2");
                
            }
        }

        /// <summary>
        /// Builds new objects holding the same field values, so later edits to the live rows leave
        /// this list unchanged.
        /// </summary>
        private List<eStockSerialNumber> ConvertList(List<eStockSerialNumber> list)
        {
            List<eStockSerialNumber> returnList = new List<eStockSerialNumber>();

            for (int i = 0; i < list.Count; i++)
            {
                eStockSerialNumber item = list[i];
                eStockSerialNumber newItem = new eStockSerialNumber();

                newItem.CODE = item.CODE;
                newItem.COST = item.COST;
                newItem.DELV_AMOUNT = item.DELV_AMOUNT;
                newItem.FICHE_ID = item.FICHE_ID;
                newItem.FIRST_TRANS_DATE = item.FIRST_TRANS_DATE;
                newItem.ID = item.ID;
                newItem.INVENNO = item.INVENNO;
                newItem.INVEN_NAME = item.INVEN_NAME;
                newItem.IS_SELECTED = item.IS_SELECTED;
                newItem.ITEMREF = item.ITEMREF;
                newItem.LAST_TRANS_DATE = item.LAST_TRANS_DATE;
                newItem.LINE_NUMBER = item.LINE_NUMBER;
                newItem.NAME = item.NAME;
                newItem.REM_AMOUNT = item.REM_AMOUNT;
                newItem.SLREF = item.SLREF;
                newItem.SOURCE_LINEREF = item.SOURCE_LINEREF;
                newItem.EXPDATE = item.EXPDATE;

                returnList.Add(newItem);
            }

            return returnList;
        }

        private void txtAmount_Focused(object sender, FocusEventArgs e)
        {
            // Only an mNumericEntry sender gets IsEditable switched on; other senders are ignored.
            mNumericEntry obj = (sender as mNumericEntry);
            if (obj != null)
            {
                obj.IsEditable = true;
            }
        }
    }
}
