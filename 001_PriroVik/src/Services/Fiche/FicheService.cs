/*
 * Sends fiche, stock fiche, common fiche, collection and campaign requests to "Fiche/..." routes
 * through ServiceObject.GetData and returns the awaited eOperationResult unchanged. Most methods
 * first write sData.Company into the object the caller passed, so that object is modified in
 * place. The common fiche calls instead send an ID, with sData.DefaultLanguage or on its own.
 * Order save and delete add the active user's UpdateConfirmedOrder right as UpdateStatus, and
 * SaveStockFiche picks one of two routes from the fiche's TRCODE. The first GetData argument is
 * 40, 60 or 120 depending on the call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PriroVik.EntityMain.Campaign;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.Order;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Collection;
using PriroVik.Model.lorlarixProcess.Fiche;
using PriroVik.Model.lorlarixProcess.Stock;

namespace PriroVik.Services.Fiche
{
    public class FicheService : WorkerBase
    {
        /// <summary>
        /// PriroVik'ta Fiche Oluşturmak İçin Gerekli Paremetreleri Temp Fiche'ye Aktarır
        /// </summary>
        /// <param name="Parameters"></param>
        /// <returns></returns>
        public async Task<eOperationResult<eTempFiche>> PrepareTempFiche(eTempFicheParameters Parameters)
        {
            // Company is set on Parameters before wrapping, so the nested Parameters object
            // carries it; the active user object is sent beside it as User.
            Parameters.Company = sData.Company;
            object Parameter = new
            {
                Parameters = Parameters,
                User = sData.ActiveUser
            };

            eOperationResult<eTempFiche> OperationResult = new eOperationResult<eTempFiche>();
            ServiceObject<eTempFiche> serviceObject = new ServiceObject<eTempFiche>();
            OperationResult = await serviceObject.GetData(40, "Fiche/PrepareTempFiche", Parameter);
            return OperationResult;
        }
        /// <summary>
        /// Tüm Siparişleri Getirir
        /// </summary>
        /// <param name="Parameters"></param>
        /// <returns></returns>
        public async Task<eOperationResult<List<eTempFiche>>> FicheList(eTempFicheParameters Parameters)
        {
            Parameters.Company = sData.Company;
            eOperationResult<List<eTempFiche>> OperationResult = new eOperationResult<List<eTempFiche>>();
            ServiceObject<List<eTempFiche>> serviceObject = new ServiceObject<List<eTempFiche>>();
            // FicheList passes 120, twice the 60 used by the single-fiche lookups below.
            OperationResult = await serviceObject.GetData(120, "Fiche/FicheList", Parameters);
            return OperationResult;
        }
        /// <summary>
        /// GetFICHE and GetStockFICHE take the same eTempFicheParameters type and differ only in
        /// route and result type.
        /// </summary>
        public async Task<eOperationResult<FICHE>> GetFICHE(eTempFicheParameters Parameters)
        {
            Parameters.Company = sData.Company;
            eOperationResult<FICHE> OperationResult = new eOperationResult<FICHE>();
            ServiceObject<FICHE> serviceObject = new ServiceObject<FICHE>();
            OperationResult = await serviceObject.GetData(60, "Fiche/GetFiche", Parameters);
            return OperationResult;
        }
        public async Task<eOperationResult<STOCKFICHE>> GetStockFICHE(eTempFicheParameters Parameters)
        {
            Parameters.Company = sData.Company;
            eOperationResult<STOCKFICHE> OperationResult = new eOperationResult<STOCKFICHE>();
            ServiceObject<STOCKFICHE> serviceObject = new ServiceObject<STOCKFICHE>();
            OperationResult = await serviceObject.GetData(60, "Fiche/GetStockFiche", Parameters);
            return OperationResult;
        }
        public async Task<eOperationResult<bool>> isFicheCancelled(eTempFicheParameters Parameters)
        {
            // Company is stamped onto Parameters here too; the bool type argument only states the
            // expected payload type.
            Parameters.Company = sData.Company;
            eOperationResult<bool> OperationResult = new eOperationResult<bool>();
            ServiceObject<bool> serviceObject = new ServiceObject<bool>();
            OperationResult = await serviceObject.GetData(60, "Fiche/isFicheCancelled", Parameters);
            return OperationResult;
        }
        public async Task<eOperationResult<FICHE>> SaveFiche(FICHE _Fiche)
        {
            eOperationResult<FICHE> OperationResult = new eOperationResult<FICHE>();
            _Fiche.Company = sData.Company;

            // The fiche goes under the member name _Fiche, together with UpdateStatus taken from
            // the user's UpdateConfirmedOrder right, so one save request carries that permission
            // flag.
            object Input = new
            {
                _Fiche = _Fiche,
                UpdateStatus = sData.ActiveUser.AuthorizationDetail.UpdateConfirmedOrder
            };

            ServiceObject<FICHE> serviceObject = new ServiceObject<FICHE>();
            OperationResult = await serviceObject.GetData(120, "Fiche/SaveFiche", Input);
            return OperationResult;
        }

        /// <summary>
        /// Fiche durumunu değiştirir
        /// </summary>
        /// <param name="_ConfirmList"></param>
        /// <returns></returns>
        public async Task<eOperationResult<bool>> ChangeFicheStatus(List<eOrderConfirm> _ConfirmList)
        {
            // The confirm list is sent as given, including when it is empty; Company is added
            // beside it rather than into each entry.
            var Parameters = new
            {
                Company = sData.Company,
                ConfirmList = _ConfirmList,
            };

            eOperationResult<bool> OperationResult = new eOperationResult<bool>();
            ServiceObject<bool> serviceObject = new ServiceObject<bool>();
            OperationResult = await serviceObject.GetData(60, "Fiche/ChangeFicheStatus", Parameters);
            return OperationResult;
        }

        /// <summary>
        /// Siparişi Sil
        /// </summary>
        public async Task<eOperationResult<bool>> DeleteOrder(int RefNO)
        {
            // Only the reference number identifies the order; UpdateStatus comes from the same
            // UpdateConfirmedOrder right that SaveFiche uses.
            var Parameters = new
            {
                Company = sData.Company,
                RefNO = RefNO,
                UpdateStatus = sData.ActiveUser.AuthorizationDetail.UpdateConfirmedOrder
            };

            eOperationResult<bool> OperationResult = new eOperationResult<bool>();
            ServiceObject<bool> serviceObject = new ServiceObject<bool>();
            OperationResult = await serviceObject.GetData(60, "Fiche/DeleteOrder", Parameters);
            return OperationResult;
        }

        /// <summary>
        /// Tahsilat Kaydet
        /// </summary>
        /// <param name="Collect">Tahsilat</param>
        /// <returns>Tahsilat</returns>
        public async Task<eOperationResult<eCollection>> SaveCollection(eCollection Collect)
        {
            eOperationResult<eCollection> OperationResult = new eOperationResult<eCollection>();

            // Unlike SaveStockFiche and SaveCommonFiche, this method does not write Company into
            // Collect; it travels beside it, so the caller's collection object is left unchanged.
            var Parameters = new
            {
                Collection = Collect,
                Company = sData.Company
            };

            ServiceObject<eCollection> serviceObject = new ServiceObject<eCollection>();
            OperationResult = await serviceObject.GetData(60, "Fiche/SaveCollection", Parameters);
            return OperationResult;
        }

        /// <summary>
        /// Evrak Listesi Getirir
        /// </summary>
        /// <returns>eCollection</returns>
        public async Task<eOperationResult<List<eCollection>>> GetAllCollection(eCollectionSP Parameters)
        {
            // Company is written into the caller's eCollectionSP before the list request.
            Parameters.Company = sData.Company;

            eOperationResult<List<eCollection>> OperationResult = new eOperationResult<List<eCollection>>();
            ServiceObject<List<eCollection>> serviceObject = new ServiceObject<List<eCollection>>();
            OperationResult = await serviceObject.GetData(120, "Fiche/GetAllCollection", Parameters);
            return OperationResult;
        }

        public async Task<eOperationResult<STOCKFICHE>> SaveStockFiche(STOCKFICHE Fiche)
        {
            eOperationResult<STOCKFICHE> OperationResult = new eOperationResult<STOCKFICHE>();
            Fiche.Company = sData.Company;
            ServiceObject<STOCKFICHE> serviceObject = new ServiceObject<STOCKFICHE>();
            // The route depends on TRCODE. Codes 25, 12, 13 and 200 go to Fiche/SaveStockFiche,
            // and any other code goes to Fiche/SaveCountFicheToPriroVik. For example, a fiche with
            // TRCODE 12 takes the first route and one with TRCODE 50 takes the second. A new code
            // that must be saved through the first route has to be added to this condition.
            if (Fiche.StockFiche.TRCODE == 25 || Fiche.StockFiche.TRCODE == 12 || Fiche.StockFiche.TRCODE == 13 || Fiche.StockFiche.TRCODE == 200)
            {
                OperationResult = await serviceObject.GetData(120, "Fiche/SaveStockFiche", Fiche);
            }
            else
            {
                OperationResult = await serviceObject.GetData(120, "Fiche/SaveCountFicheToPriroVik", Fiche);
            }
            return OperationResult;
        }

        public async Task<eOperationResult<List<eTempStockFiche>>> StockFicheList(eTempFicheParameters Parameters)
        {
            // Uses the same parameter type as FicheList, but a different route and result type,
            // and passes 60 instead of 120.
            Parameters.Company = sData.Company;
            eOperationResult<List<eTempStockFiche>> OperationResult = new eOperationResult<List<eTempStockFiche>>();
            ServiceObject<List<eTempStockFiche>> serviceObject = new ServiceObject<List<eTempStockFiche>>();
            OperationResult = await serviceObject.GetData(60, "Fiche/StockFicheList", Parameters);
            return OperationResult;
        }

        /// <summary>
        /// The result type is bool, unlike SaveFiche, which expects the saved FICHE back.
        /// </summary>
        public async Task<eOperationResult<bool>> SaveCommonFiche(FICHE Fiche)
        {
            eOperationResult<bool> OperationResult = new eOperationResult<bool>();
            Fiche.Company = sData.Company;
            ServiceObject<bool> serviceObject = new ServiceObject<bool>();
            OperationResult = await serviceObject.GetData(120, "Fiche/SaveCommonFiche", Fiche);
            return OperationResult;
        }

        public async Task<eOperationResult<bool>> UpdateCommonStatus(int _ID, int _Status)
        {
            eOperationResult<bool> OperationResult = new eOperationResult<bool>();
            // No Company is sent for common fiches; the request carries the ID, the new status and
            // sData.DefaultLanguage.
            OperationResult = await new ServiceObject<bool>().GetData(
                60,
                "Fiche/UpdateCommonStatus",
                new
                {
                    _ID = _ID,
                    _Status = _Status,
                    Language= sData.DefaultLanguage
                });
            return OperationResult;
        }
        public async Task<eOperationResult<bool>> DeleteCommonFiche(int _ID)
        {
            eOperationResult<bool> OperationResult = new eOperationResult<bool>();
            // Delete sends the ID and the language, again without Company.
            OperationResult = await new ServiceObject<bool>().GetData(
                120,
                "Fiche/DeleteCommonFiche",
                new
                {
                    _ID = _ID,
                    Language = sData.DefaultLanguage
                });
            return OperationResult;
        }

        public async Task<eOperationResult<FICHE>> GetCommonFiche(int _ID)
        {
            eOperationResult<FICHE> OperationResult = new eOperationResult<FICHE>();
            // Only the ID is sent, with neither company nor language.
            OperationResult = await new ServiceObject<FICHE>().GetData(
                60,
                "Fiche/GetCommonFiche",
                new
                {
                    _ID = _ID,
                });
            return OperationResult;
        }

        public async Task<eOperationResult<List<eTempFiche>>> CommonFicheList(eTempFicheParameters Parameters)
        {
            // Lists common fiches with Company stamped onto Parameters, unlike the ID-based common
            // fiche calls above.
            Parameters.Company = sData.Company;
            eOperationResult<List<eTempFiche>> OperationResult = new eOperationResult<List<eTempFiche>>();
            ServiceObject<List<eTempFiche>> serviceObject = new ServiceObject<List<eTempFiche>>();
            OperationResult = await serviceObject.GetData(120, "Fiche/CommonFicheList", Parameters);
            return OperationResult;
        }
        /// <summary>
        /// Seçili Kampanyayı Getir
        /// </summary>
        public async Task<eOperationResult<eCampaign>> ShowCampaign(eCampaign tCampaign)
        {
            eOperationResult<eCampaign> OperationResult = new eOperationResult<eCampaign>();
            // Company is set on the campaign itself, and the campaign is then wrapped under the
            // member name Campaign.
            tCampaign.Company = sData.Company;
            ServiceObject<eCampaign> serviceObject = new ServiceObject<eCampaign>();
            OperationResult = await serviceObject.GetData(120, "Fiche/ShowCampaign", new
            {
                Campaign = tCampaign
            });
            return OperationResult;
        }
    }
}
