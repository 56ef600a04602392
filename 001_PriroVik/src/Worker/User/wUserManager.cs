/*
 * Checks users and device licences against a remote service, a local database, or both, depending
 * on the usage type stored in sData.LocalDb. CheckUser and CheckLicence switch on that type.
 * Server mode needs a live connection, local mode reads the local database, and hybrid tries the
 * server when connected and otherwise falls back to the local database. ApproveList, SaveApprove
 * and DeleteApprove use only the server, through ServiceObject endpoints under DeviceLicence.
 * Problems are shown to the user through sData.ShortMessage, and callers get null or false.
 */
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.EntityMain.Common.Licence;
using PriroVik.EntityMain.User;
using PriroVik.SQLiteManager.lorlarix;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PriroVik.Services.User;
using MobileLanguages;
using PriroVik.Services;
using static MobileLanguages.Languages;

namespace PriroVik.Worker.User
{
    public class wUserManager : WorkerBase
    {
        /// <summary>
        /// Finds the user matching Parameters in the source chosen by the stored usage type. The
        /// user is returned only if it has both authorization details and general settings;
        /// otherwise a short message is shown and the result is null.
        /// </summary>
        public async Task<eUser> CheckUser(UserSP Parameters)
        {
            eUser user = null;
            eOperationResult<eUser> operationResult = default(eOperationResult<eUser>);
            // A usage type that matches none of the three cases leaves user null, so the method
            // returns null without showing any message.
            switch (sData.LocalDb.UsageType)
            {
                case (int)eUsageType.Server:
                    {
                        if (await sData.isServerConnected())
                        {
                            using (UserService userService = new UserService())
                            {
                                operationResult = await userService.CheckUser(Parameters);
                                if (operationResult.IsSucceeded)
                                {
                                    // On success ReturnData is untyped. Its string form is parsed
                                    // as JSON into eUser, so the service must return the user in a
                                    // form that serializes to that shape.
                                    user = JsonConvert.DeserializeObject<eUser>(operationResult.ReturnData.ToString());
                                }
                                else
                                {
                                    sData.ShortMessage(operationResult.Message);
                                }
                            }
                        }
                        else
                        {
                            await Task.Delay(50);
                            sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                        }
                        break;
                    }
                case (int)eUsageType.Local:
                    {
                        using (lorlarixLocalDB i2bDB = new lorlarixLocalDB())
                        {
                            // The local lookup returns the user and reports its status through the
                            // out operationResult. That status is checked only to decide whether
                            // to show a message; the returned user is kept either way.
                            user = i2bDB.UserInfo(Parameters, out operationResult);
                            if (operationResult.IsSucceeded == false)
                            {
                                sData.ShortMessage(operationResult.Message);
                            }
                        }
                        break;
                    }
                case (int)eUsageType.Hybrid:
                    {
                        // Hybrid mode uses the local database only when the server is unreachable.
                        // A reachable server that rejects the check does not fall back to local
                        // data.
                        if (await sData.isServerConnected())
                        {
                            using (UserService userService = new UserService())
                            {
                                operationResult = await userService.CheckUser(Parameters);
                                if (operationResult.IsSucceeded)
                                {
                                    user = JsonConvert.DeserializeObject<eUser>(operationResult.ReturnData.ToString());
                                }
                                else
                                {
                                    sData.ShortMessage(operationResult.Message);
                                }
                            }
                        }
                        else
                        {
                            using (lorlarixLocalDB i2bDB = new lorlarixLocalDB())
                            {
                                user = i2bDB.UserInfo(Parameters, out operationResult);
                                if (operationResult.IsSucceeded == false)
                                {
                                    sData.ShortMessage(operationResult.Message);
                                }
                            }
                        }
                        break;
                    }
            }

            // These checks run whatever the source, so a user missing AuthorizationDetail or
            // GeneralSettings is reported and discarded. AuthorizationDetail is checked first, so
            // only its message appears when both are missing.
            if (user != null)
            {
                if (user.AuthorizationDetail == null)
                {
                    sData.ShortMessage(Language.Common.lngCommon.UserAuthorizeNotFound);
                    return null;
                }
                if (user.GeneralSettings == null)
                {
                    sData.ShortMessage(Language.Common.lngCommon.GeneralSettingsNotFound);
                    return null;
                }
            }
            return user;
        }
        /// <summary>
        /// Returns the operation result rather than the licence, with ReturnData replaced by a
        /// typed eDeviceLicence on success. Unlike CheckUser, a failed check shows no message, and
        /// the caller must inspect the result.
        /// </summary>
        public async Task<eOperationResult<eDeviceLicence>> CheckLicence(eDeviceLicence licence)
        {
            eDeviceLicence licResult = null;
            // Stays null when server mode finds no connection or the usage type matches no case,
            // so callers must test the returned result for null before reading IsSucceeded.
            eOperationResult<eDeviceLicence> licenceOperationResult = null;
            switch (sData.LocalDb.UsageType)
            {
                case (int)eUsageType.Server:
                    {
                        if (await sData.isServerConnected())
                        {
                            using (UserService userService = new UserService())
                            {
                                licenceOperationResult = await userService.CheckDeviceLicence(licence);
                                if (licenceOperationResult.IsSucceeded)
                                {
                                    // Deserializing the string form of ReturnData and writing the
                                    // typed object back lets callers read ReturnData directly as
                                    // an eDeviceLicence.
                                    licResult = JsonConvert.DeserializeObject<eDeviceLicence>(licenceOperationResult.ReturnData.ToString());
                                    licenceOperationResult.ReturnData = licResult;
                                }
                            }
                        }
                        else
                        {
                            await Task.Delay(50);
                            sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                        }
                        break;
                    }
                case (int)eUsageType.Local:
                    {
                        using (lorlarixLocalDB i2bDB = new lorlarixLocalDB())
                        {
                            // The local store is queried by DeviceIdentifier alone, whereas the
                            // server receives the whole licence object.
                            licResult = i2bDB.GetDeviceLicence(licence.DeviceIdentifier, out licenceOperationResult);
                            if (licenceOperationResult.IsSucceeded == true)
                            {
                                licenceOperationResult.ReturnData = licResult;
                            }
                        }
                        break;
                    }
                case (int)eUsageType.Hybrid:
                    {
                        if (await sData.isServerConnected())
                        {
                            using (UserService userService = new UserService())
                            {
                                licenceOperationResult = await userService.CheckDeviceLicence(licence);
                                if (licenceOperationResult.IsSucceeded)
                                {
                                    licResult = JsonConvert.DeserializeObject<eDeviceLicence>(licenceOperationResult.ReturnData.ToString());
                                    licenceOperationResult.ReturnData = licResult;
                                }
                            }
                        }
                        else
                        {
                            using (lorlarixLocalDB i2bDB = new lorlarixLocalDB())
                            {
                                licResult = i2bDB.GetDeviceLicence(licence.DeviceIdentifier, out licenceOperationResult);
                                if (licenceOperationResult.IsSucceeded == true)
                                {
                                    licenceOperationResult.ReturnData = licResult;
                                }
                            }
                        }

                        break;
                    }
            }
            return licenceOperationResult;
        }


        /// <summary>
        /// Fetches the device licences awaiting approval, from the server only. There is no local
        /// path, so with no connection the method shows the connection message and returns null.
        /// </summary>
        public async Task<IList<eDeviceLicence>> ApproveList()
        {
            List<eDeviceLicence> ReturnValue = null;
            if (await sData.isServerConnected())
            {
                // The request sends only the default language, wrapped in Parameter.
                object pm = new Parameter<Languages>(sData.DefaultLanguage);
                eOperationResult<eDeviceLicence> operationResult = new eOperationResult<eDeviceLicence>();
                ServiceObject<eDeviceLicence> so = new ServiceObject<eDeviceLicence>();
                operationResult = await so.GetData(20d, "DeviceLicence/ApproveList", pm);
                // Any unsuccessful result, whatever its cause, is reported with the
                // unapproved-device-not-found message and leaves the return value null. A
                // successful result is parsed as a JSON list of licences.
                if (operationResult.IsSucceeded == true)
                {
                    ReturnValue = JsonConvert.DeserializeObject<List<eDeviceLicence>>(operationResult.ReturnData.ToString());
                }
                else
                {
                    await Task.Delay(50);
                    sData.ShortMessage(Language.Main.lngMainMessage.UnApprovedDeviceNotFound);
                }
            }
            else
            {
                await Task.Delay(50);
                sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
            }
            return ReturnValue;
        }

        /// <summary>
        /// Sends the licence to the SaveApprove endpoint and returns true only when the server
        /// reports success. A failed call returns false without a message; only a missing
        /// connection is announced.
        /// </summary>
        public async Task<bool> SaveApprove(eDeviceLicence licence)
        {
            bool Result = false;
            if (await sData.isServerConnected())
            {
                eOperationResult<eDeviceLicence> operationResult = new eOperationResult<eDeviceLicence>();
                ServiceObject<eDeviceLicence> so = new ServiceObject<eDeviceLicence>();
                operationResult = await so.GetData(20d, "DeviceLicence/SaveApprove", licence);
                if (operationResult.IsSucceeded == true)
                {
                    Result = true;
                }
            }
            else
            {
                await Task.Delay(50);
                sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
            }
            return Result;
        }

        /// <summary>
        /// Removes one approval through the DeleteApprove endpoint. A null licence returns false at
        /// once, without checking the connection or showing a message.
        /// </summary>
        public async Task<bool> DeleteApprove(eDeviceLicence licence)
        {
            bool Result = false;
            if (licence != null)
            {
                // The request body for this endpoint is a list, so the single licence is wrapped
                // in a one-element list before sending.
                List<eDeviceLicence> LicList = new List<eDeviceLicence>();
                LicList.Add(licence);
                if (await sData.isServerConnected())
                {
                    eOperationResult<eDeviceLicence> operationResult = new eOperationResult<eDeviceLicence>();
                    ServiceObject<eDeviceLicence> so = new ServiceObject<eDeviceLicence>();
                    operationResult = await so.GetData(20d, "DeviceLicence/DeleteApprove", LicList);
                    // As in SaveApprove, a call the server reports as failed leaves Result false
                    // and shows nothing.
                    if (operationResult.IsSucceeded == true)
                    {
                        Result = true;
                    }
                }
                else
                {
                    await Task.Delay(50);
                    sData.ShortMessage(Language.Common.lngCommon.ServerConnectionErrorShortMessage);
                }
            }
            return Result;
        }


    }
}
