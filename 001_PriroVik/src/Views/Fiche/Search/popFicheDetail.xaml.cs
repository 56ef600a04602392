/*
 * Shows one fiche in a popup: its header fields are bound to the page, and its item lines appear
 * in a searchable list with a quantity total. The constructor takes the header and lines from the
 * given FICHE and looks up the salesman, project and transporter in the local database. It also
 * fills the discount label and the two-segment switch between lines and header. DetailItemLine
 * filters the lines, sets the list source and rewrites the total; it runs from the constructor, on
 * appearing, on search text change and on pull-to-refresh. Each list cell shows or hides its
 * optional sections as it appears.
 */
using PriroVik.CustomControls;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager.General;
using MobileLanguages.Language.Fiche;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Syncfusion.XForms.Buttons;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.Helper;

namespace PriroVik.Views.Fiche.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popFicheDetail : PopupPage
    {
        /// <summary>
        /// Header of the fiche, used as the page's BindingContext and read again by each cell in
        /// viewDetail_Appearing for its SOURCE value.
        /// </summary>
        private eTempFiche _Fiche;
        /// <summary>
        /// The full, unfiltered line list; DetailItemLine builds filtered copies from it, so
        /// clearing the search brings every line back.
        /// </summary>
        private List<eTempItemLine> _Line;

        private bool _FromOrderTracking;
        public popFicheDetail(FICHE Fiche, bool FromOrderTracking = false)
        {
            InitializeComponent();

            // The database is opened only for the lookups below and disposed when the constructor
            // ends.
            using (GeneralLocalDB db = new GeneralLocalDB())
            {

                // With a null Fiche, both fields stay null; DetailItemLine then takes its else
                // branch on appearing, clearing the list and showing a total of 0.
                if (Fiche != null)
                {

                    _Line = Fiche.FicheLines;
                    _Fiche = Fiche.FicheHeader;
                    _FromOrderTracking = FromOrderTracking;
                    var newSalesman = db.GetSalesman(_Fiche.SALESMAN_ID);

                    if (newSalesman != null)
                    {
                        // Overwrites SALESMAN_NAME on the header before it is bound, so the bound
                        // label shows the code and definition, e.g. "( S01 ) - name".
                        _Fiche.SALESMAN_NAME = "( " + newSalesman.CODE + " ) - " + newSalesman.DEFINITION_;
                    }

                    var newProject = db.GetProject(_Fiche.PROJECT_REF);

                    if (newProject != null)
                    {
                        lblProjectCode.Text = newProject.CODE + " _ " + newProject.NAME;
                    }

                    var newTransporter = db.GetTransporter(_Fiche.TRANSPORTER_CODE);

                    if (newTransporter != null)
                    {
                        lbltransporterCode.Text = "( " + newTransporter.CODE + " ) - " + newTransporter.NAME;
                    }

                    // The list and its total are set directly on controls, so this does not depend
                    // on BindingContext being set first.
                    DetailItemLine();
                    BindingContext = _Fiche;

                    // Both values must be positive, which avoids a division by zero and leaves the
                    // label untouched when there is no discount; e.g. discounts 25 of gross 200
                    // give a rate of 12.5, shown as "( % 12.50 )  25.00".
                    if (_Fiche.TOTAL_DISCOUNTS > 0 && _Fiche.GROSS_TOTAL > 0)
                    {
                        var SaleTotalDiscountRate = ((_Fiche.TOTAL_DISCOUNTS) / (_Fiche.GROSS_TOTAL)) * 100;
                        lblAllDiscount.Text = "( % " + SaleTotalDiscountRate.ToString("N2") + " )  " + (_Fiche.TOTAL_DISCOUNTS).ToString("N2");
                    }

                    var DocumentInfo = new List<string>()
                    {
                        MobileLanguages.Language.Fiche.lngFiche.Products,
                        MobileLanguages.Language.Fiche.lngFiche.DocumentInfo,
                    };

                    // The segment order must match the indices in SegmentControl_SelectionChanged:
                    // 0 shows products, 1 shows document info.
                    SegmentControl.ItemsSource = DocumentInfo;
                    SegmentControl.VisibleSegmentsCount = DocumentInfo.Count;
                }
            }
        }

        protected override  void OnAppearing()
        {

           
             // Runs without search text, so each time the popup appears the list shows every line,
             // whatever is typed in the search bar.
             DetailItemLine();

            base.OnAppearing();
        }

        protected override bool OnBackgroundClicked()
        {
            // Prevent the popup from closing on background tap
            return false;
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            await Task.Delay(50);
            // Closes every open popup, not only this one.
            await Navigation.PopAllPopupAsync();

          }
         
        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            DetailItemLine(e.NewTextValue);
        }
         
        private void DetailItemLine(string SearchText = "")
        {
            List<eTempItemLine> Line = _Line;
            // Empty or whitespace-only text skips filtering, so all lines are shown.
            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                // A line matches when its name, code or barcode contains the text, compared in
                // lower case, upper case or as typed.
                Line = Line.Where(c =>
                 c.STOCK_NAME.ToLower().Contains(SearchText.ToLower())
                 || c.STOCK_CODE.ToLower().Contains(SearchText.ToLower())
                 || c.BARCODE.ToLower().Contains(SearchText.ToLower())
                  || c.STOCK_NAME.ToUpper().Contains(SearchText.ToUpper())
                 || c.STOCK_CODE.ToUpper().Contains(SearchText.ToUpper())
                 || c.BARCODE.ToUpper().Contains(SearchText.ToUpper())
                 || c.STOCK_NAME.Contains(SearchText)
                 || c.STOCK_CODE.Contains(SearchText)
                 || c.BARCODE.Contains(SearchText)).ToList();
            }

            if (Line != null)
            {
                var NewDocumentLineList = Line.ToList();
             
                lstItemList.ItemsSource = NewDocumentLineList;

                // The total covers only the lines now shown, so it follows the search filter.
                double gridAmount = NewDocumentLineList.Sum(g => g.AMOUNT);

                //#Dikkat Eğer iki adet birimi olan ürünlerin birimi YOK ise gizlenilecektir
                bool IsSecondUnit = Helper.sData.ActiveUser.GeneralSettings.DefaultUnitNumber == 1 ? false : true;

                double gridSecondAmount = 0.0;
                string gridSecondAmountString = "";
                // The second-unit total is appended only when DefaultUnitNumber is not 1; e.g.
                // lines with AMOUNT 3 and 2 and SECOND_AMOUNT 6 and 4 give "Quantity : 5 / 10".
                if (IsSecondUnit)
                {
                    gridSecondAmount = NewDocumentLineList.Sum(g => g.SECOND_AMOUNT);
                    gridSecondAmountString = " / " + gridSecondAmount.ToString("N0");
                }

                // N0 formatting shows the sums rounded to whole numbers.
                lblListAmountTotal.Text = MobileLanguages.Language.Stock.lngStock.Quantity + " : " + gridAmount.ToString("N0") + gridSecondAmountString;
            }
            else
            {
                lstItemList.ItemsSource = Line;
                lblListAmountTotal.Text = MobileLanguages.Language.Stock.lngStock.Quantity + " : 0";
            }
        }

        private void lstItemList_Refreshing(object sender, EventArgs e)
        {
            // Pull-to-refresh reloads without search text, then stops the refresh indicator.
            DetailItemLine();
            lstItemList.IsRefreshing = false;
        }

        private void lstItemList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection keeps tapped rows from staying highlighted; the event it
            // raises again, with a null item, only sets null again.
            lstItemList.SelectedItem = null;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                //Tablette iken popupun enini ayarlar Çünkü popUp un kocamanlığından kaynaklanıyor
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    // On tablets, a sixth of the width is used as the left and right margin, e.g.
                    // width 1200 gives 200 on each side and 50 above and below.
                    stackPage.Margin = new Thickness(width / 6, 50, width / 6, 50);
                }
                base.OnSizeAllocated(width, height);
            }
            catch (Exception)
            {
            }
        }

        private void viewDetail_Appearing(object sender, EventArgs e)
        {
            ViewCell viewCell = (ViewCell)sender;
            // The pattern variable _Line hides the field of the same name inside this method and
            // refers to this cell's line.
            if (viewCell.BindingContext is eTempItemLine _Line)
            {
                var _stackSecondAmount = viewCell.FindByName<StackLayout>("stackSecondAmount");
                // The second amount is shown only when the unit name and the second unit name
                // differ.
                if (_stackSecondAmount != null)
                {
                    //#BirimMi-İkinciBirimiAynıMı-İkinciBirimiVarMı?
                    _stackSecondAmount.IsVisible = _Line.UNIT_NAME != _Line.SECOND_UNIT_NAME;
                }

                var _stackSerialNumber = viewCell.FindByName<StackLayout>("stackSerialNumber");
                if (_stackSerialNumber != null)
                {
                    _stackSerialNumber.IsVisible = !string.IsNullOrWhiteSpace(_Line.SERIAL_NUMBERS);
                }

                var _stackLineExp = viewCell.FindByName<StackLayout>("stackLineExp");
                if (_stackLineExp != null)
                {
                    _stackLineExp.IsVisible = !string.IsNullOrWhiteSpace(_Line.LINEEXP);
                }

                var _stackLineVariant = viewCell.FindByName<StackLayout>("stackLineVariant");
                if (_stackLineVariant != null)
                {
                    _stackLineVariant.IsVisible = !string.IsNullOrWhiteSpace(_Line.VARIANTCODE);
                }

                // The order amount section is only ever set visible here, when the header SOURCE
                // is 3; this code never hides it again.
                if (_Fiche.SOURCE == 3)
                {
                    var stackOrderAmount = viewCell.FindByName<StackLayout>("stackOrderAmount");
                    if (stackOrderAmount != null)
                    {
                        stackOrderAmount.IsVisible = true;
                    }
                }

                var lblVatStatus = viewCell.FindByName<Label>("lblVatStatus");
                if (lblVatStatus != null)
                {
                    // Only a VAT_INC of exactly 1 shows Including; any other value shows
                    // Excluding.
                    if (_Line.VAT_INC == 1)
                    {
                        lblVatStatus.Text = MobileLanguages.Language.Fiche.lngFiche.Tax + " : " + MobileLanguages.Language.Fiche.lngFiche.Including;
                    }
                    else
                    {
                        lblVatStatus.Text = MobileLanguages.Language.Fiche.lngFiche.Tax + " : " + MobileLanguages.Language.Fiche.lngFiche.Excluding;
                    }
                }
            }
        }

        private void SegmentControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            // Only indices 0 and 1 are handled; any other index leaves both sections as they are.
            switch (e.Index)
            {
                case 0:
                    stackHeader.IsVisible = false;
                    stackLine.IsVisible = true;
                    break;
                case 1:
                    stackHeader.IsVisible = true;
                    stackLine.IsVisible = false;
                    break;
            }
        }
    }
}
