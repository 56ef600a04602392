/*
 * Builds the print, share and mail payload for a single collection record and handles the page's
 * share button, printer-type switch and refresh tap. getLocalPrintData checks the picker
 * selections required by the chosen mode, then wraps the output of Header and Lines in a
 * one-element report list with a parameter object that is filled differently per mode. Header
 * reads the customer card, salesman and project lookups and works out the previous balance from
 * the card balance and the collection total. btnShareDocument_Clicked calls getLocalPrintData in
 * share mode, forces PDF output, downloads the rendered file and hands it to the share sheet. All
 * of these methods rely on page state: the pickers, _Collection, LocalPrinterList, txtPrinterCount
 * and the indicator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Collection
{
    public partial class PrintCollection : PriroVik.CustomControls.mContentPage
    {
        /// <summary>
        /// The two flags select one of three modes: Printing true means local printer output and
        /// ShareFile is then ignored; Printing false with ShareFile true means file share; both
        /// false means mail. The method returns a Failed result with a localized message at the
        /// first check that fails, and a Succeeded result carrying the eCollectionPrint only after
        /// every check for the mode has passed.
        /// </summary>
        private async Task<Model.eOperationResult<PriroVik.EntityMain.Report.Collection.eCollectionPrint>> getLocalPrintData(Model.lorlarixProcess.Collection.eCollection Fiche, bool Printing, bool ShareFile)
        {
            using (SQLiteManager.Collection.CollectionLocalDB cDB = new SQLiteManager.Collection.CollectionLocalDB())
            {
                using (SQLiteManager.lorlarix.lorlarixLocalDB i2bDB = new SQLiteManager.lorlarix.lorlarixLocalDB())
                {
                    PriroVik.EntityMain.Report.Collection.eCollectionPrint result = null;

                    // A missing record is rejected before any picker is read, so the "items not
                    // found" message takes priority over the selection messages.
                    if (Fiche == null)
                    {
                        return new Model.eOperationResult<PriroVik.EntityMain.Report.Collection.eCollectionPrint>(PriroVik.EntityMain.Common.eOperationResultType.Failed, "", MobileLanguages.Language.Printer.lngPrinter.ItemsNotfoundMessage) { ReturnData = null };
                    }

                    // A picker with no selection becomes an empty string, so the
                    // IsNullOrWhiteSpace checks below treat "nothing selected" the same as a blank
                    // entry.
                    string PickerLocalDesignText = PickerLocalDesignList.SelectedItem == null ? "" : PickerLocalDesignList.SelectedItem.ToString();
                    string PickerLocalPrinterText = PickerLocalPrinterList.SelectedItem == null ? "" : PickerLocalPrinterList.SelectedItem.ToString();
                    string PickerMailDesign = PickerMailDesignList.SelectedItem == null ? "" : PickerMailDesignList.SelectedItem.ToString();

                    // Printing requires both a local design and a local printer, in that order, so
                    // an empty design is reported even when the printer is also missing.
                    if (Printing)
                    {
                        if (string.IsNullOrWhiteSpace(PickerLocalDesignText))
                        {
                            return new Model.eOperationResult<PriroVik.EntityMain.Report.Collection.eCollectionPrint>(PriroVik.EntityMain.Common.eOperationResultType.Failed, "", MobileLanguages.Language.Printer.lngPrinter.SelectDesignMessage) { ReturnData = null };

                        }

                        if (string.IsNullOrWhiteSpace(PickerLocalPrinterText))
                        {
                            return new Model.eOperationResult<PriroVik.EntityMain.Report.Collection.eCollectionPrint>(PriroVik.EntityMain.Common.eOperationResultType.Failed, "", MobileLanguages.Language.Printer.lngPrinter.SelectPrinterMessage) { ReturnData = null };
                        }
                    }
                    else
                    {
                        // Sharing validates the local design picker, while mail validates the
                        // separate mail design picker, matching the picker that each branch later
                        // reads its report name from.
                        if (ShareFile)
                        {
                            if (string.IsNullOrWhiteSpace(PickerLocalDesignText))
                            {
                                return new Model.eOperationResult<PriroVik.EntityMain.Report.Collection.eCollectionPrint>(PriroVik.EntityMain.Common.eOperationResultType.Failed, "", MobileLanguages.Language.Printer.lngPrinter.SelectDesignMessage) { ReturnData = null };
                            }
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(PickerMailDesign))
                            {
                                return new Model.eOperationResult<PriroVik.EntityMain.Report.Collection.eCollectionPrint>(PriroVik.EntityMain.Common.eOperationResultType.Failed, "", MobileLanguages.Language.Printer.lngPrinter.SelectDesignMessage) { ReturnData = null };
                            }
                        }
                    }

                    // Header is awaited and returns null when the customer card cannot be loaded,
                    // in which case FisBaslik is null while Hareketler still holds one line.
                    PriroVik.EntityMain.Report.Collection.eCollectionPrintReport eReport = new PriroVik.EntityMain.Report.Collection.eCollectionPrintReport()
                    {
                        FisBaslik = await Header(Fiche),
                        Hareketler = Lines(Fiche)
                    };

                    // The report model is a list that always holds exactly one report, built from
                    // the single collection passed in.
                    List<PriroVik.EntityMain.Report.Collection.eCollectionPrintReport> ePrintHeader = new List<PriroVik.EntityMain.Report.Collection.eCollectionPrintReport>();
                    ePrintHeader.Add(eReport);

                    PriroVik.EntityMain.Report.eReportParameter Ret = new PriroVik.EntityMain.Report.eReportParameter()
                    {
                        Company = Helper.sData.Company
                    };

                    if (Printing)
                    {
                        Ret.DesignName = PickerLocalDesignText;
                        // The printer is matched by the display name shown in the picker, but the
                        // parameter receives PrinterPath rather than the name. If the list changed
                        // after the picker was filled and the name no longer matches, the method
                        // returns PrinterNotFoundMessage.
                        var LocalPrinter = LocalPrinterList.FirstOrDefault(p => p.PrinterName == PickerLocalPrinterText);

                        if (LocalPrinter == null)
                        {
                            return new Model.eOperationResult<PriroVik.EntityMain.Report.Collection.eCollectionPrint>(PriroVik.EntityMain.Common.eOperationResultType.Failed, "", MobileLanguages.Language.Printer.lngPrinter.PrinterNotFoundMessage) { ReturnData = null };
                        }

                        Ret.PrinterName = LocalPrinter.PrinterPath;
                        try
                        {
                            // Copy count rules: a blank box gives 1, and text that Convert.ToInt32
                            // cannot parse (for example "abc" or a value beyond the int range)
                            // throws and falls back to 1. The catch also writes "1" back into the
                            // box so the UI shows the value actually used. A parsable value such
                            // as "-2" is passed through unchanged.
                            Ret.PrinterCount = string.IsNullOrWhiteSpace(txtPrinterCount.Text) ? 1 : Convert.ToInt32(txtPrinterCount.Text);
                        }
                        catch (Exception)
                        {
                            Ret.PrinterCount = 1;
                            txtPrinterCount.Text = "1";
                        }
                    }
                    else
                    {
                        if (ShareFile)
                        {
                            try
                            {
                                // The report name is the text before the first dot of the selected
                                // design, for example "Receipt.rpt" becomes "Receipt". DesignName
                                // is set to the same stripped value, and the share handler later
                                // uses it as the file name.
                                Ret.ReportName = PickerLocalDesignText.Split('.')[0];
                                Ret.DesignName = Ret.ReportName;
                                // The header tag comes from the page's _Collection, not from the
                                // Fiche argument. SOURCE 38 and 39 map directly, and SOURCE 5 maps
                                // by DOC_TYPE 1 or 2. Every other case, including SOURCE 5 with
                                // DOC_TYPE 3 or SOURCE 40, falls through to "TAHSILAT".
                                Ret.ReportHeader = _Collection.SOURCE == 38 ? "NAKIT_TAHSILAT" :
                                                   _Collection.SOURCE == 39 ? "KREDI_TAHSILAT" :
                                                   _Collection.SOURCE == 5 && _Collection.DOC_TYPE == 1 ? "CEK_TAHSILAT" :
                                                   _Collection.SOURCE == 5 && _Collection.DOC_TYPE == 2 ? "SENET_TAHSILAT" :
                                                   "TAHSILAT";
                            }
                            catch (Exception)
                            {
                                return new Model.eOperationResult<PriroVik.EntityMain.Report.Collection.eCollectionPrint>(PriroVik.EntityMain.Common.eOperationResultType.Failed, "", MobileLanguages.Language.Printer.lngPrinter.DesignNotCorrect) { ReturnData = null };
                            }
                        }
                        else
                        {
                            try
                            {
                                // The mail branch repeats the share mapping but reads the mail
                                // design picker. The printing branch sets neither ReportName nor
                                // ReportHeader.
                                Ret.ReportName = PickerMailDesign.Split('.')[0];
                                Ret.DesignName = Ret.ReportName;
                                Ret.ReportHeader = _Collection.SOURCE == 38 ? "NAKIT_TAHSILAT" :
                                                   _Collection.SOURCE == 39 ? "KREDI_TAHSILAT" :
                                                   _Collection.SOURCE == 5 && _Collection.DOC_TYPE == 1 ? "CEK_TAHSILAT" :
                                                   _Collection.SOURCE == 5 && _Collection.DOC_TYPE == 2 ? "SENET_TAHSILAT" :
                                                   "TAHSILAT";
                            }
                            catch (Exception)
                            {
                                return new Model.eOperationResult<PriroVik.EntityMain.Report.Collection.eCollectionPrint>(PriroVik.EntityMain.Common.eOperationResultType.Failed, "", MobileLanguages.Language.Printer.lngPrinter.DesignNotCorrect);
                            }
                        }
                    }

                    // The result is only assembled after every mode-specific check has passed, so
                    // callers get ReturnData only on Succeeded.
                    result = new PriroVik.EntityMain.Report.Collection.eCollectionPrint();
                    result.Collection = ePrintHeader;
                    result.Parameters = Ret;

                    return new Model.eOperationResult<PriroVik.EntityMain.Report.Collection.eCollectionPrint>(PriroVik.EntityMain.Common.eOperationResultType.Succeeded, "", MobileLanguages.Language.Common.lngCommon.OK) { ReturnData = result };
                }
            }
        }

        /// <summary>
        /// Opens the general database, the customer worker and the collection database for the
        /// duration of the call. It returns null when customerCardDetail yields no card; otherwise
        /// it returns a header filled from the card, the record and the lookup tables.
        /// </summary>
        private async Task<PriroVik.EntityMain.Printer.Objects.eCollectionHeader> Header(Model.lorlarixProcess.Collection.eCollection f)
        {
            using (SQLiteManager.General.GeneralLocalDB gDB = new SQLiteManager.General.GeneralLocalDB())
            {
                using (Worker.Customer.wCustomerManager CustomerWorker = new Worker.Customer.wCustomerManager())
                {
                    using (SQLiteManager.Collection.CollectionLocalDB fDB = new SQLiteManager.Collection.CollectionLocalDB())
                    {
                        PriroVik.EntityMain.Printer.Objects.eCollectionHeader result = null;
                        PriroVik.EntityMain.Customer.CARD.eCustomerCardDefination Definition = null;
                        PriroVik.EntityMain.Customer.CARD.eCustomerAddress FirstAddress = null;

                        var Card = await CustomerWorker.customerCardDetail(f.CUSTOMER_ID, f.CUSTOMER_CODE);

                        if (Card != null)
                        {
                            // A record with no document number but a stored ID is replaced by its
                            // saved copy, so the printed header shows persisted values such as the
                            // document number. Reassigning the parameter only affects this method;
                            // the caller's Fiche reference is unchanged.
                            if (string.IsNullOrWhiteSpace(f.DOCUMENT_NUMBER) && f.ID != 0)
                            {
                                var _f = fDB.GetCollection(f.ID);

                                if (_f != null)
                                {
                                    f = _f;
                                }
                            }

                            result = new PriroVik.EntityMain.Printer.Objects.eCollectionHeader();


                            // Only the first address of the card is printed. With no addresses,
                            // the address fields stay at their defaults.
                            var FirstAdres = Card.Address;

                            if (FirstAdres != null && FirstAdres.Count > 0)
                            {
                                FirstAddress = FirstAdres[0];

                                if (FirstAddress != null)
                                {
                                    result.Adres1 = FirstAddress.ADDR1;
                                    result.Adres2 = FirstAddress.ADDR2;
                                    result.IL = FirstAddress.CITY;
                                    result.Ilce = FirstAddress.TOWN;
                                    result.Ulke = FirstAddress.COUNTRY;
                                }
                            }

                            Definition = Card.CardDefination;

                            result.Aciklama1 = f.EXPLAIN1;
                            result.Aciklama2 = f.EXPLAIN2;
                            result.CariKodu = f.CUSTOMER_CODE;
                            result.CariUnvan = f.CUSTOMER_NAME;
                            result.EvrakNo = f.DOCUMENT_NUMBER;
                            // The stored date goes through DateTimeFromDatabase, the same
                            // conversion that Lines uses for its dates.
                            result.FisTarihi = Helper.sData.DateTimeFromDatabase(f.DATE);
                            result.Saat = f.TIME;

                            // The salesman lookup runs for every record, while the project lookup
                            // runs only for a positive PROJECT_REF. Either lookup returning null
                            // simply leaves its code and name fields empty.
                            var Salesman = gDB.GetSalesman(f.SALESMAN_ID);

                            if (Salesman != null)
                            {
                                result.SaticiKodu = Salesman.CODE;
                                result.SaticiAdi = Salesman.DEFINITION_;
                            }

                            if (f.PROJECT_REF > 0)
                            {
                                var Project = gDB.GetProject(f.PROJECT_REF);

                                if (Project != null)
                                {
                                    result.ProjeKodu = Project.CODE;
                                    result.ProjeAdi = Project.NAME;
                                }
                            }

                            // The tax identity fields and the current balance come from the card
                            // definition rather than from the collection record.
                            result.TCKNo = Definition.TCKNO;
                            result.VergiDairesi = Definition.TAXOFFICE;
                            result.VergiNo = Definition.TAXNR;
                            // YeniBakiye is treated as the balance after this document, and the
                            // previous balance reverses the document's effect. With a balance of
                            // 1000 and a TOTAL of 200, a collection gives a previous balance of
                            // 1000 + 200 = 1200, while SOURCE 40 gives 1000 - 200 = 800.
                            result.YeniBakiye = Definition.BALANCE;

                            if (f.SOURCE == 40)
                            {
                                result.OncekiBakiye = result.YeniBakiye - f.TOTAL;
                            }
                            else
                            {
                                result.OncekiBakiye = result.YeniBakiye + f.TOTAL;
                            }

                            // This label distinguishes SOURCE 40 as a payment, unlike the
                            // ReportHeader mapping. SOURCE 5 with a DOC_TYPE other than 1 or 2
                            // leaves TahsilatTipi unset, and any unlisted source gets the cash
                            // collection label.
                            switch (f.SOURCE)
                            {
                                case 38:
                                    result.TahsilatTipi = MobileLanguages.Language.Collection.lngCollection.CashCollection.ToUpper();
                                    break;
                                case 40:
                                    result.TahsilatTipi = MobileLanguages.Language.Collection.lngCollection.CashPayment.ToUpper();
                                    break;
                                case 39:
                                    result.TahsilatTipi = MobileLanguages.Language.Collection.lngCollection.CreditCardCollection.ToUpper();
                                    break;
                                case 5:
                                    switch (f.DOC_TYPE)
                                    {
                                        case 1:
                                            result.TahsilatTipi = MobileLanguages.Language.Collection.lngCollection.CheckCollection.ToUpper();
                                            break;
                                        case 2:
                                            result.TahsilatTipi = MobileLanguages.Language.Collection.lngCollection.BondCollection.ToUpper();
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                default:
                                    result.TahsilatTipi = MobileLanguages.Language.Collection.lngCollection.CashCollection.ToUpper();
                                    break;
                            }
                        }

                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the single collection record to a one-element line list, copying its bank, check or
        /// bond and date fields. Currency code is fixed to empty and the foreign amount to 0.
        /// </summary>
        private List<PriroVik.EntityMain.Printer.Objects.eCollectionLine> Lines(Model.lorlarixProcess.Collection.eCollection Line)
        {
            List<PriroVik.EntityMain.Printer.Objects.eCollectionLine> result = new List<PriroVik.EntityMain.Printer.Objects.eCollectionLine>();
            Model.lorlarixProcess.Collection.eCollection e = Line;

            PriroVik.EntityMain.Printer.Objects.eCollectionLine ret = new PriroVik.EntityMain.Printer.Objects.eCollectionLine()
            {
                Aciklama = e.EXPLAIN1,
                BankaAd = e.BANK_CODE,
                BankaSube = e.BANK_BRANCH_CODE,
                CekNo = e.CHECK_BOND_NUMBER,
                DovizKodu = "",
                DovizTutar = 0,
                HesapNo = e.BANK_ACOUNT_NUMBER,
                Tarih = Helper.sData.DateTimeFromDatabase(e.DATE),
                Tutar = e.TOTAL,
                VadeTarihi = Helper.sData.DateTimeFromDatabase(e.EXPIRY_DATE),
                TutarYAZI = Helper.sData.NumberToText(e.TOTAL, Helper.sData.ActiveUser.GeneralSettings.DefaultCurrencyCode, Helper.sData.ActiveUser.GeneralSettings.DefaultCurrencyDecimal)
            };

            result.Add(ret);
            return result;
        }

        /// <summary>
        /// The share flow proceeds only when storage read and then storage write are both granted;
        /// if either is refused the handler ends without a message. A missing server connection
        /// shows a short message instead.
        /// </summary>
        private async void btnShareDocument_Clicked(System.Object sender, System.EventArgs e)
        {
            if (await Helper.CheckPermission.Check<Xamarin.Essentials.Permissions.StorageRead>(new Permissions.StorageRead()) == PermissionStatus.Granted)
            {
                if (await Helper.CheckPermission.Check<Xamarin.Essentials.Permissions.StorageWrite>(new Permissions.StorageWrite()) == PermissionStatus.Granted)
                {
                    if (await Helper.sData.isServerConnected())
                    {
                        using (Worker.Reports.wReports rWorker = new Worker.Reports.wReports())
                        {
                            // The indicator is shown before the data is built and hidden on both
                            // the success path and the failure path.
                            Helper.sData.showIndicator(indicator);
                            var result = await getLocalPrintData(_Collection, false, true);

                            if (result.IsSucceeded)
                            {
                                var Params = result.ReturnData as PriroVik.EntityMain.Report.Collection.eCollectionPrint;
                                // Share mode always produces a PDF and never sends mail,
                                // regardless of what getLocalPrintData left in these fields.
                                Params.Parameters.SendEmail = false;
                                Params.Parameters.FileType = "PDF";

                                using (Helper.ShareDialog.DownloadFile file = new Helper.ShareDialog.DownloadFile())
                                {
                                    var localPath = file.GetSharePath();
                                    // The extension follows FileType: "PDF" gives ".pdf", "EXCEL"
                                    // gives ".xlsx", and anything else gives no extension. With
                                    // DesignName "Receipt", the path becomes localPath combined
                                    // with "Receipt.pdf".
                                    var FileExtensions = Params.Parameters.FileType == "PDF" ? ".pdf" : Params.Parameters.FileType == "EXCEL" ? ".xlsx" : "";
                                    var filePath = System.IO.Path.Combine(localPath, Params.Parameters.DesignName + FileExtensions);

                                    // The file is downloaded into the share folder and shared only
                                    // when the download reports success. The file name passed to
                                    // ShareFile must match the one used to build filePath.
                                    var downloadResult = await file.DownloadFileForCollection(indicator, Params, localPath);

                                    if (downloadResult)
                                    {
                                        await file.ShareFile(Params.Parameters.DesignName + FileExtensions, filePath);
                                    }
                                }

                                Helper.sData.hideIndicator(indicator);
                            }
                            else
                            {
                                // The indicator is hidden before the alert is awaited, so the
                                // spinner does not stay on screen while the user reads the
                                // message.
                                Helper.sData.hideIndicator(indicator);
                                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, result.Message, MobileLanguages.Language.Common.lngCommon.OK);
                            }
                        }
                    }
                    else
                    {
                        Helper.sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Segment 0 shows only the local printer panel, 1 shows the Bluetooth panel, and 2 shows
        /// the email panel. Any other index leaves the panels as they were.
        /// </summary>
        private void SegPrinterType_SelectionChanged(System.Object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            switch (e.Index)
            {
                case 0:
                    stackLocalPrinter.IsVisible = true;
                    stackBluetoothPrinter.IsVisible = false;
                    stackEmail.IsVisible = false;
                    break;
                case 1:
                    // On iOS the Bluetooth panel offers only the Wi-Fi print button; on other
                    // platforms both the Bluetooth and Wi-Fi buttons are visible.
                    if (Xamarin.Forms.Device.RuntimePlatform == "iOS")
                    {
                        stackLocalPrinter.IsVisible = false;
                        stackBluetoothPrinter.IsVisible = true;
                        stackEmail.IsVisible = false;

                        btnBluetoothPrint.IsVisible = false;
                        btnWifiPrint.IsVisible = true;
                    }
                    else
                    {
                        stackLocalPrinter.IsVisible = false;
                        stackBluetoothPrinter.IsVisible = true;
                        stackEmail.IsVisible = false;

                        btnBluetoothPrint.IsVisible = true;
                        btnWifiPrint.IsVisible = true;
                    }
                    break;
                case 2:
                    stackLocalPrinter.IsVisible = false;
                    stackBluetoothPrinter.IsVisible = false;
                    stackEmail.IsVisible = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// When the server is reachable, runs FileTransfer with the single entry "lorlarix" and
        /// false, showing the indicator around the await. When offline the tap does nothing and
        /// shows no message.
        /// </summary>
        private async void imgUpdate_Tapped(object sender, EventArgs e)
        {
            using (Worker.Fiche.wFicheManager fm = new Worker.Fiche.wFicheManager())
            {
                if (await Helper.sData.isServerConnected())
                {
                    var re = new List<string>();
                    re.Add("lorlarix");
                    Helper.sData.showIndicator(indicator);
                    await fm.FileTransfer(re, false);
                    Helper.sData.hideIndicator(indicator);
                }
            }
        }
    }
}
