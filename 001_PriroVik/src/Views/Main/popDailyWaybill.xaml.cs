/*
 * Popup page for editing four waybill fields: two explanation texts, a plate number and a fiche
 * special code. Opening it fills the entries from the record that DailyProcess returns, if one
 * exists. Save builds a new record from the entries, hands it to DailyProcess and closes the
 * popup, while Close only closes it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using PriroVik.CustomControls;
using PriroVik.Helper;
using Rg.Plugins.Popup.Extensions;
using PriroVik.SQLiteManager.DailyProcess;
using PriroVik.Model.DailyProcess;

namespace PriroVik.Views.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popDailyWaybill : PopupPage
    {
        public popDailyWaybill()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because it writes into the entry controls
            // created there.
            GetDocNumber();
        }

        protected override bool OnBackgroundClicked()
        {
            // Returning false keeps the popup open when the user taps outside it, so only the
            // buttons close it.
            return false;
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            await Task.Delay(100);
            await Navigation.PopPopupAsync();
        }

        private void GetDocNumber()
        {
            using (DailyProcess dailyProcess = new DailyProcess())
            {
                eDailyWaybillProcess dataForWaybillProcess = dailyProcess.GetForWaybill();
                // With no stored record, the entries keep their XAML defaults.
                if (dataForWaybillProcess != null)
                {
                    txtExp1.Text = dataForWaybillProcess.Exp1;
                    txtExp2.Text = dataForWaybillProcess.Exp2;
                    txtPlateNumber.Text = dataForWaybillProcess.PlateNumber;
                    txtFicheSpecode.Text = dataForWaybillProcess.Specode1;
                }
            }
        }

        private async void btnSave_Clicked(object sender, EventArgs e)
        {
            using (DailyProcess dailyProcess = new DailyProcess())
            {
                eDailyWaybillProcess eDailyWaybillProcess = new eDailyWaybillProcess();
                eDailyWaybillProcess.Exp1 = txtExp1.Text;
                eDailyWaybillProcess.Exp2 = txtExp2.Text;
                eDailyWaybillProcess.PlateNumber = txtPlateNumber.Text;
                eDailyWaybillProcess.Specode1 = txtFicheSpecode.Text;
                // The save runs before the delay and pop, and the DailyProcess instance is
                // disposed only after the popup has been popped.
                dailyProcess.SaveForWaybill(eDailyWaybillProcess);
                await Task.Delay(120);
                await Navigation.PopPopupAsync();
            }
        }
    }
}
