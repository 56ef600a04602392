/*
 * Wraps the server calls for plain and advanced visits: listing, fetching, saving, updating and
 * deleting. Every method sets Language on its request to sData.DefaultLanguage, builds a
 * ServiceObject typed to the reply, and awaits GetData with a number, a path under RootVisit/ and
 * the request. List, get and delete calls take eVisitSP parameters and pass 60. Save and update
 * calls take the whole visit and pass 300. The class holds no state, so each call stands on its
 * own.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.Visit;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace PriroVik.Services.Visit
{
    public class VisitService : WorkerBase
    {
        #region Visit
        
        #region VisitList
        public async Task<eOperationResult<List<eVisit>>> VisitList(eVisitSP Parameters)
        {
            // Any language the caller put in the parameters is overwritten before the request goes
            // out.
            Parameters.Language = sData.DefaultLanguage;
            var result = new eOperationResult<List<eVisit>>();
            ServiceObject<List<eVisit>> ws = new ServiceObject<List<eVisit>>();
            // The reply is read as a list of eVisit; AdvancedVisitList takes the same eVisitSP but
            // reads eAdvancedVisit elements.
            return await ws.GetData(60, "RootVisit/VisitList", Parameters);
        }
        #endregion

        #region GetVisit
        public async Task<eOperationResult<eVisit>> GetVisit(eVisitSP Parameters)
        {
            Parameters.Language = sData.DefaultLanguage;
            var result = new eOperationResult<eVisit>();
            ServiceObject<eVisit> ws = new ServiceObject<eVisit>();
            // Same parameters type as VisitList, but the reply is read as a single eVisit rather
            // than a list.
            return await ws.GetData(60, "RootVisit/GetVisit", Parameters);
        }
        #endregion

        #region SaveVisit
        public async Task<eOperationResult<eVisit>> SaveVisit(eVisit Visit)
        {
            Visit.Language = sData.DefaultLanguage;
            var result = new eOperationResult<eVisit>();
            ServiceObject<eVisit> ws = new ServiceObject<eVisit>();
            // Save and update pass 300 as the first argument, where reads and deletes pass 60.
            return await ws.GetData(300, "RootVisit/SaveVisit", Visit);
        }
        #endregion

        #region UpdateVisit
        public async Task<eOperationResult<eVisit>> UpdateVisit(eVisit Visit)
        {
            Visit.Language = sData.DefaultLanguage;
            var result = new eOperationResult<eVisit>();
            ServiceObject<eVisit> ws = new ServiceObject<eVisit>();
            // Differs from SaveVisit only in the endpoint path; the request and reply types are
            // the same.
            return await ws.GetData(300, "RootVisit/UpdateVisit", Visit);
        }
        #endregion

        #region DeleteVisit
        /// <summary>
        /// Deletion is addressed through eVisitSP parameters, not an eVisit, so the caller must
        /// fill the parameters that identify the visit.
        /// </summary>
        public async Task<eOperationResult<eVisit>> DeleteVisit(eVisitSP Parameters)
        {
            Parameters.Language = sData.DefaultLanguage;
            var result = new eOperationResult<eVisit>();
            ServiceObject<eVisit> ws = new ServiceObject<eVisit>();
            // The reply is read as an eVisit even though the request was only parameters.
            return await ws.GetData(60, "RootVisit/DeleteVisit", Parameters);
        }
        #endregion

        #endregion

        #region Advanced Visit

        #region AdvancedVisitList
        public async Task<eOperationResult<List<PriroVik.Model.Visit_Advanced.eAdvancedVisit>>> AdvancedVisitList(eVisitSP Parameters)
        {
            Parameters.Language = sData.DefaultLanguage;
            var result = new eOperationResult<List<PriroVik.Model.Visit_Advanced.eAdvancedVisit>>();
            ServiceObject<List<PriroVik.Model.Visit_Advanced.eAdvancedVisit>> ws = new ServiceObject<List<PriroVik.Model.Visit_Advanced.eAdvancedVisit>>();
            // Only the endpoint and the element type differ from VisitList; the language step is
            // the same.
            return await ws.GetData(60, "RootVisit/AdvancedVisitList", Parameters);
        }
        #endregion

        #region GetAdvancedVisit
        public async Task<eOperationResult<PriroVik.Model.Visit_Advanced.eAdvancedVisit>> GetAdvancedVisit(eVisitSP Parameters)
        {
            Parameters.Language = sData.DefaultLanguage;
            var result = new eOperationResult<PriroVik.Model.Visit_Advanced.eAdvancedVisit>();
            ServiceObject<PriroVik.Model.Visit_Advanced.eAdvancedVisit> ws = new ServiceObject<PriroVik.Model.Visit_Advanced.eAdvancedVisit>();
            return await ws.GetData(60, "RootVisit/GetAdvancedVisit", Parameters);
        }
        #endregion

        #region SaveAdvancedVisit
        /// <summary>
        /// Takes an eAdvancedVisit but reads the reply as an eVisit, so callers get back the plain
        /// visit shape.
        /// </summary>
        public async Task<eOperationResult<eVisit>> SaveAdvancedVisit(PriroVik.Model.Visit_Advanced.eAdvancedVisit Visit)
        {
            Visit.Language = sData.DefaultLanguage;
            var result = new eOperationResult<eVisit>();
            ServiceObject<eVisit> ws = new ServiceObject<eVisit>();
            return await ws.GetData(300, "RootVisit/SaveAdvancedVisit", Visit);
        }
        #endregion

        #region UpdateAdvancedVisit
        public async Task<eOperationResult<eVisit>> UpdateAdvancedVisit(PriroVik.Model.Visit_Advanced.eAdvancedVisit Visit)
        {
            Visit.Language = sData.DefaultLanguage;
            var result = new eOperationResult<eVisit>();
            ServiceObject<eVisit> ws = new ServiceObject<eVisit>();
            // Like SaveAdvancedVisit, the reply type is eVisit and the first argument is 300.
            return await ws.GetData(300, "RootVisit/UpdateAdvancedVisit", Visit);
        }
        #endregion

        #region DeleteAdvancedVisit
        public async Task<eOperationResult<eVisit>> DeleteAdvancedVisit(eVisitSP Parameters)
        {
            Parameters.Language = sData.DefaultLanguage;
            var result = new eOperationResult<eVisit>();
            ServiceObject<eVisit> ws = new ServiceObject<eVisit>();
            // Mirrors DeleteVisit with the advanced endpoint, and likewise reads the reply as an
            // eVisit.
            return await ws.GetData(60, "RootVisit/DeleteAdvancedVisit", Parameters);
        }
        #endregion

        #endregion

    }
}
