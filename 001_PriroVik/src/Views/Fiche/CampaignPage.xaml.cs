/*
 * Shows one campaign in a popup page, with its lines on one tab and its header fields on the
 * other. The constructor keeps the header and the full line list, binds the header, fills in the
 * discount summary and the two segment titles. DetailItemLine rebuilds the list's source from the
 * stored lines. The search box, the campaign-only checkbox, pull-to-refresh and each appearance of
 * the page all call it. As each row appears, viewDetail_Appearing fills its labels and colour from
 * the line type and the theme, and the segment control swaps which of the two stacks is visible.
 */
using Rg.Plugins.Popup.Services;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Essentials;

using PriroVik.EntityMain.Campaign;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;

namespace PriroVik.Views.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CampaignPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Header of the shown campaign, also used as the page's BindingContext.
        /// </summary>
        private eCampaignHeader _Header = null;
        /// <summary>
        /// Full, unfiltered line list; every filter pass starts again from this list.
        /// </summary>
        private List<eCampaignLine> _Line = null;
        /// <summary>
        /// Checkbox state, kept so a later search text change still applies the campaign-only
        /// filter.
        /// </summary>
        private bool _OnlyCampaignLine = false;

        /// <summary>
        /// Read once when the page is created, so rows are coloured for the theme in effect at that
        /// moment.
        /// </summary>
        OSAppTheme currentTheme = Xamarin.Forms.Application.Current.RequestedTheme;
        public CampaignPage(eCampaign Campaign)
        {
            InitializeComponent();

            using (var locales = new SQLiteManager.General.GeneralLocalDB())
            {
                if (Campaign != null)
                {
                    _Header = Campaign.CampaignHeader;
                    _Line = Campaign.CampaignLine.ToList();

                    DetailItemLine();
                    BindingContext = _Header;

                    // Both totals must be positive, which also keeps the division away from zero.
                    // Example: discounts 25 and gross 200 give 12.50, shown as "( % 12.50 )
                    // 25.00".
                    if (_Header.TOTALDISCOUNTS > 0 && _Header.GROSSTOTAL > 0)
                    {
                        double Percentage = (_Header.TOTALDISCOUNTS / _Header.GROSSTOTAL) * 100;
                        lblAllDiscount.Text = "( % " + Percentage.ToString("N2") + " )  " + _Header.TOTALDISCOUNTS.ToString("N2");
                    }

                    // The order of these titles sets the indexes handled in
                    // SegmentControl_SelectionChanged: 0 is products, 1 is document info.
                    List<string> lstSegment = new List<string>()
                    {
                        MobileLanguages.Language.Fiche.lngFiche.Products,
                        MobileLanguages.Language.Fiche.lngFiche.DocumentInfo
                    };

                    SegmentControl.ItemsSource = lstSegment;
                    SegmentControl.VisibleSegmentsCount = lstSegment.Count;
                }
            }
        }
        protected override void OnAppearing()
        {
            DetailItemLine();
            base.OnAppearing();
        }

        /// <summary>
        /// Returning false keeps the popup open when its background is tapped, so it closes through
        /// btnClose.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            return false;
        }

        async void btnClose_Clicked(object sender, EventArgs e)
        {
            await Task.Delay(50);
            // Waits 50 ms, then removes every popup on the popup stack, not only this page.
            await Navigation.PopAllPopupAsync();
        }

        void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            DetailItemLine(txtSearchBar.Text, _OnlyCampaignLine);
        }

        void DetailItemLine(string SearchText = "", bool OnlyCampaignLine = false)
        {//Ayrıntı sayfsında listelenmesi

            // With no search text and no flag this is _Line itself. When no campaign was given it
            // is null, and the else branch below sets a null source.
            List<eCampaignLine> _List = _Line;

            if (!string.IsNullOrWhiteSpace(SearchText))
            {
                // A line matches if the text occurs in its stock name, stock code or line name,
                // compared lower-cased, upper-cased or as typed. Example: "abc" matches a stock
                // name "xABCy".
                _List = _List.Where(c => c.STOCKNAME.ToLower().Contains(SearchText.ToLower()) ||
                                         c.STOCKCODE.ToLower().Contains(SearchText.ToLower()) ||
                                         c.LINENAME.ToLower().Contains(SearchText.ToLower()) ||
                                         c.STOCKNAME.ToUpper().Contains(SearchText.ToUpper()) ||
                                         c.STOCKCODE.ToUpper().Contains(SearchText.ToUpper()) ||
                                         c.LINENAME.ToUpper().Contains(SearchText.ToUpper()) ||
                                         c.STOCKNAME.Contains(SearchText) ||
                                         c.LINENAME.Contains(SearchText) ||
                                         c.STOCKCODE.Contains(SearchText)).ToList();
            }

            // Applied after the text filter, so both conditions must hold.
            if (OnlyCampaignLine)
            {
                _List = _List.Where(c => c.isCAMPAIGNLINE).ToList();
            }

            if (_List != null)
            {
                // Passes a new list instance to the ListView on every call.
                List<eCampaignLine> _newList = _List.ToList();
                lstItemList.ItemsSource = _newList;
            }
            else
            {
                lstItemList.ItemsSource = _List;
            }
        }
        void lstItemList_Refreshing(object sender, EventArgs e)
        {
            DetailItemLine();
            lstItemList.IsRefreshing = false;
        }

        void lstItemList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection stops a tapped row from staying highlighted.
            lstItemList.SelectedItem = null;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    // Tablets get side margins of a sixth of the width each way. Example: a width
                    // of 900 gives 150 on the left and 150 on the right.
                    stackPage.Margin = new Thickness(width / 6, 50, width / 6, 50);
                }
                base.OnSizeAllocated(width, height);
            }
            catch (Exception) { }
        }

        private void viewDetail_Appearing(object sender, EventArgs e)
        {

            var viewCell = (ViewCell)sender;
            var item = viewCell.BindingContext as eCampaignLine;

            if (item != null)
            {
                Frame _frmMain = viewCell.FindByName<Frame>("frmMain");

                if (_frmMain != null)
                {
                    if (currentTheme == OSAppTheme.Light)
                        _frmMain.BackgroundColor = item.isCAMPAIGNLINE == true ? Color.LightYellow : Color.White;
                    else
                        _frmMain.BackgroundColor = item.isCAMPAIGNLINE == true ? Color.FromHex("#29468A") : Color.FromHex("#383838");
                }

                Label _lblLineType = viewCell.FindByName<Label>("lblLineType");
                Label _lblLineContent1 = viewCell.FindByName<Label>("lblLineContent1");
                Label _lblLineContent2 = viewCell.FindByName<Label>("lblLineContent2");
                Label _lblLineContent3 = viewCell.FindByName<Label>("lblLineContent3");

                if (_lblLineType != null)
                {
                    // The discount name is added in parentheses only when it is not blank.
                    _lblLineType.Text = item.LINENAME + " " + (!string.IsNullOrWhiteSpace(item.DISCOUNTNAME) ? " ( " + item.DISCOUNTNAME + " )" : "");
                }

                if (_lblLineContent1 != null)
                {
                    // Line types 0 and 1 show stock, quantity, price and net values on all three
                    // labels. Type 2 shows only the discount rate and total. Any other type leaves
                    // the labels unchanged.
                    if (item.LINETYPE == 0 || item.LINETYPE == 1)
                    {
                        _lblLineContent1.IsVisible = true;
                        _lblLineContent2.IsVisible = true;
                        _lblLineContent3.IsVisible = true;

                        _lblLineContent1.Text = MobileLanguages.Language.Stock.lngStock.Code + " : " + item.STOCKCODE + "  " + MobileLanguages.Language.Stock.lngStock.Name + " : " + item.STOCKNAME;
                        _lblLineContent2.Text = MobileLanguages.Language.Stock.lngStock.Quantity + " : " + item.AMOUNT.ToString(Helper.sData.UnitDecimal()) + "  " + MobileLanguages.Language.Stock.lngStock.Price + " : " + item.PRICE.ToString(Helper.sData.PriceDecimal()) + " " + MobileLanguages.Language.Stock.lngStock.Total + " : " + item.TOTAL.ToString(Helper.sData.TotalDecimal());
                        // Net unit price is the line net divided by the quantity. Example: a net
                        // of 90 over a quantity of 3 gives 30. A zero quantity divides by 1, so
                        // the line net itself is shown.
                        _lblLineContent3.Text = MobileLanguages.Language.Stock.lngStock.NetPrice + " : " + (item.LINENET / (item.AMOUNT == 0 ? 1 : item.AMOUNT)).ToString(Helper.sData.PriceDecimal()) + " " + MobileLanguages.Language.Stock.lngStock.NetTotal + " : " + item.LINENET.ToString(Helper.sData.TotalDecimal());
                    }
                    else if (item.LINETYPE == 2)
                    {
                        _lblLineContent1.IsVisible = true;
                        _lblLineContent1.Text = MobileLanguages.Language.Stock.lngStock.DiscountRate + " : " + item.DISCPER.ToString("N2") + "  " + MobileLanguages.Language.Stock.lngStock.Total + " : " + item.TOTAL.ToString("N2");

                        _lblLineContent2.IsVisible = false;
                        _lblLineContent3.IsVisible = false;
                    }
                }
            }
        }


        private void SegmentControl_SelectionChanged(object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            // Shows exactly one of the header stack and the line stack. Any other index leaves
            // both stacks as they are.
            switch (e.Index)
            {
                case 0: //ürünler
                    stackHeader.IsVisible = false;
                    stackLine.IsVisible = true;
                    break;
                case 1: //Belgebilgileri
                    stackHeader.IsVisible = true;
                    stackLine.IsVisible = false;
                    break;
                default:
                    break;
            }
        }

        private void ChkOnlyCampaign_StateChanged(object sender, Syncfusion.XForms.Buttons.StateChangedEventArgs e)
        {
            // Stores the flag first, so that the search handler reuses it, and then re-filters
            // using the current search text.
            _OnlyCampaignLine = e.IsChecked.Value;
            DetailItemLine(txtSearchBar.Text, _OnlyCampaignLine);
        }
    }
}
