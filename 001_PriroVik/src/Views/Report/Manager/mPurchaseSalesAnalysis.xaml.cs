/*
 * Shows a manager's purchase and sales analysis. The constructor puts one header row and the
 * monthly lines into two lists, and fills the design picker from the local database. The share and
 * email taps both call PrepareEmailOrCreateFile first, which rebuilds the shared _Parameters,
 * checks the server connection and picks the design name. Each handler then adjusts _Parameters,
 * either to download a PDF for sharing or to open the email popup. The MenuItem handlers open the
 * purchase or sales invoice list for one line's month.
 */
using Lottie.Forms;
using PriroVik.EntityMain.Printer.Objects.Local;
using PriroVik.EntityMain.Report;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.Helper.ShareDialog;
using PriroVik.Model.Report.Manager;
using PriroVik.SQLiteManager.lorlarix;
using PriroVik.Worker.Menu;
using MobileLanguages;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Xamarin.Essentials.Permissions;

namespace PriroVik.Views.Report.Manager
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class mPurchaseSalesAnalysis : CustomControls.mContentPage
    {
        /// <summary>
        /// Set from the constructor argument; its header fills the general list and Hareketler
        /// fills the monthly list.
        /// </summary>
        eManagerAnalysis _Analysis;
        /// <summary>
        /// Rebuilt by PrepareEmailOrCreateFile on every share or email tap and then adjusted by the
        /// tapping handler; it is null until the first tap.
        /// </summary>
        eReportParameter _Parameters;

        public mPurchaseSalesAnalysis(eManagerAnalysis Analysis)
        {
            _Analysis = Analysis;
            // Must run before SetDesignList and the ItemsSource assignments, because it creates
            // PickerDesignList and both lists.
            InitializeComponent();
            Title = MobileLanguages.Language.Report.lngReportHeader.CompanyGeneralStatus;
            SetDesignList();
            // The general list shows a single header, so the header is wrapped in a one-element
            // list to serve as its items.
            List<eManagerAnalysisHeader> FisBaslik = new List<eManagerAnalysisHeader>();
            FisBaslik.Add(_Analysis.FisBaslik);
            lstGeneralAnalysis.ItemsSource = FisBaslik;
            lstAnalysis.ItemsSource = _Analysis.Hareketler;
            sData.hideIndicator(indicator);
        }

        private void lstAnalysis_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {

        }
        private void lstGeneralAnalysis_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection right away keeps the header row from staying highlighted.
            lstGeneralAnalysis.SelectedItem = null;
        }

        private void SetDesignList()
        {
            using (lorlarixLocalDB _i2bLocal = new lorlarixLocalDB())
            {
                eUser aktifKullanici = sData.ActiveUser;
                // Requires sData.ActiveUser and its UserDetail to be set, since the designs are
                // looked up by the user's printer section.
                List<eDesign> Designs = _i2bLocal.geti2bDesigns(aktifKullanici.UserDetail.PrinterSection);

                if (Designs != null && Designs.Count > 0)
                {
                    // Keeps only the GenelAnaliz module's designs. If none match, or none came
                    // back at all, the single default GenelAnaliz.repx is offered instead.
                    Designs = Designs.Where(f => f.ModuleName == "GenelAnaliz").ToList();
                    if (Designs != null && Designs.Count > 0)
                    {
                        foreach (var item in Designs)
                        {
                            PickerDesignList.Items.Add(item.DesignName);
                        }
                    }
                    else
                    {
                        PickerDesignList.Items.Add("GenelAnaliz.repx");
                    }
                }
                else
                {
                    PickerDesignList.Items.Add("GenelAnaliz.repx");
                }
                // Index 0 is always valid, because each branch above adds at least one item.
                PickerDesignList.SelectedIndex = 0;
            }
        }

        private async void imgShare_Tapped(object sender, EventArgs e)
        {
            // Both storage permissions are checked before the indicator is shown, so returning
            // here leaves nothing to hide.
            if (await CheckPermission.Check(new StorageRead()) != Xamarin.Essentials.PermissionStatus.Granted)
                return;

            if (await CheckPermission.Check(new StorageWrite()) != Xamarin.Essentials.PermissionStatus.Granted)
                return;

            if (await PrepareEmailOrCreateFile())
            {
                using (DownloadFile dFile = new DownloadFile())
                {

                    // FileType is set again here after preparation, so format always resolves to
                    // .pdf.
                    _Parameters.SendEmail = false;
                    _Parameters.FileType = "PDF";
                    string directory = dFile.GetSharePath();
                    string format = _Parameters.FileType == "PDF" ? ".pdf" : _Parameters.FileType == "EXCEL" ? ".xlsx" : "";
                    // For example, design GenelAnaliz gives directory/GenelAnaliz.pdf, which is
                    // the file handed to ShareFile.
                    string filePath = Path.Combine(directory, _Parameters.DesignName + format);
                    bool downloadFiles = await dFile.DownloadFilesForReport(indicator, _Parameters, directory);
                    if (downloadFiles)
                    {
                        await dFile.ShareFile(MobileLanguages.Language.Common.lngCommon.Share, filePath);
                    }
                }
            }
            await Task.Delay(50);
            // Runs on every path after preparation, including a failed connection where the
            // indicator was already hidden.
            sData.hideIndicator(indicator);
        }

        private async void imgSendEmail_Tapped(object sender, EventArgs e)
        {
            if (await PrepareEmailOrCreateFile())
            {
                _Parameters.SendEmail = true;
                await Task.Delay(50);
                await Navigation.PushPopupAsync(new SendReportEmail(_Parameters));
            }

            await Task.Delay(50);
            sData.hideIndicator(indicator);
        }

        async Task<bool> PrepareEmailOrCreateFile()
        {
            // On success the indicator stays visible, and the callers hide it after their own
            // work.
            sData.showIndicator(indicator);
            _Parameters = new eReportParameter();
            _Parameters.ReportName = "GenelAnaliz";
            bool connected = await sData.isServerConnected();
            if (!connected)
            {
                sData.hideIndicator(indicator);
                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                // On this path _Parameters holds only ReportName.
                return false;
            }

            // Appending an empty string turns a null SelectedItem into "", so having no selection
            // falls back to ReportName.
            string selectedDesing = ((PickerDesignList.SelectedItem + "") == "") ? "" : PickerDesignList.SelectedItem.ToString();
            if (string.IsNullOrWhiteSpace(selectedDesing))
            {
                _Parameters.DesignName = _Parameters.ReportName;
            }
            else
            {
                // Only the text before the first dot is kept; for example, GenelAnaliz.repx
                // becomes GenelAnaliz and a.b.repx becomes a.
                _Parameters.DesignName = selectedDesing.Split('.')[0];
            }

            _Parameters.FileType = "PDF";
            _Parameters.Company = sData.Company;
            return true;
        }

        void Purchaces(object sender, EventArgs e)
        {
            MenuItem mi = (MenuItem)sender;
            if (mi != null)
            {
                // The line comes from the MenuItem's CommandParameter; any other parameter type
                // makes the handler do nothing.
                eManagerAnalysisLines tData = mi.CommandParameter as eManagerAnalysisLines;
                if (tData != null)
                {
                    using (wMenuManager _wMenu = new wMenuManager())
                    {
                        // The range starts on day 1 of the line's Yil and Ay; new DateTime throws
                        // if Ay is outside 1 to 12.
                        eReportParameter repParam = new eReportParameter()
                        {
                            Company = sData.Company,
                            FicheSource = 1,
                            ReportName = "AlisFaturaListesi",
                            GCFlaq = 1,
                            Date1 = new DateTime(tData.Yil, tData.Ay, 1)
                        };
                        // Date2 is the month's last day, found as one month after day 1 minus a
                        // day; for example, Ay 4 gives the 30th and Ay 12 the 31st.
                        repParam.Date2 = repParam.Date1.AddMonths(1).AddDays(-1);
                        _wMenu.PurchInvoiceReport_OnClick(repParam, Navigation);
                    }
                }
            }
        }

        void Sales(object sender, EventArgs e)
        {
            MenuItem mi = (MenuItem)sender;
            if (mi != null)
            {
                eManagerAnalysisLines tData = mi.CommandParameter as eManagerAnalysisLines;
                if (tData != null)
                {
                    using (wMenuManager _wMenu = new wMenuManager())
                    {
                        // Same flow as Purchaces, but with the sales report name, GCFlaq 4 and the
                        // sales invoice handler.
                        eReportParameter repParam = new eReportParameter()
                        {
                            Company = sData.Company,
                            FicheSource = 1,
                            ReportName = "SatisFaturaListesi",
                            GCFlaq = 4,
                            Date1 = new DateTime(tData.Yil, tData.Ay, 1)
                        };
                        repParam.Date2 = repParam.Date1.AddMonths(1).AddDays(-1);
                        _wMenu.SalesInvoiceReport_OnClick(repParam, Navigation);
                    }
                }
            }
        }
    }
}
