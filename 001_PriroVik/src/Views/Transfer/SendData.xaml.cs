/*
 * Finds the locally stored documents that have not yet been sent to the server, in nine groups,
 * and shows a count for each group on its label. Tapping a label sends that one group.
 * GetUntransfrerredFiche loads every pending list from the local databases into the page fields
 * and rewrites the labels. Each tap handler checks its field, asks for confirmation, awaits one
 * transfer helper and then reloads the lists so the counts follow what was sent. The helpers share
 * one shape: check the server connection, open a progress dialog, post each item in turn, write
 * the result back locally and show a summary message; the fields are the shared state between
 * loading and sending.
 */
using PriroVik.CustomControls;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Collection;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.Stock;
using PriroVik.Model.Visit;
using PriroVik.Services.Fiche;
using PriroVik.Services.Visit;
using PriroVik.SQLiteManager.Collection;
using PriroVik.SQLiteManager.Fiche;
using PriroVik.SQLiteManager.Visit;
using PriroVik.Worker.Customer;
using PriroVik.Worker.Fiche;
using PriroVik.Worker.Visit;
using PriroVik;
using PriroVik.EntityMain.User;
using MobileLanguages.Language.Common;
using MobileLanguages.Language.Main;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriroVik.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SendData : mContentPage
    {
        /// <summary>
        /// Pending lists filled by GetUntransfrerredFiche and read by the tap handlers and transfer
        /// helpers. They are null until the constructor's first load, and every reader checks for
        /// null as well as for an empty list before it uses Count.
        /// </summary>
        List<FICHE> _OrderList = null;
        List<FICHE> _InvoiceList = null;
        List<FICHE> _WaybillList = null;
        List<STOCKFICHE> _WarehouseList = null;
        List<STOCKFICHE> _CountList = null;
        List<STOCKFICHE> _ProductionList = null;
        List<eCollection> _CollectionList = null;
        List<FICHE> _OrderDeliveryList = null;
        List<eVisit> _VisitList = null;
        /// <summary>
        /// Authorization detail of the active user, read once in the constructor. Its
        /// StockFicheType decides which stock fiche type is loaded as the production list, which
        /// label text that list gets, and which type the production tap passes on.
        /// </summary>
        eAuthorization _Auth = null;
        //Warehouse - Count Variable
        int WarehouseType = 25;
        /// <summary>
        /// Type codes for the stock database and for StockFicheTransfer. StockFicheTransfer
        /// compares the type it receives with CountType first and WarehouseType second, so a user
        /// StockFicheType of 50 or 25 would resolve to the count or warehouse list, not to the
        /// production list.
        /// </summary>
        int CountType = 50;

        /// <summary>
        /// Builds the page and fills every list and label once, so the counts are visible before
        /// any tap.
        /// </summary>
        public SendData()
        {
            // _Auth has to be set before the first load, because GetUntransfrerredFiche reads
            // _Auth.StockFicheType for the production list.
            _Auth = sData.ActiveUser.AuthorizationDetail;
            // The labels written by GetUntransfrerredFiche come from InitializeComponent, so the
            // load can only run after it.
            InitializeComponent();
            Title = Language.Main.lngMain.UntransferredDocuments;
            GetUntransfrerredFiche();
        }


        /// <summary>
        /// Opens all five local databases, reads each pending list into its field and writes the
        /// group name followed by the count in brackets onto the matching label. Invoices, waybills
        /// and orders come from the same FicheLocalDB call with codes 1, 2 and 3; the three stock
        /// lists come from StockFicheLocalDB by type. It runs in the constructor, after every
        /// transfer, and inside FicheTransfer and DeliveryFicheTransfer, and it replaces all nine
        /// fields every time, not only the one being sent.
        /// </summary>
        private void GetUntransfrerredFiche()
        {
            // The nested using blocks dispose all five database objects when the method leaves,
            // the innermost first.
            using (FicheLocalDB db = new FicheLocalDB())
            {
                using (StockFicheLocalDB dbWf = new StockFicheLocalDB())
                {
                    using (CollectionLocalDB dbCol = new CollectionLocalDB())
                    {
                        using (OrderDeliveryLocalDB dbDev = new OrderDeliveryLocalDB())
                        {
                            using (VisitLocalDB dbVis = new VisitLocalDB())
                            {

                                //InvoiceList
                                _InvoiceList = db.FicheListWilBeSaved(1);
                                // Example: three pending invoices give the invoice text followed
                                // by " ( 3 )"; a null list and an empty list both give " ( 0 )".
                                if (_InvoiceList != null && _InvoiceList.Count > 0)
                                {
                                    lblInvoice.Text = Language.Main.lngMain.Invoice + " ( " + _InvoiceList.Count.ToString() + " )";
                                }
                                else
                                {
                                    lblInvoice.Text = Language.Main.lngMain.Invoice + " ( 0 )";
                                }


                                //WaybillList
                                _WaybillList = db.FicheListWilBeSaved(2);
                                // Code 2 is loaded as the waybill list and shown under the
                                // dispatch text.
                                if (_WaybillList != null && _WaybillList.Count > 0)
                                {
                                    lblWaybill.Text = Language.Main.lngMain.Dispatch + " ( " + _WaybillList.Count.ToString() + " )";
                                }
                                else
                                {
                                    lblWaybill.Text = Language.Main.lngMain.Dispatch + " ( 0 )";
                                }


                                //OrderList
                                _OrderList = db.FicheListWilBeSaved(3);
                                // Code 3 is loaded as the order list.
                                if (_OrderList != null && _OrderList.Count > 0)
                                {
                                    lblOrder.Text = Language.Main.lngMain.Order + " ( " + _OrderList.Count.ToString() + " )";
                                }
                                else
                                {
                                    lblOrder.Text = Language.Main.lngMain.Order + " ( 0 )";
                                }


                                //DeliveryList
                                _OrderDeliveryList = dbDev.FicheListWilBeSavedForTransfer();
                                // Deliveries come from their own database through a
                                // transfer-specific query with no code, and are sent later by
                                // DeliveryFicheTransfer.
                                if (_OrderDeliveryList != null && _OrderDeliveryList.Count > 0)
                                {
                                    lblOrderDelivery.Text = Language.Main.lngMain.Delivery + " ( " + _OrderDeliveryList.Count.ToString() + " )";
                                }
                                else
                                {
                                    lblOrderDelivery.Text = Language.Main.lngMain.Delivery + " ( 0 )";
                                }

                                

                                //WarehouseList
                                _WarehouseList = dbWf.FicheListWilBeSaved(WarehouseType);
                                // The localized text has its tabs, line feeds and carriage returns
                                // removed by the regex before the count is appended, so the label
                                // reads as one line.
                                if (_WarehouseList != null && _WarehouseList.Count > 0)
                                {
                                    lblWarehouse.Text = Regex.Replace(Language.Main.lngMain.WarehouseFiche, @"\t|\n|\r", "") + " ( " + _WarehouseList.Count.ToString() + " )";
                                }
                                else
                                {
                                    lblWarehouse.Text = Regex.Replace(Language.Main.lngMain.WarehouseFiche, @"\t|\n|\r", "") + " ( 0 )";
                                }
                               
                                //CountList
                                _CountList = dbWf.FicheListWilBeSaved(CountType);
                                // Count fiches are loaded with CountType, and their label text
                                // gets the same removal of tabs and line breaks.
                                if (_CountList != null && _CountList.Count > 0)
                                {
                                    lblCount.Text = Regex.Replace(Language.Main.lngMain.CountFiche, @"\t|\n|\r", "") + " ( " + _CountList.Count.ToString() + " )";
                                }
                                else
                                {
                                    lblCount.Text = Regex.Replace(Language.Main.lngMain.CountFiche, @"\t|\n|\r", "") + " ( 0 )";
                                }

                                //ProductionList
                                _ProductionList = dbWf.FicheListWilBeSaved(_Auth.StockFicheType);
                                // The label text depends on the user's stock fiche type: 13 picks
                                // the production text, 200 the fast production text, and any other
                                // value the consumables text. The list itself is loaded with that
                                // same type, so the count is for whichever type the user holds.
                                string pLbl = _Auth.StockFicheType == 13 ? Language.Main.lngMain.ProductionFiche : _Auth.StockFicheType == 200 ? Language.Main.lngMain.FastProductionFiche : Language.Main.lngMain.ConsumablesFiche;
                                pLbl = Regex.Replace(pLbl, @"\t|\n|\r", "");
                                if (_ProductionList != null && _ProductionList.Count > 0)
                                {
                                    lblProduction.Text = pLbl + " ( " + _ProductionList.Count.ToString() + " )";
                                }
                                else
                                {
                                    lblProduction.Text = pLbl + " ( 0 )";
                                }

                                //FinanceList
                                _CollectionList = dbCol.CollectionListWilBeSaved();
                                // Collections and visits each come from their own database method,
                                // with no type argument.
                                if (_CollectionList != null && _CollectionList.Count > 0)
                                {
                                    lblCollection.Text = Language.Main.lngMain.Finance + " ( " + _CollectionList.Count.ToString() + " )";
                                }
                                else
                                {
                                    lblCollection.Text = Language.Main.lngMain.Finance + " ( 0 )";
                                }

                                //VisitList
                                _VisitList = dbVis.VisitListWilBeSaved();
                                if (_VisitList != null && _VisitList.Count > 0)
                                {
                                    lblVisit.Text = Language.Main.lngMain.Visit + " ( " + _VisitList.Count.ToString() + " )";
                                }
                                else
                                {
                                    lblVisit.Text = Language.Main.lngMain.Visit + " ( 0 )";
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Every tap handler has the same shape: a null or empty list only shows a short message;
        /// otherwise the user confirms, the matching helper is awaited, and all lists and labels
        /// are reloaded. Declining the alert changes nothing. This handler sends invoices.
        /// </summary>
        private async void TapInvoice_Tapped(object sender, EventArgs e)
        {
            if (_InvoiceList != null && _InvoiceList.Count > 0)
            {
                var isConfirmed = await DisplayAlert(Language.Common.lngCommon.Warning, Language.Main.lngMainMessage.DocumentsWillBeTransfer, Language.Common.lngCommon.Yes, Language.Common.lngCommon.Cancel);
                if (isConfirmed)
                {
                    // Source 1 makes FicheTransfer select _InvoiceList after its own reload.
                    await FicheTransfer(1);

                    // The reload also runs when the helper returned early on a failed connection
                    // or customer card check, so the labels match the databases in every case.
                    GetUntransfrerredFiche();
                }
            }
            else
            {
                sData.ShortMessage(Language.Main.lngMainMessage.NoDocumentsForTransfer);
            }
        }


        /// <summary>
        /// Same flow for waybills, sent as source 2.
        /// </summary>
        private async void TapWaybill_Tapped(object sender, EventArgs e)
        {
            if (_WaybillList != null && _WaybillList.Count > 0)
            {
                var isConfirmed = await DisplayAlert(Language.Common.lngCommon.Warning, Language.Main.lngMainMessage.DocumentsWillBeTransfer, Language.Common.lngCommon.Yes, Language.Common.lngCommon.Cancel);
                if (isConfirmed)
                {
                    await FicheTransfer(2);

                    GetUntransfrerredFiche();
                }
            }
            else
            {
                sData.ShortMessage(Language.Main.lngMainMessage.NoDocumentsForTransfer);
            }
        }


        /// <summary>
        /// Same flow for orders, sent as source 3.
        /// </summary>
        private async void TapOrder_Tapped(object sender, EventArgs e)
        {
            if (_OrderList != null && _OrderList.Count > 0)
            {
                var isConfirmed = await DisplayAlert(Language.Common.lngCommon.Warning, Language.Main.lngMainMessage.DocumentsWillBeTransfer, Language.Common.lngCommon.Yes, Language.Common.lngCommon.Cancel);
                if (isConfirmed)
                {
                    await FicheTransfer(3);

                    GetUntransfrerredFiche();
                }
            }
            else
            {
                sData.ShortMessage(Language.Main.lngMainMessage.NoDocumentsForTransfer);
            }
        }

        /// <summary>
        /// Deliveries go through DeliveryFicheTransfer, which takes no argument and always sends
        /// _OrderDeliveryList.
        /// </summary>
        private async void TapOrderDelivery_Tapped(object sender, EventArgs e)
        {
            if (_OrderDeliveryList != null && _OrderDeliveryList.Count > 0)
            {
                var isConfirmed = await DisplayAlert(Language.Common.lngCommon.Warning, Language.Main.lngMainMessage.DocumentsWillBeTransfer, Language.Common.lngCommon.Yes, Language.Common.lngCommon.Cancel);
                if (isConfirmed)
                {
                    await DeliveryFicheTransfer();

                    GetUntransfrerredFiche();
                }
            }
            else
            {
                sData.ShortMessage(Language.Main.lngMainMessage.NoDocumentsForTransfer);
            }
        }

        

        /// <summary>
        /// Passes WarehouseType, which StockFicheTransfer maps back to _WarehouseList; it is also
        /// the only type that makes that helper run its Stock file transfer.
        /// </summary>
        private async void TapWarehouse_Tapped(object sender, EventArgs e)
        {
            if (_WarehouseList != null && _WarehouseList.Count > 0)
            {
                var isConfirmed = await DisplayAlert(Language.Common.lngCommon.Warning, Language.Main.lngMainMessage.DocumentsWillBeTransfer, Language.Common.lngCommon.Yes, Language.Common.lngCommon.Cancel);
                if (isConfirmed)
                {
                    await StockFicheTransfer(WarehouseType);

                    GetUntransfrerredFiche();
                }
            }
            else
            {
                sData.ShortMessage(Language.Main.lngMainMessage.NoDocumentsForTransfer);
            }
        }

        /// <summary>
        /// Passes CountType, which StockFicheTransfer maps back to _CountList.
        /// </summary>
        private async void TapCount_Tapped(object sender, EventArgs e)
        {
            if (_CountList != null && _CountList.Count > 0)
            {
                var isConfirmed = await DisplayAlert(Language.Common.lngCommon.Warning, Language.Main.lngMainMessage.DocumentsWillBeTransfer, Language.Common.lngCommon.Yes, Language.Common.lngCommon.Cancel);
                if (isConfirmed)
                {
                    await StockFicheTransfer(CountType);

                    GetUntransfrerredFiche();
                }
            }
            else
            {
                sData.ShortMessage(Language.Main.lngMainMessage.NoDocumentsForTransfer);
            }
        }

        /// <summary>
        /// Passes the user's own StockFicheType. StockFicheTransfer maps 12, 13 and 200 to
        /// _ProductionList after its checks for CountType and WarehouseType; for any other value it
        /// selects no list and posts nothing.
        /// </summary>
        private async void TapProduction_Tapped(object sender, EventArgs e)
        {
            if (_ProductionList != null && _ProductionList.Count > 0)
            {
                var isConfirmed = await DisplayAlert(Language.Common.lngCommon.Warning, Language.Main.lngMainMessage.DocumentsWillBeTransfer, Language.Common.lngCommon.Yes, Language.Common.lngCommon.Cancel);
                if (isConfirmed)
                {
                    await StockFicheTransfer(_Auth.StockFicheType);

                    GetUntransfrerredFiche();
                }
            }
            else
            {
                sData.ShortMessage(Language.Main.lngMainMessage.NoDocumentsForTransfer);
            }
        }

        /// <summary>
        /// Collections go through CollectionTransfer, which reloads _CollectionList itself after
        /// the customer cards are sent.
        /// </summary>
        private async void TapCollection_Tapped(object sender, EventArgs e)
        {
            if (_CollectionList != null && _CollectionList.Count > 0)
            {
                var isConfirmed = await DisplayAlert(Language.Common.lngCommon.Warning, Language.Main.lngMainMessage.DocumentsWillBeTransfer, Language.Common.lngCommon.Yes, Language.Common.lngCommon.Cancel);
                if (isConfirmed)
                {
                    await CollectionTransfer();

                    GetUntransfrerredFiche();
                }
            }
            else
            {
                sData.ShortMessage(Language.Main.lngMainMessage.NoDocumentsForTransfer);
            }
        }

        /// <summary>
        /// Visits go through VisitTransfer, which reloads _VisitList itself after the customer
        /// cards are sent.
        /// </summary>
        private async void TapVisit_Tapped(object sender, EventArgs e)
        {
            if (_VisitList != null && _VisitList.Count > 0)
            {
                var isConfirmed = await DisplayAlert(Language.Common.lngCommon.Warning, Language.Main.lngMainMessage.DocumentsWillBeTransfer, Language.Common.lngCommon.Yes, Language.Common.lngCommon.Cancel);
                if (isConfirmed)
                {
                    await VisitTransfer();

                    GetUntransfrerredFiche();
                }
            }
            else
            {
                sData.ShortMessage(Language.Main.lngMainMessage.NoDocumentsForTransfer);
            }
        }



        //Helper Methods for Transfer

        async Task FicheTransfer(int Source)
        {
            // Sends the invoice, waybill or order list chosen by Source. The steps run in a fixed
            // order: connection check, customer card transfer, reload of all lists, one SaveFiche
            // call per document, a Customer file transfer, then a summary. The list is read again
            // after the customer cards go out, so it can differ from the one the tap handler
            // checked.
            using (FicheLocalDB db = new FicheLocalDB())
            {
                using (wCustomerManager cCard = new wCustomerManager())
                {
                    using (FicheService service = new FicheService())
                    {
                        using (wFicheManager fm = new wFicheManager())
                        {
                            // Without a server connection the method returns before any dialog
                            // opens, and nothing local changes.
                            if (!await sData.isServerConnected())
                            {
                                sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                                return;
                            }

                            // isCompleted is set to true right after the list is chosen, so the
                            // loop body never runs a second time; the only other ways out are the
                            // return on a failed customer card check and an exception thrown
                            // outside the try.
                            bool isCompleted = false;
                            // The progress dialog is shown at once and closed when the using block
                            // ends, whichever way the method leaves it.
                            using (var dlg = Acr.UserDialogs.UserDialogs.Instance.Progress(Language.Main.lngMain.DataTransfer, null, null, true, null))
                            {
                                while (!isCompleted && dlg.PercentComplete < 100)
                                {
                                    dlg.PercentComplete = 0;
                                    dlg.Title = Language.Main.lngMainMessage.CheckingCustomerCard;
                                    // Customer cards are sent before any document. If that fails,
                                    // the message is shown and the method returns with no document
                                    // posted.
                                    eOperationResult<string> crd = await cCard.transferCustomerCard();
                                    if (!crd.IsSucceeded)
                                    {
                                        await DisplayAlert(Language.Common.lngCommon.Error, crd.Message, Language.Common.lngCommon.OK);
                                        return;
                                    }

                                    // Reloads all nine fields and labels, so the selection below
                                    // uses the data as it stands after the customer cards were
                                    // sent.
                                    GetUntransfrerredFiche();
                                    await Task.Delay(TimeSpan.FromMilliseconds(500));
                                    
                                    // Source 1, 2 and 3 select invoices, waybills and orders. Any
                                    // other value gives null, which skips the sending block, so
                                    // the dialog closes at 10 percent.
                                    List<FICHE> returnList = Source == 1 ? _InvoiceList : Source == 2 ? _WaybillList : Source == 3 ? _OrderList :  null;
                                    dlg.PercentComplete = 10;
                                    isCompleted = true;
                                    if (returnList != null && returnList.Count > 0)
                                    {
                                        dlg.Title = Language.Main.lngMainMessage.TransferringDocuments;
                                        // Carpan is each document's integer share of the 80 points
                                        // between 10 and 90. Example: 3 documents give 80 / 3 =
                                        // 26, so the bar reads 26, 52 and 78, then jumps to 90.
                                        // With more than 80 documents Carpan is 0, so the bar
                                        // drops to 0 and stays there until 90. The count was
                                        // checked to be above 0, so the division always has a
                                        // nonzero divisor.
                                        int Carpan = 80 / returnList.Count;
                                        try
                                        {

                                            
                                            // hasError turns true at the first failed document and
                                            // stays true, while the loop goes on with the rest.
                                            bool hasError = false;

                                            for (int i = 0; i < returnList.Count; i++)
                                            {
                                                FICHE Fiche = returnList[i];

                                                // Each call is awaited before the next starts, so
                                                // documents go out one at a time in list order.
                                                eOperationResult<FICHE> res = await service.SaveFiche(Fiche);

                                                // On success the header gets STATUS 3 and an empty
                                                // error. The server reply is turned into text with
                                                // ToString and parsed as an eTempFiche to copy the
                                                // reference number, the document number and the
                                                // time. If that parsing throws, the catch below ends
                                                // the loop and the remaining documents are not
                                                // posted.
                                                if (res.IsSucceeded)
                                                {
                                                    eTempFiche tempFiche = Fiche.FicheHeader;
                                                    tempFiche.STATUS = 3;
                                                    tempFiche.TRANSFER_ERROR = "";

                                                    var delResult = JsonConvert.DeserializeObject<eTempFiche>(res.ReturnData.ToString());
                                                    tempFiche.LOGO_REC_REFNO = delResult.LOGO_REC_REFNO;
                                                    tempFiche.DOCUMENT_NUMBER = delResult.DOCUMENT_NUMBER;
                                                    tempFiche.TIME = delResult.TIME;

                                                    db.UpdateFiche(tempFiche, out eOperationResult<eTempFiche> upData);
                                                    
                                                }
                                                else
                                                {
                                                    // On failure only TRANSFER_ERROR is set to the
                                                    // server message; STATUS keeps its old value.
                                                    eTempFiche tempFiche = Fiche.FicheHeader;
                                                    tempFiche.TRANSFER_ERROR = res.Message;

                                                    db.UpdateFiche(tempFiche, out eOperationResult<eTempFiche> upData);

                                                    hasError = true;

                                                    // The alert names the customer and gives the server
                                                    // message. It is awaited, so the loop pauses until
                                                    // the user closes it, once for each failed document.
                                                    await DisplayAlert(Language.Common.lngCommon.Error, $"{Language.Customer.lngCustomer.Code.ToUpper()} : {Fiche.FicheHeader.CUSTOMERNAME}\n{res.Message}", Language.Common.lngCommon.OK);

                                                    
                                                }
                                                // Example with 4 documents: Carpan is 20, so the bar
                                                // goes 20, 40, 60 and 80 before it is set to 90.
                                                dlg.PercentComplete = (i + 1) * Carpan;
                                            }

                                            dlg.PercentComplete = 90;

                                            // FileTransfer for "Customer" runs after the loop,
                                            // even when some documents failed.
                                            await fm.FileTransfer(new List<string>() { "Customer" },false);

                                            dlg.PercentComplete = 100;

                                            isCompleted = true;

                                            // The summary text depends on how many documents were
                                            // in the list, not on how many failed: more than one
                                            // gives the partial-error or all-succeeded text,
                                            // exactly one gives the single error or success text.
                                            if (returnList.Count > 1)
                                            {
                                                if (hasError)
                                                {
                                                    sData.ShortMessage(Language.Common.lngCommon.SomeTransferError);
                                                }
                                                else
                                                {
                                                    sData.ShortMessage(Language.Common.lngCommon.AllTransferSuccess);
                                                }
                                            }
                                            else
                                            {
                                                if (hasError)
                                                {
                                                    sData.ShortMessage(Language.Common.lngCommon.TransferError);
                                                }
                                                else
                                                {
                                                    sData.ShortMessage(Language.Common.lngCommon.TransferSuccess);
                                                }

                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Any exception in the sending block, whether from a
                                            // server call, reply parsing, a database update or the
                                            // file transfer, stops the loop and shows only the
                                            // generic transfer error. Documents handled before it
                                            // keep their local updates.
                                            sData.ShortMessage(Language.Common.lngCommon.TransferError);
                                        }

                                    }

                                }
                            }
                        }
                    }
                }
            }

        }


        async Task DeliveryFicheTransfer()
        {
            // Same sequence as FicheTransfer, but for the delivery list and with no customer card
            // step. It reloads all lists, takes _OrderDeliveryList, and writes results through
            // OrderDeliveryLocalDB.
            using (OrderDeliveryLocalDB db = new OrderDeliveryLocalDB())
            {
                using (wCustomerManager cCard = new wCustomerManager())
                {
                    using (FicheService service = new FicheService())
                    {
                        using (wFicheManager fm = new wFicheManager())
                        {
                            // Without a connection it returns before the dialog opens, and the tap
                            // handler still reloads afterwards.
                            if (!await sData.isServerConnected())
                            {
                                sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                                return;
                            }

                            bool isCompleted = false;
                            using (var dlg = Acr.UserDialogs.UserDialogs.Instance.Progress(Language.Main.lngMain.DataTransfer, null, null, true, null))
                            {
                                // The body runs once here as well, because isCompleted is set to
                                // true before the list is used.
                                while (!isCompleted && dlg.PercentComplete < 100)
                                {
                                    dlg.PercentComplete = 0;
                                    dlg.Title = Language.Main.lngMain.Preparing;

                                    // The reload makes the method send the deliveries pending at
                                    // this moment, which may differ from what the label showed
                                    // when the user tapped.
                                    GetUntransfrerredFiche();
                                    await Task.Delay(TimeSpan.FromMilliseconds(500));


                                    List<FICHE> returnList = _OrderDeliveryList;

                                    dlg.PercentComplete = 10;
                                    isCompleted = true;
                                    if (returnList != null && returnList.Count > 0)
                                    {
                                        dlg.Title = Language.Main.lngMainMessage.TransferringDocuments;
                                        // Example: 5 deliveries give Carpan 16, so the bar reads
                                        // 16, 32, 48, 64 and 80, then 90.
                                        int Carpan = 80 / returnList.Count;
                                        try
                                        {


                                            bool hasError = false;

                                            for (int i = 0; i < returnList.Count; i++)
                                            {
                                                FICHE Fiche = returnList[i];

                                                // Deliveries are posted through SaveFiche, the same
                                                // service call used for invoices, waybills and
                                                // orders.
                                                eOperationResult<FICHE> res = await service.SaveFiche(Fiche);

                                                // The success path matches FicheTransfer: STATUS 3,
                                                // empty error, and the reference number, document
                                                // number and time copied from the parsed reply.
                                                if (res.IsSucceeded)
                                                {
                                                    eTempFiche tempFiche = Fiche.FicheHeader;
                                                    tempFiche.STATUS = 3;
                                                    tempFiche.TRANSFER_ERROR = "";

                                                    var delResult = JsonConvert.DeserializeObject<eTempFiche>(res.ReturnData.ToString());
                                                    tempFiche.LOGO_REC_REFNO = delResult.LOGO_REC_REFNO;
                                                    tempFiche.DOCUMENT_NUMBER = delResult.DOCUMENT_NUMBER;
                                                    tempFiche.TIME = delResult.TIME;

                                                    db.UpdateFiche(tempFiche, out eOperationResult<eTempFiche> upData);


                                                }
                                                else
                                                {
                                                    // A failed delivery keeps its STATUS and stores only
                                                    // the server message.
                                                    eTempFiche tempFiche = Fiche.FicheHeader;
                                                    tempFiche.TRANSFER_ERROR = res.Message;

                                                    db.UpdateFiche(tempFiche, out eOperationResult<eTempFiche> upData);

                                                    hasError = true;

                                                    // As in FicheTransfer, the loop waits until the user
                                                    // closes the alert before it posts the next
                                                    // delivery.
                                                    await DisplayAlert(Language.Common.lngCommon.Error, $"{Language.Customer.lngCustomer.Code.ToUpper()} : {Fiche.FicheHeader.CUSTOMERNAME}\n{res.Message}", Language.Common.lngCommon.OK);


                                                }
                                                dlg.PercentComplete = (i + 1) * Carpan;
                                            }

                                            dlg.PercentComplete = 90;

                                            // The Customer file transfer follows the deliveries,
                                            // whether or not any of them failed.
                                            await fm.FileTransfer(new List<string>() { "Customer" }, false);

                                            dlg.PercentComplete = 100;

                                            isCompleted = true;

                                            // The same single versus many rule picks the summary
                                            // text.
                                            if (returnList.Count > 1)
                                            {
                                                if (hasError)
                                                {
                                                    sData.ShortMessage(Language.Common.lngCommon.SomeTransferError);
                                                }
                                                else
                                                {
                                                    sData.ShortMessage(Language.Common.lngCommon.AllTransferSuccess);
                                                }
                                            }
                                            else
                                            {
                                                if (hasError)
                                                {
                                                    sData.ShortMessage(Language.Common.lngCommon.TransferError);
                                                }
                                                else
                                                {
                                                    sData.ShortMessage(Language.Common.lngCommon.TransferSuccess);
                                                }

                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // An exception stops the remaining deliveries; those
                                            // already posted keep their local updates.
                                            sData.ShortMessage(Language.Common.lngCommon.TransferError);
                                        }

                                    }

                                }
                            }
                        }
                    }
                }
            }
        }

        async Task StockFicheTransfer(int Type)
        {
            // Sends one of the three stock lists, chosen by Type, through SaveStockFiche. Unlike
            // the other helpers it sends no customer cards and does not reload, so it posts the
            // list as the last call to GetUntransfrerredFiche left it, normally the one the tap
            // handler just checked.
            using (StockFicheLocalDB db = new StockFicheLocalDB())
            {
                using (FicheService service = new FicheService())
                {
                    using (wFicheManager fm = new wFicheManager())
                    {
                        // Without a connection it returns before any dialog opens.
                        if (!await sData.isServerConnected())
                        {
                            sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                            return;
                        }

                        bool isCompleted = false;
                        using (var dlg = Acr.UserDialogs.UserDialogs.Instance.Progress(Language.Main.lngMain.DataTransfer, null, null, true, null))
                        {
                            // The body runs once, since isCompleted is set to true before the list
                            // is checked.
                            while (!isCompleted && dlg.PercentComplete < 100)
                            {
                                dlg.PercentComplete = 0;
                                dlg.Title = Language.Main.lngMain.Preparing;

                                await Task.Delay(TimeSpan.FromMilliseconds(500));

                                // CountType is tested first, then WarehouseType, then 12, 13 and
                                // 200. So 50 gives the count list, 25 the warehouse list, and 12,
                                // 13 or 200 the production list. Any other Type gives null, in
                                // which case nothing is posted and the dialog closes after
                                // reaching 10 percent.
                                List<STOCKFICHE> returnList = Type == CountType ? _CountList : Type == WarehouseType ? _WarehouseList : (Type == 12 || Type == 13 || Type == 200) ? _ProductionList : null;

                                dlg.PercentComplete = 10;
                                isCompleted = true;
                                if (returnList != null && returnList.Count > 0)
                                {
                                    dlg.Title = Language.Main.lngMainMessage.TransferringDocuments;
                                    // Example: 100 stock fiches give Carpan 0, so the bar drops
                                    // from 10 to 0 and stays there until it is set to 90.
                                    int Carpan = 80 / returnList.Count;
                                    try
                                    {
                                        bool hasError = false;
                                        for (int i = 0; i < returnList.Count; i++)
                                        {
                                            STOCKFICHE Fiche = returnList[i];

                                            // Stock fiches are posted one at a time, in list
                                            // order.
                                            eOperationResult<STOCKFICHE> res = await service.SaveStockFiche(Fiche);

                                            // Success sets STATUS 3, clears the error and copies
                                            // the reference and document numbers from the parsed
                                            // reply. Unlike the document helpers, no TIME value is
                                            // copied.
                                            if (res.IsSucceeded)
                                            {
                                                eTempStockFiche tempFiche = Fiche.StockFiche;
                                                tempFiche.STATUS = 3;
                                                tempFiche.TRANSFER_ERROR = "";

                                                var delResult = JsonConvert.DeserializeObject<eTempStockFiche>(res.ReturnData.ToString());
                                                tempFiche.LOGO_REC_REFNO = delResult.LOGO_REC_REFNO;
                                                tempFiche.DOCUMENT_NUMBER = delResult.DOCUMENT_NUMBER;

                                                db.UpdateFiche(tempFiche, out eOperationResult<eTempStockFiche> upData);
                                            }
                                            else
                                            {
                                                // A failure stores the server message and leaves
                                                // STATUS unchanged.
                                                eTempStockFiche tempFiche = Fiche.StockFiche;
                                                tempFiche.TRANSFER_ERROR = res.Message;

                                                db.UpdateFiche(tempFiche, out eOperationResult<eTempStockFiche> upData);

                                                hasError = true;

                                                // This alert shows the customer code, where the
                                                // document helpers show the customer name.
                                                await DisplayAlert(Language.Common.lngCommon.Error, $"{Language.Customer.lngCustomer.Code.ToUpper()} : {Fiche.StockFiche.CUSTOMERCODE}\n{res.Message}", Language.Common.lngCommon.OK);
                                            }

                                            dlg.PercentComplete = (i + 1) * Carpan;
                                        }

                                        dlg.PercentComplete = 90;

                                        // Only the warehouse type runs the Stock file transfer.
                                        // Count and production lists skip it and go from 90
                                        // straight to 100 percent.
                                        if (Type == WarehouseType)
                                        {
                                            await fm.FileTransfer(new List<string>() { "Stock" },false);
                                        }

                                        dlg.PercentComplete = 100;

                                        isCompleted = true;

                                        // The summary is chosen by list size and hasError, in the
                                        // same way as the other helpers.
                                        if (returnList.Count > 1)
                                        {
                                            if (hasError)
                                            {
                                                sData.ShortMessage(Language.Common.lngCommon.SomeTransferError);
                                            }
                                            else
                                            {
                                                sData.ShortMessage(Language.Common.lngCommon.AllTransferSuccess);
                                            }
                                        }
                                        else
                                        {
                                            if (hasError)
                                            {
                                                sData.ShortMessage(Language.Common.lngCommon.TransferError);
                                            }
                                            else
                                            {
                                                sData.ShortMessage(Language.Common.lngCommon.TransferSuccess);
                                            }

                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // An exception stops the remaining stock fiches and shows
                                        // the generic error. Updates already written stay.
                                        sData.ShortMessage(Language.Common.lngCommon.TransferError);
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }

        async Task CollectionTransfer()
        {
            // Sends collections after the customer cards. It refreshes only _CollectionList, and
            // success and failure are both written back through CollectionLocalDB.
            using (FicheLocalDB db = new FicheLocalDB())
            {
                using (wCustomerManager cCard = new wCustomerManager())
                {
                    using (FicheService service = new FicheService())
                    {
                        using (wFicheManager fm = new wFicheManager())
                        {
                            using (CollectionLocalDB dbF = new CollectionLocalDB())
                            {
                                // Without a connection it returns before any dialog opens.
                                if (!await sData.isServerConnected())
                                {
                                    sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                                    return;
                                }

                                bool isCompleted = false;
                                using (var dlg = Acr.UserDialogs.UserDialogs.Instance.Progress(Language.Main.lngMain.DataTransfer, null, null, true, null))
                                {
                                    while (!isCompleted && dlg.PercentComplete < 100)
                                    {
                                        dlg.PercentComplete = 0;
                                        dlg.Title = Language.Main.lngMainMessage.CheckingCustomerCard;
                                        // A failed customer card transfer shows its message and
                                        // ends the method before any collection is read or posted.
                                        eOperationResult<string> crd = await cCard.transferCustomerCard();
                                        if (!crd.IsSucceeded)
                                        {
                                            await DisplayAlert(Language.Common.lngCommon.Error, crd.Message, Language.Common.lngCommon.OK);
                                            return;
                                        }

                                        // Only the collection field is refreshed here. The labels
                                        // and the other fields keep their values until the tap
                                        // handler reloads after this method returns.
                                        _CollectionList = dbF.CollectionListWilBeSaved();

                                        await Task.Delay(TimeSpan.FromMilliseconds(500));

                                        dlg.PercentComplete = 10;
                                        isCompleted = true;
                                        if (_CollectionList != null && _CollectionList.Count > 0)
                                        {
                                            dlg.Title = Language.Main.lngMainMessage.TransferringDocuments;
                                            // Example: 2 collections give Carpan 40, so the bar
                                            // reads 40 and 80, then 90.
                                            int Carpan = 80 / _CollectionList.Count;
                                            try
                                            {
                                                bool hasError = false;
                                                for (int i = 0; i < _CollectionList.Count; i++)
                                                {
                                                    eCollection Fiche = _CollectionList[i];

                                                    // Collections are posted one at a time through
                                                    // SaveCollection.
                                                    eOperationResult<eCollection> res = await service.SaveCollection(Fiche);

                                                    // Success sets STATUS to 2, where fiches get 3,
                                                    // clears the error, and copies LOGOREC_REFNO and
                                                    // DOCUMENT_NUMBER from the reply parsed as an
                                                    // eCollection.
                                                    if (res.IsSucceeded)
                                                    {
                                                        eCollection tempFiche = Fiche;
                                                        tempFiche.STATUS = 2;
                                                        tempFiche.TRANSFER_ERROR = "";

                                                        var delResult = JsonConvert.DeserializeObject<eCollection>(res.ReturnData.ToString());
                                                        tempFiche.LOGOREC_REFNO = delResult.LOGOREC_REFNO;
                                                        tempFiche.DOCUMENT_NUMBER = delResult.DOCUMENT_NUMBER;

                                                        dbF.Update(tempFiche, out eOperationResult<eCollection> upData);
                                                    }
                                                    else
                                                    {
                                                        // A failed collection stores the server message and
                                                        // keeps its STATUS.
                                                        eCollection tempFiche = Fiche;
                                                        tempFiche.TRANSFER_ERROR = res.Message;

                                                        dbF.Update(tempFiche, out eOperationResult<eCollection> upData);

                                                        hasError = true;

                                                        // The alert text holds the customer name and the
                                                        // server message, and the loop waits until the user
                                                        // closes it.
                                                        await DisplayAlert(Language.Common.lngCommon.Error, $"{Language.Customer.lngCustomer.Code.ToUpper()} : {Fiche.CUSTOMER_NAME}\nHATA : {res.Message}", Language.Common.lngCommon.OK);
                                                    }

                                                    dlg.PercentComplete = (i + 1) * Carpan;
                                                }

                                                dlg.PercentComplete = 90;

                                                // The Customer file transfer runs after all
                                                // collections, even when some failed.
                                                await fm.FileTransfer(new List<string>() { "Customer" }, false);

                                                dlg.PercentComplete = 100;

                                                isCompleted = true;

                                                // The summary follows the same rule: more than one
                                                // collection gives the partial or all text, exactly
                                                // one gives the single text.
                                                if (_CollectionList.Count > 1)
                                                {
                                                    if (hasError)
                                                    {
                                                        sData.ShortMessage(Language.Common.lngCommon.SomeTransferError);
                                                    }
                                                    else
                                                    {
                                                        sData.ShortMessage(Language.Common.lngCommon.AllTransferSuccess);
                                                    }
                                                }
                                                else
                                                {
                                                    if (hasError)
                                                    {
                                                        sData.ShortMessage(Language.Common.lngCommon.TransferError);
                                                    }
                                                    else
                                                    {
                                                        sData.ShortMessage(Language.Common.lngCommon.TransferSuccess);
                                                    }

                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // An exception stops the remaining collections and
                                                // shows only the generic error.
                                                sData.ShortMessage(Language.Common.lngCommon.TransferError);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        async Task VisitTransfer()
        {
            // Sends visits after the customer cards and refreshes only _VisitList. A visit that
            // succeeds gets Status 2 and is saved locally. A failed one is not written back, gets
            // no alert, and shows up only in the final summary. No file transfer follows, so the
            // bar goes from the last per-visit value straight to 100.
            using (VisitLocalDB db = new VisitLocalDB())
            {
                using (wCustomerManager cCard = new wCustomerManager())
                {
                    using (VisitService service = new VisitService())
                    {
                        using (wVisitManager fm = new wVisitManager())
                        {
                            // Without a connection it returns before any dialog opens.
                            if (!await sData.isServerConnected())
                            {
                                sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                                return;
                            }

                            bool isCompleted = false;
                            using (var dlg = Acr.UserDialogs.UserDialogs.Instance.Progress(Language.Main.lngMain.DataTransfer, null, null, true, null))
                            {
                                while (!isCompleted && dlg.PercentComplete < 100)
                                {
                                    dlg.PercentComplete = 0;
                                    dlg.Title = Language.Main.lngMainMessage.CheckingCustomerCard;
                                    // If the customer card transfer fails, its message is shown
                                    // and no visit is posted.
                                    eOperationResult<string> crd = await cCard.transferCustomerCard();
                                    if (!crd.IsSucceeded)
                                    {
                                        await DisplayAlert(Language.Common.lngCommon.Error, crd.Message, Language.Common.lngCommon.OK);
                                        return;
                                    }

                                    // Only the visit field is refreshed before posting; the tap
                                    // handler reloads the rest afterwards.
                                    _VisitList = db.VisitListWilBeSaved();

                                    await Task.Delay(TimeSpan.FromMilliseconds(500));

                                    dlg.PercentComplete = 10;
                                    isCompleted = true;
                                    if (_VisitList != null && _VisitList.Count > 0)
                                    {
                                        dlg.Title = Language.Main.lngMainMessage.TransferringDocuments;
                                        // Example: 3 visits give Carpan 26, so the bar reads 26,
                                        // 52 and 78, then 100, since there is no 90 step here.
                                        int Carpan = 80 / _VisitList.Count;
                                        try
                                        {
                                            bool hasError = false;
                                            for (int i = 0; i < _VisitList.Count; i++)
                                            {
                                                eVisit visitFiche = _VisitList[i];

                                                // Visits are posted one at a time, in list order.
                                                eOperationResult<eVisit> res = await service.SaveVisit(visitFiche);

                                                // Success sets Status 2 and saves the visit; nothing
                                                // from the server reply is copied onto it.
                                                if (res.IsSucceeded)
                                                {
                                                    eVisit Fiche = visitFiche;
                                                    Fiche.Status = 2;
                                                    db.Update(Fiche, out eOperationResult<eVisit> upData);
                                                }
                                                else
                                                {
                                                    // A failure only raises hasError: the local visit
                                                    // keeps its state, and no message is stored or shown
                                                    // for it.
                                                    hasError = true;
                                                }

                                                dlg.PercentComplete = (i + 1) * Carpan;
                                            }
                                            
                                            dlg.PercentComplete = 100;

                                            isCompleted = true;

                                            // The summary text depends on the list size, with the
                                            // same single versus many rule as the other helpers.
                                            if (_VisitList.Count > 1)
                                            {
                                                if (hasError)
                                                {
                                                    sData.ShortMessage(Language.Common.lngCommon.SomeTransferError);
                                                }
                                                else
                                                {
                                                    sData.ShortMessage(Language.Common.lngCommon.AllTransferSuccess);
                                                }
                                            }
                                            else
                                            {
                                                if (hasError)
                                                {
                                                    sData.ShortMessage(Language.Common.lngCommon.TransferError);
                                                }
                                                else
                                                {
                                                    sData.ShortMessage(Language.Common.lngCommon.TransferSuccess);
                                                }

                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // An exception stops the remaining visits. Those
                                            // already saved with Status 2 keep it.
                                            sData.ShortMessage(Language.Common.lngCommon.TransferError);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }

        }
    }
}
