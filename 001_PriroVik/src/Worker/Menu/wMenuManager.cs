/*
 * Turns main-menu taps and quick-report taps into navigation steps on the INavigation the caller
 * passes in, reading and setting shared session state on sData along the way. Handlers that open a
 * document usually check the working date first. They then fill an eTempFicheParameters with a
 * document family (FicheSource), a transaction code, the salesman and an input/output code. Next
 * they ask a local database for an unfinished document matching those parameters: if one exists it
 * is made the active fiche and reopened, otherwise the user goes to customer selection or a
 * branch/warehouse popup to start a new one. List handlers only set FicheSource and Status and
 * push a list page, and visit handlers pick the plain or the advanced visit store from a general
 * setting. Report handlers build an eReportParameter from a customer card, a stock card or earlier
 * parameters, name the report with a string, and push a parameter page that takes it from there.
 */
namespace PriroVik.Worker.Menu
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using PriroVik.Helper;
    using PriroVik.EntityMain.Report;
    using PriroVik.Model;
    using PriroVik.SQLiteManager.Fiche;
    using PriroVik.Model.lorlarixProcess.Fiche;
    using PriroVik.SQLiteManager.General;
    using PriroVik.EntityMain.User;
    using PriroVik.Views.Fiche;
    using Rg.Plugins.Popup.Extensions;
    using PriroVik.SQLiteManager.Visit;
    using MobileLanguages;
    using MobileLanguages.Language.Fiche;
    using MobileLanguages.Language.Common;
    using PriroVik.Views.Stock;
    using PriroVik.Views.Stock.StockFiche;
    using PriroVik.Model.lorlarixProcess.Stock;
    using PriroVik.SQLiteManager.Stock;
    using PriroVik.Model.Visit;
    using PriroVik.Model.Visit_Advanced;
    using PriroVik.SQLiteManager.Collection;
    using PriroVik.Worker.Visit;
    using Xamarin.Essentials;
    using PriroVik.SQLiteManager.Visit_Advanced;
    using PriroVik.Worker.Reports;
    using PriroVik.EntityMain.Customer.CARD;
    using PriroVik.EntityMain.Stock;
    using Newtonsoft.Json;
    using PriroVik.Views.Report;
    using PriroVik.Model.Report.Customer.GPSReport;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Holds no per-call state beyond the two settings objects captured at construction. Each
    /// handler builds fresh parameter objects, so handlers can be called in any order. What they
    /// share is sData: the active user, the working-date check and the active fiche/stock fiche
    /// slots.
    /// </summary>
    public class wMenuManager : WorkerBase
    {
        /// <summary>
        /// Supplies the transaction code (TRCODE) for the sales and purchase invoice, waybill and
        /// order handlers and for the fast production stock fiche. Changing a type in the
        /// authorization settings therefore changes which unfinished document those handlers find
        /// and resume.
        /// </summary>
        eAuthorization _Auth;
        /// <summary>
        /// Only UseAdvancedVisit is read from it, and it decides whether the visit handlers look in
        /// VisitLocalDB or VisitAdvancedLocalDB.
        /// </summary>
        eGeneralSettings _General;

        /// <summary>
        /// Dereferences sData.ActiveUser right away, so an instance must be created only after a
        /// user is active; with a null ActiveUser these lines throw NullReferenceException. Both
        /// fields keep the objects present at construction, so a worker made before the active user
        /// is replaced keeps the earlier settings.
        /// </summary>
        public wMenuManager()
        {
            _Auth = sData.ActiveUser.AuthorizationDetail;
            _General = sData.ActiveUser.GeneralSettings;
        }

        #region INVOICE
        /// <summary>
        /// Resumes an unfinished sales invoice or starts a new one through customer selection. If
        /// the working-date check fails, nothing is opened and only the check's message is shown.
        /// </summary>
        public async Task SalesInvoice_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            // The out result is used only on failure, for its Message; on success control falls to
            // the else branch and the result is ignored.
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                // A 50 ms pause precedes the short message; the method then returns without
                // pushing any page.
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFiche _Fiche = null;
                eTempFicheParameters p = new eTempFicheParameters();

                // Both local databases live in using blocks that wrap the awaited PushAsync calls.
                // They are disposed only after the push has completed, and also on the early
                // returns inside.
                using (FicheLocalDB fdb = new FicheLocalDB())
                {
                    using (GeneralLocalDB gdb = new GeneralLocalDB())
                    {
                        // FicheSource 1 is the invoice family: every invoice handler in this
                        // region, entry and list alike, sets 1, while the waybill handlers set 2
                        // and the order handlers set 3.
                        p.FicheSource = 1;
                        // Takes the transaction code from the user's authorization settings rather
                        // than a fixed value, so each user can be set to a different sales invoice
                        // type.
                        p.TRCODE = _Auth.SalesInvoiceType;
                        p.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;

                        // Looks up the invoice type for that code to get its IOCODE. When no type
                        // row is found the code falls back to 4 for this sales entry; the purchase
                        // entries fall back to 1 instead.
                        var type = gdb.GetInvoiceType(p.TRCODE);
                        if (type != null)
                        {
                            p.InputOutput = type.IOCODE;
                        }
                        else
                        {
                            p.InputOutput = 4;
                        }

                        // All of FicheSource, TRCODE, SalesmanID and InputOutput are filled before
                        // this lookup, so an unfinished document is matched on the complete
                        // parameter set built above.
                        _Fiche = fdb.isExistActiveFiche(p);
                        if (_Fiche != null)
                        {
                            // Registers the found document and its parameters as the session's
                            // active fiche before the page opens, so pageFiche and later steps
                            // read the same document and parameters from sData.
                            sData.SetActiveFiche(_Fiche, p);
                            // The page takes its FlowDirection from sData, so layout direction
                            // follows the session setting rather than the page default.
                            await Navigation.PushAsync(new pageFiche(_Fiche) { FlowDirection = sData._FlowDirection }, true);
                            return;
                        }
                        else
                        {
                            // Mode 0 with the filled parameters sends the user to customer
                            // selection for a new document. The other callers in this class use
                            // mode 1 for customer processing, 2 for collections and 3 for visits,
                            // and pass null parameters.
                            await Navigation.PushAsync(new PriroVik.Views.Customers.CustomerCardList(0, p), true);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same resume-or-start flow as the sales invoice, but for the purchase invoice type from
        /// the authorization settings.
        /// </summary>
        public async Task PurchInvoice_OnClick(INavigation Navigation)
        {

            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFiche _Fiche = null;
                eTempFicheParameters p = new eTempFicheParameters();

                using (FicheLocalDB fdb = new FicheLocalDB())
                {
                    using (GeneralLocalDB gdb = new GeneralLocalDB())
                    {

                        p.FicheSource = 1;
                        // The authorization setting PurchInvoiceType decides which purchase
                        // invoice code is searched for and later used for a new document.
                        p.TRCODE = _Auth.PurchInvoiceType;
                        p.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;

                        var type = gdb.GetInvoiceType(p.TRCODE);
                        if (type != null)
                        {
                            p.InputOutput = type.IOCODE;
                        }
                        else
                        {
                            // Fallback input/output code for purchase invoices when GetInvoiceType
                            // returns null; the sales invoice uses 4 here instead.
                            p.InputOutput = 1;
                        }

                        _Fiche = fdb.isExistActiveFiche(p);
                        if (_Fiche != null)
                        {
                            sData.SetActiveFiche(_Fiche, p);
                            await Navigation.PushAsync(new pageFiche(_Fiche) { FlowDirection = sData._FlowDirection }, true);
                            return;
                        }
                        else
                        {
                            await Navigation.PushAsync(new PriroVik.Views.Customers.CustomerCardList(0, p), true);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Purchase invoice entry that ignores the authorization setting and always uses
        /// transaction code 1. Otherwise it follows the purchase invoice flow, including the
        /// fallback of 1.
        /// </summary>
        public async Task PurchInvoiceForGSM_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFiche _Fiche = null;
                eTempFicheParameters p = new eTempFicheParameters();

                using (FicheLocalDB fdb = new FicheLocalDB())
                {
                    using (GeneralLocalDB gdb = new GeneralLocalDB())
                    {

                        p.FicheSource = 1;
                        // Fixed code 1 instead of _Auth.PurchInvoiceType, so this entry searches
                        // for and starts documents with code 1 whatever the user's configured
                        // purchase type is.
                        p.TRCODE = 1;
                        p.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;

                        var type = gdb.GetInvoiceType(p.TRCODE);
                        if (type != null)
                        {
                            p.InputOutput = type.IOCODE;
                        }
                        else
                        {
                            p.InputOutput = 1;
                        }

                        _Fiche = fdb.isExistActiveFiche(p);
                        if (_Fiche != null)
                        {
                            sData.SetActiveFiche(_Fiche, p);
                            await Navigation.PushAsync(new pageFiche(_Fiche) { FlowDirection = sData._FlowDirection }, true);
                            return;
                        }
                        else
                        {
                            await Navigation.PushAsync(new PriroVik.Views.Customers.CustomerCardList(0, p), true);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Purchase service invoice entry with fixed transaction code 4 and fixed input/output code
        /// 0. It does no type lookup, so InputOutput stays 0 whatever type row exists for code 4.
        /// </summary>
        public async Task PurchServiceInvoice_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFiche _Fiche = null;
                eTempFicheParameters p = new eTempFicheParameters();

                using (FicheLocalDB fdb = new FicheLocalDB())
                {
                    using (GeneralLocalDB gdb = new GeneralLocalDB())
                    {
                        p.FicheSource = 1;
                        p.TRCODE = 4;
                        p.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                        // Set directly instead of from GetInvoiceType, so the IOCODE stored on
                        // type 4 plays no part in matching an unfinished document.
                        p.InputOutput = 0;
                        _Fiche = fdb.isExistActiveFiche(p);
                        if (_Fiche != null)
                        {
                            sData.SetActiveFiche(_Fiche, p);
                            await Navigation.PushAsync(new pageFiche(_Fiche) { FlowDirection = sData._FlowDirection }, true);
                            return;
                        }
                        else
                        {
                            await Navigation.PushAsync(new PriroVik.Views.Customers.CustomerCardList(0, p), true);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the invoice search list with Status 1. The second constructor argument repeats the
        /// status so the list page knows which of its modes to show.
        /// </summary>
        public async Task WaitingInvoice_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                // Only FicheSource and Status are set; TRCODE, SalesmanID and InputOutput keep the
                // defaults of a new eTempFicheParameters, so the list is not narrowed by type or
                // salesman through these fields.
                eTempFicheParameters p = new eTempFicheParameters();
                p.FicheSource = 1;
                p.Status = 1;
                await Navigation.PushAsync(new Views.Fiche.Search.SearchFicheList(p, 1), true);
            }
        }

        /// <summary>
        /// Invoice list with Status 2 and list mode 2, guarded by the same working-date check as
        /// the entry handlers.
        /// </summary>
        public async Task UntransfrerredInvoice_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFicheParameters p = new eTempFicheParameters();
                p.FicheSource = 1;
                p.Status = 2;
                await Navigation.PushAsync(new Views.Fiche.Search.SearchFicheList(p, 2), true);
            }
        }

        /// <summary>
        /// Invoice list with Status 3 and mode 3. Unlike the waiting and untransferred lists it has
        /// no working-date check, so it opens even when that check would fail.
        /// </summary>
        public async Task CompletedInvoice_OnClick(INavigation Navigation)
        {
            eTempFicheParameters p = new eTempFicheParameters();
            p.FicheSource = 1;
            p.Status = 3;
            await Navigation.PushAsync(new Views.Fiche.Search.SearchFicheList(p, 3), true);
        }

        /// <summary>
        /// Invoice list with Status 4 and mode 4, also opened without a working-date check.
        /// </summary>
        public async Task CommonInvoice_OnClick(INavigation Navigation)
        {
            eTempFicheParameters p = new eTempFicheParameters();
            p.FicheSource = 1;
            p.Status = 4;
            await Navigation.PushAsync(new Views.Fiche.Search.SearchFicheList(p, 4), true);
        }
        #endregion

        #region WAYBILL

        /// <summary>
        /// Resume-or-start flow for sales waybills: FicheSource 2, the sales waybill type from the
        /// authorization settings, and waybill types for the input/output lookup.
        /// </summary>
        public async Task SalesWaybill_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFiche _Fiche = null;
                eTempFicheParameters p = new eTempFicheParameters();

                using (FicheLocalDB fdb = new FicheLocalDB())
                {

                    using (GeneralLocalDB gdb = new GeneralLocalDB())
                    {
                        p.FicheSource = 2;
                        p.TRCODE = _Auth.SalesWaybillType;
                        p.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;

                        // Waybills use GetWaybillType rather than GetInvoiceType, so the IOCODE
                        // comes from the waybill type table. The fallback is 4 for sales, as with
                        // invoices.
                        var type = gdb.GetWaybillType(p.TRCODE);
                        if (type != null)
                        {
                            p.InputOutput = type.IOCODE;
                        }
                        else
                        {
                            p.InputOutput = 4;
                        }

                        _Fiche = fdb.isExistActiveFiche(p);
                        if (_Fiche != null)
                        {
                            sData.SetActiveFiche(_Fiche, p);
                            await Navigation.PushAsync(new pageFiche(_Fiche) { FlowDirection = sData._FlowDirection }, true);
                            return;
                        }
                        else
                        {
                            await Navigation.PushAsync(new PriroVik.Views.Customers.CustomerCardList(0, p), true);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Purchase waybill counterpart of SalesWaybill_OnClick, using PurchWaybillType and a
        /// fallback input/output code of 1.
        /// </summary>
        public async Task PurchWaybill_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFiche _Fiche = null;
                eTempFicheParameters p = new eTempFicheParameters();

                using (FicheLocalDB fdb = new FicheLocalDB())
                {

                    using (GeneralLocalDB gdb = new GeneralLocalDB())
                    {
                        p.FicheSource = 2;
                        p.TRCODE = _Auth.PurchWaybillType;
                        p.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;

                        var type = gdb.GetWaybillType(p.TRCODE);
                        if (type != null)
                        {
                            p.InputOutput = type.IOCODE;
                        }
                        else
                        {
                            // Fallback used only when no waybill type row exists for the
                            // configured purchase waybill code.
                            p.InputOutput = 1;
                        }

                        _Fiche = fdb.isExistActiveFiche(p);
                        if (_Fiche != null)
                        {
                            sData.SetActiveFiche(_Fiche, p);
                            await Navigation.PushAsync(new pageFiche(_Fiche) { FlowDirection = sData._FlowDirection }, true);
                            return;
                        }
                        else
                        {
                            await Navigation.PushAsync(new PriroVik.Views.Customers.CustomerCardList(0, p), true);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Waybill list with FicheSource 2 and Status 1, behind the working-date check.
        /// </summary>
        public async Task WaitingWaybill_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFicheParameters p = new eTempFicheParameters();
                p.FicheSource = 2;
                p.Status = 1;
                await Navigation.PushAsync(new Views.Fiche.Search.SearchFicheList(p, 1), true);
            }
        }

        /// <summary>
        /// Waybill list with Status 2 and list mode 2, behind the working-date check.
        /// </summary>
        public async Task UntransfrerredWaybill_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFicheParameters p = new eTempFicheParameters();
                p.FicheSource = 2;
                p.Status = 2;
                await Navigation.PushAsync(new Views.Fiche.Search.SearchFicheList(p, 2), true);
            }
        }

        /// <summary>
        /// Waybill list with Status 3 and mode 3, opened without any working-date check.
        /// </summary>
        public async Task CompletedWaybill_OnClick(INavigation Navigation)
        {
            eTempFicheParameters p = new eTempFicheParameters();
            p.FicheSource = 2;
            p.Status = 3;
            await Navigation.PushAsync(new Views.Fiche.Search.SearchFicheList(p, 3), true);
        }

        /// <summary>
        /// Waybill list with Status 4 and mode 4, opened without any working-date check.
        /// </summary>
        public async Task CommonWaybill_OnClick(INavigation Navigation)
        {
            eTempFicheParameters p = new eTempFicheParameters();
            p.FicheSource = 2;
            p.Status = 4;
            await Navigation.PushAsync(new Views.Fiche.Search.SearchFicheList(p, 4), true);
        }
        #endregion

        #region ORDER
        /// <summary>
        /// Resume-or-start flow for sales orders: FicheSource 3, the sales order type,
        /// GetOrderType, and a fallback of 4. The two databases are opened in the reverse order of
        /// the other handlers, so here FicheLocalDB is disposed before GeneralLocalDB.
        /// </summary>
        public async Task SalesOrder_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFiche _Fiche = null;
                eTempFicheParameters p = new eTempFicheParameters();

                using (GeneralLocalDB gdb = new GeneralLocalDB())
                {
                    using (FicheLocalDB fdb = new FicheLocalDB())
                    {

                        p.FicheSource = 3;
                        p.TRCODE = _Auth.SalesOrderType;
                        p.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;

                        // Order codes resolve their IOCODE through the order type table; a missing
                        // row gives 4 for this sales entry.
                        var type = gdb.GetOrderType(p.TRCODE);
                        if (type != null)
                        {
                            p.InputOutput = type.IOCODE;
                        }
                        else
                        {
                            p.InputOutput = 4;
                        }

                        _Fiche = fdb.isExistActiveFiche(p);
                        if (_Fiche != null)
                        {
                            sData.SetActiveFiche(_Fiche, p);
                            await Navigation.PushAsync(new pageFiche(_Fiche) { FlowDirection = sData._FlowDirection }, true);
                            return;
                        }
                        else
                        {
                            await Navigation.PushAsync(new PriroVik.Views.Customers.CustomerCardList(0, p), true);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Purchase order counterpart using PurchOrderType and a fallback input/output code of 1.
        /// </summary>
        public async Task PurchOrder_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFiche _Fiche = null;
                eTempFicheParameters p = new eTempFicheParameters();

                using (FicheLocalDB fdb = new FicheLocalDB())
                {
                    using (GeneralLocalDB gdb = new GeneralLocalDB())
                    {

                        p.FicheSource = 3;
                        p.TRCODE = _Auth.PurchOrderType;
                        p.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;

                        var type = gdb.GetOrderType(p.TRCODE);
                        if (type != null)
                        {
                            p.InputOutput = type.IOCODE;
                        }
                        else
                        {
                            p.InputOutput = 1;
                        }

                        _Fiche = fdb.isExistActiveFiche(p);
                        if (_Fiche != null)
                        {
                            sData.SetActiveFiche(_Fiche, p);
                            await Navigation.PushAsync(new pageFiche(_Fiche) { FlowDirection = sData._FlowDirection }, true);
                            return;
                        }
                        else
                        {
                            await Navigation.PushAsync(new PriroVik.Views.Customers.CustomerCardList(0, p), true);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the order confirmation page rather than the generic search list, with FicheSource
        /// 3, Status 4 and page mode 1, behind the working-date check.
        /// </summary>
        public async Task OrderConfirm_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFicheParameters p = new eTempFicheParameters();
                p.FicheSource = 3;
                p.Status = 4;
                await Navigation.PushAsync(new PriroVik.Views.OrderDelivery.OrderConfirm.OrderConfirm(p, 1), true);
            }
        }

        /// <summary>
        /// Order list with Status 1, behind the working-date check.
        /// </summary>
        public async Task WaitingOrder_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFicheParameters p = new eTempFicheParameters();
                p.FicheSource = 3;
                p.Status = 1;
                await Navigation.PushAsync(new Views.Fiche.Search.SearchFicheList(p, 1), true);
            }
        }

        /// <summary>
        /// Order list with Status 2 and mode 2, behind the working-date check.
        /// </summary>
        public async Task UntransferredOrder_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFicheParameters p = new eTempFicheParameters();
                p.FicheSource = 3;
                p.Status = 2;
                await Navigation.PushAsync(new Views.Fiche.Search.SearchFicheList(p, 2), true);
            }
        }

        /// <summary>
        /// Order list with Status 3 and mode 3, with no working-date check.
        /// </summary>
        public async Task CompletedOrder_OnClick(INavigation Navigation)
        {
            eTempFicheParameters p = new eTempFicheParameters();
            p.FicheSource = 3;
            p.Status = 3;
            await Navigation.PushAsync(new Views.Fiche.Search.SearchFicheList(p, 3), true);
        }

        /// <summary>
        /// Uses the same Status 3 as the completed-order list but passes mode 5. The two entries
        /// differ only in the mode the search page receives.
        /// </summary>
        public async Task OrderTracking_OnClick(INavigation Navigation)
        {
            eTempFicheParameters p = new eTempFicheParameters();
            p.FicheSource = 3;
            p.Status = 3;
            await Navigation.PushAsync(new Views.Fiche.Search.SearchFicheList(p, 5), true);
        }

        /// <summary>
        /// Delivery of orders. It reopens an unfinished delivery if OrderDeliveryLocalDB has one
        /// for code 1; otherwise it shows the order list to pick from. The database is opened
        /// before the date check, so it is also disposed on that early return.
        /// </summary>
        public async Task OrderDelivery_OnClick(INavigation Navigation)
        {
            using (OrderDeliveryLocalDB o = new OrderDeliveryLocalDB())
            {
                eOperationResult<bool> dateOperationResult;
                if (!sData.isWorkingDateCorrect(out dateOperationResult))
                {
                    await Task.Delay(50);
                    sData.ShortMessage(dateOperationResult.Message);
                    return;
                }
                else
                {
                    eTempFicheParameters p = new eTempFicheParameters();
                    p.FicheSource = 3;
                    p.TRCODE = 1;
                    // These values describe the delivery document that becomes active if one is
                    // found below.
                    p.InputOutput = 4;

                    // This lookup takes only the transaction code, unlike
                    // FicheLocalDB.isExistActiveFiche, which receives the whole parameter object.
                    var Fiche = o.isExistActiveFiche(p.TRCODE);
                    if (Fiche != null)
                    {
                        // The customer is copied from the found header into the parameters before
                        // SetActiveFiche, so the active fiche stored in sData carries the customer
                        // of the resumed delivery.
                        p.CustomerID = Fiche.FicheHeader.CUSTOMER_ID;
                        sData.SetActiveFiche(Fiche.FicheHeader, p);
                        await Task.Delay(50);
                        await Navigation.PushAsync(new PriroVik.Views.OrderDelivery.Fiche.pageDeliveryOrder(Fiche), true);
                        return;
                    }
                    else
                    {
                        // Starts from fresh parameters, so TRCODE and InputOutput set above are
                        // dropped. The order list receives only FicheSource 3 and Status 0.
                        p = new eTempFicheParameters();
                        p.FicheSource = 3;
                        p.Status = 0;
                        await Navigation.PushAsync(new PriroVik.Views.OrderDelivery.OrderFicheList(p), true);
                    }
                }
            }
        }

        /// <summary>
        /// Order delivery list with Status 1, behind the working-date check.
        /// </summary>
        public async Task WaitingDeliveryOrder_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFicheParameters p = new eTempFicheParameters();
                p.FicheSource = 3;
                p.Status = 1;
                await Navigation.PushAsync(new PriroVik.Views.OrderDelivery.OrderFicheList(p), true);
            }
        }

        /// <summary>
        /// Order delivery list with Status 2, behind the working-date check.
        /// </summary>
        public async Task UncompletedDeliveryOrder_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempFicheParameters p = new eTempFicheParameters();
                p.FicheSource = 3;
                p.Status = 2;
                await Navigation.PushAsync(new PriroVik.Views.OrderDelivery.OrderFicheList(p), true);
            }
        }

        /// <summary>
        /// Generic search list for orders with Status 4 and mode 4, without a date check.
        /// OrderConfirm_OnClick uses the same status but a different page.
        /// </summary>
        public async Task CommonOrder_OnClick(INavigation Navigation)
        {
            eTempFicheParameters p = new eTempFicheParameters();
            p.FicheSource = 3;
            p.Status = 4;
            await Navigation.PushAsync(new Views.Fiche.Search.SearchFicheList(p, 4), true);
        }
        #endregion

        #region VISIT

        /// <summary>
        /// Starts a visit for an existing customer. It first reopens any unfinished visit from the
        /// store chosen by UseAdvancedVisit; if none is found it opens customer selection in mode
        /// 3. Only the chosen store is checked, so an unfinished visit in the other store does not
        /// stop a new one.
        /// </summary>
        public async Task OldCustomerVisit_OnClick(INavigation Navigation)
        {
            using (VisitLocalDB v = new VisitLocalDB())
            {
                using (VisitAdvancedLocalDB va = new VisitAdvancedLocalDB())
                {
                    eOperationResult<bool> dateOperationResult;
                    if (!sData.isWorkingDateCorrect(out dateOperationResult))
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(dateOperationResult.Message);
                        return;
                    }
                    else
                    {
                        // With advanced visits on, only VisitAdvancedLocalDB is asked; the else
                        // branch asks only VisitLocalDB.
                        if (_General.UseAdvancedVisit)
                        {
                            var visitAdv = va.isExistActiveAdvancedVisit();
                            if (visitAdv != null)
                            {
                                await Task.Delay(50);
                                // The user is told an unfinished visit was found, then the
                                // existing visit is opened instead of a new one being started.
                                sData.ShortMessage(lngFicheMessage.FoundedUncompletedVisitMessage);
                                await Task.Delay(50);
                                await Navigation.PushAsync(new Views.Visit_Advanced.AdvancedVisitPage(visitAdv, false), true);

                                return;
                            }
                        }
                        else
                        {
                            var visit = v.isExistActiveVisit();
                            if (visit != null)
                            {
                                await Task.Delay(50);
                                sData.ShortMessage(lngFicheMessage.FoundedUncompletedVisitMessage);
                                await Task.Delay(50);
                                await Navigation.PushAsync(new Views.Visit.VisitPage(visit, false), true);

                                return;
                            }
                        }

                        // Reached only when the chosen store returns no unfinished visit. No
                        // parameters are passed, and the customer list's mode 3 handles starting
                        // the visit.
                        await Navigation.PushAsync(new PriroVik.Views.Customers.CustomerCardList(3, null));
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Starts a visit that is not tied to a customer card. It reopens an unfinished visit if
        /// one exists; otherwise it asks for confirmation and prepares a new visit through the
        /// store chosen by UseAdvancedVisit.
        /// </summary>
        public async Task NewCustomerVisit_OnClick(INavigation Navigation)
        {
            using (VisitLocalDB v = new VisitLocalDB())
            {
                using (VisitAdvancedLocalDB va = new VisitAdvancedLocalDB())
                {
                    eOperationResult<bool> dateOperationResult;
                    if (!sData.isWorkingDateCorrect(out dateOperationResult))
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(dateOperationResult.Message);
                        return;
                    }
                    else
                    {
                        if (_General.UseAdvancedVisit)
                        {

                            // Type patterns test for null and bind the result in one step; a null
                            // from the store skips the branch.
                            if (va.isExistActiveAdvancedVisit() is eAdvancedVisit existVizit)
                            {
                                await Task.Delay(50);
                                sData.ShortMessage(lngFicheMessage.FoundedUncompletedVisitMessage);
                                await Task.Delay(50);
                                await Navigation.PushAsync(new Views.Visit_Advanced.AdvancedVisitPage(existVizit, false), true);

                                return;
                            }
                        }
                        else
                        {
                            if (v.isExistActiveVisit() is eVisit a)
                            {
                                await Task.Delay(50);
                                sData.ShortMessage(lngFicheMessage.FoundedUncompletedVisitMessage);
                                await Task.Delay(50);
                                await Navigation.PushAsync(new Views.Visit.VisitPage(a, false), true);

                                return;
                            }
                        }

                        // The main page is looked up on the navigation stack so it can host the
                        // confirmation dialog.
                        var navigationStack = Navigation.NavigationStack.ToList();
                        // Matching is done on ToString against a full type name. If no page on the
                        // stack yields that string, existingPage is null and the method ends
                        // without a dialog and without starting a visit.
                        var existingPage = navigationStack?.FirstOrDefault(x => x.ToString() == "PriroVik.Views.Main.MasterMainPage");
                        if (existingPage != null)
                        {
                            // DisplayAlert returns true only when the accept button (Continue) is
                            // pressed; Cancel leaves the method without preparing anything.
                            if (await existingPage.DisplayAlert(lngCommon.Warning, lngFicheMessage.VisitStartForNotExistCustomer + "\n " + lngCommon.Continue + " ?", lngCommon.Continue, lngCommon.Cancel))
                            {
                                // The prepare call gets a customer ID of 0 and Status 0, so the
                                // visit it creates has no customer card behind it.
                                eVisitSP o = new eVisitSP();
                                o.CustomerCode = "";
                                o.CustomerID = 0;
                                o.Status = 0;

                                // Both stores return eOperationResult<eVisit>, so one variable
                                // serves either branch, and the advanced branch narrows ReturnData
                                // afterwards.
                                eOperationResult<eVisit> visitResult;
                                if (_General.UseAdvancedVisit)
                                {
                                    visitResult = va.PrepareAdvancedVisit(o);
                                }
                                else
                                {
                                    visitResult = v.PrepareVisit(o);
                                }

                                // On success the prepared visit is opened in the same kind of page
                                // the resume path uses. On failure only the result's Message is
                                // shown.
                                if (visitResult.IsSucceeded)
                                {
                                    if (_General.UseAdvancedVisit)
                                    {
                                        // ReturnData has the static type eVisit, so the advanced
                                        // object is recovered with an as-cast, which yields null
                                        // if the stored object is not an eAdvancedVisit.
                                        eAdvancedVisit _AdvVisit = visitResult.ReturnData as eAdvancedVisit;
                                        await Task.Delay(50);
                                        await Navigation.PushAsync(new Views.Visit_Advanced.AdvancedVisitPage(_AdvVisit, false), true);

                                        return;
                                    }
                                    else
                                    {
                                        eVisit _Visit = visitResult.ReturnData as eVisit;
                                        await Task.Delay(50);
                                        await Navigation.PushAsync(new Views.Visit.VisitPage(_Visit, false), true);

                                        return;
                                    }
                                }
                                else
                                {
                                    await Task.Delay(50);
                                    sData.ShortMessage(visitResult.Message);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plain visit list in mode 1. Like the other visit lists here, it has no working-date
        /// check.
        /// </summary>
        public async Task UntransferredVisit_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new Views.Visit.VisitListPage(1), true);
        }

        /// <summary>
        /// Advanced visit list in mode 1; callers choose between this and the plain list.
        /// </summary>
        public async Task UntransferredAdvancedVisit_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new Views.Visit_Advanced.AdvancedVisitListPage(1), true);
        }

        /// <summary>
        /// Plain visit list in mode 2.
        /// </summary>
        public async Task CompletedVisit_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new Views.Visit.VisitListPage(2), true);
        }

        /// <summary>
        /// Advanced visit list in mode 2.
        /// </summary>
        public async Task CompletedAdvancedVisit_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new Views.Visit_Advanced.AdvancedVisitListPage(2), true);
        }
        #endregion

        #region CUSTOMER
        /// <summary>
        /// Customer list in mode 1 with no fiche parameters.
        /// </summary>
        public async Task CustomerProcess_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new PriroVik.Views.Customers.CustomerCardList(1, null), true);
        }

        #endregion

        #region COLLECTION
        /// <summary>
        /// Opens customer selection in mode 2 to start a collection. On a failed date check the
        /// message is shown at once, without the 50 ms pause the other handlers use.
        /// </summary>
        public async Task NewCollection_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }

            await Navigation.PushAsync(new PriroVik.Views.Customers.CustomerCardList(2, null));
        }

        /// <summary>
        /// Collection list in mode 1, behind the working-date check.
        /// </summary>
        public async Task UntransferredCollection_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
                await Navigation.PushAsync(new PriroVik.Views.Collection.CollectionList(1), true);
        }

        /// <summary>
        /// Collection list in mode 2, opened without a date check.
        /// </summary>
        public async Task CompletedCollection_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new PriroVik.Views.Collection.CollectionList(2), true);
        }
        #endregion

        #region REPORT
        /// <summary>
        /// Report pages are opened with a null parameter here. The quick-report handlers further
        /// down pass a filled eReportParameter to some of the same pages (orders, invoices,
        /// waybills) to pre-select a customer.
        /// </summary>
        public async Task StockReport_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new PriroVik.Views.Report.Reports.StockReports(null), true);
        }

        public async Task CustomerReport_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new PriroVik.Views.Report.Reports.CustomerReports(null), true);
        }

        public async Task InvoiceReport_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new PriroVik.Views.Report.Reports.InvoiceReports(null), true);
        }

        public async Task WaybillReport_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new PriroVik.Views.Report.Reports.WaybillReports(null), true);
        }

        public async Task OrderReport_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new PriroVik.Views.Report.Reports.OrdersReports(null), true);
        }

        /// <summary>
        /// The daily summary page takes no parameters.
        /// </summary>
        public async Task DailySummaryReport_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new PriroVik.Views.Report.DailySummary.DailyMain(), true);
        }

        /// <summary>
        /// The other-reports page takes no parameters; its entries map to the handlers in the last
        /// region of this class.
        /// </summary>
        public async Task OtherReport_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new PriroVik.Views.Report.Reports.OtherReports(), true);
        }

        #endregion

        #region STOCK PROCESS
        /// <summary>
        /// Clears the session's active fiche before opening item search in mode 1, so the search
        /// page finds no active document in sData.
        /// </summary>
        public async Task StockProcess_OnClick(INavigation Navigation)
        {
            sData.ActiveFiche = null;
            await Navigation.PushAsync(new SearchItem(1));
        }

        /// <summary>
        /// Opens the price lookup page; it reads and changes no session state.
        /// </summary>
        public async Task SeePrice_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new PriroVik.Views.Stock.SeePrice.SeePrice());
        }

        /// <summary>
        /// Clears the active fiche and passes null to the barcode page, so the barcode is added
        /// without a document or a preselected item.
        /// </summary>
        public async Task AddBarcode_OnClick(INavigation Navigation)
        {
            sData.ActiveFiche = null;
            await Navigation.PushAsync(new PriroVik.Views.Stock.Barcode.AddBarcode(null));
        }

        /// <summary>
        /// Resumes an unfinished warehouse stock fiche or lets the user pick branch and warehouse
        /// for a new one, behind the working-date check.
        /// </summary>
        public async Task WarehouseFiche_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempStockFiche _StockFiche = null;
                eTempFicheParameters p = new eTempFicheParameters();

                // Stock fiches use StockFicheLocalDB, and no FicheSource is set on the parameters,
                // unlike the invoice, waybill and order handlers.
                using (PriroVik.SQLiteManager.Fiche.StockFicheLocalDB fdb = new PriroVik.SQLiteManager.Fiche.StockFicheLocalDB())
                {

                    // Fixed transaction code 25 with input/output code 4, and no type-table
                    // lookup.
                    p.TRCODE = 25;
                    p.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                    p.InputOutput = 4;
                    _StockFiche = fdb.isExistActiveStockFiche(p);
                    if (_StockFiche != null)
                    {
                        // Stock fiches have their own active slot in sData, set through
                        // SetStockActiveFiche rather than SetActiveFiche.
                        sData.SetStockActiveFiche(_StockFiche, p);
                        await Navigation.PushAsync(new pageStockFiche(_StockFiche), true);
                        return;
                    }
                    else
                    {
                        await Task.Delay(50);
                        // When nothing is found, the branch/warehouse popup is pushed through the
                        // Rg.Plugins.Popup extension and receives the parameters, which carry the
                        // values a new document needs.
                        await Navigation.PushPopupAsync(new popBranchWarehouse(p), true);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Resume-or-start for the stock fiche type configured in _Auth.StockFicheType, with the
        /// same popup path as the warehouse fiche.
        /// </summary>
        public async Task FastProductionFiche_OnClick(INavigation Navigation)
        {
            eOperationResult<bool> dateOperationResult;
            if (!sData.isWorkingDateCorrect(out dateOperationResult))
            {
                await Task.Delay(50);
                sData.ShortMessage(dateOperationResult.Message);
                return;
            }
            else
            {
                eTempStockFiche _StockFiche = null;
                eTempFicheParameters p = new eTempFicheParameters();

                using (PriroVik.SQLiteManager.Fiche.StockFicheLocalDB fdb = new PriroVik.SQLiteManager.Fiche.StockFicheLocalDB())
                {
                    p.TRCODE = _Auth.StockFicheType;
                    p.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                    // Derived input/output code: for example a StockFicheType of 13 gives 1, 200
                    // gives 1, and any other code such as 25 gives 4.
                    p.InputOutput = (p.TRCODE == 13 || p.TRCODE == 200) ? 1 : 4;
                    _StockFiche = fdb.isExistActiveStockFiche(p);
                    if (_StockFiche != null)
                    {
                        sData.SetStockActiveFiche(_StockFiche, p);
                        await Navigation.PushAsync(new pageStockFiche(_StockFiche), true);
                        return;
                    }
                    else
                    {
                        await Task.Delay(50);
                        await Navigation.PushPopupAsync(new popBranchWarehouse(p), true);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Resume-or-start for stock fiche code 50 with input/output code 1. It has no working-date
        /// check and waits 100 ms, not 50, before reopening an existing fiche.
        /// </summary>
        public async Task CountFiche_OnClick(INavigation Navigation)
        {
            eTempFicheParameters p = new eTempFicheParameters();
            eTempStockFiche _StockFiche;
            using (PriroVik.SQLiteManager.Fiche.StockFicheLocalDB fdb = new PriroVik.SQLiteManager.Fiche.StockFicheLocalDB())
            {
                p.TRCODE = 50; //SAYIM
                p.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
                p.InputOutput = 1;
                _StockFiche = fdb.isExistActiveStockFiche(p);
                if (_StockFiche != null)
                {
                    sData.SetStockActiveFiche(_StockFiche, p);
                    await Task.Delay(100);
                    await Navigation.PushAsync(new pageStockFiche(_StockFiche), true);
                    return;
                }
                else
                {
                    await Task.Delay(50);
                    await Navigation.PushPopupAsync(new popBranchWarehouse(p), true);
                    return;
                }
            }
        }

        /// <summary>
        /// Stock fiche search list with Status 2; only the status is set on the parameters.
        /// </summary>
        public async Task StockFicheListUntransferred_OnClick(INavigation Navigation)
        {
            eTempFicheParameters p = new eTempFicheParameters();
            p.Status = 2;
            await Navigation.PushAsync(new Views.Stock.StockFiche.Search.FicheList(p), true);
        }

        /// <summary>
        /// Stock fiche search list with Status 3; the untransferred list uses 2.
        /// </summary>
        public async Task StockFicheList_OnClick(INavigation Navigation)
        {
            eTempFicheParameters p = new eTempFicheParameters();
            p.Status = 3;
            await Navigation.PushAsync(new Views.Stock.StockFiche.Search.FicheList(p), true);
        }

        /// <summary>
        /// Opens the currency rate page with no parameters.
        /// </summary>
        public async Task CurrencyRate_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new PriroVik.Views.Currency.CurrencyRate());
        }
        #endregion

        #region MAIN

        /// <summary>
        /// Opens the company change page; this worker itself does not touch sData.Company here.
        /// </summary>
        public async Task ChangeCompany_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new PriroVik.Views.Main.ChangeCompany());
        }

        #endregion

        #region TRANSFER
        /// <summary>
        /// Opens the transfer main page with no parameters.
        /// </summary>
        public async Task Transfer_OnClick(INavigation Navigation)
        {
            await Navigation.PushAsync(new PriroVik.Views.Transfer.TransferMain());
        }
        #endregion

        #region QUICK REPORT ON CUSTOMER PAGE
        /// <summary>
        /// The quick-report handlers are async void, so callers cannot await them, and an exception
        /// after the first await is raised on the UI synchronization context rather than returned.
        /// Each fills an eReportParameter and lets CustomerParameters run the report named in
        /// ReportName.
        /// </summary>
        public async void CustomerBalance_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                // The email is taken from the first address of the card when the address list
                // exists and has entries; otherwise an empty string is set.
                p.EmailAddress = _Card.Address != null && _Card.Address.Count > 0 ? _Card.Address[0].EMAILADDR : "";
            }
            // The report is chosen by this name string alone; the customer fields above stay unset
            // when _Card is null.
            p.ReportName = "CariBakiyeListe";
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Same customer fields as the balance report, with a different report name string.
        /// </summary>
        public async void CustomerExtre_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                p.EmailAddress = _Card.Address != null && _Card.Address.Count > 0 ? _Card.Address[0].EMAILADDR : "";
            }
            p.ReportName = "CariExtre";
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Same card-to-parameter copying as the statement report, with a different report name
        /// string.
        /// </summary>
        public async void CustomerExtreWithStock_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                p.EmailAddress = _Card.Address != null && _Card.Address.Count > 0 ? _Card.Address[0].EMAILADDR : "";
            }
            p.ReportName = "StokluCariExtre";
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Fetches nearby customers with GPS data and shows them on a map. Location permission is
        /// checked first; a refusal ends the method with a message and no request.
        /// </summary>
        public async void NearCustomers_OnClick(INavigation Navigation)
        {
            using (wReports w = new wReports())
            {
                // The permission check runs before anything else, so without LocationWhenInUse
                // granted no report is requested.
                PermissionStatus _PermissionStatus = await CheckPermission.Check(new Permissions.LocationWhenInUse());
                if (_PermissionStatus != PermissionStatus.Granted)
                {
                    sData.ShortMessage(lngCommon.LocationPermissionRequried);
                    return;
                }
                // The report is filtered by the session company and the user's five customer
                // special codes, copied unchanged from UserDetail.
                eReportParameter p = new eReportParameter();
                p.Company = sData.Company;
                p.Specode1 = sData.ActiveUser.UserDetail.CSpecode1;
                p.Specode2 = sData.ActiveUser.UserDetail.CSpecode2;
                p.Specode3 = sData.ActiveUser.UserDetail.CSpecode3;
                p.Specode4 = sData.ActiveUser.UserDetail.CSpecode4;
                p.Specode5 = sData.ActiveUser.UserDetail.CSpecode5;

                // The user's custom customer SQL is sent only when the special-code filter is
                // switched on for the user; otherwise CustomerCustomSql keeps its default.
                if (sData.ActiveUser.UserDetail.isActiveCSpecodes)
                {
                    p.CustomerCustomSql = sData.ActiveUser.UserDetail.CustomerCustomSql;
                }

                p.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;

                // Runs the GPS report through wReports; the worker is disposed only after this
                // await and the navigation below complete.
                var result = await w.gpsReport(p);
                if (result.IsSucceeded)
                {
                    // ReturnData is converted to a string and parsed with Json.NET into a list of
                    // eCustomerGPS.
                    var collectionResult =JsonConvert.DeserializeObject<IList<eCustomerGPS>>(result.ReturnData.ToString());
                    // A successful call that yields a null or empty list opens nothing and shows
                    // no message; RecordNotFound appears only when the call itself fails.
                    if (collectionResult != null && collectionResult.Count > 0)
                    {
                        await Navigation.PushAsync(new Views.Report.CustomerMaps.CustomerNearMe(collectionResult), true);
                    }
                }
                else
                {
                    sData.ShortMessage(lngCommon.RecordNotFound);
                    return;
                }
            }
        }

        /// <summary>
        /// Customer quick report with the card's code, name and first email, identified by its
        /// report name.
        /// </summary>
        public async void CustomerDailyTransaction_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                p.EmailAddress = _Card.Address != null && _Card.Address.Count > 0 ? _Card.Address[0].EMAILADDR : "";
            }
            p.ReportName = "CariHareketListe";
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// GCFlaq 4 paired with the report name below; CustomerTopStocksPurch_OnClick uses the same
        /// name with GCFlaq 1, so the flag alone tells the two apart.
        /// </summary>
        public async void CustomerTopStocksSales_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.GCFlaq = 4;
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                p.EmailAddress = _Card.Address != null && _Card.Address.Count > 0 ? _Card.Address[0].EMAILADDR : "";
            }
            p.ReportName = "CariStokTercih";
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Same report name as the sales variant above; only GCFlaq 1 differs.
        /// </summary>
        public async void CustomerTopStocksPurch_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.GCFlaq = 1;
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                p.EmailAddress = _Card.Address != null && _Card.Address.Count > 0 ? _Card.Address[0].EMAILADDR : "";
            }
            p.ReportName = "CariStokTercih";
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Card fields plus a report name; no flag or date is set.
        /// </summary>
        public async void CustomerNotSales_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                p.EmailAddress = _Card.Address != null && _Card.Address.Count > 0 ? _Card.Address[0].EMAILADDR : "";
            }
            p.ReportName = "HareketGormeyenCariler";
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Card fields plus a report name, like the other customer quick reports.
        /// </summary>
        public async void CustomerTopSales_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                p.EmailAddress = _Card.Address != null && _Card.Address.Count > 0 ? _Card.Address[0].EMAILADDR : "";
            }
            p.ReportName = "EncokSatisYapilanCari";
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Same shape as CustomerTopSales_OnClick, with a different report name string.
        /// </summary>
        public async void CustomerTopBuy_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                p.EmailAddress = _Card.Address != null && _Card.Address.Count > 0 ? _Card.Address[0].EMAILADDR : "";
            }
            p.ReportName = "EncokAlimYapilanCari";
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// The GPS report hides the email option through IsEMailVisible false, while the card's
        /// email is still copied.
        /// </summary>
        public async void GPSReport_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.IsEMailVisible = false;
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                p.EmailAddress = _Card.Address != null && _Card.Address.Count > 0 ? _Card.Address[0].EMAILADDR : "";
            }
            p.ReportName = "GPSRaporu";
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Uses the same report name as CustomerBonds_OnClick; GeneralCode "1" here versus "2"
        /// there selects which kind of document the report lists.
        /// </summary>
        public async void CustomerChecks_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                p.EmailAddress = _Card.Address != null && _Card.Address.Count > 0 ? _Card.Address[0].EMAILADDR : "";
            }
            p.GeneralCode = "1"; //ÇEK
            p.ReportName = "MusteriCekSenetListe";
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Same report as the checks handler, told apart only by GeneralCode "2".
        /// </summary>
        public async void CustomerBonds_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                p.EmailAddress = _Card.Address != null && _Card.Address.Count > 0 ? _Card.Address[0].EMAILADDR : "";
            }
            p.GeneralCode = "2"; //SENET
            p.ReportName = "MusteriCekSenetListe";
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Goes straight to the orders report page with the customer preset, not through
        /// CustomerParameters, and sets no report name.
        /// </summary>
        public async void CustomerOrders_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                p.EmailAddress = _Card.Address != null && _Card.Address.Count > 0 ? _Card.Address[0].EMAILADDR : "";
            }
            await Navigation.PushAsync(new Views.Report.Reports.OrdersReports(p), true);
        }

        public async void CustomerInvoice_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            // When a card is given, the invoice report is limited to the current calendar year: in
            // year Y, Date1 is 1 January Y and Date2 is 31 December Y. Without a card no dates are
            // set.
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                p.EmailAddress = _Card.Address != null && _Card.Address.Count > 0 ? _Card.Address[0].EMAILADDR : "";

                //HATA ALINMASI NEDENİYLE SADECE BİR YILLIK FATURALARIN GETİRİLMESİ SAĞKI
                p.Date1 = new DateTime(DateTime.Now.Year, 1, 1);
                p.Date2 = new DateTime(DateTime.Now.Year, 12, 31);
            }
            await Navigation.PushAsync(new Views.Report.Reports.InvoiceReports(p), true);
        }

        /// <summary>
        /// Waybill report page with the customer preset and no date limit, unlike the invoice
        /// variant above.
        /// </summary>
        public async void CustomerWaybill_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                p.EmailAddress = _Card.Address != null && _Card.Address.Count > 0 ? _Card.Address[0].EMAILADDR : "";
            }
            await Navigation.PushAsync(new Views.Report.Reports.WaybillReports(p), true);
        }

        /// <summary>
        /// Document cost report. The email address is always blank here, even when the card has
        /// addresses, and GeneralCode "1" and FicheRefNo 0 are set whether or not a card is given.
        /// </summary>
        public async void FisMaliyet_OnClick(eCustomerCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.CustomerCode = _Card.CardDefination.CODE;
                p.CustomerName = _Card.CardDefination.DEFINITION_;
                p.EmailAddress = "";
            }
            p.GeneralCode = "1";
            p.ReportName = "FisMaliyet";
            p.FicheRefNo = 0;

            await Navigation.PushAsync(new CustomerParameters(p), true);
        }
        #endregion

        #region QUICK REPORT ON CUSTOMER DETAIL PAGE
        /// <summary>
        /// Report from the customer detail page: the report name, FicheSource 1 and GCFlaq 4 are
        /// fixed, and the customer and date range are copied from the detail page's current
        /// parameters when given.
        /// </summary>
        public async void SalesInvoiceReport_OnClick(eReportParameter _Parameters, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "SatisFaturaListesi";
            p.FicheSource = 1;
            p.GCFlaq = 4;
            if (_Parameters != null)
            {
                p.CustomerCode = _Parameters.CustomerCode;
                p.CustomerName = _Parameters.CustomerName;
                p.EmailAddress = _Parameters.EmailAddress;
                // The date range travels with the customer from _Parameters, so the report opens
                // on the same period the detail page was showing.
                p.Date1 = _Parameters.Date1;
                p.Date2 = _Parameters.Date2;
            }
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Purchase counterpart of the sales invoice report: same FicheSource 1 but GCFlaq 1, with
        /// dates copied as well.
        /// </summary>
        public async void PurchInvoiceReport_OnClick(eReportParameter _Parameters, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "AlisFaturaListesi";
            p.FicheSource = 1;
            p.GCFlaq = 1;
            if (_Parameters != null)
            {
                p.CustomerCode = _Parameters.CustomerCode;
                p.CustomerName = _Parameters.CustomerName;
                p.EmailAddress = _Parameters.EmailAddress;
                p.Date1 = _Parameters.Date1;
                p.Date2 = _Parameters.Date2;
            }
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Order list for sales. Dates are not copied from _Parameters here, unlike the invoice
        /// reports, so the parameter page starts with its own defaults.
        /// </summary>
        public async void SalesOrderReport_OnClick(eReportParameter _Parameters, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "SiparisListesi";
            p.FicheSource = 3;
            p.GCFlaq = 1; //Satış
            if (_Parameters != null)
            {
                p.CustomerCode = _Parameters.CustomerCode;
                p.CustomerName = _Parameters.CustomerName;
                p.EmailAddress = _Parameters.EmailAddress;
            }
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Same report name and FicheSource as the sales order report; only GCFlaq 2 instead of 1.
        /// </summary>
        public async void PurchOrderReport_OnClick(eReportParameter _Parameters, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "SiparisListesi";
            p.FicheSource = 3;
            p.GCFlaq = 2; //Alış
            if (_Parameters != null)
            {
                p.CustomerCode = _Parameters.CustomerCode;
                p.CustomerName = _Parameters.CustomerName;
                p.EmailAddress = _Parameters.EmailAddress;
            }
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Pending orders for sales with the email option hidden; the customer is copied but no
        /// dates.
        /// </summary>
        public async void PendingOrderSalesReport_OnClick(eReportParameter _Parameters, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "BekleyenSiparisler";
            p.FicheSource = 3;
            p.GCFlaq = 1; //Satış
            p.IsEMailVisible = false;
            if (_Parameters != null)
            {
                p.CustomerCode = _Parameters.CustomerCode;
                p.CustomerName = _Parameters.CustomerName;
                p.EmailAddress = _Parameters.EmailAddress;
            }
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Pending orders for purchases, differing from the sales variant only in GCFlaq 2.
        /// </summary>
        public async void PendingOrderPurchReport_OnClick(eReportParameter _Parameters, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "BekleyenSiparisler";
            p.FicheSource = 3;
            p.GCFlaq = 2; //Alış
            p.IsEMailVisible = false;
            if (_Parameters != null)
            {
                p.CustomerCode = _Parameters.CustomerCode;
                p.CustomerName = _Parameters.CustomerName;
                p.EmailAddress = _Parameters.EmailAddress;
            }
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }
        #endregion

        #region QUICK REPORT ON ITEM PAGE
        /// <summary>
        /// Item quick reports fill only StockCode and StockName from the card and open
        /// StockParameters; with a null card just the report name is set.
        /// </summary>
        public async void ItemBalance_OnClick(eStockCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.StockCode = _Card.CODE;
                p.StockName = _Card.NAME;
            }
            p.ReportName = "StokBakiye";
            await Navigation.PushAsync(new StockParameters(p), true);
        }

        /// <summary>
        /// Same item fields as the balance report, with a different report name string.
        /// </summary>
        public async void ItemEnvanter_OnClick(eStockCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.StockCode = _Card.CODE;
                p.StockName = _Card.NAME;
            }
            p.ReportName = "StokEnvanter";
            await Navigation.PushAsync(new StockParameters(p), true);
        }

        /// <summary>
        /// Item fields plus a report name; no dates or flags are set.
        /// </summary>
        public async void ItemTransaction_OnClick(eStockCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.StockCode = _Card.CODE;
                p.StockName = _Card.NAME;
            }
            p.ReportName = "StokHareketListe";
            await Navigation.PushAsync(new StockParameters(p), true);
        }

        /// <summary>
        /// The only item quick report that hides the email option.
        /// </summary>
        public async void seriLot_OnClick(eStockCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.StockCode = _Card.CODE;
                p.StockName = _Card.NAME;
            }
            p.ReportName = "SeriLot";
            p.IsEMailVisible = false;
            await Navigation.PushAsync(new StockParameters(p), true);
        }

        /// <summary>
        /// Item fields plus a report name, opened on StockParameters.
        /// </summary>
        public async void ItemWhichWarehouse_OnClick(eStockCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.StockCode = _Card.CODE;
                p.StockName = _Card.NAME;
            }
            p.ReportName = "UrunHangiDepolarda";
            await Navigation.PushAsync(new StockParameters(p), true);
        }

        /// <summary>
        /// Item fields plus a report name, opened on StockParameters.
        /// </summary>
        public async void WarehouseBalance_OnClick(eStockCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.StockCode = _Card.CODE;
                p.StockName = _Card.NAME;
            }
            p.ReportName = "DepodakiUrunler";
            await Navigation.PushAsync(new StockParameters(p), true);
        }

        /// <summary>
        /// Item fields plus a report name, opened on StockParameters.
        /// </summary>
        public async void StockNotSales_OnClick(eStockCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.StockCode = _Card.CODE;
                p.StockName = _Card.NAME;
            }
            p.ReportName = "HareketGormeyenStoklar";
            await Navigation.PushAsync(new StockParameters(p), true);
        }

        /// <summary>
        /// Item fields plus a report name, opened on StockParameters.
        /// </summary>
        public async void TopStocksSales_OnClick(eStockCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.StockCode = _Card.CODE;
                p.StockName = _Card.NAME;
            }
            p.ReportName = "EncokSatilanStok";
            await Navigation.PushAsync(new StockParameters(p), true);
        }

        /// <summary>
        /// Same shape as TopStocksSales_OnClick, with a different report name string.
        /// </summary>
        public async void TopStocksBuy_OnClick(eStockCard _Card, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            if (_Card != null)
            {
                p.StockCode = _Card.CODE;
                p.StockName = _Card.NAME;
            }
            p.ReportName = "EncokAlinanStok";
            await Navigation.PushAsync(new StockParameters(p), true);
        }
        #endregion

        #region QUICK REPORT WAYBİLLS
        /// <summary>
        /// The four waybill quick reports share one report name and FicheSource 2 and differ in two
        /// fields. GCFlaq is 4 for the sales variants and 1 for the purchase ones, and
        /// NoInvoiceWaybill is false here and true in the two NoInvoice handlers.
        /// </summary>
        public async void SalesWaybillReport_OnClick(eReportParameter _Parameters, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "IrsaliyeListesi";
            p.FicheSource = 2;
            p.GCFlaq = 4;
            // Set explicitly to false, so this variant is told apart from
            // SalesWaybillReportNoInvoice_OnClick by this flag alone.
            p.NoInvoiceWaybill = false;
            if (_Parameters != null)
            {
                p.CustomerCode = _Parameters.CustomerCode;
                p.CustomerName = _Parameters.CustomerName;
                p.EmailAddress = _Parameters.EmailAddress;
            }
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Purchase waybill list: GCFlaq 1 with NoInvoiceWaybill false.
        /// </summary>
        public async void PurchWaybillReport_OnClick(eReportParameter _Parameters, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "IrsaliyeListesi";
            p.FicheSource = 2;
            p.GCFlaq = 1;
            p.NoInvoiceWaybill = false;
            if (_Parameters != null)
            {
                p.CustomerCode = _Parameters.CustomerCode;
                p.CustomerName = _Parameters.CustomerName;
                p.EmailAddress = _Parameters.EmailAddress;
            }
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Sales waybill list with NoInvoiceWaybill true, otherwise identical to
        /// SalesWaybillReport_OnClick.
        /// </summary>
        public async void SalesWaybillReportNoInvoice_OnClick(eReportParameter _Parameters, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "IrsaliyeListesi";
            p.FicheSource = 2;
            p.GCFlaq = 4;
            p.NoInvoiceWaybill = true;
            if (_Parameters != null)
            {
                p.CustomerCode = _Parameters.CustomerCode;
                p.CustomerName = _Parameters.CustomerName;
                p.EmailAddress = _Parameters.EmailAddress;
            }
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }

        /// <summary>
        /// Purchase waybill list with NoInvoiceWaybill true, otherwise identical to
        /// PurchWaybillReport_OnClick.
        /// </summary>
        public async void PurchWaybillReportNoInvoice_OnClick(eReportParameter _Parameters, INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "IrsaliyeListesi";
            p.FicheSource = 2;
            p.GCFlaq = 1;
            p.NoInvoiceWaybill = true;
            if (_Parameters != null)
            {
                p.CustomerCode = _Parameters.CustomerCode;
                p.CustomerName = _Parameters.CustomerName;
                p.EmailAddress = _Parameters.EmailAddress;
            }
            await Navigation.PushAsync(new CustomerParameters(p), true);
        }
        #endregion

        #region QUICK REPORT ON OTHER REPORTS PAGE

        /// <summary>
        /// Reports for the other-reports page open OtherReportParameters. This one presets the
        /// active salesman's code only, and hides email.
        /// </summary>
        public async void SalesmanGPSReport_OnClick(INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "SaticiGPSRapor";
            p.SalesmanCode = sData.ActiveUser.UserDetail.Salesman.CODE;
            p.IsEMailVisible = false;
            await Navigation.PushAsync(new OtherReportParameters(p), true);
        }
        /// <summary>
        /// Unlike the GPS report, this one also passes the salesman's LOGICALREF as SalesmanID
        /// alongside the code.
        /// </summary>
        public async void SalesmanDailyReport_OnClick(INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "SaticiGunlukRapor";
            p.SalesmanCode = sData.ActiveUser.UserDetail.Salesman.CODE;
            p.SalesmanID = sData.ActiveUser.UserDetail.Salesman.LOGICALREF;
            p.IsEMailVisible = false;
            await Navigation.PushAsync(new OtherReportParameters(p), true);
        }

        /// <summary>
        /// No salesman or customer is preset; only the report name is set and email is hidden.
        /// </summary>
        public async void KasaHareketRapor_OnClick(INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "KasaHareketRapor";
            p.IsEMailVisible = false;
            await Navigation.PushAsync(new OtherReportParameters(p), true);
        }

        /// <summary>
        /// Email stays visible for the visit list; no filter fields are preset.
        /// </summary>
        public async void VisitList_OnClick(INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "ZiyaretListesi";
            p.IsEMailVisible = true;
            await Navigation.PushAsync(new OtherReportParameters(p), true);
        }

        /// <summary>
        /// Advanced counterpart of the visit list report, with the same email visibility and no
        /// filters.
        /// </summary>
        public async void AdvancedVisitList_OnClick(INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "GelismisZiyaretListesi";
            p.IsEMailVisible = true;
            await Navigation.PushAsync(new OtherReportParameters(p), true);
        }

        /// <summary>
        /// Route report for the salesman, with email visible and no salesman preset, unlike the two
        /// salesman reports above.
        /// </summary>
        public async void PlasiyerRouteList_OnClick(INavigation Navigation)
        {
            eReportParameter p = new eReportParameter();
            p.ReportName = "SaticiRotaRapor";
            p.IsEMailVisible = true;
            await Navigation.PushAsync(new OtherReportParameters(p), true);
        }

        #endregion
    }
}
