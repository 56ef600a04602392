/*
 * Runs the fiche print page. The constructor loads printers and designs into the pickers, and a
 * segmented control switches between the local printer, mobile printer and e-mail panels. Each
 * button builds its data through getLocalPrintData or getBluetoothPrintData and then passes it on
 * to wReports, MobilePrinting, BluetoothManager or DownloadFile. Local printing, e-mail and file
 * sharing first check a server connection, while Bluetooth and Wi‑Fi printing turn the report into
 * a byte array on the device and send it straight to the printer. A busy indicator is shown during
 * each operation and hidden again when it finishes or fails. When the user's authorization asks
 * for updates after saving, leaving the page starts a stock transfer.
 */
using PriroVik.Helper;
using PriroVik.Worker.Reports;
using System;
using System.Linq;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.EntityMain.Printer.Objects.Local;
using PriroVik.EntityMain.Printer.Objects.Bluetooth;
using MobileLanguages.Language.Common;
using PriroVik.Model;
using System.IO;
using PriroVik.Worker.Bluetooth;
using PriroVik.Model.LocalDB;
using PriroVik.SQLiteManager.Login;
using PriroVik.SQLiteManager.lorlarix;
using PriroVik.EntityMain.User;
using PriroVik.Helper.BluetoothManager;
using PriroVik.Helper.ShareDialog;
using PriroVik.CustomControls;
using Syncfusion.XForms.Buttons;
using System.Threading.Tasks;
using PriroVik.Worker.Fiche;
using PriroVik.Model.lorlarixProcess.Fiche;
using MobileLanguages.Language.Printer;
using MobileLanguages.Language.Settings;
using Xamarin.Essentials;
using PriroVik.EntityMain.Report.FichePrint;
using PriroVik.EntityMain.Report.Order.TempFichePrint;

namespace PriroVik.Views.Fiche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrintFiche : mContentPage
    {
        /// <summary>
        /// This is the fiche being printed; both data builders in the partial file read it.
        /// </summary>
        FICHE _Fiche;
        /// <summary>
        /// These are the printers from the local database, used to map the selected printer name
        /// back to its path.
        /// </summary>
        List<ePrinter> LocalPrinterList;
        /// <summary>
        /// This list is narrowed in GetPrintersAndDesigns to the module matching the fiche's
        /// SOURCE.
        /// </summary>
        List<eDesign> LocalPrinterDesigns;
        /// <summary>
        /// This list is narrowed to designs whose DesignType equals the fiche's SOURCE.
        /// </summary>
        List<eBluetoothDesign> BluetoothPrinterDesigns;
        eAuthorization _Auth;
        eGeneralSettings _General;

        /// <summary>
        /// The copy count field stays locked until OnAppearing fills it from the user's general
        /// settings.
        /// </summary>
        public PrintFiche(FICHE Fiche)
        {
            _Fiche = Fiche;
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings; 
            InitializeComponent();            
            txtPrinterCount.IsEditable = false;
            Title = lngPrinter.PrintingOperations;
            // The pickers are filled before the printer type segments are set up.
            GetPrintersAndDesigns();

            var printerTypeList = new List<string> { lngSettings.LocalPrinter, lngSettings.MobilePrinter, lngSettings.Email };
            SegPrinterType.ItemsSource = printerTypeList;
            SegPrinterType.VisibleSegmentsCount = printerTypeList.Count;
            // Selecting index 1 first makes the switch to 0 a real change, so the selection
            // handler runs and shows the local printer panel.
            SegPrinterType.SelectedIndex = 1;
            SegPrinterType.SelectedIndex = 0;
        }

        /// <summary>
        /// Nothing is loaded when there is no active user, and the pickers stay empty.
        /// </summary>
        private void GetPrintersAndDesigns()
        {
            using (var PrinterManager = new lorlarixLocalDB())
            {
                if (sData.ActiveUser != null)
                {
                    eUser User = sData.ActiveUser;


                    // Printers and local designs come from the user's printer section, while
                    // Bluetooth designs come from the user's branch name.
                    LocalPrinterList = PrinterManager.geti2bPrinters(User.UserDetail.PrinterSection);
                    LocalPrinterDesigns = PrinterManager.geti2bDesigns(User.UserDetail.PrinterSection);
                    BluetoothPrinterDesigns = PrinterManager.geti2bBluetoothDesigns(User.UserDetail.Branch.NAME);

                    // When printers exist, the first one is preselected.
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
                        // Local designs are filtered by a module name taken from SOURCE: 1 gives
                        // Fatura, 3 gives Siparis, and 2 or any other value gives Stok.
                        string ModuleName = _Fiche.FicheHeader.SOURCE == 1 ? "Fatura" : (_Fiche.FicheHeader.SOURCE == 2 ? "Stok" : (_Fiche.FicheHeader.SOURCE == 3 ? "Siparis" : "Stok"));

                        LocalPrinterDesigns = LocalPrinterDesigns.Where(f => f.ModuleName == ModuleName).ToList();

                        if (LocalPrinterDesigns != null)
                        {
                            // The same filtered names fill both the local and the e-mail design
                            // pickers, so both offer the same designs.
                            foreach (var item in LocalPrinterDesigns)
                            {
                                PickerLocalDesignList.Items.Add(item.DesignName);
                                PickerEmailDesignList.Items.Add(item.DesignName);
                            }
                            PickerLocalDesignList.SelectedIndex = 0;
                            PickerEmailDesignList.SelectedIndex = 0;
                        }
                    }

                    if (BluetoothPrinterDesigns != null && BluetoothPrinterDesigns.Count > 0)
                    {
                        // Bluetooth designs are kept only when their DesignType equals the fiche's
                        // SOURCE.
                        BluetoothPrinterDesigns = BluetoothPrinterDesigns.Where(f => f.DesignType == _Fiche.FicheHeader.SOURCE).ToList();
                        if (BluetoothPrinterDesigns != null)
                        {
                            foreach (var item in BluetoothPrinterDesigns)
                            {
                                PickerBluetoothDesignList.Items.Add(item.DesignName);
                            }
                            PickerBluetoothDesignList.SelectedIndex = 0;
                        }
                    }

                    // Paired device names replace the Bluetooth printer picker items only when the
                    // list call succeeds and returns devices. If an exception occurs, this last
                    // loading step ends quietly, after the printers and designs are already
                    // loaded.
                    using (var Manager = new BluetoothManager())
                    {
                        try
                        {
                            eOperationResult<IBluetoothManager> View_Result;
                            var TmpDeviceList = Manager.DeviceList(out View_Result);

                            if (View_Result.IsSucceeded && TmpDeviceList != null && TmpDeviceList.Count > 0)
                            {
                                PickerBluetoothPrinterList.Items.Clear();
                                foreach (var item in TmpDeviceList)
                                {
                                    PickerBluetoothPrinterList.Items.Add(item.Name);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            return;
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Saved printer settings choose the starting panel: PrinterType "Local" selects index 0,
        /// any other value selects the mobile printer panel, and with no settings the local panel
        /// is used. The saved Bluetooth printer name is selected as well.
        /// </summary>
        protected override void OnAppearing()
        {
            lblSelectPrinterType.Text = lngPrinter.PrintingType;
            using (var printerManager = new PrinterManager())
            {
                PrinterSettings PS = printerManager.Get();
                if (PS != null)
                {
                    SegPrinterType.SelectedIndex = PS.PrinterType == "Local" ? 0 : 1;
                    PickerBluetoothPrinterList.SelectedItem = PS.BtPrinterName;
                }
                else
                {
                    SegPrinterType.SelectedIndex = 0;
                }
                // This fills the customer address, the info address and the copy count, then
                // unlocks the count field that the constructor locked.
                txtEmailAddress.Text = _Fiche.FicheHeader.EMAIL;
                txtInfoEmailAddress.Text = sData.ActiveUser.UserDetail.DeclarationMailAddress;
                txtPrinterCount.Text = sData.ActiveUser.GeneralSettings.PrinterCount.ToString();
                txtPrinterCount.IsEditable = true;
                sData.hideIndicator(indicator);
            }
        }

        /// <summary>
        /// A Stock transfer runs only when UpdateAfterSave is set and the server answers. As an
        /// async void method, it calls base.OnDisappearing only after these awaits finish.
        /// </summary>
        protected override async void OnDisappearing()
        {
            if (sData.ActiveUser.AuthorizationDetail.UpdateAfterSave)
            {
                using (var FicheTransfer = new wFicheManager())
                {
                    if (await sData.isServerConnected())
                    {
                        await FicheTransfer.FileTransfer(new List<string> { "Stock" }, false);
                    }
                }
            }
            base.OnDisappearing();
        }

        /// <summary>
        /// Index 0 shows the local printer panel, 1 the mobile printer panel and 2 the e-mail
        /// panel. On iOS the mobile panel offers only the Wi‑Fi button; other platforms show both
        /// Bluetooth and Wi‑Fi.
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
                    if (Device.RuntimePlatform == "iOS")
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
        /// Empty or unparsable text counts as 0, so one press sets the field to 1.
        /// </summary>
        void btnStepperPlus_Clicked(System.Object sender, System.EventArgs e)
        {
            int intColCount = 0;
            if (!string.IsNullOrWhiteSpace(txtPrinterCount.Text))
            {
                try
                {
                    intColCount = Convert.ToInt32(txtPrinterCount.Text);
                }
                catch (Exception)
                {

                    intColCount = 0;
                }
            }
            intColCount = intColCount + 1;
            txtPrinterCount.Text = intColCount.ToString();
        }

        /// <summary>
        /// Unparsable text is taken as 2, so after the decrement it lands on 1. Results below 1 are
        /// clamped, so 3 becomes 2 and 1 stays 1.
        /// </summary>
        void btnStepperMinus_Clicked(System.Object sender, System.EventArgs e)
        {
            int intColCount = 0;
            if (!string.IsNullOrWhiteSpace(txtPrinterCount.Text))
            {
                try
                {
                    intColCount = Convert.ToInt32(txtPrinterCount.Text);
                }
                catch (Exception)
                {

                    intColCount = 2;
                }
            }
            intColCount = intColCount - 1;
            if (intColCount < 1)
            {
                intColCount = 1;
            }
            txtPrinterCount.Text = intColCount.ToString();

        }
        /// <summary>
        /// The printer service is checked first. If it fails, only a short message is shown and no
        /// print data is built.
        /// </summary>
        async void btnLocalPrint_Clicked(System.Object sender, System.EventArgs e)
        {
            if (!await sData.isPrinterServerConnected())
            {
                sData.ShortMessage(lngPrinter.PrinterServiceErrorMessage);
            }
            else
            {
                using (var R = new wReports())
                {
                    sData.showIndicator(indicator);
                    // This builds the data in printing mode, using the local panel's picture and
                    // package toggles.
                    var result = await getLocalPrintData(true, false, rbItemPictureLocal.IsToggled, rbPackageCardLocal.IsToggled);
                    if (!result.IsSucceeded)
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(lngCommon.Warning, result.Message, lngCommon.OK);
                        return;
                    }
                    var Params = result.ReturnData as eFichePrint;
                    // The result variable is reused for the print reply, and that reply's message
                    // is shown as a toast.
                    result = await R.PrintFiche(Params);
                    if (result != null)
                    {
                        sData.ShortMessage(result.Message);
                    }
                    sData.hideIndicator(indicator);
                }
            }
        }

        /// <summary>
        /// Bluetooth must be on, and at least one device must be listed, before any print data is
        /// built. If Bluetooth is off, the user may enable it, but the method returns either way,
        /// so printing needs another tap.
        /// </summary>
        async void btnBluetoothPrint_Clicked(System.Object sender, System.EventArgs e)
        {
            using (var manager = new BluetoothManager())
            {
                using (var mPrinter = new MobilePrinting())
                {
                    sData.showIndicator(indicator);

                    var _View_Result = await manager.isBluetoothEnabled();

                    await Task.Delay(50);

                    if (!_View_Result.IsSucceeded)
                    {
                        sData.hideIndicator(indicator);
                        if (await DisplayAlert(lngCommon.Warning, lngCommon.BuleutoothNotActive, lngCommon.Activate, lngCommon.Cancel))
                        {
                            manager.EnableBuletooth(out _View_Result);

                            if (!_View_Result.IsSucceeded)
                            {
                                sData.hideIndicator(indicator);
                                await DisplayAlert(lngCommon.Warning, lngCommon.BuleutoothCannotBeActivated, lngCommon.OK);
                            }

                        }
                        return;
                    }
                    else
                    {
                        eOperationResult<IBluetoothManager> View_Result;
                        var TmpDeviceList = manager.DeviceList(out View_Result);
                        if (View_Result.IsSucceeded)
                        {
                            if (TmpDeviceList == null || TmpDeviceList.Count == 0)
                            {
                                sData.hideIndicator(indicator);
                                await DisplayAlert(lngCommon.Info, lngCommon.BuleutoothCannotFound, lngCommon.OK);
                                return;
                            }
                        }
                        else
                        {
                            sData.hideIndicator(indicator);
                            await DisplayAlert(lngCommon.Info, lngCommon.BuleutoothCannotFound, lngCommon.OK);
                            return;
                        }
                    }

                    // With false, the data builder also requires a selected Bluetooth printer, so
                    // the name read below is not blank.
                    var result = await getBluetoothPrintData(false);
                    if (!result.IsSucceeded)
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(lngCommon.Warning, result.Message, lngCommon.OK);
                        return;
                    }
                    var Params = result.ReturnData as eTempFichePrintReport;

                    #region Termal , Continuous Desing
                    bool IsTermal = false;
                    bool ExtraOptions = false;

                    // Only the first design row supplies the layout flags.
                    var Design = Params.Design != null && Params.Design.Count > 0 ? Params.Design[0] : null;
                    if (Design != null)
                    {
                        // TextField is a '~'-separated settings string. Element 1 equal to
                        // "Termal" marks a thermal layout, and element 7 equal to "1" turns on
                        // extra options; with fewer than eight parts, extra options stay off.
                        string[] TmpSettings = Design.TextField.Split('~');
                        if (TmpSettings != null && TmpSettings.Length > 1)
                        {
                            IsTermal = TmpSettings[1] == "Termal";
                            ExtraOptions = TmpSettings.Length > 7 ? TmpSettings[7] == "1" : false;
                        }
                    }
                    #endregion

                    var PrinterName = PickerBluetoothPrinterList.SelectedItem == null ? ""
                        : PickerBluetoothPrinterList.SelectedItem.ToString();

                    // PreparePrintFicheArray places the rendered bytes in ReturnData. A null byte
                    // array skips printing without any message.
                    mPrinter.PreparePrintFicheArray(Params, out _View_Result);

                    if (_View_Result.IsSucceeded)
                    {
                        var FicheBytes = _View_Result.ReturnData as byte[];
                        if (FicheBytes != null)
                        {
                            manager.PrintBluetooth(PrinterName, IsTermal, ExtraOptions, FicheBytes, out _View_Result);
                            if (!_View_Result.IsSucceeded)
                            {
                                await DisplayAlert("", _View_Result.Message, "ok");
                            }
                        }
                    }
                    else
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(lngCommon.Warning, _View_Result.Message, lngCommon.OK);
                        return;
                    }
                    sData.hideIndicator(indicator);
                }
            }
        }

        /// <summary>
        /// Wi‑Fi printing uses the stored PrinterSettings for its target. Without settings, it
        /// shows WifiPrinterSettingsNot and prints nothing.
        /// </summary>
        async void btnWifiPrint_Clicked(System.Object sender, System.EventArgs e)
        {
            using (var mPrinter = new MobilePrinting())
            {
                using (var pm = new PrinterManager())
                {
                    sData.showIndicator(indicator);
                    eOperationResult<IBluetoothManager> View_Result = null;
                    // Passing true skips the Bluetooth printer selection check in the data
                    // builder.
                    var result = await getBluetoothPrintData(true);
                    if (!result.IsSucceeded)
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(lngCommon.Warning, result.Message, lngCommon.OK);
                        return;
                    }
                    var Params = result.ReturnData as eTempFichePrintReport;

                    PrinterSettings PS = pm.Get();
                    if (PS != null)
                    {

                        // A null IP address or a zero port is replaced with fixed defaults on the
                        // loaded settings object before sending.
                        if (PS.IpAddress == null)
                        {
                            PS.IpAddress = "192.168.123.100";
                        }
                        if (PS.PortNumber == 0)
                        {
                            PS.PortNumber = 9100;
                        }

                        mPrinter.PreparePrintFicheArray(Params, out View_Result);
                        if (View_Result.IsSucceeded)
                        {
                            var FicheBytes = View_Result.ReturnData as byte[];
                            if (FicheBytes != null)
                            {
                                mPrinter.PrintOverWifi(PS.IpAddress, PS.PortNumber, FicheBytes, out View_Result);
                                if (!View_Result.IsSucceeded)
                                {
                                    await DisplayAlert("", View_Result.Message, lngCommon.OK);
                                }
                            }
                        }
                        else
                        {
                            // A failed byte preparation is reported only as a short message, and
                            // the indicator is hidden below.
                            sData.ShortMessage(View_Result.Message);
                        }
                    }
                    else
                    {
                        sData.ShortMessage(lngCommon.WifiPrinterSettingsNot);

                    }
                    sData.hideIndicator(indicator);
                }
            }
        }

        /// <summary>
        /// Either the customer address or the info address is enough. The info address counts only
        /// while rbInfoEmail is on.
        /// </summary>
        async void btnSendEmail_Clicked(System.Object sender, System.EventArgs e)
        {
            if (!await sData.isServerConnected())
            {
                sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
            }
            else
            {
                using (var R = new wReports())
                {
                    var EmailAddres = txtEmailAddress.Text;
                    var InfoEmailAddress = rbInfoEmail.IsToggled ? txtInfoEmailAddress.Text : "";
                    sData.showIndicator(indicator);
                    eOperationResult<eFichePrint> Result = null;


                    // The print data is built in e-mail mode before the addresses are checked, so
                    // design errors are reported first.
                    Result = await getLocalPrintData(false, false, rbItemPictureEmail.IsToggled, rbPackageCardEmail.IsToggled);
                    if (!Result.IsSucceeded)
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(lngCommon.Warning, Result.Message, lngCommon.OK);
                        return;
                    }
                    var Params = Result.ReturnData as eFichePrint;

                    if (string.IsNullOrWhiteSpace(EmailAddres) && string.IsNullOrWhiteSpace(InfoEmailAddress))
                    {
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(lngPrinter.EmailCannotEmptyMessage);
                    }
                    else
                    {
                        Params.Parameters.EmailAddress = EmailAddres;
                        Params.Parameters.InfoEmailAddress = InfoEmailAddress;
                        Params.Parameters.SendEmail = true;
                        // FileType is taken as-is from the e-mail file type picker's selected
                        // item.
                        Params.Parameters.FileType = PickerEmailFileType.SelectedItem.ToString();
                        Result = await R.EmailFiche(Params);
                        if (Result != null)
                        {
                            sData.ShortMessage(Result.Message);
                        }
                        sData.hideIndicator(indicator);
                    }
                }
            }
        }

        /// <summary>
        /// Both the storage write and storage read permissions must be granted; otherwise the tap
        /// does nothing further.
        /// </summary>
        async void btnShareDocument_Clicked(System.Object sender, System.EventArgs e)
        {
            if (await CheckPermission.Check(new Permissions.StorageWrite()) == PermissionStatus.Granted)
            {
                if (await CheckPermission.Check(new Permissions.StorageRead()) == PermissionStatus.Granted)
                {
                    ShareDocument(Navigation, false);
                }
            }
        }

        async void btnViewDocument_Clicked(System.Object sender, System.EventArgs e)
        {
            if (await CheckPermission.Check(new Permissions.StorageWrite()) == PermissionStatus.Granted)
            {
                if (await CheckPermission.Check(new Permissions.StorageRead()) == PermissionStatus.Granted)
                {
                    ShareDocument(Navigation, true);
                }
            }
        }

        /// <summary>
        /// ShowPDF chooses whether the downloaded file opens in the viewer or is passed to
        /// ShareFile. The server connection is checked first.
        /// </summary>
        public async void ShareDocument(INavigation Navigation, bool ShowPDF)
        {
            if (!await sData.isServerConnected())
            {
                sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
            }
            else
            {
                using (var R = new wReports())
                {
                    sData.showIndicator(indicator);
                    eOperationResult<eFichePrint> Result = null;
                    // File-share mode uses the local panel's picture and package toggles and its
                    // design picker.
                    Result = await getLocalPrintData(false, true, rbItemPictureLocal.IsToggled, rbPackageCardLocal.IsToggled);
                    if (!Result.IsSucceeded)
                    {
                        sData.hideIndicator(indicator);
                        await DisplayAlert(lngCommon.Warning, Result.Message, lngCommon.OK);
                        return;
                    }

                    var Params = Result.ReturnData as eFichePrint;
                    Params.Parameters.SendEmail = false;
                    Params.Parameters.FileType = PickerLocalFileType.SelectedItem.ToString();

                    using (var dFile = new DownloadFile())
                    {
                        var sharePath = dFile.GetSharePath();
                        // FileType "PDF" maps to .pdf, "EXCEL" to .xlsx, and anything else to no
                        // extension. The name is DesignName, already cut at its first dot, so
                        // design "Invoice.rpt" with PDF gives Invoice.pdf under the share path.
                        string FileExtensions = Params.Parameters.FileType == "PDF" ? ".pdf" : (Params.Parameters.FileType == "EXCEL" ? ".xlsx" : "");
                        var filePath = Path.Combine(sharePath, Params.Parameters.DesignName + FileExtensions);
                        // The file is shown or shared only when the download reports success.
                        if (await dFile.DownloadFileForFiche(indicator, Params, sharePath))
                        {

                            if (ShowPDF)
                            {
                                await dFile.ShowPDF(Navigation, filePath);
                            }
                            else
                            {
                                await dFile.ShareFile(Params.Parameters.DesignName + FileExtensions, filePath);
                            }
                        }

                    }

                    sData.hideIndicator(indicator);
                }
            }
        }
    }
}
