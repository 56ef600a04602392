/*
 * Lets the user output one collection record in three ways: through a local print service, to a
 * Bluetooth or Wi-Fi mobile printer, or by email. The constructor loads the active user's printers
 * and designs into pickers and sets up the printer-type segment. OnAppearing then applies saved
 * printer settings, fills the email and copy-count fields, and makes the count editable. Each
 * button handler shows the busy indicator and checks its own preconditions, such as the service
 * connection, Bluetooth state or selections. It then builds report data and hands it to a report
 * worker or printing helper, reporting any failure by alert or short message. Bluetooth and Wi-Fi
 * printing share getBluetoothPrintData, which differs between them only in whether a Bluetooth
 * printer must be selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Worker.Reports;

using PriroVik.Helper.BluetoothManager;
using PriroVik.Worker.Bluetooth;


using PriroVik.SQLiteManager.Login;

using PriroVik.Model.LocalDB;

using PriroVik.EntityMain.User;

using PriroVik.EntityMain.Printer.Objects.Local;

using PriroVik.SQLiteManager.Customer;
using PriroVik.SQLiteManager.Collection;
using PriroVik.Model.lorlarixProcess.Collection;
using PriroVik.SQLiteManager.lorlarix;
using PriroVik.EntityMain.Printer.Objects;
using PriroVik.EntityMain.Printer.Objects.Bluetooth;
using PriroVik.EntityMain.Report.Collection;

namespace PriroVik.Views.Collection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrintCollection : CustomControls.mContentPage
    {

        /// <summary>
        /// The collection record that every print and email handler passes on; set once by the
        /// constructor.
        /// </summary>
        eCollection _Collection;
        /// <summary>
        /// Local printers for the user's printer section; their names fill PickerLocalPrinterList
        /// in the same order. Stays null when no user is active.
        /// </summary>
        List<ePrinter> LocalPrinterList;
        /// <summary>
        /// Designs of the user's printer section, narrowed to the "Tahsilat" module after loading;
        /// feeds both the local print and the mail design pickers.
        /// </summary>
        List<eDesign> LocalPrinterDesigns;
        /// <summary>
        /// Bluetooth designs of the user's branch, narrowed to DesignType 50 after loading; feeds
        /// PickerBluetoothDesignList.
        /// </summary>
        List<eBluetoothDesign> BluetoothPrinterDesigns;

        /// <summary>
        /// Stores the collection before InitializeComponent and loads the picker contents before
        /// the segment is configured, so the pickers already hold items when the segment selection
        /// is set.
        /// </summary>
        public PrintCollection(eCollection Collection)
        {
            _Collection = Collection;
            InitializeComponent();
            // The copy count stays read-only until OnAppearing has written the saved count into it
            // and switches editing back on.
            txtPrinterCount.IsEditable = false;


            this.Title = MobileLanguages.Language.Printer.lngPrinter.PrintingOperations;

            GetPrintersAndDesigns();


            // Segment order is fixed: index 0 is the local printer, 1 the mobile printer and 2
            // email. OnAppearing relies on indexes 0 and 1.
            var lstt = new List<string>() { MobileLanguages.Language.Settings.lngSettings.LocalPrinter, MobileLanguages.Language.Settings.lngSettings.MobilePrinter, MobileLanguages.Language.Settings.lngSettings.Email };
            SegPrinterType.ItemsSource = lstt;
            SegPrinterType.VisibleSegmentsCount = lstt.Count;
            // Setting index 1 before 0 makes the final assignment a change from another value
            // rather than a repeat of the current one.
            SegPrinterType.SelectedIndex = 1;
            SegPrinterType.SelectedIndex = 0;



        }

        /// <summary>
        /// Fills the printer and design pickers from the local database for the active user, then
        /// lists paired Bluetooth devices. It does nothing at all when no user is active, and it
        /// preselects the first entry of each design and local printer picker it fills.
        /// </summary>
        void GetPrintersAndDesigns()
        {
            using (lorlarixLocalDB mng = new lorlarixLocalDB())
            {
                if (PriroVik.Helper.sData.ActiveUser != null)
                {
                    eUser User = PriroVik.Helper.sData.ActiveUser;
                    // Printers and local designs come from the user's printer section, but
                    // Bluetooth designs come from the branch name, so the two design sets are
                    // keyed differently.
                    this.LocalPrinterList = mng.geti2bPrinters(User.UserDetail.PrinterSection);
                    this.LocalPrinterDesigns = mng.geti2bDesigns(User.UserDetail.PrinterSection);
                    this.BluetoothPrinterDesigns = mng.geti2bBluetoothDesigns(User.UserDetail.Branch.NAME);

                    if (LocalPrinterList != null && LocalPrinterList.Count > 0)
                    {
                        foreach (ePrinter PrinterItem in LocalPrinterList)
                        {
                            this.PickerLocalPrinterList.Items.Add(PrinterItem.PrinterName);
                        }
                        this.PickerLocalPrinterList.SelectedIndex = 0;
                    }

                    if (LocalPrinterDesigns != null && LocalPrinterDesigns.Count > 0)
                    {
                        string ModuleName = "Tahsilat";
                        // Only designs whose ModuleName is "Tahsilat" remain, and the filtered
                        // list replaces the field, so later uses see only these.
                        this.LocalPrinterDesigns = LocalPrinterDesigns.Where(f => f.ModuleName == ModuleName).ToList();

                        if (LocalPrinterDesigns != null)
                        {
                            foreach (eDesign DesignItem in LocalPrinterDesigns)
                            {
                                // The same design names go into both the local print and the email
                                // pickers, so indexes in both pickers line up with
                                // LocalPrinterDesigns.
                                this.PickerLocalDesignList.Items.Add(DesignItem.DesignName);
                                this.PickerMailDesignList.Items.Add(DesignItem.DesignName);
                            }
                            this.PickerLocalDesignList.SelectedIndex = 0;
                            this.PickerMailDesignList.SelectedIndex = 0;
                        }
                    }


                    if (BluetoothPrinterDesigns != null && BluetoothPrinterDesigns.Count > 0)
                    {
                        // Keeps only Bluetooth designs whose DesignType equals 50 and replaces the
                        // field with that subset.
                        this.BluetoothPrinterDesigns = BluetoothPrinterDesigns.Where(f => f.DesignType == 50).ToList();

                        if (BluetoothPrinterDesigns != null)
                        {
                            foreach (eBluetoothDesign DesignItem in BluetoothPrinterDesigns)
                            {
                                this.PickerBluetoothDesignList.Items.Add(DesignItem.DesignName);
                            }
                            this.PickerBluetoothDesignList.SelectedIndex = 0;
                        }
                    }

                    using (BluetoothManager blt = new BluetoothManager())
                    {
                        // Any exception from the Bluetooth listing is caught and ignored, so a
                        // missing or failing adapter still lets the page open with an empty
                        // printer list.
                        try
                        {
                            eOperationResult<IBluetoothManager> result;
                            // DeviceList reports success through the out result. The picker is
                            // cleared and refilled only when listing succeeded and returned at
                            // least one device; otherwise it keeps whatever it held.
                            var DeviceList = blt.DeviceList(out result);
                            if (result.IsSucceeded && DeviceList != null && DeviceList.Count > 0)
                            {
                                PickerBluetoothPrinterList.Items.Clear();
                                foreach (var item in DeviceList)
                                {
                                    PickerBluetoothPrinterList.Items.Add(item.Name);
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }

                }
            }
        }

        /// <summary>
        /// Runs each time the page shows. It applies saved printer settings and user defaults,
        /// removes the detail page from the navigation stack and hides the indicator.
        /// </summary>
        protected override void OnAppearing()
        {
            this.lblSelectPrinterType.Text = MobileLanguages.Language.Printer.lngPrinter.PrintingType;

            using (PrinterManager pm = new PrinterManager())
            {

                var PrinterSettings = pm.Get();
                if (PrinterSettings != null)
                {
                    // A saved PrinterType of "Local" selects segment 0, and any other value
                    // selects 1, the mobile printer, so saved settings never open on the email
                    // segment. The saved Bluetooth printer name is then preselected in the picker.
                    SegPrinterType.SelectedIndex = PrinterSettings.PrinterType == "Local" ? 0 : 1;
                    PickerBluetoothPrinterList.SelectedItem = PrinterSettings.BtPrinterName;
                }
                else
                {
                    // Without saved settings the local printer segment is used.
                    SegPrinterType.SelectedIndex = 0;
                }



                // The recipient address comes from the collection itself; the info address and the
                // copy count come from the active user's details and settings.
                this.txtEmailAddress.Text = _Collection.EMAIL;
                this.txtInfoEmailAddress.Text = PriroVik.Helper.sData.ActiveUser.UserDetail.DeclarationMailAddress;
                this.txtPrinterCount.Text = PriroVik.Helper.sData.ActiveUser.GeneralSettings.PrinterCount.ToString();

                Task.Delay(50);

                // Passing the detail page's type name removes it from the navigation stack, so
                // going back from this page skips it.
                PriroVik.Helper.sData.RemoveNavigationPage(Navigation, new List<string> { "PriroVik.Views.Collection.CollectionDetail" });
                PriroVik.Helper.sData.hideIndicator(indicator);
                // Editing is enabled only after the saved count is in place.
                txtPrinterCount.IsEditable = true;
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>
        /// Raises the copy count by one. Blank or unparsable text counts as 0, so "abc" becomes 1
        /// and "5" becomes 6.
        /// </summary>
        private void btnStepperPlus_Clicked(object sender, EventArgs e)
        {
            int text = 0;
            if (!string.IsNullOrWhiteSpace(txtPrinterCount.Text))
            {
                try
                {
                    text = Convert.ToInt32(txtPrinterCount.Text);
                }
                catch (Exception)
                {
                    text = 0;
                }
            }

            text++;

            txtPrinterCount.Text = text.ToString();
        }

        /// <summary>
        /// Lowers the copy count by one with a floor of 1: "5" becomes 4, while "1" or blank
        /// becomes 1. Unparsable text is read as 2, so it also ends at 1.
        /// </summary>
        private void btnStepperMinus_Clicked(object sender, EventArgs e)
        {
            int text = 0;
            if (!string.IsNullOrWhiteSpace(txtPrinterCount.Text))
            {
                try
                {
                    text = Convert.ToInt32(txtPrinterCount.Text);
                }
                catch (Exception)
                {
                    text = 2;
                }
            }

            text--;

            if (text < 1)
            {
                text = 1;
            }

            txtPrinterCount.Text = text.ToString();
        }

        /// <summary>
        /// Prints through the local print service. It first checks that the service is reachable,
        /// then builds report data with getLocalPrintData and sends it to wReports.PrintCollection.
        /// </summary>
        private async void btnLocalPrint_Clicked(object sender, EventArgs e)
        {
            var isPrinterServerActive = await sData.isPrinterServerConnected();
            if (!isPrinterServerActive)
            {
                PriroVik.Helper.sData.ShortMessage(MobileLanguages.Language.Printer.lngPrinter.PrinterServiceErrorMessage);
                return;
            }

            using (Worker.Reports.wReports mng = new Worker.Reports.wReports())
            {

                PriroVik.Helper.sData.showIndicator(indicator);

                // On failure the indicator is hidden and the message shown before returning, so
                // the indicator does not keep spinning.
                var ReportData = await getLocalPrintData(_Collection, true, false);

                if (!ReportData.IsSucceeded)
                {
                    sData.hideIndicator(indicator);
                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, ReportData.Message, MobileLanguages.Language.Common.lngCommon.OK);
                    return;
                }

                var data = ReportData.ReturnData as eCollectionPrint;
                // The worker result replaces ReportData, and its message is shown as a short
                // message whether printing succeeded or not.
                ReportData = await mng.PrintCollection(data);

                if (ReportData != null)
                {
                    sData.ShortMessage(ReportData.Message);
                }

                PriroVik.Helper.sData.hideIndicator(indicator);
            }
        }

        /// <summary>
        /// Prints to the selected Bluetooth printer. It makes sure Bluetooth is on and at least one
        /// device is listed, then builds data with getBluetoothPrintData. Printer options are read
        /// from the design's text field, and the data is converted to a byte array and sent.
        /// </summary>
        private async void btnBluetoothPrint_Clicked(object sender, EventArgs e)
        {
            using (BluetoothManager bm = new BluetoothManager())
            {

                using (MobilePrinting blt = new MobilePrinting())
                {
                    sData.showIndicator(indicator);


                    var BluetoothResult = await bm.isBluetoothEnabled();
                    // check if bluetooth has enabled
                    await Task.Delay(50);
                    if (!BluetoothResult.IsSucceeded)
                    {
                        sData.hideIndicator(indicator);
                        // When Bluetooth is off, the user may activate it, but the handler returns
                        // either way, so printing needs another tap once Bluetooth is on.
                        var bluetoothiSisActive = await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Common.lngCommon.BuleutoothNotActive, MobileLanguages.Language.Common.lngCommon.Activate, MobileLanguages.Language.Common.lngCommon.Cancel);
                        if (bluetoothiSisActive)
                        {

                            bm.EnableBuletooth(out BluetoothResult);
                            //if can not activate 
                            if (!BluetoothResult.IsSucceeded)
                            {
                                sData.hideIndicator(indicator);
                                await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, MobileLanguages.Language.Common.lngCommon.BuleutoothCannotBeActivated, MobileLanguages.Language.Common.lngCommon.OK);
                                return;
                            }
                        }
                        return;
                    }

                    eOperationResult<IBluetoothManager> BTNotFoundResult;
                    var PrinterList = bm.DeviceList(out BTNotFoundResult);
                    // A failed listing and an empty device list both show the same not-found
                    // alert.
                    if (BTNotFoundResult.IsSucceeded)
                    {
                        //Bluetooth can not be listed
                        if (PrinterList == null || PrinterList.Count == 0)
                        {
                            sData.hideIndicator(indicator);
                            await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Info, MobileLanguages.Language.Common.lngCommon.BuleutoothCannotFound, MobileLanguages.Language.Common.lngCommon.OK);
                            return;
                        }
                    }
                    else
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Info, MobileLanguages.Language.Common.lngCommon.BuleutoothCannotFound, MobileLanguages.Language.Common.lngCommon.OK);
                        return;
                    }

                    var _ReportData = await getBluetoothPrintData(_Collection, false);
                    if (_ReportData == null) return;
                    if (!_ReportData.IsSucceeded)
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, _ReportData.Message, MobileLanguages.Language.Common.lngCommon.OK);
                        return;
                    }
                    var data = _ReportData.ReturnData as eCollectionPrintReport;

                    bool isThermalPrinter = false;
                    bool openCashDrawer = false;
                    // Only the first design entry controls the printer options.
                    eBluetoothDesign Bluetoothdesign = (data.Design != null && data.Design.Count > 0) ? data.Design[0] : null;

                    // type : print design, cash drawer and so on
                    if (Bluetoothdesign != null)
                    {
                        // The design's TextField holds '~'-separated settings: field 1 equal to
                        // "Termal" marks a thermal printer, and field 7 equal to "1" opens the
                        // cash drawer. For "a~Termal~b~c~d~e~f~1" there are eight fields, so both
                        // flags are true. With fewer than eight fields the drawer flag stays
                        // false, and with a single field both flags stay false.
                        string[] design = Bluetoothdesign.TextField.Split(new char[] { '~' });
                        if (design != null && design.Length > 1)
                        {
                            isThermalPrinter = (design[1] == "Termal") ? true : false;
                            openCashDrawer = design.Length > 7 ? ((design[7] == "1") ? true : false) : false;
                        }
                    }

                    // Falls back to an empty name when nothing is selected; getBluetoothPrintData
                    // has already rejected that case for Bluetooth printing.
                    string PrinterName = PickerBluetoothPrinterList.SelectedItem == null ? "" : PickerBluetoothPrinterList.SelectedItem.ToString();

                    // PareparePrintCollectionArray reports through the out result, whose
                    // ReturnData carries the byte array that is then sent to the printer.
                    blt.PareparePrintCollectionArray(data, out BluetoothResult);
                    if (BluetoothResult.IsSucceeded)
                    {
                        byte[] printArray = BluetoothResult.ReturnData as byte[];
                        bm.PrintBluetooth(PrinterName, isThermalPrinter, openCashDrawer, printArray, out BluetoothResult);
                        if (!BluetoothResult.IsSucceeded)
                        {
                            sData.hideIndicator(indicator);
                            await DisplayAlert("", BluetoothResult.Message, "ok");
                        }
                    }
                    else
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, BluetoothResult.Message, MobileLanguages.Language.Common.lngCommon.OK);
                        return;
                    }
                    sData.hideIndicator(indicator);
                }

            }
        }

        /// <summary>
        /// Prints over Wi-Fi using the IP address and port from saved printer settings. Report data
        /// comes from getBluetoothPrintData with forWifi set to true, so no Bluetooth printer
        /// selection is needed. The same byte conversion used for Bluetooth produces the payload.
        /// </summary>
        private async void btnWifiPrint_Clicked(object sender, EventArgs e)
        {
            using (MobilePrinting blt = new MobilePrinting())
            {
                using (PrinterManager pm = new PrinterManager())
                {
                    sData.showIndicator(indicator);

                    eOperationResult<IBluetoothManager> result = null;
                    var _ReportData = await getBluetoothPrintData(_Collection, true);
                    if (!_ReportData.IsSucceeded)
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, _ReportData.Message, MobileLanguages.Language.Common.lngCommon.OK);
                        return;
                    }


                    var PrinterSettings = pm.Get();
                    if (PrinterSettings != null)
                    {
                        var data = _ReportData.ReturnData as eCollectionPrintReport;
                        blt.PareparePrintCollectionArray(data, out result);
                        if (result.IsSucceeded)
                        {
                            byte[] printArray = result.ReturnData as byte[];
                            blt.PrintOverWifi(PrinterSettings.IpAddress, PrinterSettings.PortNumber, printArray, out result);
                            if (!result.IsSucceeded)
                            {
                                await DisplayAlert("", result.Message, MobileLanguages.Language.Common.lngCommon.OK);
                            }
                        }
                        else
                        {
                            // A failed byte conversion shows the same settings message as missing
                            // settings.
                            sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.WifiPrinterSettingsNot);
                        }
                    }
                    else
                    {
                        sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.WifiPrinterSettingsNot);
                    }
                    PriroVik.Helper.sData.hideIndicator(indicator);
                }

            }
        }

        /// <summary>
        /// Emails the collection report through wReports.EmailCollection after checking the server
        /// connection.
        /// </summary>
        private async void btnSendEmail_Clicked(object sender, EventArgs e)
        {
            if (!(await sData.isServerConnected()))
            {
                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                return;
            }

            using (wReports mng = new wReports())
            {
                string EmailAddress = txtEmailAddress.Text;
                // The info address is used only while rbInfoEmail is toggled on; otherwise it is
                // sent as an empty string.
                string InfoEmailAddress = rbInfoEmail.IsToggled ? txtInfoEmailAddress.Text : "";

                sData.showIndicator(indicator);
                // Report data is built before the addresses are checked, so a data error is
                // reported even when both addresses are blank.
                var ReportData = await getLocalPrintData(_Collection, false, false);

                if (!ReportData.IsSucceeded)
                {
                    sData.hideIndicator(indicator);
                    await DisplayAlert(MobileLanguages.Language.Common.lngCommon.Warning, ReportData.Message, MobileLanguages.Language.Common.lngCommon.OK);
                    return;
                }

                var data = ReportData.ReturnData as eCollectionPrint;


                // At least one non-blank address is required; either one alone is enough.
                if (string.IsNullOrWhiteSpace(EmailAddress) && string.IsNullOrWhiteSpace(InfoEmailAddress))
                {
                    sData.hideIndicator(indicator);
                    sData.ShortMessage(MobileLanguages.Language.Printer.lngPrinter.EmailCannotEmptyMessage);
                    return;
                }

                // The parameters carry both addresses, plus SendEmail set to true, into
                // EmailCollection.
                data.Parameters.EmailAddress = EmailAddress;
                data.Parameters.InfoEmailAddress = InfoEmailAddress;
                data.Parameters.SendEmail = true;
                ReportData = await mng.EmailCollection(data);

                if (ReportData != null)
                {
                    sData.ShortMessage(ReportData.Message);
                }
                PriroVik.Helper.sData.hideIndicator(indicator);
            }

        }

        /// <summary>
        /// Builds Bluetooth or Wi-Fi report data from the selected Bluetooth design and the
        /// collection. It validates in order: collection present, design selected, then printer
        /// selected unless forWifi is set. Each failure returns a Failed result with a localized
        /// message and null ReturnData, which the callers show as a warning.
        /// </summary>
        private async Task<eOperationResult<eCollectionPrintReport>> getBluetoothPrintData(eCollection Fiche, bool forWifi)
        {
            using (CollectionLocalDB mng = new CollectionLocalDB())
            {
                using (lorlarixLocalDB i2b = new lorlarixLocalDB())
                {
                    // Both pickers are read even for Wi-Fi, where only the design name is checked.
                    string DesignName = (PickerBluetoothDesignList.SelectedItem == null ? "" : PickerBluetoothDesignList.SelectedItem.ToString());
                    string PrinterName = (PickerBluetoothPrinterList.SelectedItem == null ? "" : PickerBluetoothPrinterList.SelectedItem.ToString());

                    if (Fiche == null)
                    {
                        return new eOperationResult<eCollectionPrintReport>(eOperationResultType.Failed, "", MobileLanguages.Language.Printer.lngPrinter.ItemsNotfoundMessage) { ReturnData = null };
                    }
                    if (string.IsNullOrWhiteSpace(DesignName))
                    {
                        return new eOperationResult<eCollectionPrintReport>(eOperationResultType.Failed, "", MobileLanguages.Language.Printer.lngPrinter.SelectDesignMessage) { ReturnData = null };
                    }
                    if (string.IsNullOrWhiteSpace(PrinterName) && !forWifi)
                    {
                        return new eOperationResult<eCollectionPrintReport>(eOperationResultType.Failed, "", MobileLanguages.Language.Printer.lngPrinter.SelectPrinterMessage) { ReturnData = null };
                    }
                    var Data = new eCollectionPrintReport();

                    // The design detail is looked up by name within the active user's branch, the
                    // same branch used to fill the design picker.
                    Data.Design = i2b.GetBluetoothDesingDetail(DesignName, PriroVik.Helper.sData.ActiveUser.UserDetail.Branch.NAME);
                    if (Data.Design == null)
                    {
                        return new eOperationResult<eCollectionPrintReport>(eOperationResultType.Failed, "", MobileLanguages.Language.Printer.lngPrinter.BluetoothDesignNotfoundMessage) { ReturnData = null };
                    }

                    // Header is awaited while Lines runs synchronously; both receive the same
                    // collection.
                    Data.FisBaslik = await Header(Fiche);
                    Data.Hareketler = Lines(Fiche);


                    return new eOperationResult<eCollectionPrintReport>(eOperationResultType.Succeeded, "", MobileLanguages.Language.Common.lngCommon.OK) { ReturnData = Data };
                }
            }
        }
    }
}
