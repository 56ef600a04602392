/*
 * Adds to ItemList the handler that fills the optional labels of each item row as its cell
 * appears. It reads the eTempItemLine bound to the cell, shows size and weight only when the user
 * setting CalculateItemSize is on, and shows serial numbers and variant only when they are not
 * blank.
 */
using System;
using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess.ItemLine;
using MobileLanguages.Language.Stock;
using Xamarin.Forms;

namespace PriroVik.Views.Fiche
{
    public partial class ItemList
    {
        /// <summary>Satır görünürken hacim/ağırlık, seri numarası ve varyant etiketlerini doldurur (ItemList.xaml: viewStockList).</summary>
        private void viewStockList_Appearing(object sender, EventArgs e)
        {
            // The direct cast throws if the handler is attached to anything but a ViewCell. The
            // "as" below returns null for any other binding context, and the method then leaves.
            ViewCell vc = (ViewCell)sender;
            eTempItemLine line = vc.BindingContext as eTempItemLine;
            if (line == null)
                return;

            if (sData.ActiveUser.GeneralSettings.CalculateItemSize)
            {
                Label lblItemSize = vc.FindByName<Label>("lblItemSize");
                // FindByName returns null if the cell template has no label with this name, so the
                // line is skipped instead of failing.
                if (lblItemSize != null)
                {
                    lblItemSize.IsVisible = true;
                    // N3 gives three decimals. For example, ITEM_SIZE 1.5 and ITEM_WEIGHT 2 give
                    // net volume "1.500" and net weight "2.000" on the first line, and the gross
                    // values follow after the newline.
                    lblItemSize.Text = lngStock.NetVolume + " : " + line.ITEM_SIZE.ToString("N3") + "---" + lngStock.NetWeight + " : " + line.ITEM_WEIGHT.ToString("N3") + "\n" + lngStock.GrossVolume + " : " + line.ITEM_GROSS_SIZE.ToString("N3") + "---" + lngStock.GrossWeight + " : " + line.ITEM_GROSS_WEIGHT.ToString("N3");
                }
            }
            if (!string.IsNullOrWhiteSpace(line.SERIAL_NUMBERS))
            {
                Label lblSerialNumbers = vc.FindByName<Label>("lblSerialNumbers");
                if (lblSerialNumbers != null)
                {
                    lblSerialNumbers.IsVisible = true;
                    lblSerialNumbers.Text = lngStock.SerialNumber + " : " + line.SERIAL_NUMBERS;
                }
            }
            if (!string.IsNullOrWhiteSpace(line.VARIANTCODE))
            {
                Label lblVariant = vc.FindByName<Label>("lblVariant");
                if (lblVariant != null)
                {
                    lblVariant.IsVisible = true;
                    // ToUpper uses the current culture, so the variant caption is upper-cased by
                    // that culture's rules before the code is added.
                    lblVariant.Text = lngStock.Variant.ToUpper() + " : " + line.VARIANTCODE;
                }
            }
        }
    }
}
