/*
 * Builds a chart-ready purchase or sales analysis for a tapped entry in the lstGeneralAnalysis
 * list. The typed constructor stores the entity context, creates the clsMngType helper, sets the
 * report procedure and fills the list. OnAppearing reads the app configuration and, when
 * credit/debit display is on, loads the four chart designs into PickerDesignList. A tap runs the
 * report procedure for the selected entry's code, turns the rows into Data points chosen by the
 * picker index, and binds the page to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;


using System.Collections.ObjectModel;
using PriroVik.EntityMain;
using Mim.Barcode;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Tables;
using MobileLanguages;
using Syncfusion.Pdf.Grid;
using PriroVik.CustomControls;
using Rg.Plugins.Popup.Extensions;
using Acr.UserDialogs;

namespace PriroVik.Views.Report.Manager
{	
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class mPurchaseSalesAnalysis : mContentPage
    {
        /// <summary>
        /// Entity context passed to every clsMngType call; stays null when the parameterless
        /// constructor is used.
        /// </summary>
        PriroVik_Entities obj;
        clsMngType oMethod;
        string ReportProcedure;
        string AnalysisType;
        string IFD;

        /// <summary>
        /// Created in the typed constructor but not read or filled anywhere here.
        /// </summary>
        ObservableCollection<clsNameList> lstSelectedGraphValues;

        /// <summary>
        /// Copied from the app configuration's show_Credit_Debit on each appearance; only the value
        /// 1 loads the picker.
        /// </summary>
        int CreditDebit = 0;
        public mPurchaseSalesAnalysis()
        {
            InitializeComponent();
        }

        public mPurchaseSalesAnalysis(PriroVik_Entities obj, string Type)
        {
            InitializeComponent();


            this.obj = obj;
            // Must be set before LoadCombo, which fills the list through this helper using
            // ReportProcedure.
            oMethod = new clsMngType();

            AnalysisType = Type;

            // Both outcomes give ReportProcedure the same procedure name and copy the type into
            // IFD.
            if (AnalysisType == Constants.Purchase)
            {
                ReportProcedure = "SP_Code_PurchaseSalesReport_Rpt";
                IFD = AnalysisType;
            }
            else
            {
                ReportProcedure = "SP_Code_PurchaseSalesReport_Rpt";
                IFD = AnalysisType;
            }

            lstSelectedGraphValues = new ObservableCollection<clsNameList>();

            LoadCombo();

        }

        /// <summary>
        /// Fills lstGeneralAnalysis by reference from ReportProcedure, passing GroupName and
        /// AccountCode as the column names; a tapped row's Code later becomes the procedure
        /// argument.
        /// </summary>
        private void LoadCombo()
        {
            //-- Load Analysis Wise--------------------------------
            oMethod.FillTableAnalysisWise(ref lstGeneralAnalysis, obj, null, ReportProcedure,
                "GroupName", "AccountCode", "GroupName", "AccountCode");

        }


        protected async override void OnAppearing()
        {
            base.OnAppearing();


            // The parameterless constructor leaves oMethod null, so the configuration lookup is
            // skipped for that page.
            if (oMethod == null) return;
            var objAppConfig = oMethod.fGetAppConfiguration(obj);
            CreditDebit = objAppConfig.show_Credit_Debit;

            // The picker order here fixes the meaning of the indices in ReportWiseDataFill: 0
            // monthly pie, 1 stock bar, 2 credit, 3 debit.
            if (CreditDebit == 1)
            {
                PickerDesignList.ItemsSource = new List<string>() {
                    Resources_Lang.MonthValuePie,
                    Resources_Lang.ToStockValueBar,
                    Resources_Lang.Credit,
                    Resources_Lang.Debit

                };

                PickerDesignList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns the Name of the selected list row, cast as ListViewItemSource.
        /// </summary>
        public string SelectedItem1
        {
            get
            {
                var pItem = lstGeneralAnalysis.SelectedItem as ListViewItemSource;

                return pItem.ListItem.Name;
            }
        }

        async void ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Without a selection the report code cannot be read, so the user is alerted and
            // nothing is loaded.
            if (lstGeneralAnalysis.SelectedItem == null)
            {
                await DisplayAlert(Resources_Lang.MessageAlert_ValuesNotSelected, Resources_Lang.MessageAlert_ValuesNotSelectedContent, Resources_Lang.OKButton);
                return;

            }

            //--Show Report Output Data -------------------------------------

            ReportWiseDataFill();

        }

        ObservableCollection<Data> oDataList;
        /// <summary>
        /// Each call builds a new collection and rebinds, so earlier results are replaced rather
        /// than merged.
        /// </summary>
        private async void ReportWiseDataFill()
        {
            

            oDataList = new ObservableCollection<Data>();
        
            var LoadAnalysisMode = lstGeneralAnalysis.SelectedItem as ListViewItemSource;

            var pAnalysisWise = new List<string>() { LoadAnalysisMode.ListItem.Code };

            // The selected row's Code is the single procedure parameter; the returned table is
            // mapped to clsReport rows.
            var Result = oMethod.fGetCommonProcedures(obj, pAnalysisWise, ReportProcedure).DataTableToList<clsReport>();

            // Sums Amount over every returned row, whichever Type the picker later selects.
            decimal TotalAmount = Result.Sum(c => c.Amount); 
            List<decimal> lstPercentage = new List<decimal>();
            

            switch (PickerDesignList.SelectedIndex)
            {
                case 0 :
                    // Month is a string, so the descending sort is alphabetical: Sep, Oct, Nov,
                    // May, Mar, Jun, Jul, Jan, Feb, Dec, Aug, Apr.
                    foreach (var item in Result.OrderByDescending(c=> c.Month))
                    { 
                       oDataList.Add(new Data
                        {
                            Item = item.Month,
                            Value = item.Amount,
                            Color = DifferentColors(item.Month)
                        });
                        
                        // Rounds to two decimals; for example 250 of a 1000 total gives 25.00. A
                        // zero total yields 0 and avoids division by zero.
                        var Percent = TotalAmount == 0 ? 0 : Math.Round((item.Amount / TotalAmount) * 100 , 2);

                        lstPercentage.Add(Percent);
                          
                    }
                    break;
                case 1:
                    // Index 1 keeps only rows with Type "S".
                    foreach (var item in Result.Where(c => c.Type == "S"))
                    {
                        oDataList.Add(new Data
                        {
                            Item = item.ItemName,
                            Value = item.Amount,
                            Color = item.Type == "D" ? Color.LightCoral : Color.Teal
                        });
                        
                        var Percent = TotalAmount == 0 ? 0 : Math.Round((item.Amount / TotalAmount) * 100 , 2);

                        lstPercentage.Add(Percent);

                    }
                    break;
                case 2:
                    // Index 2 keeps rows with Type "C", so every point gets LightCoral.
                    foreach (var item in Result.Where(c => c.Type == "C"))
                    {
                         oDataList.Add(new Data
                        {
                            Item = item.ItemName,
                            Value = item.Amount,
                            Color = item.Type == "C" ? Color.LightCoral : Color.Teal
                        });
                        
                        var Percent = TotalAmount == 0 ? 0 : Math.Round((item.Amount / TotalAmount) * 100 , 2);

                        lstPercentage.Add(Percent);

                    }
                    break;
                case 3:
                     // Index 3 keeps rows with Type "D", so every point gets Teal.
                     foreach (var item in Result.Where(c => c.Type == "D"))
                    {
                         oDataList.Add(new Data
                        {
                            Item = item.ItemName,
                            Value = item.Amount,
                            Color = item.Type == "C" ? Color.LightCoral : Color.Teal
                        });
                        
                        var Percent = TotalAmount == 0 ? 0 : Math.Round((item.Amount / TotalAmount) * 100 , 2);

                        lstPercentage.Add(Percent);

                    }
                    break;
                
                // Any other index, including -1 when nothing is selected, leaves the collection
                // empty.
                default:
                    break;
            }

            BindingContext = oDataList;

        }


        /// <summary>
        /// Matches only these exact three-letter English month abbreviations, case-sensitively; any
        /// other text gets White.
        /// </summary>
        private Color DifferentColors(string type)
        {
            switch (type)
            {
                case "Jan":
                    return Color.LightBlue;
                case "Feb":
                    return Color.LightSkyBlue;
                case "Mar":
                    return Color.LightCyan;
                case "Apr":
                    return Color.CornflowerBlue;
                case "May":
                    return Color.LightSeaGreen;
                case "Jun":
                    return Color.LightGreen;
                case "Jul":
                    return Color.LightBlue;
                case "Aug":
                    return Color.LightBlue;
                case "Sep":
                    return Color.LightBlue;
                case "Oct":
                    return Color.LightPink;
                case "Nov":
                    return Color.LightCoral;
                case "Dec":
                    return Color.LightBlue;
                default:
                    return Color.White;

            }
        }
    }

    
}
