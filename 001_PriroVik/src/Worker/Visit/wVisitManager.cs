/*
 * Fetches visit lists, single visits and their advanced variants, picking the data source from
 * sData.LocalDb.UsageType. Mode 0 reads only from the server and shows a connection message when
 * the server is unreachable. Mode 1 reads only from the local SQLite stores. Mode 2 uses the
 * server when reachable and otherwise reads locally and shows the offline message. Server replies
 * carry their data in eOperationResult.ReturnData, which is turned to text and deserialized with
 * Json.NET. Every method returns null when nothing was obtained, and none catches exceptions, so
 * service, database or JSON errors reach the caller.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.Visit;
using PriroVik.Model.Visit_Advanced;
using PriroVik.Services.Visit;
using MobileLanguages.Language.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PriroVik.Worker.Visit
{
    public class wVisitManager : WorkerBase
    {
        /// <summary>
        /// Returns null in these cases: mode 0 with no connection, a reply whose IsSucceeded is
        /// false, or a UsageType outside 0 to 2. The mode is read on each call, so changing the
        /// setting takes effect on the next request.
        /// </summary>
        public async Task<List<eVisit>> VisitList(eVisitSP Parameters)
        {
            List<eVisit> visitList = null;
            eOperationResult<List<eVisit>> result = null; 

            // sData.LocalDb must already be set, as App.SetLogin does at startup. A null LocalDb
            // throws NullReferenceException here.
            switch (sData.LocalDb.UsageType)
            {
                //Online
                case 0:
                    // The connection is checked before any service object is created, so an
                    // offline device makes no request.
                    if (await sData.isServerConnected())
                    {
                        using (VisitService SVC = new VisitService())
                        {
                            result = await SVC.VisitList(Parameters);
                            if (result.IsSucceeded)
                            {
                                // ReturnData.ToString() must yield JSON text. For example, "[]"
                                // gives an empty list rather than null.
                                visitList = JsonConvert.DeserializeObject<List<eVisit>>(result.ReturnData.ToString());
                            }
                        }
                    }
                    else
                    {
                        // After a 50 ms pause the connection error is shown, and visitList stays
                        // null.
                        await Task.Delay(50);
                        sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
                //Offline
                case 1:
                    // The local store is opened per call and disposed by using once the list is
                    // read.
                    using (SQLiteManager.Visit.VisitLocalDB visitLocalDB = new SQLiteManager.Visit.VisitLocalDB())
                    {
                        visitList = visitLocalDB.GetList(Parameters);
                    }
                    break;
                //Online-Offline
                case 2:
                    // In mode 2 only a failed connection check leads to the local store. A server
                    // reply with IsSucceeded false returns null without a local lookup.
                    if (await sData.isServerConnected())
                    {
                        using (VisitService SVC = new VisitService())
                        {
                            result = await SVC.VisitList(Parameters);
                            if (result.IsSucceeded)
                            {
                                visitList = JsonConvert.DeserializeObject<List<eVisit>>(result.ReturnData.ToString());
                            }
                        }
                    }
                    else
                    {                        
                        using (SQLiteManager.Visit.VisitLocalDB visitLocalDB = new SQLiteManager.Visit.VisitLocalDB())
                        {
                            visitList = visitLocalDB.GetList(Parameters);
                            // The offline message is shown after the local read, whether or not it
                            // found rows.
                            sData.ShortMessage(lngCommon.OfflineWorkMessage); ;
                        }
                    }
                    break;
            }

            return visitList;
        }

        /// <summary>
        /// Same three-mode pattern as VisitList, but for one eVisit. A JSON reply of "null"
        /// deserializes to null.
        /// </summary>
        public async Task<eVisit> GetVisit(eVisitSP Parameters)
        {
            eVisit visit = null;
            eOperationResult<eVisit> result = null;

            switch (sData.LocalDb.UsageType)
            {
                //Online
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (VisitService SVC = new VisitService())
                        {
                            result = await SVC.GetVisit(Parameters);
                            if (result.IsSucceeded)
                            {
                                visit = JsonConvert.DeserializeObject<eVisit>(result.ReturnData.ToString());
                            }
                        }
                    }
                    else
                    {
                        // Mode 0 has no local fallback, so the caller gets null after the error
                        // message.
                        await Task.Delay(50);
                        sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
                //Offline
                case 1:
                    using (SQLiteManager.Visit.VisitLocalDB visitLocalDB = new SQLiteManager.Visit.VisitLocalDB())
                    {
                        visit = visitLocalDB.GetVisit(Parameters);
                    }
                    break;
                //Online-Offline
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (VisitService SVC = new VisitService())
                        {
                            result = await SVC.GetVisit(Parameters);
                            if (result.IsSucceeded)
                            {
                                visit = JsonConvert.DeserializeObject<eVisit>(result.ReturnData.ToString());
                            }
                        }
                    }
                    else
                    {
                        using (SQLiteManager.Visit.VisitLocalDB visitLocalDB = new SQLiteManager.Visit.VisitLocalDB())
                        {
                            visit = visitLocalDB.GetVisit(Parameters);
                            sData.ShortMessage(lngCommon.OfflineWorkMessage);
                        }
                    }
                    break;
            }

            return visit;
        }

        /// <summary>
        /// Advanced visits come from the same VisitService but from a separate local store,
        /// VisitAdvancedLocalDB, not VisitLocalDB.
        /// </summary>
        public async Task<List<eAdvancedVisit>> AdvancedVisitList(eVisitSP Parameters)
        {
            List<eAdvancedVisit> visitList = null;
            eOperationResult<List<eAdvancedVisit>> result = null;

            switch (sData.LocalDb.UsageType)
            {
                //Online
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (VisitService SVC = new VisitService())
                        {
                            result = await SVC.AdvancedVisitList(Parameters);
                            if (result.IsSucceeded)
                            {
                                visitList = JsonConvert.DeserializeObject<List<eAdvancedVisit>>(result.ReturnData.ToString());
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
                //Offline
                case 1:
                    using (SQLiteManager.Visit_Advanced.VisitAdvancedLocalDB visitLocalDB = new SQLiteManager.Visit_Advanced.VisitAdvancedLocalDB())
                    {
                        visitList = visitLocalDB.GetList(Parameters);
                    }
                    break;
                //Online-Offline
                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (VisitService SVC = new VisitService())
                        {
                            result = await SVC.AdvancedVisitList(Parameters);
                            if (result.IsSucceeded)
                            {
                                visitList = JsonConvert.DeserializeObject<List<eAdvancedVisit>>(result.ReturnData.ToString());
                            }
                        }
                    }
                    else
                    {
                        using (SQLiteManager.Visit_Advanced.VisitAdvancedLocalDB visitLocalDB = new SQLiteManager.Visit_Advanced.VisitAdvancedLocalDB())
                        {
                            visitList = visitLocalDB.GetList(Parameters);
                            sData.ShortMessage(lngCommon.OfflineWorkMessage); ;
                        }
                    }
                    break;
            }

            return visitList;
        }

        /// <summary>
        /// Returns one eAdvancedVisit through the same mode switch. It reads the advanced local
        /// store when offline.
        /// </summary>
        public async Task<eAdvancedVisit> GetAdvancedVisit(eVisitSP Parameters)
        {
            eAdvancedVisit visit = null;
            eOperationResult<eAdvancedVisit> result = null;

            switch (sData.LocalDb.UsageType)
            {
                //Online
                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (VisitService SVC = new VisitService())
                        {
                            result = await SVC.GetAdvancedVisit(Parameters);
                            if (result.IsSucceeded)
                            {
                                visit = JsonConvert.DeserializeObject<eAdvancedVisit>(result.ReturnData.ToString());
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;
                //Offline
                case 1:
                    using (SQLiteManager.Visit_Advanced.VisitAdvancedLocalDB visitLocalDB = new SQLiteManager.Visit_Advanced.VisitAdvancedLocalDB())
                    {
                        visit = visitLocalDB.GetVisit(Parameters);
                    }
                    break;
                //Online-Offline
                case 2:
                    // As in the other methods, only the connection check decides the fallback, not
                    // the reply's success.
                    if (await sData.isServerConnected())
                    {
                        using (VisitService SVC = new VisitService())
                        {
                            result = await SVC.GetAdvancedVisit(Parameters);
                            if (result.IsSucceeded)
                            {
                                visit = JsonConvert.DeserializeObject<eAdvancedVisit>(result.ReturnData.ToString());
                            }
                        }
                    }
                    else
                    {
                        using (SQLiteManager.Visit_Advanced.VisitAdvancedLocalDB visitLocalDB = new SQLiteManager.Visit_Advanced.VisitAdvancedLocalDB())
                        {
                            visit = visitLocalDB.GetVisit(Parameters);
                            sData.ShortMessage(lngCommon.OfflineWorkMessage);
                        }
                    }
                    break;
            }

            return visit;
        }
    }
}
