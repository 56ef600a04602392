/*
 * Shows a page that totals a list of summary rows into labels each time it appears. Rows are split
 * by IOCODE, with 1 and 2 as the two groups, then summed per PROCESS code into fixed labels
 * formatted with N2 in the current culture. The net of the two cash totals goes into a final
 * summary label.
 */
using PriroVik.EntityMain.Report.DailySummary;
using PriroVik.CustomControls;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace PriroVik.Views.Report.DailySummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DailySummary : mContentPage
    {
        /// <summary>
        /// Only the reference is stored, so edits the caller makes to this list show up the next
        /// time the page appears.
        /// </summary>
        private List<eDailySummary> _dailyList;
        public DailySummary(List<eDailySummary> summary)
        {
            _dailyList = summary;
            InitializeComponent();
            Title = "Özet";
        }
        protected override void OnAppearing()
        {
            // Runs on every appearance, so the labels are rebuilt from the list's current contents
            // each time the page is shown.
            SetTotals(_dailyList);
            base.OnAppearing();
        }

        private void SetTotals(List<eDailySummary> list)
        {
            // For a null or empty list no label is written, so every label keeps whatever text it
            // already had.
            if (list != null && list.Count > 0)
            {
                // Rows whose IOCODE is neither 1 nor 2 are left out of every total.
                var IncomeList = list.Where(f => f.IOCODE == 1).ToList();
                var CashoutList = list.Where(f => f.IOCODE == 2).ToList();

                double totalCash = 0;
                double totalCashOut = 0;

                // With no income rows these labels keep their old text and totalCash stays 0.
                if (IncomeList != null && IncomeList.Count > 0)
                {
                    double totalSalesInvoice = IncomeList.Where(f => f.PROCESS == "F").Sum(f => f.TOTAL);
                    double totalCreditCard = IncomeList.Where(f => f.PROCESS == "KK").Sum(f => f.TOTAL);
                    double totalCashCollection = IncomeList.Where(f => f.PROCESS == "N").Sum(f => f.TOTAL);
                    double totalContractPrepayment = IncomeList.Where(f => f.PROCESS == "O").Sum(f => f.TOTAL);
                    double totalInvoiceCollection = IncomeList.Where(f => f.PROCESS == "FTR").Sum(f => f.TOTAL);
                    double totalWeb = IncomeList.Where(f => f.PROCESS == "WEB").Sum(f => f.TOTAL);

                    // When the total is zero or negative these two labels are not updated; when it
                    // is positive, both get the same value.
                    if (totalContractPrepayment > 0)
                    {
                        lblContractPrepaymentInvoice.Text = totalContractPrepayment.ToString("N2");
                        lblContractPrepaymentCollection.Text = totalContractPrepayment.ToString("N2");
                    }

                    // Example: F 1000, KK 300 and N 200 give 1000 - (300 + 200) = 500.
                    double totalSalesDifferent = (totalSalesInvoice - (totalCreditCard + totalCashCollection));

                    // F and KK rows are not part of this cash total; for example, N 200, O 0, FTR
                    // 100 and WEB 50 give 350.
                    totalCash = totalCashCollection + totalContractPrepayment + totalInvoiceCollection + totalWeb;
                    lblSalesInvoice.Text = totalSalesInvoice.ToString("N2");
                    lblCreditCardTotal.Text = totalCreditCard.ToString("N2");
                    lblCashCollection.Text = totalCashCollection.ToString("N2");
                    lblInvoiceCollection.Text = totalInvoiceCollection.ToString("N2");
                    lblWebTLCollection.Text = totalWeb.ToString("N2");
                    lblSalesDifferent.Text = totalSalesDifferent.ToString("N2");

                }

                if (CashoutList != null && CashoutList.Count > 0)
                {
                    double totalPurchServ = CashoutList.Where(f => f.PROCESS == "F1").Sum(f => f.TOTAL);
                    double totalPurchInvoice = CashoutList.Where(f => f.PROCESS == "F2").Sum(f => f.TOTAL);
                    double totalReturnedInvoice = CashoutList.Where(f => f.PROCESS == "F3").Sum(f => f.TOTAL);
                    double totalCashPayment = CashoutList.Where(f => f.PROCESS == "N").Sum(f => f.TOTAL);
                    double totalAdvancePayment = CashoutList.Where(f => f.PROCESS == "A").Sum(f => f.TOTAL);

                    // Example: F2 400, F3 50 and N 100 give 400 + 50 - 100 = 350.
                    double totalPurchDifferent = totalPurchInvoice + totalReturnedInvoice - totalCashPayment;
                    // F2 and F3 rows are not counted as cash out.
                    totalCashOut = totalPurchServ + totalCashPayment + totalAdvancePayment;
                    lblPurchServices.Text = totalPurchServ.ToString("N2");
                    lblPurchInvoice.Text = totalPurchInvoice.ToString("N2");
                    lblReturnedInvoice.Text = totalReturnedInvoice.ToString("N2");
                    lblCashPayment.Text = totalCashPayment.ToString("N2");
                    lblAdvancePayment.Text = totalAdvancePayment.ToString("N2");
                    lblPurchDiffrent.Text = totalPurchDifferent.ToString("N2");

                }

                // This label is written whenever the list is non-empty, even if neither group
                // matched; for example, 350 - 250 gives 100.00.
                lblCashSummary.Text = "Kasa Özeti : " + (totalCash - totalCashOut).ToString("N2");

            }
        }
    }
}
