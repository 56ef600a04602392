/*
 * Builds a customer-card tab page with two Syncfusion charts for one customer card. The
 * constructor gives both charts the same title styling and a five-color custom palette. It then
 * sets each chart's binding context to a ChartConverter that wraps one of the card's lists, and
 * the XAML bindings take their series data from that. On each layout pass, the stacks holding the
 * charts are resized in proportion to the page height.
 */
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.Stock;
using PriroVik.CustomControls;
using PriroVik.Helper;
using MobileLanguages;
using Syncfusion.SfChart.XForms;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Customers.CustomerDetail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailGraphics : mContentPage
    {
        public DetailGraphics(eCustomerCard Detail)
        {
            // InitializeComponent must run first, because the chart and stack fields come from the
            // XAML and are null before it.
            InitializeComponent();
            this.Title = Language.Customer.lngCustomer.Graphics;
            this.IconImageSource = ImageSource.FromFile("graphicsCard.png");

            ChartSalesPerMonth.Title.TextColor = Color.Maroon;
            ChartSalesPerMonth.Title.FontSize = 12;
            ChartSalesPerMonth.Title.FontAttributes = FontAttributes.Bold;
            ChartSalesPerMonth.Title.TextAlignment = TextAlignment.Center;
            // With the Custom palette, series take their brushes from this list in order.
            ChartSalesPerMonth.ColorModel = new ChartColorModel
            {
                Palette = ChartColorPalette.Custom,
                CustomBrushes = new ChartColorCollection()
                            {
                                Color.Green,
                                Color.FromRgb(255,55,0),
                                Color.Blue,
                                Color.Gray,
                                Color.Pink
                            }
            };
            
            ChartTop10Customers.Title.TextColor = Color.Maroon;
            ChartTop10Customers.Title.FontSize = 12;
            ChartTop10Customers.Title.FontAttributes = FontAttributes.Bold;
            ChartTop10Customers.Title.TextAlignment = TextAlignment.Center;
            ChartTop10Customers.ColorModel = new ChartColorModel
            {
                Palette = ChartColorPalette.Custom,
                CustomBrushes = new ChartColorCollection()
                            {
                                Color.Green,
                                Color.FromRgb(255,55,0),
                                Color.Blue,
                                Color.Gray,
                                Color.Pink
                            }
            };
            // The top-customers chart is fed from the card's Top5Products list, and the monthly
            // chart from SalesPerMonth.
            ChartTop10Customers.BindingContext = new ChartConverter<eCustomerLastPrice>(Detail.Top5Products);
            ChartSalesPerMonth.BindingContext = new ChartConverter<eCustomerLastPrice>(Detail.SalesPerMonth);
        }
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                // For example, a height of 800 gives each stack 700.
                double cHeight = height * 7 / 8;//Toplam Yüksekliğin 7/8 e 1'i
                stackChartSalesPerMonth.HeightRequest = cHeight;
                stackChartTop10Items.HeightRequest = cHeight;
                // The base layout runs only after both new height requests are set.
                base.OnSizeAllocated(width, height);
            }
            catch (Exception ex) { }
        }
    }
}
