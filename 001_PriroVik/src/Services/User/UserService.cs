/*
 * Wraps three server calls about users: checking a user, checking a device licence and saving a
 * GPS track. Each method sets its request's language to sData.DefaultLanguage, builds a
 * ServiceObject typed to the expected reply, and awaits GetData with a number, a relative endpoint
 * path and the request. It returns whatever eOperationResult that call yields. No state is kept
 * between calls, so they can be made in any order.
 */
using Acr.UserDialogs;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Common.Licence;
using PriroVik.EntityMain.User;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace PriroVik.Services.User
{
    public class UserService : WorkerBase
    {

        #region CheckUser
        /// <summary>
        /// Check the Selected User
        /// </summary>
        public async Task<eOperationResult<eUser>> CheckUser(UserSP Parameters)
        {
            // Requests from the login screen go without a company, so a company already set on the
            // parameters is not sent.
            if (Parameters.IsFromLoginScreen)
            {
                Parameters.Company = null;
            }
            // The language is always replaced, so a value set by the caller never reaches the
            // server.
            Parameters.Language = sData.DefaultLanguage;
            var result = new eOperationResult<eUser>();
            ServiceObject<eUser> ws = new ServiceObject<eUser>();
            return await ws.GetData(20, "User/checkUser", Parameters);
        }

        #endregion

        #region CheckDeviceLicence
        public async Task<eOperationResult<eDeviceLicence>> CheckDeviceLicence(eDeviceLicence licence)
        {
            // As in CheckUser, the licence's own language is overwritten before sending.
            licence.Language = sData.DefaultLanguage;
            var result = new eOperationResult<eDeviceLicence>();
            ServiceObject<eDeviceLicence> ws = new ServiceObject<eDeviceLicence>();
            return await ws.GetData(30, "DeviceLicence/SelectDevice", licence);
        }
        #endregion


        #region  SaveGPS

        public async Task<eOperationResult<PriroVik.Model.GPS.eGpsTrack>> SaveGPS(PriroVik.Model.GPS.eGpsTrack GPS)
        {
            GPS.Language = sData.DefaultLanguage;
            var result = new eOperationResult<PriroVik.Model.GPS.eGpsTrack>();
            ServiceObject<PriroVik.Model.GPS.eGpsTrack> ws = new ServiceObject<PriroVik.Model.GPS.eGpsTrack>();
            return await ws.GetData(30, "User/SaveGPS", GPS);
        }

        #endregion
    }
}
