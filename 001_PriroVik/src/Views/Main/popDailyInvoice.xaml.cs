/*
 * Popup page for viewing and editing the daily invoice header: two expense texts, a plate number
 * and a special code. The constructor loads any stored values from DailyProcess.GetForInvoice into
 * the entries. Save builds a new record from the entries, passes it to SaveForInvoice and closes
 * the popup. Tapping outside does not dismiss it, so the Close and Save buttons are how it is
 * closed.
 */
using PriroVik.SQLiteManager.DailyProcess;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popDailyInvoice : PopupPage
    {
        public popDailyInvoice()
        {
            InitializeComponent();

            GetDocNumber();
        }

        /// <summary>
        /// Returning false keeps the popup open when the area around it is tapped.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            return false;
        }

        async void btnClose_Clicked(System.Object sender, System.EventArgs e)
        {
            await Task.Delay(100);
            await Navigation.PopPopupAsync();
        }

        void GetDocNumber()
        {
            using(DailyProcess daily = new DailyProcess())
            {
                Model.DailyProcess.eDailyInvoiceProcess eDInvoice = daily.GetForInvoice();

                // With no stored record, the entries keep the values set in the XAML.
                if(eDInvoice != null)
                {
                    txtExp1.Text = eDInvoice.Exp1;
                    txtExp2.Text = eDInvoice.Exp2;
                    txtPlateNumber.Text = eDInvoice.PlateNumber;
                    txtFicheSpecode.Text = eDInvoice.Specode1;
                }
            }
        }

        async void btnSave_Clicked(System.Object sender, System.EventArgs e)
        {
            using(DailyProcess daily = new DailyProcess())
            {
                // The record takes all four entry values as they stand, empty entries included,
                // and nothing is carried over from the stored record.
                Model.DailyProcess.eDailyInvoiceProcess eDInvoice = new Model.DailyProcess.eDailyInvoiceProcess();

                eDInvoice.Exp1 = txtExp1.Text;
                eDInvoice.Exp2 = txtExp2.Text;
                eDInvoice.PlateNumber = txtPlateNumber.Text;
                eDInvoice.Specode1 = txtFicheSpecode.Text;

                daily.SaveForInvoice(eDInvoice);

                await Task.Delay(120);
                await Navigation.PopPopupAsync();
            }
        }
    }
}
