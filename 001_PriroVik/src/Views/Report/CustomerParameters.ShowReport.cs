/*
 * Collects report parameters from the page's controls and opens the matching report page. It also
 * configures which parameter sections the page shows for each report, and lets the user email or
 * share a report file. setElementScreenShow reads _Parameters.ReportName and the values passed
 * into the page to decide which sections are visible. It also seeds the customer and date fields.
 * The three tap handlers write the controls' current values back into the shared _Parameters
 * object, which they then hand to ReportPage, SendReportEmail or DownloadFile. Because the
 * handlers overwrite _Parameters in place, any field a handler does not set keeps its value from
 * earlier taps or from the caller.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Currency;
using PriroVik.EntityMain.Report;
using PriroVik.Helper;
using PriroVik.Helper.ShareDialog;
using PriroVik.Model.Report.Customer.Balance;
using PriroVik.Model.Report.Customer.CheckBond;
using PriroVik.Model.Report.Customer.Collection.CollectionDetail;
using PriroVik.Model.Report.Customer.Collection.CollectionSummary;
using PriroVik.Model.Report.Customer.DailyTransaction;
using PriroVik.Model.Report.Customer.Extre;
using PriroVik.Model.Report.Customer.FicheCost;
using PriroVik.Model.Report.Customer.GPSReport;
using PriroVik.Model.Report.Customer.NotSales;
using PriroVik.Model.Report.Customer.TopStock;
using PriroVik.Model.Report.Customer.TOPSALE_BUY;
using PriroVik.Model.Report.FicheGeneral;
using PriroVik.Model.Report.Order.Pending;
using PriroVik.SQLiteManager.Currency;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Report
{
    public partial class CustomerParameters : PriroVik.CustomControls.mContentPage
    {
        /// <summary>
        /// Sets up the parameter layout for the report named in _Parameters.ReportName. Each case
        /// chooses which sections are visible and copies the incoming customer code and name into
        /// one or both customer fields. Most cases then call GetBeginnerDate with a report-specific
        /// argument. Only sections a case touches change, so anything not mentioned keeps its XAML
        /// default. An unrecognised report name falls to the default branch, which changes no
        /// visibility and only calls GetBeginnerDate(3).
        /// </summary>
        private void setElementScreenShow()
        {
            // The email, share and design-picker sections all follow the same IsEMailVisible flag,
            // so none of them can be shown without the others.
            stackSendEmail.IsVisible = _Parameters.IsEMailVisible;
            stackShare.IsVisible = _Parameters.IsEMailVisible;
            stackDesign.IsVisible = _Parameters.IsEMailVisible;

            switch (_Parameters.ReportName)
            {
                case "CariBakiyeListe":
                    // Besides hiding the date controls, the date area's height is cut to a tiny
                    // HeightRequest, presumably so the empty area leaves only a sliver of space in
                    // the layout.
                    stackMainDate.HeightRequest = 1;
                    stackDateGroup.HeightRequest = 0.100;
                    SegDateControl.IsVisible = false;
                    stackBaslangicTarih.IsVisible = false;
                    stackBitisTarih.IsVisible = false;
                    stackBalanceType.IsVisible = true;
                    stackCardCode.Padding = new Thickness(10, 10, 10, 0);

                    // The balance list fills both customer fields with the same code and name, so
                    // the range starts and ends on the caller's customer until the user edits it.
                    txtCardCode.Text = _Parameters.CustomerCode;
                    lblCardName.Text = _Parameters.CustomerName;

                    txtCardCode2.Text = _Parameters.CustomerCode;
                    lblCardName2.Text = _Parameters.CustomerName;
                    this.GetBeginnerDate(3);
                    break;
                case "CariExtre":
                    // Only this report shows the currency picker section. imgShowReport_Tapped
                    // reads that picker, and this report is also the only one that checks the
                    // resulting currency code.
                    stackCurrencyCode.IsVisible = true;

                    txtCardCode.Text = _Parameters.CustomerCode;
                    lblCardName.Text = _Parameters.CustomerName;

                    // Single-customer reports hide the second customer field and the special-code
                    // section. Their range end still comes from txtCardCode2, which keeps whatever
                    // text it already had.
                    stackCardCode2.IsVisible = false;
                    stackSpecode.IsVisible = false;
                    this.GetBeginnerDate(3);
                    break;
                case "StokluCariExtre":
                    txtCardCode.Text = _Parameters.CustomerCode;
                    lblCardName.Text = _Parameters.CustomerName;

                    stackCardCode2.IsVisible = false;
                    stackSpecode.IsVisible = false;
                    this.GetBeginnerDate(3);
                    break;
                case "FisMaliyet":
                    txtCardCode.Text = _Parameters.CustomerCode;
                    lblCardName.Text = _Parameters.CustomerName;

                    stackCardCode2.IsVisible = false;
                    stackSpecode.IsVisible = false;

                    // This report uses 2 as the GetBeginnerDate argument, while most others use 3.
                    this.GetBeginnerDate(2);
                    break;
                case "TahsilatDetayListe":
                    txtCardCode.Text = _Parameters.CustomerCode;
                    lblCardName.Text = _Parameters.CustomerName;

                    stackCardCode2.IsVisible = false;
                    stackSpecode.IsVisible = false;

                    this.GetBeginnerDate(3);
                    break;
                case "TahsilatOzetListe":
                    txtCardCode.Text = _Parameters.CustomerCode;
                    lblCardName.Text = _Parameters.CustomerName;

                    txtCardCode2.Text = _Parameters.CustomerCode;
                    lblCardName2.Text = _Parameters.CustomerName;

                    this.GetBeginnerDate(3);
                    break;
                case "CariHareketListe":
                    txtCardCode.Text = _Parameters.CustomerCode;
                    lblCardName.Text = _Parameters.CustomerName;

                    txtCardCode2.Text = _Parameters.CustomerCode;
                    lblCardName2.Text = _Parameters.CustomerName;

                    this.GetBeginnerDate(3);
                    break;
                case "CariStokTercih":
                    txtCardCode.Text = _Parameters.CustomerCode;
                    lblCardName.Text = _Parameters.CustomerName;

                    stackCardCode2.IsVisible = false;
                    stackSpecode.IsVisible = false;
                    this.GetBeginnerDate(3);
                    break;
                case "HareketGormeyenCariler":
                    txtCardCode.Text = _Parameters.CustomerCode;
                    lblCardName.Text = _Parameters.CustomerName;

                    txtCardCode2.Text = _Parameters.CustomerCode;
                    lblCardName2.Text = _Parameters.CustomerName;

                    this.GetBeginnerDate(3);
                    break;
                case "EncokSatisYapilanCari":
                    // These two reports hide both customer fields and show the special-code
                    // section, so they are filtered by special codes rather than by a customer.
                    stackCardCode.IsVisible = false;
                    stackCardCode2.IsVisible = false;
                    stackSpecode.IsVisible = true;
                    this.GetBeginnerDate(3);
                    break;
                case "EncokAlimYapilanCari":
                    stackCardCode.IsVisible = false;
                    stackCardCode2.IsVisible = false;
                    stackSpecode.IsVisible = true;
                    this.GetBeginnerDate(3);
                    break;
                case "GPSRaporu":
                    // Hides the date controls in the same way as the balance list, and also hides
                    // both customer fields.
                    stackMainDate.HeightRequest = 1;
                    stackDateGroup.HeightRequest = 0.100;
                    SegDateControl.IsVisible = false;
                    stackBaslangicTarih.IsVisible = false;
                    stackBitisTarih.IsVisible = false;

                    stackCardCode.IsVisible = false;
                    stackCardCode2.IsVisible = false;
                    this.GetBeginnerDate(3);
                    break;
                case "MusteriCekSenetListe":
                    txtCardCode.Text = _Parameters.CustomerCode;
                    lblCardName.Text = _Parameters.CustomerName;

                    stackCardCode2.IsVisible = false;
                    stackSpecode.IsVisible = false;

                    this.GetBeginnerDate(3);
                    break;
                case "SiparisListesi":
                    txtCardCode.Text = _Parameters.CustomerCode;
                    lblCardName.Text = _Parameters.CustomerName;

                    txtCardCode2.Text = _Parameters.CustomerCode;
                    lblCardName2.Text = _Parameters.CustomerName;

                    stackSpecode.IsVisible = false;
                    // Order, invoice and waybill lists expose branch, warehouse and factory
                    // pickers. The selected branch and warehouse names are matched against
                    // _BranchList and _WarehouseList when the report is shown.
                    stackBranchList.IsVisible = true;
                    stackWareHouseList.IsVisible = true;
                    stackFactoryList.IsVisible = true;
                    // The order list and the waybill list pass 0 to GetBeginnerDate, unlike the
                    // other reports.
                    this.GetBeginnerDate(0);
                    break;
                case "BekleyenSiparisler":
                    txtCardCode.Text = _Parameters.CustomerCode;
                    lblCardName.Text = _Parameters.CustomerName;

                    txtCardCode2.Text = _Parameters.CustomerCode;
                    lblCardName2.Text = _Parameters.CustomerName;

                    stackBranchList.IsVisible = true;
                    stackWareHouseList.IsVisible = true;
                    stackFactoryList.IsVisible = true;

                    stackSpecode.IsVisible = false;

                    this.GetBeginnerDate(3);
                    break;
                case "SatisFaturaListesi":
                    txtCardCode.Text = _Parameters.CustomerCode;
                    lblCardName.Text = _Parameters.CustomerName;

                    txtCardCode2.Text = _Parameters.CustomerCode;
                    lblCardName2.Text = _Parameters.CustomerName;

                    stackSpecode.IsVisible = false;

                    // The two invoice lists skip GetBeginnerDate. Instead they copy Date1 and
                    // Date2 from the incoming parameters straight into the pickers, so the
                    // caller's range is shown unchanged.
                    dtDate1.Date = _Parameters.Date1;
                    dtDate2.Date = _Parameters.Date2;

                    stackBranchList.IsVisible = true;
                    stackWareHouseList.IsVisible = true;
                    stackFactoryList.IsVisible = true;
                    break;
                case "AlisFaturaListesi":
                    txtCardCode.Text = _Parameters.CustomerCode;
                    lblCardName.Text = _Parameters.CustomerName;

                    txtCardCode2.Text = _Parameters.CustomerCode;
                    lblCardName2.Text = _Parameters.CustomerName;

                    stackSpecode.IsVisible = false;

                    dtDate1.Date = _Parameters.Date1;
                    dtDate2.Date = _Parameters.Date2;

                    stackBranchList.IsVisible = true;
                    stackWareHouseList.IsVisible = true;
                    stackFactoryList.IsVisible = true;
                    break;
                case "IrsaliyeListesi":
                    txtCardCode.Text = _Parameters.CustomerCode;
                    lblCardName.Text = _Parameters.CustomerName;

                    txtCardCode2.Text = _Parameters.CustomerCode;
                    lblCardName2.Text = _Parameters.CustomerName;

                    stackSpecode.IsVisible = false;

                    stackBranchList.IsVisible = true;
                    stackWareHouseList.IsVisible = true;
                    stackFactoryList.IsVisible = true;
                    this.GetBeginnerDate(0);
                    break;
                default:
                    this.GetBeginnerDate(3);
                    break;
            }
        }

        /// <summary>
        /// Shows the busy indicator, checks that the server is reachable, and copies every control
        /// value into _Parameters. It then pushes a ReportPage, giving it a line type chosen by
        /// report name. Every exit path hides the indicator again: the early returns do it before
        /// showing their message, and the normal path does it after the push. A report name with no
        /// case here simply hides the indicator and navigates nowhere.
        /// </summary>
        private async void imgShowReport_Tapped(object sender, EventArgs e)
        {
            sData.showIndicator(indicator);

            if (!(await sData.isServerConnected()))
            {
                sData.hideIndicator(indicator);
                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                return;
            }

            // With no design selected, the design name falls back to the report name. Otherwise
            // only the text before the first dot is kept, so a picker entry "Extre2.rpt" becomes
            // "Extre2", and an entry without a dot is kept whole.
            string designName = PickerDesignList.SelectedItem == null ? "" : PickerDesignList.SelectedItem.ToString();

            if (string.IsNullOrWhiteSpace(designName))
                _Parameters.DesignName = _Parameters.ReportName;
            else
                _Parameters.DesignName = designName.Split('.')[0];

            // Taking .Date drops any time-of-day part, so both range ends are stored as midnight
            // of the picked days.
            _Parameters.Date1 = dtDate1.Date.Date;
            _Parameters.Date2 = dtDate2.Date.Date;
            _Parameters.CustomerCode = txtCardCode.Text;
            _Parameters.CustomerCode2 = txtCardCode2.Text;
            _Parameters.User = sData.ActiveUser;
            _Parameters.Company = sData.Company;
            _Parameters.Specode1 = txtSpecode1.Text;
            _Parameters.Specode2 = txtSpecode2.Text;
            _Parameters.Specode3 = txtSpecode3.Text;
            _Parameters.Specode4 = txtSpecode4.Text;
            _Parameters.Specode5 = txtSpecode5.Text;

            // The custom customer SQL is copied only when the user's flag is on. When the flag is
            // off, the property is not cleared and keeps whatever value it already had.
            if (sData.ActiveUser.UserDetail.isActiveCSpecodes)
            {
                _Parameters.CustomerCustomSql = sData.ActiveUser.UserDetail.CustomerCustomSql;
            }

            _Parameters.CustomerName = lblCardName.Text;
            _Parameters.DebitBalance = rbDebitBalance.IsToggled;
            _Parameters.CreditBalance = rbCreditBalance.IsToggled;
            _Parameters.NoBalance = rbNoBalance.IsToggled;
            // The user's own branch and warehouse numbers are set first as defaults. The picker
            // lookups below replace them only when a selected name matches a list entry.
            _Parameters.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
            _Parameters.OnlyOwnFiches = sData.ActiveUser.AuthorizationDetail.OnlyOwnFiches;
            _Parameters.OnlyOwnBranch = sData.ActiveUser.AuthorizationDetail.OnlyOwnBranch;
            _Parameters.BranchNR = sData.ActiveUser.UserDetail.Branch.NR;
            _Parameters.WarehouseNR = sData.ActiveUser.UserDetail.Warehouse.NR;
            _Parameters.CurrencyValuation = rbCurrencyValuation.IsToggled;

            string BranchText = PickerBranchList.SelectedItem == null ? "" : PickerBranchList.SelectedItem.ToString();

            // Branches are matched by NAME against the picker text. When nothing is selected the
            // text is "", which matches only a branch with an empty name. With no match, or with
            // _BranchList null, BranchNR stays the user's branch and BranchCode is left as it was.
            eBranch Branch = _BranchList == null ? null : _BranchList.FirstOrDefault(f => f.NAME == BranchText);

            if (Branch != null)
            {
                _Parameters.BranchNR = Branch.NR;
                _Parameters.BranchCode = Branch.NAME;
            }

            string WarehouseText = PickerWarehouseList.SelectedItem == null ? "" : PickerWarehouseList.SelectedItem.ToString();
            // Same lookup for warehouses, with an extra empty-list check. With no match,
            // WarehouseCode is not overwritten.
            eWareHouse Warehouse = _WarehouseList == null || _WarehouseList.Count == 0 ? null : _WarehouseList.FirstOrDefault(f => f.NAME == WarehouseText);

            if (Warehouse != null)
            {
                _Parameters.WarehouseNR = Warehouse.NR;
                _Parameters.WarehouseCode = Warehouse.NAME;
            }

            // When no currency is selected, CurrencyNR and CurrencyCode are left untouched from
            // any earlier value.
            if (PickerCurrencyCode.SelectedItem != null)
            {
                using (CurrencyLocalDB db = new CurrencyLocalDB())
                {
                    string CurrencyText = PickerCurrencyCode.SelectedItem.ToString();

                    // The localized "All" entry is compared by display text and maps to CurrencyNR
                    // -1 with an empty code. Any other text is looked up in the local currency
                    // database. If that lookup returns null, the previous currency values stay in
                    // place.
                    if (CurrencyText == MobileLanguages.Language.Report.lngReport.All)
                    {
                        _Parameters.CurrencyNR = -1;
                        _Parameters.CurrencyCode = "";
                    }
                    else
                    {
                        eCurrencyCode Currency = db.GetCurrency(CurrencyText);
                        if (Currency != null)
                        {
                            _Parameters.CurrencyNR = Currency.CURNUMBER;
                            _Parameters.CurrencyCode = Currency.CURCODE;
                        }
                    }
                }
            }

            // Each case pushes a ReportPage with _Parameters and a new instance of the line type
            // for that report. Several reports share a line type, for example the four fiche lists
            // all use eTempFiche, so the report name carried in _Parameters is what tells them
            // apart.
            switch (_Parameters.ReportName)
            {
                case "CariBakiyeListe":
                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eCBalanceLines()));
                    break;
                case "CariExtre":
                    // Validation happens after _Parameters has been filled. A rejected tap
                    // therefore still leaves the updated values in _Parameters.
                    if (string.IsNullOrWhiteSpace(_Parameters.CustomerCode))
                    {
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(MobileLanguages.Language.Report.lngReport.CustomerCodeNotEmptyMessage);
                        return;
                    }
                    // With currency valuation on, a currency code is required. Choosing "All" sets
                    // CurrencyCode to "", so "All" plus valuation is rejected here. Leaving the
                    // picker unselected passes only if an earlier value is still present.
                    if (_Parameters.CurrencyValuation)
                    {
                        if (string.IsNullOrWhiteSpace(_Parameters.CurrencyCode))
                        {
                            sData.hideIndicator(indicator);
                            sData.ShortMessage(MobileLanguages.Language.Report.lngReport.CurrencyCodeNotEmptyMessage);
                            return;
                        }
                    }

                    // The plain and stock-based statements both use eCExtreLines, but only the
                    // plain one runs the currency check.
                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eCExtreLines()));
                    break;
                case "StokluCariExtre":
                    if (string.IsNullOrWhiteSpace(_Parameters.CustomerCode))
                    {
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(MobileLanguages.Language.Report.lngReport.CustomerCodeNotEmptyMessage);
                        return;
                    }

                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eCExtreLines()));
                    break;
                case "FisMaliyet":
                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eCFicheCostLines()));
                    break;
                case "TahsilatDetayListe":
                    if (string.IsNullOrWhiteSpace(_Parameters.CustomerCode))
                    {
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(MobileLanguages.Language.Report.lngReport.CustomerCodeNotEmptyMessage);
                        return;
                    }

                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eCColDetailLines()));
                    break;
                case "TahsilatOzetListe":
                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eCColSummaryLines()));
                    break;
                case "CariHareketListe":
                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eCDailyTransLines()));
                    break;
                case "CariStokTercih":
                    if (string.IsNullOrWhiteSpace(_Parameters.CustomerCode))
                    {
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(MobileLanguages.Language.Report.lngReport.CustomerCodeNotEmptyMessage);
                        return;
                    }

                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eCTopStockLines()));
                    break;
                case "HareketGormeyenCariler":
                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eCNotSalesLines()));
                    break;
                case "EncokSatisYapilanCari":
                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eCTopSale_BuyLines()));
                    break;
                case "EncokAlimYapilanCari":
                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eCTopSale_BuyLines()));
                    break;
                case "GPSRaporu":
                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eCustomerGPS()));
                    break;
                case "MusteriCekSenetListe":
                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eCCheckBondLines()));
                    break;
                case "SiparisListesi":
                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eTempFiche()));
                    break;
                case "BekleyenSiparisler":
                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eOrderPendingLines()));
                    break;
                case "SatisFaturaListesi":
                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eTempFiche()));
                    break;
                case "AlisFaturaListesi":
                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eTempFiche()));
                    break;
                case "IrsaliyeListesi":
                    await Navigation.PushAsync(new ReportPage(this._Parameters, new eTempFiche()));
                    break;
            }

            // Reached after a successful push or when no case matched. Early returns have already
            // hidden the indicator themselves.
            sData.hideIndicator(indicator);
        }

        /// <summary>
        /// Runs PrepareEmailOrCreateFile. Only when it returns true does it mark the parameters for
        /// email and open the SendReportEmail popup with them. The indicator is hidden after a
        /// short delay whether or not preparation succeeded.
        /// </summary>
        private async void imgSendEmail_Tapped(object sender, EventArgs e)
        {
            if (await PrepareEmailOrCreateFile())
            {
                // SendEmail is set here, and imgShare_Tapped sets it to false. That leaves the
                // flag in whichever state the last tap produced.
                _Parameters.SendEmail = true;
                await Task.Delay(50);
                await Navigation.PushPopupAsync(new SendReportEmail(_Parameters), true);
            }

            await Task.Delay(50);
            sData.hideIndicator(indicator);
        }

        /// <summary>
        /// Requires both storage read and storage write permission before doing anything. If either
        /// is not granted, the method returns immediately without preparing a file or touching the
        /// indicator. Otherwise it prepares the parameters and downloads the report into the share
        /// folder. It then opens the platform share sheet for that file, and finally hides the
        /// indicator.
        /// </summary>
        private async void imgShare_Tapped(object sender, EventArgs e)
        {
            var StorageRead = await CheckPermission.Check<Permissions.StorageRead>(new Permissions.StorageRead());
            if (StorageRead != PermissionStatus.Granted) return;

            var StorageWrite = await CheckPermission.Check<Permissions.StorageWrite>(new Permissions.StorageWrite());
            if (StorageWrite != PermissionStatus.Granted) return;

            if (await PrepareEmailOrCreateFile())
            {
                using (DownloadFile dFile = new DownloadFile())
                {
                    _Parameters.SendEmail = false;
                    // FileType is forced to "PDF" right before the extension is chosen, so ext
                    // here is always ".pdf". The "EXCEL" and empty branches of the expression are
                    // never taken on this path.
                    _Parameters.FileType = "PDF";

                    string path = dFile.GetSharePath();

                    string ext = _Parameters.FileType == "PDF" ? ".pdf" : _Parameters.FileType == "EXCEL" ? ".xlsx" : "";

                    // The shared path is built from DesignName plus the extension. For example,
                    // DesignName "Extre2" gives "<share folder>/Extre2.pdf". ShareFile receives
                    // this composed path rather than one returned by the download.
                    string filePath = System.IO.Path.Combine(path, _Parameters.DesignName + ext);

                    // The file is shared only when DownloadFilesForReport reports success. On
                    // failure nothing is shown here beyond hiding the indicator afterwards.
                    if (await dFile.DownloadFilesForReport(indicator, _Parameters, path))
                    {
                        await dFile.ShareFile(MobileLanguages.Language.Common.lngCommon.Share, filePath);
                    }
                }
            }

            // The indicator is hidden on both the success and failure paths of preparation and
            // download. It is not hidden on the early permission returns above.
            await Task.Delay(50);
            sData.hideIndicator(indicator);
        }
    }
}
