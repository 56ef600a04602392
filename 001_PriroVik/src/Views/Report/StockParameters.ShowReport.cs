/*
 * Turns the stock report parameter page's inputs into a report request and acts on it. It can show
 * the report in a ReportPage, send it by email through a SendReportEmail popup, or download and
 * share it as a PDF. The show handler and PrepareEmailOrCreateFile copy the same control values
 * into the shared _Parameters object and then branch on _Parameters.ReportName. Email and share
 * both go through PrepareEmailOrCreateFile, which checks the server connection and the fields each
 * report requires. The focus handlers open lookup popups after storing which field they serve in
 * stockCardOrder or specodeOrder, and the page's message subscriptions read that value when a
 * selection comes back.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriroVik.CustomControls;
using PriroVik.Helper;
using MobileLanguages.Language;
using Rg.Plugins.Popup.Extensions;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Report;
using PriroVik.EntityMain.User;
using PriroVik.Views.Main;
using System.Threading.Tasks;
using Xamarin.Essentials;
using System.IO;


namespace PriroVik.Views.Report
{
	public partial class StockParameters : mContentPage
	{
        /// <summary>
        /// Runs only when branch and warehouse are linked and a factory is actually selected (index
        /// -1 means cleared). It reloads the warehouse picker for the current branch and the chosen
        /// factory. It then reselects the user's default warehouse if the new list holds it, and
        /// otherwise the first entry.
        /// </summary>
        void PickerFactoryList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_General.BranchWarehouseRelation && PickerFactoryList.SelectedIndex != -1)
            {
                // The branch is matched by its displayed name; with no branch selected the text is
                // empty, nothing matches and a null branch number is passed on.
                string selectedText = PickerBranchList.SelectedItem == null ? "" : PickerBranchList.SelectedItem.ToString();
                eBranch tmpBranch = _BranchList == null ? null : _BranchList.FirstOrDefault(c => c.NAME == selectedText);

                // The picker index maps straight into _FactoryList because GetFactoryList adds
                // every factory name in list order; when no factory is found, factory number 0 is
                // passed.
                eFactory factory = _FactoryList == null ? null : _FactoryList[PickerFactoryList.SelectedIndex];
                GetWarehouseList(tmpBranch?.NR, factory == null ? 0 : factory.NR);

                // Matches by name against the user's default warehouse. For the reports whose list
                // starts with the all-warehouses entry, the fallback below selects that entry
                // because it sits at index 0.
                eWareHouse Warehouse = _WarehouseList == null ? null : _WarehouseList.FirstOrDefault(x => x.NAME == sData.ActiveUser.UserDetail.Warehouse?.NAME);
                if (Warehouse != null)
                {
                    PickerWarehouseList.SelectedItem = Warehouse.NAME;
                }
                else
                {
                    PickerWarehouseList.SelectedItem = _WarehouseList == null ? null : _WarehouseList[0].NAME;
                }
            }
        }

        /// <summary>
        /// Shows the report on screen. After the connection check it fills _Parameters from the
        /// controls and pushes a ReportPage with the line model that matches ReportName. The busy
        /// indicator stays up until the push returns and is hidden on each exit path.
        /// </summary>
        async void imgShowReport_Tapped(object sender, EventArgs e)
        {
            sData.showIndicator(indicator);
            
            // Without a server connection the handler stops before writing to _Parameters, so
            // earlier values stay as they were.
            if (!await sData.isServerConnected())
            {
                sData.hideIndicator(indicator);
                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                return;
            }

            // A design entry such as "StokBakiye.repx" is cut at its first dot, which gives
            // "StokBakiye". With nothing selected, the report name itself becomes the design name.
            string tmpDesignName = PickerDesignList.SelectedItem == null ? "" : PickerDesignList.SelectedItem.ToString();
            if (string.IsNullOrWhiteSpace(tmpDesignName))
            {
                _Parameters.DesignName = _Parameters.ReportName;
            }
            else
            {
                _Parameters.DesignName = tmpDesignName.Split('.')[0];
            }
            // Only the calendar day of each date picker is kept; the time part is dropped.
            _Parameters.Date1 = dtDate1.Date.Date;
            _Parameters.Date2 = dtDate2.Date.Date;
            _Parameters.StockCode = txtCardCode.Text;
            _Parameters.StockCode2 = txtCardCode2.Text;
            _Parameters.Company = sData.Company;
            _Parameters.SSpecode1 = txtSpecode1.Text;
            _Parameters.SSpecode2 = txtSpecode2.Text;
            _Parameters.SSpecode3 = txtSpecode3.Text;
            _Parameters.SSpecode4 = txtSpecode4.Text;
            _Parameters.SSpecode5 = txtSpecode5.Text;

            // Custom SQL and customer specodes come from the user profile, not from the screen,
            // and are written only when the matching flag is on. Otherwise whatever _Parameters
            // already held is kept.
            eUser activeUser = sData.ActiveUser;
            if (activeUser.UserDetail.isActiveSSpecodes)
            {
                _Parameters.StockCustomSql = sData.ActiveUser.UserDetail.StockCustomSql;
            }
            if (activeUser.UserDetail.isActiveCSpecodes)
            {
                _Parameters.CustomerCustomSql = sData.ActiveUser.UserDetail.CustomerCustomSql;
                _Parameters.Specode1 = sData.ActiveUser.UserDetail.CSpecode1;
                _Parameters.Specode2 = sData.ActiveUser.UserDetail.CSpecode2;
                _Parameters.Specode3 = sData.ActiveUser.UserDetail.CSpecode3;
                _Parameters.Specode4 = sData.ActiveUser.UserDetail.CSpecode4;
                _Parameters.Specode5 = sData.ActiveUser.UserDetail.CSpecode5;
            }

            // GCFlaq defaults to 4. When the process picker has a selection, the localized Sales
            // text keeps 4 and any other choice gives 1. Only StokHareketListe fills this picker,
            // so the other reports keep 4.
            _Parameters.GCFlaq = 4;
            if (PickerProcess.SelectedItem != null)
            {
                _Parameters.GCFlaq = PickerProcess.SelectedItem.ToString() == MobileLanguages.Language.Common.lngCommon.Sales ? 4 : 1;
            }

            // Branch and warehouse values are written only when the picker text matches a loaded
            // entry by name; otherwise the earlier values in _Parameters stay. Choosing the
            // all-warehouses entry writes WarehouseNR -1.
            string BranchText = PickerBranchList.SelectedItem == null ? "" : PickerBranchList.SelectedItem.ToString();
            eBranch tmpBranch = _BranchList == null ? null : _BranchList.FirstOrDefault(f => f.NAME == BranchText);
            if (tmpBranch != null)
            {
                _Parameters.BranchNR = tmpBranch.NR;
                _Parameters.BranchCode = tmpBranch.NAME;
            }
            string WarehouseText = PickerWarehouseList.SelectedItem == null ? "" : PickerWarehouseList.SelectedItem.ToString();
            eWareHouse tmpWarehouse = _WarehouseList == null ? null : _WarehouseList.FirstOrDefault(f => f.NAME == WarehouseText);
            if (tmpWarehouse != null)
            {
                _Parameters.WarehouseNR = tmpWarehouse.NR;
                _Parameters.WarehouseCode = tmpWarehouse.NAME;
            }
            // The three balance switches are passed through unchanged. They are independent, so
            // any combination of them can be sent.
            _Parameters.DebitBalance = rbDebitBalance.IsToggled;
            _Parameters.CreditBalance = rbCreditBalance.IsToggled;
            _Parameters.NoBalance = rbNoBalance.IsToggled;

            // Each known report name gets its own line model. StokBakiye and
            // HareketGormeyenStoklar share the balance lines, and the most-sold and most-bought
            // reports share the top sale/buy lines. Names that are not listed push no page and
            // only hide the indicator.
            switch (_Parameters.ReportName)
            {
                case "StokBakiye":
                    await Navigation.PushAsync(new ReportPage(_Parameters, new PriroVik.Model.Report.Stock.Balance.eStockBalanceLines()));
                    break;
                case "DepodakiUrunler":
                    // DepodakiUrunler needs a warehouse. With an empty WarehouseCode the indicator
                    // is hidden, a message is shown and no page opens.
                    if (string.IsNullOrWhiteSpace(_Parameters.WarehouseCode))
                    {
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.WarehouseCodeNotEmptyMessage);
                        return;
                    }
                    await Navigation.PushAsync(new ReportPage(_Parameters, new PriroVik.Model.Report.Stock.WareHouseBalance.eStockWarehouseBalanceLines()));
                    break;
                case "UrunHangiDepolarda":
                    await Navigation.PushAsync(new ReportPage(_Parameters, new PriroVik.Model.Report.Stock.StockInWarehouse.eStockInWarehouseLines()));
                    break;
                case "HareketGormeyenStoklar":
                    await Navigation.PushAsync(new ReportPage(_Parameters, new PriroVik.Model.Report.Stock.Balance.eStockBalanceLines()));
                    break;
                case "EncokSatilanStok":
                    await Navigation.PushAsync(new ReportPage(_Parameters, new PriroVik.Model.Report.Stock.TOPSALE_BUY.eStockTopSale_BuyLines()));
                    break;
                case "EncokAlinanStok":
                    await Navigation.PushAsync(new ReportPage(_Parameters, new PriroVik.Model.Report.Stock.TOPSALE_BUY.eStockTopSale_BuyLines()));
                    break;
                case "StokEnvanter":
                    await Navigation.PushAsync(new ReportPage(_Parameters, new PriroVik.Model.Report.Stock.Cost.eStockCostLines()));
                    break;
                case "StokHareketListe":
                    await Navigation.PushAsync(new ReportPage(_Parameters, new PriroVik.Model.Report.Stock.Transaction.eStockTransactionLines()));
                    break;
                case "SeriLot":
                    await Navigation.PushAsync(new ReportPage(_Parameters, new PriroVik.Model.Report.Stock.SerialLot.eSerialLotLines()));
                    break;
                default:
                    break;
            }
            sData.hideIndicator(indicator);
        }

        /// <summary>
        /// Runs the shared preparation. When it succeeds, the handler marks the request for email
        /// and opens the SendReportEmail popup with the same _Parameters. PrepareEmailOrCreateFile
        /// already hides the indicator before it returns, so the final hide after the short delay
        /// is a second call.
        /// </summary>
        async void imgSendEmail_Tapped(object sender, EventArgs e)
        {
            if (await PrepareEmailOrCreateFile())
            {
                _Parameters.SendEmail = true;
                await Task.Delay(50);
                await Navigation.PushPopupAsync(new SendReportEmail(_Parameters));
            }
            await Task.Delay(50); sData.hideIndicator(indicator);
        }

        /// <summary>
        /// Shares the report as a PDF. Storage write and read permissions must both come back
        /// Granted; otherwise the handler returns without showing anything. After preparation it
        /// downloads the file into the share folder and opens the share sheet only when the
        /// download reports success.
        /// </summary>
        async void imgShare_Tapped(object sender, System.EventArgs e)
        {
            if (await CheckPermission.Check<Permissions.StorageWrite>(new Permissions.StorageWrite()) != PermissionStatus.Granted) { return; }
            if (await CheckPermission.Check<Permissions.StorageRead>(new Permissions.StorageRead()) != PermissionStatus.Granted) { return; }
            if (await PrepareEmailOrCreateFile())
            {
                _Parameters.SendEmail = false;
                // FileType is fixed to "PDF", so the extension below resolves to ".pdf". "EXCEL"
                // would give ".xlsx", and any other type gives no extension.
                _Parameters.FileType = "PDF";
                using (var dFile = new PriroVik.Helper.ShareDialog.DownloadFile())
                {
                    string SharePath = dFile.GetSharePath();

                    string a = _Parameters.FileType == "PDF" ? ".pdf" : _Parameters.FileType == "EXCEL" ? ".xlsx" : "";

                    // ShareFile receives this path, built from SharePath, the design name and the
                    // extension; for example, design "StokBakiye" gives SharePath/StokBakiye.pdf.
                    string filePath = Path.Combine(SharePath, _Parameters.DesignName + a);

                    // The download receives the indicator and the filled parameters. The using
                    // block disposes the helper after sharing and also after a failed download.
                    bool isDownload = await dFile.DownloadFilesForReport(indicator, _Parameters, SharePath);
                    if (isDownload)
                    {
                        await dFile.ShareFile(MobileLanguages.Language.Common.lngCommon.Share, filePath);
                    }
                }

            }
            else
            {
                await Task.Delay(50); sData.hideIndicator(indicator);
            }
        }

        /// <summary>
        /// Fills _Parameters from the controls in the same way as the show handler and adds the
        /// user's declaration mail address. It then checks the fields a report needs before a file
        /// or email is produced. It returns false when the server is unreachable, when StokExtre
        /// has no stock code, or when DepodakiUrunler has no warehouse code. Every other case
        /// returns true, including report names that are not listed. The indicator is hidden before
        /// each return.
        /// </summary>
        async Task<bool> PrepareEmailOrCreateFile()
        {
            sData.showIndicator(indicator);

            if (!await sData.isServerConnected())
            {
                sData.hideIndicator(indicator);
                sData.ShortMessage(MobileLanguages.Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                return false;
            }

            string tmpDesignName = PickerDesignList.SelectedItem == null ? "" : PickerDesignList.SelectedItem.ToString();
            if (string.IsNullOrWhiteSpace(tmpDesignName))
            {
                _Parameters.DesignName = _Parameters.ReportName;
            }
            else
            {
                _Parameters.DesignName = tmpDesignName.Split('.')[0];
            }
            _Parameters.Date1 = dtDate1.Date.Date;
            _Parameters.Date2 = dtDate2.Date.Date;
            _Parameters.StockCode = txtCardCode.Text;
            _Parameters.StockCode2 = txtCardCode2.Text;
            _Parameters.Company = sData.Company;
            _Parameters.SSpecode1 = txtSpecode1.Text;
            _Parameters.SSpecode2 = txtSpecode2.Text;
            _Parameters.SSpecode3 = txtSpecode3.Text;
            _Parameters.SSpecode4 = txtSpecode4.Text;
            _Parameters.SSpecode5 = txtSpecode5.Text;

            eUser activeUser = sData.ActiveUser;
            if (activeUser.UserDetail.isActiveSSpecodes)
            {
                _Parameters.StockCustomSql = sData.ActiveUser.UserDetail.StockCustomSql;
            }
            if (activeUser.UserDetail.isActiveCSpecodes)
            {
                _Parameters.CustomerCustomSql = sData.ActiveUser.UserDetail.CustomerCustomSql;
                _Parameters.Specode1 = sData.ActiveUser.UserDetail.CSpecode1;
                _Parameters.Specode2 = sData.ActiveUser.UserDetail.CSpecode2;
                _Parameters.Specode3 = sData.ActiveUser.UserDetail.CSpecode3;
                _Parameters.Specode4 = sData.ActiveUser.UserDetail.CSpecode4;
                _Parameters.Specode5 = sData.ActiveUser.UserDetail.CSpecode5;
            }

            _Parameters.GCFlaq = 4;
            if (PickerProcess.SelectedItem != null)
            {
                _Parameters.GCFlaq = PickerProcess.SelectedItem.ToString() == MobileLanguages.Language.Common.lngCommon.Sales ? 4 : 1;
            }

            string BranchText = PickerBranchList.SelectedItem == null ? "" : PickerBranchList.SelectedItem.ToString();
            eBranch tmpBranch = _BranchList == null ? null : _BranchList.FirstOrDefault(f => f.NAME == BranchText);
            if (tmpBranch != null)
            {
                _Parameters.BranchNR = tmpBranch.NR;
                _Parameters.BranchCode = tmpBranch.NAME;
            }
            string WarehouseText = PickerWarehouseList.SelectedItem == null ? "" : PickerWarehouseList.SelectedItem.ToString();
            eWareHouse tmpWarehouse = _WarehouseList == null ? null : _WarehouseList.FirstOrDefault(f => f.NAME == WarehouseText);
            if (tmpWarehouse != null)
            {
                _Parameters.WarehouseNR = tmpWarehouse.NR;
                _Parameters.WarehouseCode = tmpWarehouse.NAME;
            }
            _Parameters.DebitBalance = rbDebitBalance.IsToggled;
            _Parameters.CreditBalance = rbCreditBalance.IsToggled;
            _Parameters.NoBalance = rbNoBalance.IsToggled;
            // InfoEmailAddress is written only on this path, not by the show handler.
            _Parameters.InfoEmailAddress = sData.ActiveUser.UserDetail.DeclarationMailAddress;
            switch (_Parameters.ReportName)
            {
                // StokExtre needs a starting stock code. The page hides the second code field for
                // this report, so only StockCode is checked.
                case "StokExtre":
                    if (string.IsNullOrWhiteSpace(_Parameters.StockCode))
                    {
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(MobileLanguages.Language.Report.lngReport.StockCodeNotEmptyMessage);
                        return false;
                    }
                    break;
                case "DepodakiUrunler":
                    if (string.IsNullOrWhiteSpace(_Parameters.WarehouseCode))
                    {
                        sData.hideIndicator(indicator);
                        sData.ShortMessage(MobileLanguages.Language.Fiche.lngFicheMessage.WarehouseCodeNotEmptyMessage);
                        return false;
                    }
                    break;
                // These reports need no extra field and continue to the common success return.
                case "UrunHangiDepolarda":

                    break;
                case "HareketGormeyenStoklar":

                    break;
                case "EncokSatilanStok":

                    break;
                case "EncokAlinanStok":

                    break;
                case "StokEnvanter":

                    break;
                case "StokHareketListe":

                    break;
                case "SeriLot":

                    break;
                default:
                    sData.hideIndicator(indicator);
                    return true;
            }
            sData.hideIndicator(indicator);
            return true;
        }

        /// <summary>
        /// Opens the stock card lookup with the current code and stores 1 in stockCardOrder, so the
        /// popStock message handler writes the choice into the first code and name. The field loses
        /// focus once the push returns.
        /// </summary>
        async void txtCardCode_Focused(object sender, FocusEventArgs e)
        {
            stockCardOrder = 1;
            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popStockCard(txtCardCode.Text));
            txtCardCode.Unfocus();
        }

        /// <summary>
        /// Same as the first code field, except that stockCardOrder 2 routes the chosen card to the
        /// second code and name.
        /// </summary>
        async void txtCardCode2_Focused(object sender, FocusEventArgs e)
        {
            stockCardOrder = 2;
            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popStockCard(txtCardCode2.Text));
            txtCardCode2.Unfocus();
        }

        /// <summary>
        /// Opens the specode lookup for the first stock specode box and passes its current text.
        /// specodeOrder 1 tells the popSpecode handler which box receives the result. SpecodeType
        /// stays 1 in all five specode handlers, while SpecodeNumber follows the box.
        /// </summary>
        async void txtSpecode1_Focused(object sender, FocusEventArgs e)
        {
            specodeOrder = 1;
            var tmpSp = new PriroVik.EntityMain.Common.Specodes.eSpecodeSP
            {
                SpecodeType = 1,
                SpecodeNumber = 1,
                Specode = txtSpecode1.Text
            };

            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popSpecodes(tmpSp));
            txtSpecode1.Unfocus();
        }

        async void txtSpecode2_Focused(object sender, FocusEventArgs e)
        {
            specodeOrder = 2;
            var tmpSp = new PriroVik.EntityMain.Common.Specodes.eSpecodeSP
            {
                SpecodeType = 1,
                SpecodeNumber = 2,
                Specode = txtSpecode2.Text
            };
            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popSpecodes(tmpSp));
            txtSpecode2.Unfocus();
        }

        async void txtSpecode3_Focused(object sender, FocusEventArgs e)
        {
            specodeOrder = 3;
            var tmpSp = new PriroVik.EntityMain.Common.Specodes.eSpecodeSP
            {
                SpecodeType = 1,
                SpecodeNumber = 3,
                Specode = txtSpecode3.Text
            };
            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popSpecodes(tmpSp));
            txtSpecode3.Unfocus();
        }

        async void txtSpecode4_Focused(object sender, FocusEventArgs e)
        {
            specodeOrder = 4;
            var tmpSp = new PriroVik.EntityMain.Common.Specodes.eSpecodeSP
            {
                SpecodeType = 1,
                SpecodeNumber = 4,
                Specode = txtSpecode4.Text
            };
            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popSpecodes(tmpSp));
            txtSpecode4.Unfocus();
        }

        async void txtSpecode5_Focused(object sender, FocusEventArgs e)
        {
            specodeOrder = 5;
            var tmpSp = new PriroVik.EntityMain.Common.Specodes.eSpecodeSP
            {
                SpecodeType = 1,
                SpecodeNumber = 5,
                Specode = txtSpecode5.Text
            };
            await Task.Delay(50);
            await Navigation.PushPopupAsync(new popSpecodes(tmpSp));
            txtSpecode5.Unfocus();
        }

        /// <summary>
        /// Centers the date group with side padding that depends on the device and the width. On a
        /// tablet wider than 500, the content keeps 500 units in the middle: width 800 gives (800 -
        /// 500) / 2 = 150 per side. Narrower tablets get 5% of the width, so 400 gives 20. On a
        /// phone, portrait uses 5% (360 gives 18) and landscape uses 10% (640 gives 64). Other
        /// idioms leave the padding unchanged, and top and bottom padding stay 5 and 10.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            try
            {
                double padsides = 0;
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    if (width > 500)
                    {
                        padsides = (width - 500) / 2;
                        stackDateGroup.Padding = new Thickness(padsides, 5, padsides, 10);
                    }
                    else
                    {
                        padsides = (double)width * 5 / 100;
                        stackDateGroup.Padding = new Thickness(padsides, 5, padsides, 10);
                    }
                }
                else if (Device.Idiom == TargetIdiom.Phone)
                {
                    if (width < height)
                    {
                        padsides = (double)width * 5 / 100;
                        stackDateGroup.Padding = new Thickness(padsides, 5, padsides, 10);
                    }
                    else
                    {
                        padsides = (double)width * 10 / 100;
                        stackDateGroup.Padding = new Thickness(padsides, 5, padsides, 10);
                    }
                }
                base.OnSizeAllocated(width, height);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each balance switch flips its own state on every tap. The submit handlers read the
        /// current states into DebitBalance, CreditBalance and NoBalance.
        /// </summary>
        void rbDebitBalance_Tapped(System.Object sender, System.EventArgs e)
        {
            rbDebitBalance.IsToggled = rbDebitBalance.IsToggled == true ? false : true;
        }

        void rbCreditBalance_Tapped(System.Object sender, System.EventArgs e)
        {
            rbCreditBalance.IsToggled = rbCreditBalance.IsToggled == true ? false : true;
        }

        void rbNoBalance_Tapped(System.Object sender, System.EventArgs e)
        {
            rbNoBalance.IsToggled = rbNoBalance.IsToggled == true ? false : true;
        }
    }
}
