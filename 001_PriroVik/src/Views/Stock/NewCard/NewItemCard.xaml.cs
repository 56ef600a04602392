/*
 * Lets the user create a new stock card. The constructor fills the VAT field from the active
 * user's general VAT setting and loads unit sets from the local database into a picker. Tapping
 * save builds an eStockCardDefinition from the form fields, requires a non-blank name, maps the
 * chosen picker entry back to its unit set's LOGICALREF, and reports the result. When a server
 * connection is available it then starts a file transfer for the "Stock" module. The loaded
 * unit-set list is shared between the loader and the save handler.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.SQLiteManager.General;
using PriroVik.Worker.Fiche;
using PriroVik.Worker.Stock;
using PriroVik.EntityMain.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileLanguages;

namespace PriroVik.Views.Stock.NewCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewItemCard : CustomControls.mContentPage
    {
        /// <summary>
        /// Unit sets loaded by SetUnitSet; the save handler finds the picked one here by name, and
        /// it stays null if the database returned null.
        /// </summary>
        List<eStockUnitSet> _UnitSet;
        public NewItemCard()
        {
            InitializeComponent();
            Title = Language.Stock.lngStock.NewItemcard;
            sData.hideIndicator(indicator);
            // The "N2" format shows the default VAT with two decimals, e.g. 18 becomes "18.00".
            txtVatRate.Text = sData.convertStringFromDouble("N2", sData.ActiveUser.GeneralSettings.GeneralVat);
            SetNumericEnable();
            SetUnitSet();
        }

        void SetUnitSet()
        {
            using (GeneralLocalDB _GeneralLocalDB = new GeneralLocalDB())
            {
                _UnitSet = _GeneralLocalDB.GetStockUnitSet();
                // With a null or empty list the picker stays empty, so a later save leaves
                // UNITSETREF unset.
                if (_UnitSet != null && _UnitSet.Count > 0)
                {
                    foreach (eStockUnitSet item in _UnitSet)
                    {
                        PickerUnitSet.Items.Add(item.NAME);
                    }
                    // Preselects the first unit set so that a save without touching the picker
                    // still assigns one.
                    PickerUnitSet.SelectedIndex = 0;
                }
            }
        }

        void SetNumericEnable()
        {
            txtVatRate.IsEditable = true;
            txtPurchasePrice.IsEditable = true;
            txtSalesPrice.IsEditable = true;
        }

        async void imgSaveItem_Tapped(object sender, EventArgs e)
        {
            using (wFicheManager fm = new wFicheManager())
            {
                using (wStockManager w = new wStockManager())
                {
                    sData.showIndicator(indicator);
                    eStockCardDefinition item = new eStockCardDefinition();
                    item.CODE = txtCode.Text;
                    item.NAME = txtName.Text;
                    // A blank name stops the save early, so the indicator is hidden here because
                    // the normal hide only happens at the end.
                    if (string.IsNullOrWhiteSpace(item.NAME))
                    {
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(Language.Report.lngReport.StockNameNotEmptyMessage);
                        return;
                    }
                    item.NAME2 = txtName2.Text;
                    item.BARCODE = txtBarcode.Text;
                    item.SPECODE = txtSpecode1.Text;
                    item.SPECODE2 = txtSpecode2.Text;
                    item.SPECODE3 = txtSpecode3.Text;
                    item.SPECODE4 = txtSpecode4.Text;
                    item.SPECODE5 = txtSpecode5.Text;
                    item.STGRPCODE = txtGroupCode.Text;
                    // Blank numeric fields become 0 instead of being parsed.
                    item.VAT = string.IsNullOrWhiteSpace(txtVatRate.Text) ? 0 : sData.convertDoubleFromString(txtVatRate.Text);
                    item.PURCH_PRICE = string.IsNullOrWhiteSpace(txtPurchasePrice.Text) ? 0 : sData.convertDoubleFromString(txtPurchasePrice.Text);
                    item.SALES_PRICE = string.IsNullOrWhiteSpace(txtSalesPrice.Text) ? 0 : sData.convertDoubleFromString(txtSalesPrice.Text);


                    var UnitName = PickerUnitSet.SelectedItem == null ? "" : PickerUnitSet.SelectedItem.ToString();
                    // Matching is by NAME, so if two unit sets share a name the first one in the
                    // list is used.
                    var selectedSet = _UnitSet == null ? null : _UnitSet.FirstOrDefault(x => x.NAME == UnitName);
                    if (selectedSet != null)
                        item.UNITSETREF = selectedSet.LOGICALREF;

                    eOperationResult<string> res = null;

                    res = await w.SaveItem(item);

                    if (res.IsSucceeded)
                    {
                        sData.ShortMessage(res.Message);
                        await Navigation.PopAsync();
                    }
                    else
                    {
                        sData.ShortMessage(Language.Common.lngCommon.OperationErrorMessage + "(" + res.Message + ")");
                    }
                    // This runs after both success and failure, including after the page has been
                    // popped, and only when a server connection is reported.
                    if (await sData.isServerConnected())
                    {
                        List<string> Modules = new List<string>();
                        Modules.Add("Stock");
                        await fm.FileTransfer(Modules, false);
                    }
                    sData.hideIndicator(indicator);
                }
            }
        }
    }
}
