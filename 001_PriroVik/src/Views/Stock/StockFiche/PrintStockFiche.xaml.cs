/*
 * Page that outputs a stock fiche to a local printer service, to a mobile printer over Bluetooth
 * or Wi-Fi, by e-mail, or as a shared file. The constructor loads printer and design lists into
 * the pickers and sets up the three-way printer-type selector, whose selection change decides
 * which panel is visible. OnAppearing then restores the saved printer type and fills the e-mail
 * and copy-count fields from the active user. Each action handler shows the indicator, builds
 * print data through getLocalPrintData or getBluetoothPrintData, passes it to the report,
 * Bluetooth or Wi-Fi layer, and hides the indicator again. Leaving the page can trigger a stock
 * transfer when the user's authorization asks for an update after save.
 */
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.Worker.Fiche;
using PriroVik.EntityMain.Printer.Objects.Bluetooth;
using PriroVik.EntityMain.Printer.Objects.Local;
using PriroVik.EntityMain.Report.FichePrint;
using PriroVik.EntityMain.Report.Order.TempFichePrint;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.Helper.BluetoothManager;
using PriroVik.Helper.ShareDialog;
using PriroVik.Model;
using PriroVik.Model.LocalDB;
using PriroVik.SQLiteManager.lorlarix;
using PriroVik.SQLiteManager.Login;
using PriroVik.Worker.Bluetooth;
using PriroVik.Worker.Reports;
using MobileLanguages;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Stock.StockFiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrintStockFiche : CustomControls.mContentPage
    {
        #region Veriables
        /// <summary>
        /// Fiche passed to the constructor; UpdateLocalFiche may replace its StockFiche with the
        /// stored copy.
        /// </summary>
        STOCKFICHE _Fiche;
        #endregion Veriables
        /// <summary>
        /// Filled by GetPrintersAndDesigns; the design lists are overwritten with their filtered
        /// versions, so they hold only the entries the pickers show.
        /// </summary>
        List<ePrinter> LocalPrinterList;
        List<eDesign> LocalPrinterDesigns;
        List<eBluetoothDesign> BluetoothPrinterDesigns;
        /// <summary>
        /// Authorization and general settings of the active user, captured once at construction.
        /// </summary>
        eAuthorization _Auth;
        eGeneralSettings _General;
        public PrintStockFiche(STOCKFICHE Fiche)
        {
            _Fiche = Fiche;
            _Auth = Helper.sData.ActiveUser.AuthorizationDetail;
            _General = Helper.sData.ActiveUser.GeneralSettings;
            InitializeComponent();
            // The copy count starts read-only and becomes editable in OnAppearing once its value
            // has been filled.
            this.txtPrinterCount.IsEditable = false;
            this.Title = Language.Printer.lngPrinter.PrintingOperations;
            // Pickers are filled before the selector gets its items, so they already hold data
            // when a panel is made visible.
            GetPrintersAndDesigns();
            var LIst = new List<string> { Language.Settings.lngSettings.LocalPrinter, Language.Settings.lngSettings.MobilePrinter, Language.Settings.lngSettings.Email };
            SegPrinterType.ItemsSource = LIst;
            SegPrinterType.VisibleSegmentsCount = LIst.Count;
            // Selecting 1 and then 0 makes index 0 arrive as a real change, so the
            // selection-changed handling lays out the local printer panel even if 0 was already
            // selected.
            SegPrinterType.SelectedIndex = 1;
            SegPrinterType.SelectedIndex = 0;
        }

        /// <summary>
        /// Retrive Printers and Their Desgins from local sqlite database
        /// </summary>
        void GetPrintersAndDesigns()
        {
            using (var db = new lorlarixLocalDB())
            {
                // Nothing is loaded without an active user, which leaves all lists null and the
                // pickers empty.
                if (Helper.sData.ActiveUser != null)
                {
                    PriroVik.EntityMain.User.eUser eUser = Helper.sData.ActiveUser;
                    // Printers and local designs are keyed by the user's printer section;
                    // Bluetooth designs are keyed by the branch name.
                    LocalPrinterList = db.geti2bPrinters(eUser.UserDetail.PrinterSection);
                    LocalPrinterDesigns = db.geti2bDesigns(eUser.UserDetail.PrinterSection);
                    BluetoothPrinterDesigns = db.geti2bBluetoothDesigns(eUser.UserDetail.Branch.NAME);

                    #region LocalPrinter
                    if (LocalPrinterList != null && LocalPrinterList.Count > 0)
                    {
                        foreach (var item in LocalPrinterList)
                        {
                            PickerLocalPrinterList.Items.Add(item.PrinterName);
                        }
                        PickerLocalPrinterList.SelectedIndex = 0;
                    }
                    if (LocalPrinterDesigns != null && LocalPrinterDesigns.Count > 0)
                    {


                        string ModuleName = "Stok";
                        // Only designs of the stock module are kept. The same filtered list feeds
                        // both the local and the e-mail design pickers, so their indexes line up
                        // with LocalPrinterDesigns.
                        LocalPrinterDesigns = LocalPrinterDesigns.Where(f => f.ModuleName == ModuleName).ToList();

                        if (LocalPrinterDesigns != null)
                        {
                            foreach (var item in LocalPrinterDesigns)
                            {
                                PickerLocalDesignList.Items.Add(item.DesignName);
                                PickerEmailDesignList.Items.Add(item.DesignName);
                            }
                            PickerLocalDesignList.SelectedIndex = 0;
                            PickerEmailDesignList.SelectedIndex = 0;
                        }

                    }
                    #endregion LocalPrinter
                    #region Bluetooth
                    if (BluetoothPrinterDesigns != null && BluetoothPrinterDesigns.Count > 0)
                    {
                        // Only Bluetooth designs of type 2 are offered in the picker.
                        BluetoothPrinterDesigns = BluetoothPrinterDesigns.Where(f => f.DesignType == 2).ToList();
                        if (BluetoothPrinterDesigns != null)
                        {
                            foreach (var item in BluetoothPrinterDesigns)
                            {
                                PickerBluetoothDesignList.Items.Add(item.DesignName);
                            }
                            PickerBluetoothDesignList.SelectedIndex = 0;
                        }

                    }
                    using (var bt = new BluetoothManager())
                    {
                        // Any exception while listing devices is caught and ignored, so the page
                        // still opens when Bluetooth is unavailable.
                        try
                        {
                            eOperationResult<IBluetoothManager> BluetoothResult;
                            // Device names replace the picker contents only when the listing
                            // succeeds with at least one device; the picker is cleared first so
                            // names are not added twice.
                            List<eBlutoothDevice> DeviceList = bt.DeviceList(out BluetoothResult);
                            if (BluetoothResult.IsSucceeded && DeviceList != null && DeviceList.Count > 0)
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
                    #endregion Bluetooth
                }
            }
        }
        protected override void OnAppearing()
        {
            this.lblSelectPrinterType.Text = MobileLanguages.Language.Printer.lngPrinter.PrintingType;
            using (var pManager = new PrinterManager())
            {
                // The saved printer choice decides the starting panel. PrinterType "Local" selects
                // index 0, any other saved type selects index 1 together with the saved Bluetooth
                // printer name, and no saved settings select 0.
                var printer = pManager.Get();
                if (printer != null)
                {
                    this.SegPrinterType.SelectedIndex = printer.PrinterType == "Local" ? 0 : 1;
                    PickerBluetoothPrinterList.SelectedItem = printer.BtPrinterName;
                }
                else
                {
                    this.SegPrinterType.SelectedIndex = 0;
                }
                // Both recipient fields start with the user's declaration mail address; the info
                // address is only sent when its toggle is on.
                txtEmailAddress.Text = Helper.sData.ActiveUser.UserDetail.DeclarationMailAddress;
                txtInfoEmailAddress.Text = Helper.sData.ActiveUser.UserDetail.DeclarationMailAddress;
                txtPrinterCount.Text = Helper.sData.ActiveUser.GeneralSettings.PrinterCount.ToString();
                // Editing is enabled only after the copy count has been filled from the general
                // settings.
                this.txtPrinterCount.IsEditable = true;
                Helper.sData.hideIndicator(indicator);
            }
        }
        protected override async void OnDisappearing()
        {
            // When the authorization asks for an update after save and the server is reachable,
            // the stock transfer is awaited before base.OnDisappearing runs.
            if (sData.ActiveUser.AuthorizationDetail.UpdateAfterSave)
            {
                using (var fm = new wFicheManager())
                {
                    if (await sData.isServerConnected())
                    {
                        await fm.FileTransfer(new List<string> { "Stock" }, false);
                    }
                }
            }
            base.OnDisappearing();
        }

        void SegPrinterType_SelectionChanged(System.Object sender, Syncfusion.XForms.Buttons.SelectionChangedEventArgs e)
        {
            // Index 0 shows the local printer panel, 1 the mobile printer panel and 2 the e-mail
            // panel; any other index changes nothing.
            switch (e.Index)
            {
                case 0:
                    this.stackLocalPrinter.IsVisible = true;
                    this.stackBluetoothPrinter.IsVisible = false;
                    this.stackEmail.IsVisible = false;
                    break;
                case 1:
                    // On iOS the mobile panel offers only Wi-Fi printing; other platforms show
                    // both the Bluetooth and the Wi-Fi button.
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        this.stackLocalPrinter.IsVisible = false;
                        this.stackBluetoothPrinter.IsVisible = true;
                        this.stackEmail.IsVisible = false;
                        this.btnBluetoothPrint.IsVisible = false;
                        this.btnWifiPrint.IsVisible = true;
                    }
                    else
                    {
                        this.stackLocalPrinter.IsVisible = false;
                        this.stackBluetoothPrinter.IsVisible = true;
                        this.stackEmail.IsVisible = false;
                        this.btnBluetoothPrint.IsVisible = true;
                        this.btnWifiPrint.IsVisible = true;
                    }
                    break;
                case 2:
                    this.stackLocalPrinter.IsVisible = false;
                    this.stackBluetoothPrinter.IsVisible = false;
                    this.stackEmail.IsVisible = true;
                    break;
            }

        }
        /// <summary>
        /// Text that is not a number counts as 0, so the result becomes 1; there is no upper limit.
        /// </summary>
        void btnStepperPlus_Clicked(System.Object sender, System.EventArgs e)
        {
            int Count = 0;
            if (!string.IsNullOrWhiteSpace(txtPrinterCount.Text))
            {
                try
                {
                    Count = Convert.ToInt32(txtPrinterCount.Text);
                }
                catch (Exception)
                {
                    Count = 0;
                }
            }
            Count++;
            txtPrinterCount.Text = Count.ToString();
        }
        /// <summary>
        /// The result never drops below 1. Empty text gives 0 - 1, which is clamped to 1, and text
        /// that is not a number is treated as 2 so that the decrement lands on 1.
        /// </summary>
        void btnStepperMinus_Clicked(System.Object sender, System.EventArgs e)
        {
            int Count = 0;
            if (!string.IsNullOrWhiteSpace(txtPrinterCount.Text))
            {
                try
                {
                    Count = Convert.ToInt32(txtPrinterCount.Text);
                }
                catch (Exception)
                {
                    Count = 2;
                }
            }
            Count--;
            if (Count < 1)
            {
                Count = 1;
            }
            txtPrinterCount.Text = Count.ToString();
        }
        async void btnLocalPrint_Clicked(System.Object sender, System.EventArgs e)
        {
            // Local printing depends on the printer service, so the handler stops with a message
            // when that service is unreachable.
            if (!await Helper.sData.isPrinterServerConnected())
            {
                Helper.sData.ShortMessage(Language.Printer.lngPrinter.PrinterServiceErrorMessage);
                return;
            }
            using (var report = new wReports())
            {
                sData.showIndicator(indicator);
                // Print data is built before the report call; if building fails, an alert is shown
                // and nothing is printed.
                eOperationResult<eFichePrint> pricessResult = await getLocalPrintData(true, false);
                if (!pricessResult.IsSucceeded)
                {
                    sData.hideIndicator(indicator);
                    await DisplayAlert(Language.Common.lngCommon.Warning, pricessResult.Message, Language.Common.lngCommon.OK);
                    return;
                }
                eFichePrint Params = pricessResult.ReturnData as eFichePrint;
                // The report's message is shown whenever a result comes back, whether the print
                // succeeded or not.
                pricessResult = await report.PrintFiche(Params);
                if (pricessResult != null)
                {
                    sData.ShortMessage(pricessResult.Message);
                }
                sData.hideIndicator(indicator);
            }




        }
        /// <summary>
        /// Prints through a paired Bluetooth device. The handler checks that Bluetooth is on and
        /// that devices exist, builds the print data and design flags, renders the data to bytes
        /// and sends them to the printer chosen in the picker.
        /// </summary>
        async void btnBluetoothPrint_Clicked(System.Object sender, System.EventArgs e)
        {
            using (var BluetoothManager = new BluetoothManager())
            {
                using (var blt = new PriroVik.Helper.BluetoothManager.MobilePrinting())
                {
                    sData.showIndicator(indicator);
                    eOperationResult<IBluetoothManager> BluetoothResult = await BluetoothManager.isBluetoothEnabled();
                    await Task.Delay(50);
                    if (!BluetoothResult.IsSucceeded)
                    {
                        sData.hideIndicator(indicator);
                        var result = await DisplayAlert(Language.Common.lngCommon.Warning, Language.Common.lngCommon.BuleutoothNotActive, Language.Common.lngCommon.Activate, Language.Common.lngCommon.Cancel);
                        // Even after a successful activation the method returns, so the user has
                        // to tap print again.
                        if (result)
                        {
                            BluetoothManager.EnableBuletooth(out BluetoothResult);
                            if (!BluetoothResult.IsSucceeded)
                            {
                                sData.hideIndicator(indicator);
                                await DisplayAlert(Language.Common.lngCommon.Warning, Language.Common.lngCommon.BuleutoothCannotBeActivated, Language.Common.lngCommon.OK);
                                return;
                            }
                        }
                        return;
                    }
                    eOperationResult<IBluetoothManager> result2;
                    List<eBlutoothDevice> DeviceList = BluetoothManager.DeviceList(out result2);
                    // A failed device listing and an empty one both show the same not-found
                    // message.
                    if (result2.IsSucceeded)
                    {
                        if (DeviceList == null || DeviceList.Count == 0)
                        {
                            sData.hideIndicator(indicator);
                            await DisplayAlert(Language.Common.lngCommon.Info, Language.Common.lngCommon.BuleutoothCannotFound, Language.Common.lngCommon.OK);
                            return;
                        }
                    }
                    else
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(Language.Common.lngCommon.Info, Language.Common.lngCommon.BuleutoothCannotFound, Language.Common.lngCommon.OK);
                        return;
                    }
                    eOperationResult<eTempFichePrintReport> GetReportResult = await getBluetoothPrintData(false);
                    if (!GetReportResult.IsSucceeded)
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(Language.Common.lngCommon.Warning, GetReportResult.Message, Language.Common.lngCommon.OK);
                        return;
                    }
                    eTempFichePrintReport aTAkePrint = GetReportResult.ReturnData as eTempFichePrintReport;
                    bool IsTermalPrinter = false;
                    bool IsBarcodePrint = false;
                    // Printer options come from the first design's TextField split on '~'. Field 1
                    // equal to "Termal" selects thermal mode, and field 7 equal to "1" turns on
                    // barcode printing. For example, "A~Termal~x" gives thermal with no barcode,
                    // because it has fewer than eight fields.
                    eBluetoothDesign design = (aTAkePrint.Design != null && aTAkePrint.Design.Count > 0) ? aTAkePrint.Design[0] : null;
                    if (design != null)
                    {
                        var designSettings = design.TextField.Split('~');
                        if (designSettings != null && designSettings.Length > 1)
                        {
                            IsTermalPrinter = designSettings[1] == "Termal";
                            IsBarcodePrint = designSettings.Length > 7 ? designSettings[7] == "1" : false;
                        }
                    }
                    // An empty name is passed when no printer is selected in the picker.
                    string PrinterName = PickerBluetoothPrinterList.SelectedItem == null ? "" : PickerBluetoothPrinterList.SelectedItem.ToString();

                    // The report is rendered into a byte array; a null array skips printing
                    // without any message.
                    blt.PreparePrintFicheArray(aTAkePrint, out BluetoothResult);
                    if (BluetoothResult.IsSucceeded)
                    {
                        byte[] BitmapFile = BluetoothResult.ReturnData as byte[];
                        if (BitmapFile != null)
                        {
                            BluetoothManager.PrintBluetooth(PrinterName, IsTermalPrinter, IsBarcodePrint, BitmapFile, out BluetoothResult);
                            if (!BluetoothResult.IsSucceeded)
                            {
                                await DisplayAlert("", BluetoothResult.Message, "ok");
                            }
                        }
                    }
                    else
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(Language.Common.lngCommon.Warning, BluetoothResult.Message, Language.Common.lngCommon.OK);
                        return;
                    }
                    sData.hideIndicator(indicator);
                }
            }
        }
        /// <summary>
        /// Prints the same mobile report over the network, using the saved printer settings instead
        /// of a Bluetooth device.
        /// </summary>
        async void btnWifiPrint_Clicked(System.Object sender, System.EventArgs e)
        {
            using (var blt = new PriroVik.Helper.BluetoothManager.MobilePrinting())
            {
                using (var pm = new PrinterManager())
                {
                    sData.showIndicator(indicator);
                    eOperationResult<IBluetoothManager> BluetoothResult = null;

                    eOperationResult<eTempFichePrintReport> GetReportResult = await getBluetoothPrintData(true);
                    if (!GetReportResult.IsSucceeded)
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(Language.Common.lngCommon.Warning, GetReportResult.Message, Language.Common.lngCommon.OK);
                        return;
                    }
                    eTempFichePrintReport aTAkePrint = GetReportResult.ReturnData as eTempFichePrintReport;
                    // Without saved printer settings nothing is printed and only a short message
                    // is shown.
                    PrinterSettings LocalPrinterConfig = pm.Get();
                    if (LocalPrinterConfig != null)
                    {
                        // A missing address or a zero port is replaced by a fixed default before
                        // the data is sent.
                        if (LocalPrinterConfig.IpAddress == null)
                            LocalPrinterConfig.IpAddress = "192.168.123.100";
                        if (LocalPrinterConfig.PortNumber == 0)
                            LocalPrinterConfig.PortNumber = 9100;

                        // A rendering failure here appears as a short message, whereas the
                        // Bluetooth path shows an alert for it.
                        blt.PreparePrintFicheArray(aTAkePrint, out BluetoothResult);
                        if (BluetoothResult.IsSucceeded)
                        {
                            byte[] BitmapFile = BluetoothResult.ReturnData as byte[];
                            if (BitmapFile != null)
                            {
                                blt.PrintOverWifi(LocalPrinterConfig.IpAddress, LocalPrinterConfig.PortNumber, BitmapFile, out BluetoothResult);
                                if (!BluetoothResult.IsSucceeded)
                                {
                                    await DisplayAlert("", BluetoothResult.Message, Language.Common.lngCommon.OK);
                                }
                            }
                        }
                        else
                        {
                            sData.ShortMessage(BluetoothResult.Message);
                        }

                    }
                    else
                    {
                        sData.ShortMessage(Language.Common.lngCommon.WifiPrinterSettingsNot);
                    }
                    sData.hideIndicator(indicator);
                }
            }

        }
        async void btnSendEmail_Clicked(System.Object sender, System.EventArgs e)
        {
            // Stops with a message when the server is unreachable.
            if (!await Helper.sData.isServerConnected())
            {
                Helper.sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                return;
            }
            using (var report = new wReports())
            {
                string EmailAddres = txtEmailAddress.Text;
                // The info address is used only when its toggle is on; otherwise an empty string
                // is sent.
                string InfoEmailAddress = rbInfoEmail.IsToggled ? txtInfoEmailAddress.Text : "";
                sData.showIndicator(indicator);
                eOperationResult<eFichePrint> pricessResult = null;
                pricessResult = await getLocalPrintData(false, false);

                if (!pricessResult.IsSucceeded)
                {
                    sData.hideIndicator(indicator);
                    await DisplayAlert(Language.Common.lngCommon.Warning, pricessResult.Message, Language.Common.lngCommon.OK);
                    return;
                }
                eFichePrint Params = pricessResult.ReturnData as eFichePrint;

                // This check runs after the print data is built, so a missing address is reported
                // only once building has succeeded. At least one of the two addresses must be
                // non-blank.
                if (string.IsNullOrWhiteSpace(EmailAddres) && string.IsNullOrWhiteSpace(InfoEmailAddress))
                {
                    sData.hideIndicator(indicator);
                    sData.ShortMessage(Language.Printer.lngPrinter.EmailCannotEmptyMessage);
                    return;
                }
                Params.Parameters.EmailAddress = EmailAddres;
                Params.Parameters.InfoEmailAddress = InfoEmailAddress;
                Params.Parameters.SendEmail = true;
                // The attachment type comes from the e-mail file type picker.
                Params.Parameters.FileType = PickerEmailFileType.SelectedItem.ToString();
                pricessResult = await report.EmailFiche(Params);
                if (pricessResult != null)
                {
                    sData.ShortMessage(pricessResult.Message);
                }

                sData.hideIndicator(indicator);
            }
        }

        async void btnShareDocument_Clicked(System.Object sender, System.EventArgs e)
        {
            // Write and then read storage permission must both be granted; if either is refused,
            // the method returns without a message.
            if (await CheckPermission.Check<Permissions.StorageWrite>(new Permissions.StorageWrite()) != PermissionStatus.Granted)
            {
                return;
            }
            if (await CheckPermission.Check<Permissions.StorageRead>(new Permissions.StorageRead()) != PermissionStatus.Granted)
            {
                return;
            }
            // ShareDocument is async void and is not awaited, so this handler returns before the
            // download finishes.
            ShareDocument();
        }


        /// <summary>
        /// Downloads the fiche as a file into the share folder and opens the share dialog for it,
        /// but only when the download reports success.
        /// </summary>
        async void ShareDocument()
        {

            if (!await Helper.sData.isServerConnected())
            {
                Helper.sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                return;
            }
            using (var report = new wReports())
            {
                sData.showIndicator(indicator);
                eOperationResult<eFichePrint> pricessResult = null;
                // Share data is built before any file is downloaded; if building fails, an alert
                // is shown and the method stops.
                pricessResult = await getLocalPrintData(false, true);

                if (!pricessResult.IsSucceeded)
                {
                    sData.hideIndicator(indicator);
                    await DisplayAlert(Language.Common.lngCommon.Warning, pricessResult.Message, Language.Common.lngCommon.OK);
                    return;
                }
                eFichePrint Params = pricessResult.ReturnData as eFichePrint;
                Params.Parameters.SendEmail = false;
                // SendEmail is set false here, unlike on the e-mail path, and the file type comes
                // from the local file type picker.
                Params.Parameters.FileType = PickerLocalFileType.SelectedItem.ToString();
                using (var dFile = new DownloadFile())
                {
                    string documentPath = dFile.GetSharePath();
                    // PDF maps to .pdf, EXCEL to .xlsx, and any other type gets no extension; a
                    // design named Fis with PDF becomes Fis.pdf in the share folder.
                    var FileExtensions = Params.Parameters.FileType == "PDF" ? ".pdf" : Params.Parameters.FileType == "EXCEL" ? ".xlsx" : "";
                    string filePath = Path.Combine(documentPath, Params.Parameters.DesignName + FileExtensions);
                    if (await dFile.DownloadFileForFiche(indicator, Params, Folder: documentPath))
                    {
                        await dFile.ShareFile(Params.Parameters.DesignName + FileExtensions, filePath);
                    }
                }
                sData.hideIndicator(indicator);

            }
        }
    }
}
