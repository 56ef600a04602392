/*
 * Shows a popup for editing up to five general discount rows of a temporary fiche, each row paired
 * with a rate field and a total field. On construction the rows are read from the local database,
 * copied into the fields and run once through CalculateDiscount. That method copies the fields
 * back into the rows, saves them, marks the fiche as discounted and reloads both the fiche and the
 * rows. Rates can also be filled from a customer's last discounts fetched from the server. When
 * the popup disappears, the current fiche is broadcast through MessagingCenter.
 */
using System.Threading.Tasks;
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.SQLiteManager.Fiche;
using MobileLanguages.Language.Common;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.Services.Customer;

namespace PriroVik.Views.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeneralDiscount : PopupPage
    {
        /// <summary>
        /// The fiche being edited. It is replaced by a reloaded copy after each successful save,
        /// and that copy is what OnDisappearing sends.
        /// </summary>
        eTempFiche _TempFiche;
        /// <summary>
        /// Discount rows of the fiche: row i maps to the i-th rate and total field pair, and rows
        /// past index 4 have no fields.
        /// </summary>
        List<eGeneralDiscount> _GenDiscList;
        /// <summary>
        /// Returning false keeps the popup open when the area outside it is tapped.
        /// </summary>
        protected override bool OnBackgroundClicked() { return false; }
        protected override void OnDisappearing()
        {
            // Subscribers to "popGeneralDiscount" receive the last saved and reloaded fiche, or
            // the one passed in if no save succeeded.
            MessagingCenter.Send(this, "popGeneralDiscount", _TempFiche);
            base.OnDisappearing();
        }
        /// <summary>
        /// The fields are read-only while they are filled. CalculateDiscount(true) reaches no
        /// await, so the save on opening finishes inside this constructor before the fields become
        /// editable.
        /// </summary>
        public GeneralDiscount(eTempFiche Fiche)
        {
            _TempFiche = Fiche;
            InitializeComponent();
            SetDisableNumericItem();
            InitializeDiscount(Fiche);
            getDiscountSettings();
            SetEnableNumericItem();
        }
        /// <summary>
        /// Switches all ten rate and total fields to read-only; the enable method below reverses
        /// it. Each call that fills fields from code sits between the two.
        /// </summary>
        void SetDisableNumericItem()
        {
            txtDiscrate1.IsEditable = false;
            txtDiscTotal1.IsEditable = false;
            txtDiscrate2.IsEditable = false;
            txtDiscTotal2.IsEditable = false;
            txtDiscrate3.IsEditable = false;
            txtDiscTotal3.IsEditable = false;
            txtDiscrate4.IsEditable = false;
            txtDiscTotal4.IsEditable = false;
            txtDiscrate5.IsEditable = false;
            txtDiscTotal5.IsEditable = false;
        }
        void SetEnableNumericItem()
        {
            txtDiscrate1.IsEditable = true;
            txtDiscTotal1.IsEditable = true;
            txtDiscrate2.IsEditable = true;
            txtDiscTotal2.IsEditable = true;
            txtDiscrate3.IsEditable = true;
            txtDiscTotal3.IsEditable = true;
            txtDiscrate4.IsEditable = true;
            txtDiscTotal4.IsEditable = true;
            txtDiscrate5.IsEditable = true;
            txtDiscTotal5.IsEditable = true;
        }
        /// <summary>
        /// Uses a connection that is disposed right after the read, and stores the fiche with its
        /// rows so later saves use the matching pair.
        /// </summary>
        void InitializeDiscount(eTempFiche Fiche)
        {
            _TempFiche = Fiche;
            using (FicheLocalDB FicheDB = new FicheLocalDB())
            {
                _GenDiscList = FicheDB.GetAllDiscount(Fiche.ID);
            }
        }
        private async void getDiscountSettings()
        {
            // With no rows the fields stay empty and nothing is saved on opening.
            if (_GenDiscList != null && _GenDiscList.Count > 0)
            {
                for (int i = 0; i < _GenDiscList.Count; i++)
                {
                    eGeneralDiscount item = _GenDiscList[i];
                    switch (i)
                    {
                        case 0:
                            // Shown with the "N2" format, i.e. two decimals.
                            txtDiscrate1.Text = sData.convertStringFromDouble("N2", item.DISCPER);
                            txtDiscTotal1.Text = sData.convertStringFromDouble("N2", item.TOTAL);
                            break;
                        case 1:
                            txtDiscrate2.Text = sData.convertStringFromDouble("N2", item.DISCPER);
                            txtDiscTotal2.Text = sData.convertStringFromDouble("N2", item.TOTAL);
                            break;
                        case 2:
                            txtDiscrate3.Text = sData.convertStringFromDouble("N2", item.DISCPER);
                            txtDiscTotal3.Text = sData.convertStringFromDouble("N2", item.TOTAL);
                            break;
                        case 3:
                            txtDiscrate4.Text = sData.convertStringFromDouble("N2", item.DISCPER);
                            txtDiscTotal4.Text = sData.convertStringFromDouble("N2", item.TOTAL);
                            break;
                        case 4:
                            txtDiscrate5.Text = sData.convertStringFromDouble("N2", item.DISCPER);
                            txtDiscTotal5.Text = sData.convertStringFromDouble("N2", item.TOTAL);
                            break;
                    }
                }
                // Writes the loaded values back and saves once, so the fiche is flagged as
                // discounted as soon as the popup opens with existing rows.
                await CalculateDiscount(true);
            }
        }
        private async void btnCalculateDiscount_Clicked(object sender, EventArgs e)
        {
            await CalculateDiscount(false);
        }

        /// <summary>
        /// Reads each row's rate and total from its fields and saves the whole list. Only if that
        /// save succeeds does it flag and save the fiche, recompute items and fiche, and reload.
        /// FirstTime true keeps the popup open; false closes it after success.
        /// </summary>
        async Task CalculateDiscount(bool FirstTime)
        {
            if (_GenDiscList != null && _GenDiscList.Count > 0)
            {
                for (int i = 0; i < _GenDiscList.Count; i++)
                {
                    eGeneralDiscount item = _GenDiscList[i];
                    switch (i)
                    {
                        case 0:
                            // A blank or whitespace-only field becomes 0 rather than being parsed.
                            item.DISCPER = string.IsNullOrWhiteSpace(txtDiscrate1.Text) ? 0 : sData.convertDoubleFromString(txtDiscrate1.Text);
                            item.TOTAL = string.IsNullOrWhiteSpace(txtDiscTotal1.Text) ? 0 : sData.convertDoubleFromString(txtDiscTotal1.Text);
                            break;
                        case 1:
                            item.DISCPER = string.IsNullOrWhiteSpace(txtDiscrate2.Text) ? 0 : sData.convertDoubleFromString(txtDiscrate2.Text);
                            item.TOTAL = string.IsNullOrWhiteSpace(txtDiscTotal2.Text) ? 0 : sData.convertDoubleFromString(txtDiscTotal2.Text);
                            break;
                        case 2:
                            item.DISCPER = string.IsNullOrWhiteSpace(txtDiscrate3.Text) ? 0 : sData.convertDoubleFromString(txtDiscrate3.Text);
                            item.TOTAL = string.IsNullOrWhiteSpace(txtDiscTotal3.Text) ? 0 : sData.convertDoubleFromString(txtDiscTotal3.Text);
                            break;
                        case 3:
                            item.DISCPER = string.IsNullOrWhiteSpace(txtDiscrate4.Text) ? 0 : sData.convertDoubleFromString(txtDiscrate4.Text);
                            item.TOTAL = string.IsNullOrWhiteSpace(txtDiscTotal4.Text) ? 0 : sData.convertDoubleFromString(txtDiscTotal4.Text);
                            break;
                        case 4:
                            item.DISCPER = string.IsNullOrWhiteSpace(txtDiscrate5.Text) ? 0 : sData.convertDoubleFromString(txtDiscrate5.Text);
                            item.TOTAL = string.IsNullOrWhiteSpace(txtDiscTotal5.Text) ? 0 : sData.convertDoubleFromString(txtDiscTotal5.Text);
                            break;
                    }
                }
                using (FicheLocalDB FicheDB = new FicheLocalDB())
                {
                    eOperationResult<eGeneralDiscount> result;
                    // The whole list is written in one call, including rows past index 4 with
                    // their loaded values.
                    FicheDB.UpdateDiscount(_GenDiscList, out result);
                    if (result.IsSucceeded)
                    {
                        // The flag is set only after the discount rows were saved.
                        _TempFiche.IS_DISCOUNT_APPLIED = true;
                        eOperationResult<eTempFiche> ret;
                        FicheDB.UpdateFiche(_TempFiche, out ret);
                        // This call reuses ret, so only its result decides whether the fiche is
                        // reloaded, and the UpdateFiche result is not checked.
                        FicheDB.UpdateItemListAndFiche(out ret);
                
                        if (ret.IsSucceeded)
                        {
                            // Reloads using the active fiche's source and ID, not _TempFiche.ID,
                            // then rereads the rows of the reloaded fiche.
                            _TempFiche = FicheDB.GetFicheLocalDB(sData.ActiveFiche.Source, sData.ActiveFiche.FicheID);
                            InitializeDiscount(_TempFiche);
                            // A failed save leaves the popup open without any message.
                            if (!FirstTime)
                            {
                                await Task.Delay(100);
                                await Navigation.PopAllPopupAsync(true);
                            }
                        }
                    }
                }
            }
        }
        async private void btnClose_Clicked(object sender, EventArgs e)
        {
            // Waits 100 ms and then closes every open popup, which fires OnDisappearing and sends
            // the fiche without saving the fields.
            await Task.Delay(100);
            await Navigation.PopAllPopupAsync(true);
        }

        async private void lblLastDiscounts_Tapped(object sender, EventArgs e)
        {
            // Asks the server for the connection state first, and shows a warning and stops if it
            // is not connected.
            if (await sData.isServerConnected() == false)
            {
                await DisplayAlert(lngCommon.Warning, lngCommon.ServerConnectionErrorShortMessage, lngCommon.OK);
                return;
            }

            using (CustomerService CustomerManager = new CustomerService())
            {
                // The customer code of the fiche and the argument 1 go to the last-discounts
                // request.
                eOperationResult<List<double>> ret = await CustomerManager.CustomerLastDiscounts(_TempFiche.CUSTOMERCODE,1);
                if (ret.IsSucceeded)
                {
                    // ReturnData is turned into a string and parsed as a JSON array of numbers.
                    List<double> discountList = JsonConvert.DeserializeObject<List<double>>(ret.ReturnData.ToString());
                    if (discountList != null && discountList.Count > 0)
                    {
                        SetDisableNumericItem();
                        // Only the first three values are used, filling rate fields 1 to 3. Totals
                        // and fields 4 and 5 stay as they are, and nothing is saved until
                        // Calculate is pressed.
                        for (int i = 0; i < discountList.Count; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    txtDiscrate1.Text = sData.convertStringFromDouble("N2", discountList[i]);
                                    break;
                                case 1:
                                    txtDiscrate2.Text = sData.convertStringFromDouble("N2", discountList[i]);
                                    break;
                                case 2:
                                    txtDiscrate3.Text = sData.convertStringFromDouble("N2", discountList[i]);
                                    break;
                            }
                        }
                        SetEnableNumericItem();
                    }
                }
                else
                    await DisplayAlert(lngCommon.Warning, ret.Message, lngCommon.OK);
            }
        }
    }
}
