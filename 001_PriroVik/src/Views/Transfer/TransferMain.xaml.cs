/*
 * Implements a data-transfer menu page whose taps open the send-data, receive-data and
 * product-picture pages. Its delete action wipes the company's local SQLite database files. Before
 * deleting, it reads every pending fiche, stock fiche, collection and visit record, and offers to
 * open the send page if any exist. If the user declines that offer, it deletes a fixed set of .db3
 * files under the company database path and shows a completion message.
 */
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model.lorlarixProcess.Collection;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.Model.Visit;
using PriroVik.SQLiteManager.Collection;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.Visit;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Main;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace PriroVik.Views.Transfer
{
    public partial class TransferMain : mContentPage
    {
        /// <summary>
        /// The page title comes from the localized main-language resources, so it follows the
        /// active language.
        /// </summary>
        public TransferMain()
        {
            InitializeComponent();
            this.Title = lngMain.DataTransfer;
        }

        async void TapSendData_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new SendData()); ;
        }

        async void TapReceiveData_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new ReceiveData());
        }

        async void TapProductsPictures_Tapped(object sender, EventArgs e)
        {
            await Task.Delay(50);
            await Navigation.PushAsync(new PictureProcess());
        }

        /// <summary>
        /// Runs only when the user confirms the first prompt. A second prompt can divert to
        /// SendData before any file is touched.
        /// </summary>
        async void imgDelete_Tapped(object sender, System.EventArgs e)
        {


            if (await DisplayAlert(lngCommon.Warning, "Firmaya ait mevcut bilgiler silinecektir.Emin misiniz ?", lngCommon.Delete, lngCommon.Cancel))
            {
                #region SendDataFilterList

                // Each list starts as null and is filled from the local stores. A list that stays
                // null counts as having nothing pending.
                List<FICHE> EXPEINV = null;
                List<FICHE> SALESDOCS = null;
                List<FICHE> TEMPORARYTABLE = null;
                List<STOCKFICHE> SFREIMP = null;
                List<STOCKFICHE> SFINSREIMP = null;
                List<eCollection> TODOCLINE = null;
                List<eVisit> VisitList = null;
                int SFINSREIMPtypee = 25;
                int SFREIMPtypee = 50;

                // The four local DB objects are disposed when these nested using blocks end, which
                // happens before any .db3 file is deleted.
                using (FicheLocalDB db = new FicheLocalDB())
                {
                    using (StockFicheLocalDB sdb = new StockFicheLocalDB())
                    {
                        using (CollectionLocalDB coldb = new CollectionLocalDB())
                        {
                            using (VisitLocalDB visitlocaldb = new VisitLocalDB())
                            {
                                SALESDOCS = db.FicheListWilBeSaved(1);
                                EXPEINV = db.FicheListWilBeSaved(3);
                                TEMPORARYTABLE = db.FicheListWilBeSaved(2);
                                // The stock fiche lists are read for types 25 and 50. Fiches are
                                // read for types 1, 3 and 2.
                                SFREIMP = sdb.FicheListWilBeSaved(SFINSREIMPtypee);
                                SFINSREIMP = sdb.FicheListWilBeSaved(SFREIMPtypee);
                                TODOCLINE = coldb.CollectionListWilBeSaved();
                                VisitList = visitlocaldb.VisitListWilBeSaved();
                            }
                        }
                    }
                }

                #endregion

                // Because && binds tighter than ||, each pair is a null-and-nonempty test, and any
                // one non-empty list triggers the warning.
                if (SALESDOCS != null && SALESDOCS.Count > 0 || EXPEINV != null && EXPEINV.Count > 0 || TEMPORARYTABLE != null && TEMPORARYTABLE.Count > 0 || SFREIMP != null && SFREIMP.Count > 0 || SFINSREIMP != null && SFINSREIMP.Count > 0 || TODOCLINE != null && TODOCLINE.Count > 0 || VisitList != null && VisitList.Count > 0)
                {
                    // Yes opens SendData and returns without deleting. Cancel falls through, and
                    // deletion goes ahead anyway.
                    if (await DisplayAlert(lngCommon.Warning, lngMainMessage.UnTransferredDocumentsFoundMessage, lngCommon.Yes, lngCommon.Cancel))
                    {
                        await Navigation.PushAsync(new SendData());
                        return;
                    }
                }

                #region DBStringList

                List<string> dbString = new List<string>
                {
                    "Stock","Customer","Bank", "Cash", "Currency", "Rota", "Other", "TempFiche","OrderDelivery","StockFiche","Picture","Visit","Collection","VisitAdvanced"
                };

                #endregion

                foreach (string item in dbString)
                {
                    // For example, "Stock" becomes Stock.db3 inside the folder returned by
                    // sData.CompanyDBPath(). Names with no file present are skipped.
                    string dbpath = Path.Combine(sData.CompanyDBPath(), item + ".db3");

                    if (File.Exists(dbpath))
                    {
                        File.Delete(dbpath);
                    }

                }

                await Task.Delay(50);

                // The message is shown once, after all deletions, whether or not any file existed.
                sData.ShortMessage(lngCommon.OperationCompletedMessage);

            }

        }




    }
}
