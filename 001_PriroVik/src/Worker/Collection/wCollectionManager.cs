/*
 * Fetches collection records, choosing the source from the local usage type: the remote fiche
 * service, the local collection database, or the server with a local fallback. Server replies are
 * JSON text turned into eCollection lists. When the server is down, a short message tells the user
 * whether nothing was loaded or offline data was used instead.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Collection;
using PriroVik.Services.Fiche;
using PriroVik.SQLiteManager.Collection;
using PriroVik.SQLiteManager.Fiche;
using MobileLanguages.Language;
using MobileLanguages.Language.Common;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PriroVik.Worker.Collection
{
    public class wCollectionManager : WorkerBase
    {
        public async Task<List<eCollection>> GetAllCollection(eCollectionSP Parameters)
        {
            List<eCollection> ficheList = null;

            eOperationResult<List<eCollection>> opResult = null;
            // Mode 0 is server only, mode 1 is local only, and mode 2 tries the server and falls
            // back to local. Any other value skips every branch and returns null.
            switch (sData.LocalDb.UsageType)
            {

                case 0:
                    if (await sData.isServerConnected())
                    {
                        using (FicheService fFiche = new FicheService())
                        {
                            opResult = await fFiche.GetAllCollection(Parameters);
                            // On a failed call ficheList stays null. On success, ReturnData is
                            // turned into text and parsed as a JSON array of eCollection.
                            if (opResult.IsSucceeded)
                                ficheList = JsonConvert.DeserializeObject<List<eCollection>>(opResult.ReturnData.ToString());
                        }
                    }
                    else
                    {
                        await Task.Delay(50);
                        // In server-only mode no local data is tried, so the caller receives null
                        // along with this message.
                        sData.ShortMessage(lngCommon.ServerConnectionErrorShortMessage);
                    }
                    break;

                case 1:
                    using (CollectionLocalDB collectionDB = new CollectionLocalDB())
                    {
                        ficheList = collectionDB.GetAllCollection(Parameters);
                    }
                    break;

                case 2:
                    if (await sData.isServerConnected())
                    {
                        using (FicheService fFiche = new FicheService())
                        {
                            opResult = await fFiche.GetAllCollection(Parameters);
                            if (opResult.IsSucceeded)
                                ficheList = JsonConvert.DeserializeObject<List<eCollection>>(opResult.ReturnData.ToString());
                        }
                    }
                    else
                    {
                        // In mode 2, an unreachable server leads to the local records being
                        // returned, and the user is told the app is working offline.
                        using (CollectionLocalDB collectionDB = new CollectionLocalDB())
                        {
                            ficheList = collectionDB.GetAllCollection(Parameters);
                            sData.ShortMessage(lngCommon.OfflineWorkMessage);
                        }
                    }
                    break;

            }

            // Can be null after a failed server call, an unreachable server in mode 0, or an
            // unknown usage type, so callers must check for it.
            return ficheList;
        }
    }
}
