/*
 * Shows three charts for one stock card: top customers, monthly sales and top salesmen. The
 * constructor gives every chart the same series label, title style and colours, then binds each
 * one to a list from the card. Each time the page is resized, every chart's container is set to
 * seven eighths of the page height.
 */
using PriroVik.CustomControls;
using PriroVik.EntityMain.Stock;
using MobileLanguages.Language.Stock;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace PriroVik.Views.Stock.StockDetail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class sDetailGraphics : mContentPage
    {
        public sDetailGraphics(eStockCard Detail)
        {
            InitializeComponent();
            Title = lngStock.Graphics;
            IconImageSource = "graphicsCard.png";
            // The label is the name of the card's first unit, or an empty string when Units is
            // null or empty. The next two lines apply the same rule to the other two charts.
            ChartTop10Customers.Series[0].Label = Detail.Units == null || !Detail.Units.Any() ? "" : Detail.Units[0].NAME;
            ChartSalesPerMonth.Series[0].Label = Detail.Units == null || !Detail.Units.Any() ? "" : Detail.Units[0].NAME;
            ChartTop10Salesman.Series[0].Label = Detail.Units == null || !Detail.Units.Any() ? "" : Detail.Units[0].NAME;
            ChartSalesPerMonth.Title.TextColor = Color.Maroon;
            ChartSalesPerMonth.Title.FontSize = 12;
            ChartSalesPerMonth.Title.FontAttributes = FontAttributes.Bold;
            ChartSalesPerMonth.Title.TextAlignment = Xamarin.Forms.TextAlignment.Center;
            // The other two charts repeat this title style and the same five custom brushes, so
            // all three look alike.
            ChartSalesPerMonth.ColorModel = new Syncfusion.SfChart.XForms.ChartColorModel { Palette = Syncfusion.SfChart.XForms.ChartColorPalette.Natural, CustomBrushes = new Syncfusion.SfChart.XForms.ChartColorCollection() { Color.Green, Color.FromRgb(255, 55, 00), Color.Blue, Color.Red, Color.Gray } };

            ChartTop10Customers.Title.TextColor = Color.Maroon;
            ChartTop10Customers.Title.FontSize = 12;
            ChartTop10Customers.Title.FontAttributes = FontAttributes.Bold;
            ChartTop10Customers.Title.TextAlignment = Xamarin.Forms.TextAlignment.Center;
            ChartTop10Customers.ColorModel = new Syncfusion.SfChart.XForms.ChartColorModel { Palette = Syncfusion.SfChart.XForms.ChartColorPalette.Natural, CustomBrushes = new Syncfusion.SfChart.XForms.ChartColorCollection() { Color.Green, Color.FromRgb(255, 55, 00), Color.Blue, Color.Red, Color.Gray } };

            ChartTop10Salesman.Title.TextColor = Color.Maroon;
            ChartTop10Salesman.Title.FontSize = 12;
            ChartTop10Salesman.Title.FontAttributes = FontAttributes.Bold;
            ChartTop10Salesman.Title.TextAlignment = Xamarin.Forms.TextAlignment.Center;
            ChartTop10Salesman.ColorModel = new Syncfusion.SfChart.XForms.ChartColorModel { Palette = Syncfusion.SfChart.XForms.ChartColorPalette.Natural, CustomBrushes = new Syncfusion.SfChart.XForms.ChartColorCollection() { Color.Green, Color.FromRgb(255, 55, 00), Color.Blue, Color.Red, Color.Gray } };
            // Each chart gets its own ChartConverter over one list from the card. Each converter
            // is typed on eCustomerLastPrice, so each list must hold that type.
            ChartTop10Customers.BindingContext = new Helper.ChartConverter<eCustomerLastPrice>(Detail.PrefferedTop5Customer);
            ChartSalesPerMonth.BindingContext = new Helper.ChartConverter<eCustomerLastPrice>(Detail.MonthlySalesAmount);
            ChartTop10Salesman.BindingContext = new Helper.ChartConverter<eCustomerLastPrice>(Detail.Top10Salesman);


        }

        

        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                var parentHeight = height;
                

                // For example, a height of 800 gives each container a HeightRequest of 700.
                this.stackChartSalesPerMonth.HeightRequest = ((parentHeight * 7) / 8) ;
                this.stackChartTop10Customers.HeightRequest = ((parentHeight * 7) / 8) ;
                this.stackChartTop10Salesman.HeightRequest = ((parentHeight * 7) / 8) ;
                // This call is inside the try block. If any line above throws, the exception is
                // dropped and this call is not reached.
                base.OnSizeAllocated(width, height);
            }
            catch (Exception)
            {
            }
        }
    }
}
