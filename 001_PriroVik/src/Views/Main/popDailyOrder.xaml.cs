/*
 * Shows the stored daily order's Exp1, Exp2, plate number and Specode1 values in four entry boxes
 * when the popup opens, and writes the edited values back through the SQLite daily process on
 * save. The popup closes only through its close and save buttons.
 */
using PriroVik.CustomControls;
using PriroVik.Helper;
using MobileLanguages.Language.Common;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class popDailyOrder : Rg.Plugins.Popup.Pages.PopupPage
    {
        public popDailyOrder()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because GetDocNumber writes into the entry controls
            // it creates.
            GetDocNumber();
        }

        protected override bool OnBackgroundClicked()
        {
            // Returning false keeps the popup open when the user taps outside it.
            return false;
        }

        private async void btnClose_Clicked(object sender, EventArgs e)
        {
            await Task.Delay(100);
            await this.Navigation.PopPopupAsync();
        }
        void GetDocNumber()
        {
            using (SQLiteManager.DailyProcess.DailyProcess dailyOrderProcess = new SQLiteManager.DailyProcess.DailyProcess())
            {
                var eDailyOrder = dailyOrderProcess.GetForOrder();

                // With no stored record, the entries keep whatever the XAML gives them.
                if(eDailyOrder != null)
                {
                    txtExp1.Text = eDailyOrder.Exp1;
                    txtExp2.Text = eDailyOrder.Exp2;
                    txtPlateNumber.Text = eDailyOrder.PlateNumber;
                    txtFicheSpecode.Text = eDailyOrder.Specode1;
                }
            }
        }

        private async void btnSave_Clicked(object sender, EventArgs e)
        {
            using (SQLiteManager.DailyProcess.DailyProcess dailyProcess = new SQLiteManager.DailyProcess.DailyProcess())
            {
                // Only the four entry values are set on this new object before saving.
                var eDailyOrder = new Model.DailyProcess.eDailyOrderProcess();
                eDailyOrder.Exp1 = txtExp1.Text;
                eDailyOrder.Exp2 = txtExp2.Text;
                eDailyOrder.PlateNumber = txtPlateNumber.Text;
                eDailyOrder.Specode1 = txtFicheSpecode.Text;
                dailyProcess.SaveForOrder(eDailyOrder);
                await Task.Delay(120);
                await this.Navigation.PopPopupAsync();
            }
        }
    }
}
