/*
 * Builds the data that the print page hands to its printing paths. getBluetoothPrintData builds an
 * eTempFichePrintReport for Bluetooth and Wi‑Fi printing on the device. getLocalPrintData wraps
 * the same kind of report, together with an eReportParameter, in an eFichePrint for server
 * printing, e-mail or file sharing. Both run ControlCampaignAndUpdateFiche, recalculate the page's
 * _Fiche through FicheLocalDB.ReCalculateFiche and check the picker selections, then fill the
 * header, lines, VAT totals and general discounts through HeaderInfo, Lines, VatTotals and
 * GeneralDiscounts. A failure returns a Failed eOperationResult with a user message and null
 * ReturnData, which the click handlers show in an alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.ItemLine;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.lorlarix;
using PriroVik.EntityMain.FicheGeneral;
using PriroVik.EntityMain.Printer.Objects.Local;
using PriroVik.EntityMain.Report;
using PriroVik.EntityMain.Report.FichePrint;
using PriroVik.EntityMain.Report.Order.TempFichePrint;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Fiche;
using MobileLanguages.Language.Printer;
using Xamarin.Forms;

namespace PriroVik.Views.Fiche
{
    public partial class PrintFiche : CustomControls.mContentPage
    {
        /// <summary>
        /// forWifi drops only the Bluetooth printer check, because Wi‑Fi printing takes its target
        /// from stored printer settings. A design must be selected in both modes.
        /// </summary>
        private async Task<eOperationResult<eTempFichePrintReport>>
            getBluetoothPrintData(bool forWifi)
        {
            // The using blocks dispose both local database handles on every return, including each
            // early failure below.
            using (var fLDB = new FicheLocalDB())
            {
                using (var i2bLDB = new lorlarixLocalDB())
                {
                    // The campaign step runs before anything is read, so a failed update stops
                    // printing with the generic operation error message.
                    if (await ControlCampaignAndUpdateFiche() == false)
                    {
                        return new eOperationResult<eTempFichePrintReport>(eOperationResultType.Failed, lngCommon.OperationErrorMessage, lngCommon.OK)
                        { ReturnData = null };
                    }

                    var fiche = _Fiche;
                    // A null fiche fails with FicheNotFound before recalculation is attempted.
                    if (fiche == null)
                    {
                        return new eOperationResult<eTempFichePrintReport>(eOperationResultType.Failed, "", lngFicheMessage.FicheNotFound)
                        { ReturnData = null };
                    }

                    // Recalculation takes the package-card toggle from the Bluetooth panel. The
                    // recalculated fiche replaces the local variable, and its lines are what get
                    // printed.
                    fiche = fLDB.ReCalculateFiche(_Fiche, rbPackageCardBluetooth.IsToggled);
                    var lines = fiche.FicheLines;
                    // Only a null line list is rejected here; an empty list is allowed through.
                    if (lines == null)
                    {
                        return new eOperationResult<eTempFichePrintReport>(eOperationResultType.Failed, "", lngPrinter.ItemsNotfoundMessage)
                        { ReturnData = null };
                    }

                    // A missing selection becomes an empty string, so the whitespace check covers
                    // both no selection and a blank item.
                    var bluetoothDesignName = PickerBluetoothDesignList.SelectedItem == null ? "" : PickerBluetoothDesignList.SelectedItem.ToString();
                    if (string.IsNullOrWhiteSpace(bluetoothDesignName) == true)
                    {
                        return new eOperationResult<eTempFichePrintReport>(eOperationResultType.Failed, "", lngPrinter.SelectDesignMessage)
                        { ReturnData = null };
                    }

                    var printerText = PickerBluetoothPrinterList.SelectedItem == null ? "" : PickerBluetoothPrinterList.SelectedItem.ToString();
                    // The printer selection is required only for Bluetooth; a Wi‑Fi call (forWifi
                    // true) skips this check.
                    if (string.IsNullOrWhiteSpace(printerText) == true && forWifi == false)
                    {
                        return new eOperationResult<eTempFichePrintReport>(eOperationResultType.Failed, "", lngPrinter.SelectPrinterMessage)
                        { ReturnData = null };
                    }


                    var deliveryNote = new eTempFichePrintReport();
                    // The design rows are looked up by the selected name together with the active
                    // user's branch name. A null result fails with BluetoothDesignNotfoundMessage.
                    deliveryNote.Design = i2bLDB.GetBluetoothDesingDetail(bluetoothDesignName, sData.ActiveUser.UserDetail.Branch.NAME);
                    if (deliveryNote.Design == null)
                    {
                        return new eOperationResult<eTempFichePrintReport>(eOperationResultType.Failed, "", lngPrinter.BluetoothDesignNotfoundMessage)
                        { ReturnData = null };
                    }

                    // The header is filled before the discounts, because the joined discount rate
                    // string below is written into this header object.
                    deliveryNote.FisBaslik = await HeaderInfo(fiche.FicheHeader);
                    deliveryNote.Hareketler = Lines(lines, fiche.FicheHeader.SALESMAN_ID, false);
                    // A null from Lines is reported with a fixed message rather than a language
                    // resource.
                    if (deliveryNote.Hareketler == null)
                    {
                        return new eOperationResult<eTempFichePrintReport>(eOperationResultType.Failed, "", "Stok birim hatası.Lütfen veri güncellemesi yapın.")
                        { ReturnData = null };
                    }

                    // VAT totals are computed from the recalculated fiche lines, not from the
                    // Hareketler rows built above.
                    deliveryNote.KdvToplam = VatTotals(lines);
                    deliveryNote.GenelIndirimler = GeneralDiscounts(fiche.GeneralDiscounts);
                    // The general discount rates are joined into one text for the header only when
                    // at least one discount exists.
                    if (deliveryNote.GenelIndirimler != null && deliveryNote.GenelIndirimler.Count > 0)
                    {
                        string generalDiscount = "";
                        for (int g = 0; g < deliveryNote.GenelIndirimler.Count; g++)
                        {
                            generalDiscount += deliveryNote.GenelIndirimler[g].Oran + " - ";
                        }

                        if (generalDiscount.Contains("-"))
                        {
                            // Each rate adds a trailing " - ", so the last three characters are
                            // cut. For rates 5 and 10, the text "5 - 10 - " becomes "5 - 10".
                            generalDiscount = generalDiscount.Substring(0, generalDiscount.Length - 3);
                        }

                        deliveryNote.FisBaslik.GenelIndirimOran = generalDiscount;
                    }
                    return new eOperationResult<eTempFichePrintReport>(eOperationResultType.Succeeded, "", lngCommon.OK)
                    { ReturnData = deliveryNote };
                }
            }
        }


        /// <summary>
        /// The mode is chosen by the flags: Printing takes precedence over FileShare, and when both
        /// are false the e-mail design is used. Picture is passed to Lines, and PackageDetail is
        /// passed to ReCalculateFiche.
        /// </summary>
        private async Task<eOperationResult<eFichePrint>> getLocalPrintData(bool Printing, bool FileShare, bool Picture, bool PackageDetail)
        {
            using (var fLDB = new FicheLocalDB())
            {
                using (var oLDB = new OrderDeliveryLocalDB())
                {
                    // The fiche is captured from _Fiche before the campaign step, and the null
                    // check below tests this captured value.
                    var fiche = _Fiche;
                    eFichePrint printingFicheFinal = null;

                    if (await ControlCampaignAndUpdateFiche() == false)
                    {
                        return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", lngCommon.OperationErrorMessage)
                        { ReturnData = null };
                    }

                    if (fiche == null)
                    {
                        return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", lngFicheMessage.FicheNotFound)
                        { ReturnData = null };
                    }

                    fiche = fLDB.ReCalculateFiche(_Fiche, PackageDetail);
                    var lines = fiche.FicheLines;
                    if (lines == null)
                    {
                        return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", lngPrinter.ItemsNotfoundMessage)
                        { ReturnData = null };
                    }

                    // All three selections are read up front, but only the ones the chosen mode
                    // needs are validated.
                    var PickerLocalDesignText = PickerLocalDesignList.SelectedItem == null ? "" : PickerLocalDesignList.SelectedItem.ToString();
                    var PickerLocalPrinterText = PickerLocalPrinterList.SelectedItem == null ? "" : PickerLocalPrinterList.SelectedItem.ToString();
                    var PickerMailDesign = PickerEmailDesignList.SelectedItem == null ? "" : PickerEmailDesignList.SelectedItem.ToString();

                    // Printing needs both a design and a printer. File sharing needs only the
                    // local design, and e-mail needs only the e-mail design.
                    if (Printing == true)
                    {
                        if (string.IsNullOrWhiteSpace(PickerLocalDesignText))
                        {
                            return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", lngPrinter.SelectDesignMessage)
                            { ReturnData = null };
                        }

                        if (string.IsNullOrWhiteSpace(PickerLocalPrinterText))
                        {
                            return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", lngPrinter.SelectPrinterMessage)
                            { ReturnData = null };
                        }
                    }
                    else if (FileShare == true)
                    {
                        if (string.IsNullOrWhiteSpace(PickerLocalDesignText))
                        {
                            return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", lngPrinter.SelectDesignMessage)
                            { ReturnData = null };
                        }
                    }

                    else
                    {
                        if (string.IsNullOrWhiteSpace(PickerMailDesign))
                        {
                            return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", lngPrinter.SelectDesignMessage)
                            { ReturnData = null };
                        }
                    }

                    var deliveryNote = new eTempFichePrintReport();
                    deliveryNote.FisBaslik = await HeaderInfo(fiche.FicheHeader);
                    // Unlike the Bluetooth path, the caller's Picture flag decides whether item
                    // pictures go into the lines.
                    deliveryNote.Hareketler = Lines(lines, fiche.FicheHeader.SALESMAN_ID, Picture);
                    if (deliveryNote.Hareketler == null)
                    {
                        return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", "Stok birim hatası.Lütfen veri güncellemesi yapın.")
                        { ReturnData = null };
                    }
                    deliveryNote.KdvToplam = VatTotals(lines);
                    deliveryNote.GenelIndirimler = GeneralDiscounts(fiche.GeneralDiscounts);
                    if (deliveryNote.GenelIndirimler != null && deliveryNote.GenelIndirimler.Count > 0)
                    {
                        string generalDiscount = "";
                        for (int g = 0; g < deliveryNote.GenelIndirimler.Count; g++)
                        {
                            generalDiscount += deliveryNote.GenelIndirimler[g].Oran + " - ";
                        }

                        if (generalDiscount.Contains("-"))
                        {
                            generalDiscount = generalDiscount.Substring(0, generalDiscount.Length - 3);
                        }

                        deliveryNote.FisBaslik.GenelIndirimOran = generalDiscount;
                    }
                    // Serial and lot numbers are set only on this path; the Bluetooth report
                    // leaves SeriLot unset.
                    deliveryNote.SeriLot = SeriLotNumber(fiche.SerialNumbers);



                    // The report takes a list of notes, and this list holds just the single note
                    // built above.
                    var printingFiche = new List<eTempFichePrintReport>();
                    printingFiche.Add(deliveryNote);

                    // Company is set for every mode; the remaining parameters depend on the branch
                    // taken below.
                    var Parameter = new eReportParameter();
                    Parameter.Company = sData.Company;
                    if (Printing == true)
                    {
                        #region PRINTING
                        Parameter.DesignName = PickerLocalDesignText;
                        // The picker shows printer names, so the printer is matched by name. Its
                        // PrinterPath, not the name, is then sent as PrinterName.
                        var printer = LocalPrinterList.FirstOrDefault(p => p.PrinterName == PickerLocalPrinterText);
                        if (printer == null)
                        {
                            return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", lngPrinter.PrinterNotFoundMessage)
                            { ReturnData = null };
                        }

                        Parameter.PrinterName = printer.PrinterPath;

                        try
                        {
                            // An empty count means one copy. Text that Convert.ToInt32 cannot
                            // parse shows the exception, falls back to one copy and resets the
                            // field, and printing continues.
                            Parameter.PrinterCount = string.IsNullOrWhiteSpace(txtPrinterCount.Text) ? 1 : Convert.ToInt32(txtPrinterCount.Text);
                        }
                        catch (Exception ex)
                        {
                            await DisplayAlert("", ex.ToString(), lngCommon.OK);
                            Parameter.PrinterCount = 1;
                            txtPrinterCount.Text = "1";
                        }
                        #endregion
                    }
                    else if (FileShare == true)
                    {
                        #region FILESHARE
                        try
                        {
                            // ReportName is the design text before its first dot, so "Invoice.rpt"
                            // gives "Invoice". DesignName gets the same cut value, while the
                            // printing branch keeps the full text.
                            Parameter.ReportName = PickerLocalDesignText.Split('.')[0];
                            Parameter.DesignName = Parameter.ReportName;
                            // The header label is chosen from SOURCE: 1 gives "FATURA", 3 gives
                            // "SIPARIS", and any other value gives "IRSALIYE".
                            Parameter.ReportHeader =
                                _Fiche.FicheHeader.SOURCE == 1 ? "FATURA" :
                                _Fiche.FicheHeader.SOURCE == 3 ? "SIPARIS" :
                                "IRSALIYE";

                        }
                        catch (Exception ex)
                        {
                            await DisplayAlert("", ex.ToString(), lngCommon.OK);
                            // Any exception in this block aborts with DesignNotCorrect after the
                            // exception text has been shown.
                            return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", lngPrinter.DesignNotCorrect)
                            { ReturnData = null };
                        }
                        #endregion
                    }
                    else
                    {
                        #region EMAIL
                        try
                        {
                            // This works like the file-share branch, but the name comes from the
                            // e-mail design picker.
                            Parameter.ReportName = PickerMailDesign.Split('.')[0];
                            Parameter.DesignName = Parameter.ReportName;
                            Parameter.ReportHeader =
                                _Fiche.FicheHeader.SOURCE == 1 ? "FATURA" :
                                _Fiche.FicheHeader.SOURCE == 3 ? "SIPARIS" :
                                "IRSALIYE";

                        }
                        catch (Exception ex)
                        {
                            await DisplayAlert("", ex.ToString(), lngCommon.OK);
                            return new eOperationResult<eFichePrint>(eOperationResultType.Failed, "", lngPrinter.DesignNotCorrect)
                            { ReturnData = null };
                        }
                        #endregion
                    }

                    // The payload pairs the single-note report list with the parameters chosen
                    // above, ready for wReports.
                    printingFicheFinal = new eFichePrint();
                    printingFicheFinal.Fiche = printingFiche; printingFicheFinal.Parameters = Parameter;

                    return new eOperationResult<eFichePrint>(eOperationResultType.Succeeded, "", lngCommon.OK)
                    { ReturnData = printingFicheFinal };

                }
            }

        }
    }
}
