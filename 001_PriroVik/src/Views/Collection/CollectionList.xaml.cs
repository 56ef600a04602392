/*
 * Shows the collection and payment records for one transfer status within a date range, with a
 * running count and money total. GetCollectionList builds a filter from the date pickers and the
 * active user's settings. If the status equals Unsent it reads the records from the local SQLite
 * store, otherwise from the remote worker service. It then sets each row's date and header text
 * and binds the list. TextChanged narrows that list in memory by the search text. Selecting a row
 * offers print or delete, with _Collection holding the chosen record across navigation so
 * OnAppearing can convert its date back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Collection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CollectionList : CustomControls.mContentPage
    {
        /// <summary>
        /// Last loaded records, with DATE already in screen form; search filtering builds new lists
        /// from it and never replaces it.
        /// </summary>
        List<PriroVik.Model.lorlarixProcess.Collection.eCollection> _CollectionList;
        /// <summary>
        /// Record chosen in the selection menu; its DATE is in database form while the print page
        /// is open, and OnAppearing converts it back and clears this field.
        /// </summary>
        PriroVik.Model.lorlarixProcess.Collection.eCollection _Collection;
        /// <summary>
        /// Transfer status passed in by the caller; it picks the page title, goes into the filter
        /// and decides between the local store and the remote service.
        /// </summary>
        int _Status = -1;
        /// <summary>
        /// Stays false until the constructor finishes, so GetCollectionList ignores any calls the
        /// segment setup triggers and the page loads exactly once at the end.
        /// </summary>
        bool PageLoaded;
        public CollectionList( int Status)
        {
            _Status = Status;
            InitializeComponent();
            // A status of 1 gets the untransferred title; any other value gets the transferred
            // one.
            if (_Status == 1)
            {
                Title = MobileLanguages.Language.Main.lngMain.CollectionUnTransferredForMenu;
            }
            else
            {
                Title = MobileLanguages.Language.Main.lngMain.CollectionTransferredForMenu;
            }
            List<string> mySegments = new List<string>();
            mySegments = PriroVik.Helper.sData.DatePeriods();
            this.SegDateControl.ItemsSource = mySegments;
            // Every period from DatePeriods is shown as a visible segment, so none scroll out of
            // view.
            this.SegDateControl.VisibleSegmentsCount = mySegments.Count;
            // Setting 1 and then 0 makes the final assignment a real change to index 0 even if the
            // control already sat at 0, so the first period's dates reach the pickers. No load
            // happens yet because PageLoaded is still false.
            this.SegDateControl.SelectedIndex = 1;
            this.SegDateControl.SelectedIndex = 0;
            PageLoaded = true;
            // The single initial load, now that the pickers hold the first period's dates.
            GetCollectionList();
        }
        protected override void OnAppearing()
        {
            // Back from PrintCollection: the printed record's DATE was switched to database form
            // for printing, so it is restored to screen form here, before the list is shown again.
            if (_Collection != null)
            {
                _Collection.DATE = Helper.sData.DateStringFromDatabase(_Collection.DATE);
                _Collection = null;
            }
            if (_CollectionList != null && _CollectionList.Count > 0)
            {
                _CollectionList.ToList();
                // Rebinding the same list makes the view show any record changes made while
                // another page was on top.
                lstCollectionList.BindingContext = _CollectionList;
            }
            base.OnAppearing();
        }

        private void dtBeginDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            GetCollectionList();
        }

        private void dtEndDate_DateSelected(object sender, DateChangedEventArgs e)
        {
            GetCollectionList();
        }

        /// <summary>
        /// Async void, so callers fire and forget it. Two loads can overlap, and whichever finishes
        /// last sets the list and label. Each call opens its own service and local database
        /// connection and disposes both when the load is done.
        /// </summary>
        private async void GetCollectionList()
        {
            if (PageLoaded)
            {
                using (PriroVik.Worker.Collection.wCollectionManager wservice = new PriroVik.Worker.Collection.wCollectionManager())
                {
                    using (PriroVik.SQLiteManager.Collection.CollectionLocalDB w = new SQLiteManager.Collection.CollectionLocalDB())
                    {
                        // Short pause before the indicator, so the calling event handler returns
                        // first.
                        await Task.Delay(50);
                        Helper.sData.showIndicator(indicator);
                        Model.lorlarixProcess.Collection.eCollectionSP f = new Model.lorlarixProcess.Collection.eCollectionSP();
                        // The picker dates are formatted with the screen format and then converted
                        // to database strings. Date1 and Date2 keep the same dates as DateTime
                        // values.
                        f.BeginDate = Helper.sData.DateStringForDatabase(dtBeginDate.Date.Date.ToString(Helper.sData.DateStringFormatForScreen()));
                        f.EndDate = Helper.sData.DateStringForDatabase(dtEndDate.Date.Date.ToString(Helper.sData.DateStringFormatForScreen()));
                        f.SalesmanID = Helper.sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                        f.Status = _Status;
                        f.Date1 = dtBeginDate.Date.Date;
                        f.Date2 = dtEndDate.Date.Date;
                        PriroVik.EntityMain.User.eUser U = Helper.sData.ActiveUser;
                        // The customer special codes and custom SQL restrict the query only when
                        // the user has them switched on; otherwise those filter fields are left
                        // unset.
                        if (U.UserDetail.isActiveCSpecodes)
                        {
                            f.Specode1 = U.UserDetail.CSpecode1;
                            f.Specode2 = U.UserDetail.CSpecode2;
                            f.Specode3 = U.UserDetail.CSpecode3;
                            f.Specode4 = U.UserDetail.CSpecode4;
                            f.Specode5 = U.UserDetail.CSpecode5;
                            f.CustomerCustomSql = PriroVik.Helper.sData.ActiveUser.UserDetail.CustomerCustomSql;
                        }
                        if (U.UserDetail.isActiveCyphCodes)
                        {
                            using (PriroVik.SQLiteManager.General.GeneralLocalDB G = new SQLiteManager.General.GeneralLocalDB())
                            {
                                // Looks up the user's code list for the cash-process module. A
                                // blank result leaves CyphCodes unset rather than filtering on an
                                // empty value.
                                string _cyphCode = G.CyphCode(new PriroVik.EntityMain.User.eCyphCode()
                                {
                                    ModuleName = PriroVik.EntityMain.User.CyphCodes.CashProcess
                                }
                                , true);
                                if (!string.IsNullOrWhiteSpace(_cyphCode))
                                {
                                    f.CyphCodes = _cyphCode;
                                }
                            }
                        }
                        f.OnlyOwnFiches = U.AuthorizationDetail.OnlyOwnFiches;
                        // Records still waiting to be sent live only on the device, so they come
                        // from the local store; all other statuses are fetched from the remote
                        // service.
                        if (_Status == Helper.sData.Unsent)
                        {
                            _CollectionList = w.GetAllCollection(f);
                        }
                        else
                        {
                            _CollectionList = await wservice.GetAllCollection(f);
                        }
                        // A null result shows a zero count and total, and null is still bound
                        // below.
                        if (_CollectionList != null)
                        {
                            Model.lorlarixProcess.Collection.eCollection _item;
                            for (int i = 0; i < _CollectionList.Count; i++)
                            {
                                _item = _CollectionList[i];
                                // Dates are converted to screen form once per load. The print and
                                // delete paths convert one record back to database form and then
                                // restore it.
                                _item.DATE = Helper.sData.DateStringFromDatabase(_item.DATE);
                                // The header text comes from the record's source. Bank records are
                                // split by document type into check or bond. Any other source or
                                // document type keeps whatever header the record already had,
                                // which the search below also reads.
                                switch (_item.SOURCE)
                                {
                                    case Tiger.Transactions.BillSource.Collection:
                                        _item.COLLECTION_HEADER = MobileLanguages.Language.Collection.lngCollection.Collection.ToUpper();
                                        break;
                                    case Tiger.Transactions.BillSource.Payment:
                                        _item.COLLECTION_HEADER = MobileLanguages.Language.Collection.lngCollection.Payment.ToUpper();
                                        break;
                                    case Tiger.Transactions.BillSource.P_CARD:
                                        _item.COLLECTION_HEADER = MobileLanguages.Language.Collection.lngCollection.CreditCard.ToUpper();
                                        break;
                                    case Tiger.Transactions.BillSource.Bank:
                                        switch (_item.DOC_TYPE)
                                        {
                                            case Tiger.Transactions.CreditCheck.DocType.CheckReceipt:
                                                _item.COLLECTION_HEADER = MobileLanguages.Language.Collection.lngCollection.Check.ToUpper();
                                                break;
                                            case Tiger.Transactions.CreditCheck.DocType.BondReceipt:
                                                _item.COLLECTION_HEADER = MobileLanguages.Language.Collection.lngCollection.Bond.ToUpper();
                                                break;
                                        }
                                        break;
                                }
                            }
                            int Count = _CollectionList.Count;
                            // Example: three records totalling 10.5, 20 and 4.25 give a count of 3
                            // and a total of 34.75, formatted with TotalDecimal() decimal places.
                            double Total = _CollectionList.Sum(g => g.TOTAL);
                            lblItemCount.Text = MobileLanguages.Language.Common.lngCommon.Total + " "
                                + Count.ToString()
                                + " " + MobileLanguages.Language.Common.lngCommon.Piece + "  -  "
                                + Helper.sData.convertStringFromDouble(Helper.sData.TotalDecimal(), Total);
                        }
                        else
                        {
                            lblItemCount.Text = MobileLanguages.Language.Common.lngCommon.Total + "  0 " + MobileLanguages.Language.Common.lngCommon.Piece + "  -  0";
                        }
                        lstCollectionList.BindingContext = _CollectionList;
                        // Reapplies any search text already typed, so the binding and label set
                        // just above are replaced by the filtered view.
                        TextChanged();
                        Helper.sData.hideIndicator(indicator);
                    }
                }
            }
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextChanged();
        }
        /// <summary>
        /// A record matches if its customer code, customer name or header contains the search text,
        /// compared lowercased, then uppercased, then as typed. For example, "ab" matches the name
        /// "Abc Ltd" through the lowercase check. Blank text, a null list or an empty list binds
        /// the full list unchanged.
        /// </summary>
        private void TextChanged()
        {
            // Starts as the full list, so it is also what gets bound when no filtering applies.
            List<PriroVik.Model.lorlarixProcess.Collection.eCollection> _list = _CollectionList;
            if (_CollectionList != null && _CollectionList.Count > 0 && !string.IsNullOrWhiteSpace(txtSearchBar.Text))
            {
                string SearchText = txtSearchBar.Text;
                _list = _CollectionList.Where(c => c.CUSTOMER_CODE.ToLower().Contains(SearchText.ToLower())
                || c.CUSTOMER_NAME.ToLower().Contains(SearchText.ToLower())
                || c.COLLECTION_HEADER.ToLower().Contains(SearchText.ToLower())

                || c.CUSTOMER_CODE.ToUpper().Contains(SearchText.ToUpper())
                || c.CUSTOMER_NAME.ToUpper().Contains(SearchText.ToUpper())
                || c.COLLECTION_HEADER.ToUpper().Contains(SearchText.ToUpper())

                || c.CUSTOMER_CODE.Contains(SearchText)
                || c.CUSTOMER_NAME.Contains(SearchText)
                || c.COLLECTION_HEADER.Contains(SearchText)

                ).ToList();

            }
            // Count and total are recomputed from the bound list, so the label always describes
            // what is shown.
            lstCollectionList.BindingContext = _list;
            if (_list != null)
            {
                int Count = _list.Count;
                double Total = _list.Sum(g => g.TOTAL);
                lblItemCount.Text = MobileLanguages.Language.Common.lngCommon.Total + " "
                    + Count.ToString()
                    + " " + MobileLanguages.Language.Common.lngCommon.Piece + "  -  "
                    + Helper.sData.convertStringFromDouble(Helper.sData.TotalDecimal(), Total);
            }
            else
            {
                lblItemCount.Text = lblItemCount.Text = MobileLanguages.Language.Common.lngCommon.Total + "  0 " + MobileLanguages.Language.Common.lngCommon.Piece + "  -  0";
            }
        }

        /// <summary>
        /// Centres the date controls by padding them on both sides. On a tablet wider than 500, the
        /// padding is (width - 500) / 2, so a width of 800 gives 150 each side and leaves 500 for
        /// the controls. A narrower tablet gets 10 percent, so 400 gives 40. A phone gets 10
        /// percent in portrait and 20 percent in landscape. Any exception, including one from the
        /// base call, is swallowed.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                double nextpadding = 0;
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    if (width > 500)
                    {
                        nextpadding = (width - 500) / 2;
                        stackDateGroup.Padding = new Thickness(nextpadding, 5, nextpadding, 5);
                    }
                    else
                    {
                        nextpadding = width * 10 / 100;
                        stackDateGroup.Padding = new Thickness(nextpadding, 5, nextpadding, 5);
                    }
                }
                else if (Device.Idiom == TargetIdiom.Phone)
                {
                    if (width < height)
                    {
                        nextpadding = width * 10 / 100;
                        stackDateGroup.Padding = new Thickness(nextpadding, 5, nextpadding, 5);
                    }
                    else
                    {
                        nextpadding = width * 20 / 100;
                        stackDateGroup.Padding = new Thickness(nextpadding, 5, nextpadding, 5);
                    }
                }
                base.OnSizeAllocated(width, height);
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Offers Print or Delete for the tapped record. Cancel, or dismissing the sheet, just
        /// clears the selection. Print opens PrintCollection with the record's date in database
        /// form. Delete refuses sent records, asks for confirmation, removes the record from the
        /// local store and reloads the list.
        /// </summary>
        private async void lstCollectionList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (lstCollectionList.SelectedItem != null)
            {
                string Print = MobileLanguages.Language.Common.lngCommon.Print;
                string Delete = MobileLanguages.Language.Common.lngCommon.Delete;
                {
                    string action = await DisplayActionSheet(MobileLanguages.Language.Common.lngCommon.Choose
                        , MobileLanguages.Language.Common.lngCommon.Cancel, null, Print, Delete);
                    if (action != MobileLanguages.Language.Common.lngCommon.Cancel)
                    {
                        // A selected item that is not a collection record leads to the not-found
                        // message below.
                        _Collection = lstCollectionList.SelectedItem as Model.lorlarixProcess.Collection.eCollection;
                        if (_Collection != null)
                        {
                            // The print page and the local delete both receive the record with its
                            // date in database form.
                            _Collection.DATE = PriroVik.Helper.sData.DateStringForDatabase(_Collection.DATE);
                            if (action == Print)
                            {
                                await Navigation.PushAsync(new PrintCollection(_Collection));
                                lstCollectionList.SelectedItem = null;
                            }
                            else if (action == Delete)
                            {
                                // Records already sent cannot be removed from the device.
                                if (_Collection.STATUS == PriroVik.Helper.sData.Sent)
                                {
                                    lstCollectionList.SelectedItem = null;
                                    PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.TransferredDocumentDeleteError);
                                }
                                else
                                {
                                    if (await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Common.lngCommon.DeleteQuestionMessage, MobileLanguages.Language.Common.lngCommon.Delete, MobileLanguages.Language.Common.lngCommon.Cancel))
                                    {
                                        using (PriroVik.SQLiteManager.Collection.CollectionLocalDB __worker = new PriroVik.SQLiteManager.Collection.CollectionLocalDB())
                                        {
                                            PriroVik.Model.eOperationResult<Model.lorlarixProcess.Collection.eCollection> DeleteCollectionResult;
                                            __worker.Delete(_Collection, out DeleteCollectionResult);
                                            if (DeleteCollectionResult.IsSucceeded)
                                            {
                                                // Clears the shared active document after a
                                                // successful delete.
                                                PriroVik.Helper.sData.ActiveFiche = null;
                                                PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.DeleteSuccessMessage);
                                                // Reload is not awaited, so the success message may
                                                // appear before the list refreshes.
                                                GetCollectionList();
                                            }
                                            else
                                            {
                                                PriroVik.Helper.sData.ShortMessage(DeleteCollectionResult.Message);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        lstCollectionList.SelectedItem = null;
                                    }
                                }
                            }
                            else
                            {
                                lstCollectionList.SelectedItem = null;
                            }
                            // For Print the date is restored in OnAppearing when the print page
                            // closes, so _Collection must survive. For every other action the date
                            // is restored and the field cleared here.
                            if (action != Print)
                            {
                                _Collection.DATE = PriroVik.Helper.sData.DateStringFromDatabase(_Collection.DATE);
                                _Collection = null;
                            }
                        }
                        else
                        {
                            lstCollectionList.SelectedItem = null;
                            await Task.Delay(50);
                            PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.FicheNotFound);
                        }
                    }
                    else
                    {
                        lstCollectionList.SelectedItem = null;
                    }
                }
                // Clearing the selection lets the same row be chosen again. Any ItemSelected
                // raised by clearing finds SelectedItem null and stops at the first check.
                lstCollectionList.SelectedItem = null;
            }
        }

        /// <summary>
        /// Runs as each list cell appears and adjusts its optional sections from the bound record.
        /// Each section is looked up by name and skipped if the cell template lacks it.
        /// </summary>
        private void viewFicheList_Appearing(object sender, EventArgs e)
        {
            ViewCell _ViewCell = (ViewCell)sender;
            PriroVik.Model.lorlarixProcess.Collection.eCollection _ListItem = _ViewCell.BindingContext as PriroVik.Model.lorlarixProcess.Collection.eCollection;
            if (_ListItem != null)
            {
                StackLayout _stackTransferred;
                _stackTransferred = _ViewCell.FindByName<StackLayout>("stackTransferred");
                if (_stackTransferred != null)
                {
                    // Statuses other than Unsent and Sent leave the transferred marker's
                    // visibility unchanged.
                    switch (_ListItem.STATUS)
                    {
                        case Helper.sData.Unsent:
                            _stackTransferred.IsVisible = false;
                            break;
                        case Helper.sData.Sent:
                            _stackTransferred.IsVisible = true;
                            break;
                    }
                }

                StackLayout _stackDocumentNumber;
                _stackDocumentNumber = _ViewCell.FindByName<StackLayout>("stackDocumentNumber");

                if (_stackDocumentNumber != null)
                {
                    Label _lblDocumentNumber;
                    _lblDocumentNumber = _ViewCell.FindByName<Label>("lblDocumentNumber");

                    if (_lblDocumentNumber != null)
                    {
                        string st = "";
                        if (!string.IsNullOrWhiteSpace(_ListItem.DOCUMENT_NUMBER))
                        {
                            _stackDocumentNumber.IsVisible = true;

                            st = MobileLanguages.Language.Common.lngCommon.DocumentNumber + " : " + _ListItem.DOCUMENT_NUMBER;
                            // Example: document number A12 with reference 57 shows the localized
                            // labels as "… : A12    … : 57"; a reference of 0 or less is left out.
                            if (_ListItem.LOGOREC_REFNO > 0)
                            {
                                st += "    " + MobileLanguages.Language.Common.lngCommon.RecRefNo + " : " + _ListItem.LOGOREC_REFNO;
                            }
                            _lblDocumentNumber.Text = st;
                        }
                        else
                        {
                            _lblDocumentNumber.Text = "";
                            _stackDocumentNumber.IsVisible = false;
                        }
                    }
                }
                // The error section is only shown here, never hidden, so records without an error
                // keep the section's template default.
                if (!string.IsNullOrWhiteSpace(_ListItem.TRANSFER_ERROR))
                {
                    StackLayout _stackTransferError;
                    _stackTransferError = _ViewCell.FindByName<StackLayout>("stackTransferError");
                    if (_stackTransferError != null)
                    {
                        _stackTransferError.IsVisible = true;
                        Label _lblTransferError;
                        _lblTransferError = _ViewCell.FindByName<Label>("lblTransferError");
                        if (_lblTransferError != null)
                        {
                            _lblTransferError.Text = MobileLanguages.Language.Common.lngCommon.Error + " " + _ListItem.TRANSFER_ERROR;
                        }
                    }
                }
            }
        }

        private void SegDateControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            string BeginDate = "";
            string EndDate = "";
            // A cleared selection (-1) is treated as the first period. The period's start and end
            // come back as screen-format strings and are parsed into the pickers.
            PriroVik.Helper.sData.GetDateStringForReport(SegDateControl.SelectedIndex == -1 ? 0 : SegDateControl.SelectedIndex, out BeginDate, out EndDate);
            // When a picker's date actually changes, Xamarin.Forms raises DateSelected, whose
            // handlers also call GetCollectionList, so one segment change can start more than one
            // load.
            dtBeginDate.Date = PriroVik.Helper.sData.DateTimeFromScreen(BeginDate);
            dtEndDate.Date = PriroVik.Helper.sData.DateTimeFromScreen(EndDate);
            GetCollectionList();
        }

        private void lstCollectionList_Refreshing(object sender, EventArgs e)
        {
            GetCollectionList();
            // The pull-to-refresh spinner is stopped at once because the load is not awaited; the
            // page's own indicator shows progress instead.
            lstCollectionList.IsRefreshing = false;
        }
    }
}
