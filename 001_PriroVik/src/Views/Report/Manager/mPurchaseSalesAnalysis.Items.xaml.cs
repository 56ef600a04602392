/*
 * Builds in code the row templates for the two analysis lists of a manager purchase and sales
 * report page. Each template class turns out a fresh ViewCell whose labels bind to the row object
 * set as its BindingContext. Labels are made by the shared BoundLabel helper, which prefixes each
 * number with a caption in the current language. The monthly template also adds two context-menu
 * items that call the page's own Purchaces and Sales handlers, handing over the clicked row.
 */
using PriroVik.Model.Report.Manager;
using Syncfusion.SfBusyIndicator.XForms;
using Xamarin.Forms;

namespace PriroVik.Views.Report.Manager
{
    public partial class mPurchaseSalesAnalysis
    {
        #region Controls (the page is built in code by InitializeComponent; it has no .xaml)
        private ListView lstGeneralAnalysis;
        private ListView lstAnalysis;
        private StackLayout stackDesign;
        private Picker PickerDesignList;
        private StackLayout stackSendEmail;
        private Image imgSendEmail;
        private StackLayout stackShare;
        private Image imgShare;
        private SfBusyIndicator indicator;
        #endregion

        #region Item templates
        /// <summary>Firma genel durumu satırı (eManagerAnalysisHeader).</summary>
        private sealed class GeneralAnalysisItemTemplate
        {
            internal mPurchaseSalesAnalysis root;
            internal object[] parentValues;

            /// <summary>
            /// Adds eleven labels in a fixed order, one per total of an eManagerAnalysisHeader. The
            /// bindings resolve against whatever BindingContext the list gives the cell, so one
            /// template serves every row. Each call returns a new cell.
            /// </summary>
            internal object LoadDataTemplate()
            {
                StackLayout stack = new StackLayout { Padding = new Thickness(5) };
                stack.Children.Add(BoundLabel(nameof(eManagerAnalysisHeader.SatisToplam), MobileLanguages.Language.Report.lngReportHeader.Sales));
                stack.Children.Add(BoundLabel(nameof(eManagerAnalysisHeader.SatisIadeToplam), MobileLanguages.Language.Report.lngReportHeader.ReturnOfSale));
                stack.Children.Add(BoundLabel(nameof(eManagerAnalysisHeader.AlisToplam), MobileLanguages.Language.Report.lngReportHeader.Purchases));
                stack.Children.Add(BoundLabel(nameof(eManagerAnalysisHeader.MasrafToplam), MobileLanguages.Language.Report.lngReportHeader.Expenses));
                stack.Children.Add(BoundLabel(nameof(eManagerAnalysisHeader.MaliyetToplam), MobileLanguages.Language.Report.lngReportHeader.Cost));
                stack.Children.Add(BoundLabel(nameof(eManagerAnalysisHeader.KazancToplam), MobileLanguages.Language.Report.lngReportHeader.Profit));
                stack.Children.Add(BoundLabel(nameof(eManagerAnalysisHeader.CariBorcToplam), MobileLanguages.Language.Report.lngReportHeader.CustomerDebt));
                stack.Children.Add(BoundLabel(nameof(eManagerAnalysisHeader.CariAlacakToplam), MobileLanguages.Language.Report.lngReportHeader.OurDebt));
                stack.Children.Add(BoundLabel(nameof(eManagerAnalysisHeader.EnvanterToplamGenel), MobileLanguages.Language.Report.lngReportHeader.InventoryStatus));
                stack.Children.Add(BoundLabel(nameof(eManagerAnalysisHeader.KasaToplam), MobileLanguages.Language.Report.lngReportHeader.Safe));
                stack.Children.Add(BoundLabel(nameof(eManagerAnalysisHeader.BankaToplam), MobileLanguages.Language.Report.lngReportHeader.Bank));
                return new ViewCell { View = stack };
            }
        }

        /// <summary>Aylık durum satırı (eManagerAnalysisLines); alış / satış faturalarına menüden geçilir.</summary>
        private sealed class AnalysisItemTemplate
        {
            /// <summary>
            /// Must be set before LoadDataTemplate runs, because that method subscribes root's
            /// handlers. A null root throws NullReferenceException while the cell is being built.
            /// </summary>
            internal mPurchaseSalesAnalysis root;
            internal object[] parentValues;

            /// <summary>
            /// Shows the period heading and three captioned totals of an eManagerAnalysisLines. It
            /// then attaches two menu items, so the cell comes back with exactly two context
            /// actions.
            /// </summary>
            internal object LoadDataTemplate()
            {
                StackLayout stack = new StackLayout { Padding = new Thickness(5) };
                Label lblPeriod = new Label { FontAttributes = FontAttributes.Bold };
                // Bound without a StringFormat, so Ay_Yil is shown as it is, with no caption.
                lblPeriod.SetBinding(Label.TextProperty, new Binding(nameof(eManagerAnalysisLines.Ay_Yil)));
                stack.Children.Add(lblPeriod);
                stack.Children.Add(BoundLabel(nameof(eManagerAnalysisLines.SatisToplam), MobileLanguages.Language.Report.lngReportHeader.Sales));
                stack.Children.Add(BoundLabel(nameof(eManagerAnalysisLines.AlisToplam), MobileLanguages.Language.Report.lngReportHeader.Purchases));
                stack.Children.Add(BoundLabel(nameof(eManagerAnalysisLines.KazancToplam), MobileLanguages.Language.Report.lngReportHeader.Profit));

                ViewCell cell = new ViewCell { View = stack };
                MenuItem purchases = new MenuItem { Text = MobileLanguages.Language.Report.lngReportHeader.PurchaseInvoices };
                // The "." path binds the parameter to the row object itself. The clicked MenuItem
                // therefore carries that month's row for the handler to read.
                purchases.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));
                purchases.Clicked += root.Purchaces;
                MenuItem sales = new MenuItem { Text = MobileLanguages.Language.Report.lngReportHeader.SalesInvoices };
                sales.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));
                sales.Clicked += root.Sales;
                // In Xamarin.Forms, context actions appear on a long press on Android and on a
                // swipe on iOS.
                cell.ContextActions.Add(purchases);
                cell.ContextActions.Add(sales);
                return cell;
            }
        }

        /// <summary>
        /// The caption is built into the format string ahead of " : {0:N2}". With caption "Sales"
        /// and a value of 1234.5, an en-US culture shows "Sales : 1,234.50"; N2 follows the current
        /// culture's separators. Because the caption becomes part of the format, it must not
        /// contain braces.
        /// </summary>
        private static Label BoundLabel(string path, string caption)
        {
            Label label = new Label();
            label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: caption + " : {0:N2}"));
            return label;
        }
        #endregion
    }
}
