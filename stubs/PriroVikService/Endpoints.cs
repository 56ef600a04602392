// The PriroVik service replacement: the Ctrl/Action calls of the app (JSON in, PriroVik.Model.eOperationResult out).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using MobileLanguages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PriroVik.EntityMain.Common;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.CreateSQLITE;
using PriroVik.EntityMain.User;
using PriroVik.Model;

namespace PriroVikService
{
    /// <summary>
    /// One method a call. Each reads the body as the app's ServiceObject sends it (JsonConvert of the
    /// parameter object) and answers an eOperationResult whose ReturnData the app re-reads with JsonConvert.
    /// </summary>
    public partial class Endpoints
    {
        private readonly Store _store;
        private readonly Dictionary<string, Func<string, eOperationResult<object>>> _map;

        public Endpoints(Store store)
        {
            _store = store;
            _map = new Dictionary<string, Func<string, eOperationResult<object>>>(StringComparer.OrdinalIgnoreCase)
            {
                ["Genel/Test"] = Test,
                ["Printer/Test"] = Test,
                ["User/checkUser"] = CheckUser,
                ["Genel/DatabaseTransfer"] = DatabaseTransfer,
                ["DeviceLicence/SelectDevice"] = SelectDevice,
                ["DeviceLicence/SaveDevice"] = SaveDevice,
                ["DeviceLicence/ApproveList"] = ApproveList,
                ["DeviceLicence/SaveApprove"] = SaveApprove,
                ["DeviceLicence/DeleteApprove"] = DeleteApprove,
            };
            // each area's calls: the methods marked [Call("Ctrl/Action")] in the Endpoints.<Area>.cs files
            foreach (var m in GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                foreach (CallAttribute call in m.GetCustomAttributes(typeof(CallAttribute), false))
                    _map[call.Method] = (Func<string, eOperationResult<object>>)m.CreateDelegate(typeof(Func<string, eOperationResult<object>>), this);
        }

        public bool Knows(string method)
        {
            return _map.ContainsKey(method);
        }

        public eOperationResult<object> Call(string method, string body)
        {
            try
            {
                return _map[method](body);
            }
            catch (JsonException)
            {
                return Failed(Messages.BadRequest(LanguageOf(body)));
            }
            catch (CompanyNotFound)
            {
                return Failed(Messages.CompanyNotFound(LanguageOf(body)));
            }
        }

        /// <summary>A call's company that the service does not hold: Call answers CompanyNotFound.</summary>
        private class CompanyNotFound : Exception
        {
        }

        /// <summary>The body as T and the company its Company field names (CompanyNotFound when the service holds none such).</summary>
        private eCompanyInfo CompanyOf<T>(string body, out T p)
        {
            p = JsonConvert.DeserializeObject<T>(body ?? "");
            var o = JObject.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body);
            // prints and e-mails (eFichePrint, eCollectionPrint) carry it in their Parameters
            var asked = o.GetValue("Company", StringComparison.OrdinalIgnoreCase) ?? o.SelectToken("Parameters.Company");
            return FindCompany(asked?.Type == JTokenType.Object ? asked.ToObject<eCompanyInfo>() : null) ?? throw new CompanyNotFound();
        }

        #region Results

        public static eOperationResult<object> Ok(object data, string message = "")
        {
            var r = new eOperationResult<object>(eOperationResultType.Succeeded, message);
            r.ReturnData = data;
            return r;
        }

        public static eOperationResult<object> Failed(string message)
        {
            var r = new eOperationResult<object>(eOperationResultType.Failed, message);
            r.ReturnData = null;
            return r;
        }

        /// <summary>The Language field of the body, wherever the app put it (top level, Item1, Value).</summary>
        private static Languages LanguageOf(string body)
        {
            try
            {
                var token = string.IsNullOrWhiteSpace(body) ? null : JToken.Parse(body);
                var lang = token == null ? null : token.SelectTokens("$..Language").FirstOrDefault()
                                                  ?? (token.Type == JTokenType.Object ? token["Value"] : null);
                if (lang != null && (lang.Type == JTokenType.Integer))
                    return (Languages)lang.Value<int>();
                if (lang != null && lang.Type == JTokenType.String && Enum.TryParse(lang.Value<string>(), out Languages l))
                    return l;
            }
            catch (Exception)
            {
            }
            return Languages.TURKISH;
        }

        #endregion

        #region Genel

        /// <summary>Genel/Test (and Printer/Test, when the printer address is this service): the connectivity check; ReturnData is the server date (yyyy-MM-dd, as the app stores dates).</summary>
        private eOperationResult<object> Test(string body)
        {
            return Ok(DateTime.Now.ToString("yyyy-MM-dd"), "OK");
        }

        /// <summary>
        /// Genel/DatabaseTransfer (eDataTransfer): a zip of the requested modules' .db3 files, base64, as
        /// TransferFile.TransferDatabase unzips it into the company folder.
        /// </summary>
        private eOperationResult<object> DatabaseTransfer(string body)
        {
            var p = JsonConvert.DeserializeObject<eDataTransfer>(body ?? "");
            var lang = p?.Company?.Language ?? Languages.TURKISH;
            if (p == null || p.Company == null || p.ModuleName == null)
                return Failed(Messages.BadRequest(lang));
            var company = FindCompany(p.Company);
            if (company == null)
                return Failed(Messages.CompanyNotFound(lang));
            var sys = p.User?.SysUser;
            if (sys == null || !_store.UserAllowed(sys.Code, company))
                return Failed(Messages.UserNotAuthorizedForCompany(lang));

            var wanted = p.ModuleName.Where(m => Store.Modules.Contains(m)).Distinct().ToList();
            var unknown = p.ModuleName.Where(m => !Store.Modules.Contains(m)).ToList();
            if (wanted.Count == 0)
                return Failed(Messages.ModuleNotFound(lang, string.Join(",", unknown)));

            var today = DateTime.Now.Date;
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipOutputStream(ms))
                {
                    zip.IsStreamOwner = false;
                    foreach (var module in wanted)
                    {
                        var data = _store.ModuleFile(company, module, today, sys.Code);
                        if (data == null)
                            continue;
                        zip.PutNextEntry(new ZipEntry(module + ".db3") { DateTime = DateTime.Now, Size = data.Length });
                        zip.Write(data, 0, data.Length);
                        zip.CloseEntry();
                    }
                    zip.Finish();
                }
                return Ok(Convert.ToBase64String(ms.ToArray()), unknown.Count == 0 ? "OK" : Messages.ModuleNotFound(lang, string.Join(",", unknown)));
            }
        }

        private eCompanyInfo FindCompany(eCompanyInfo asked)
        {
            var list = _store.Companies();
            if (asked == null)
                return null;
            if (asked.ID > 0)
                return list.FirstOrDefault(c => c.ID == asked.ID);
            return list.FirstOrDefault(c => c.SysDatabase == asked.SysDatabase && c.CompanyNumber == asked.CompanyNumber && c.PeriodNumber == asked.PeriodNumber);
        }

        #endregion

        #region User

        /// <summary>
        /// User/checkUser (UserSP): a seeded user's code and password, for the company asked (or the user's
        /// default company when the app sends none). Answers the eUser the app keeps as sData.ActiveUser.
        /// </summary>
        private eOperationResult<object> CheckUser(string body)
        {
            var p = JsonConvert.DeserializeObject<UserSP>(body ?? "");
            if (p == null)
                return Failed(Messages.BadRequest(Languages.TURKISH));
            var lang = p.Language;
            var sys = _store.FindUser(p.UserName.Trim(), p.Password);
            if (sys == null)
                return Failed(Messages.UsernamePasswordIncorrect(lang));

            eCompanyInfo company;
            if (p.Company != null && (p.Company.ID > 0 || !string.IsNullOrEmpty(p.Company.CompanyNumber)))
                company = FindCompany(p.Company);
            else
                company = _store.Companies().FirstOrDefault(c => c.ID == sys.ActiveCompany);
            if (company == null)
                return Failed(Messages.CompanyNotFound(lang));

            var user = _store.UserInCompany(sys, company);
            if (user == null)
                return Failed(Messages.UserNotAuthorizedForCompany(lang));

            user.SysUser.UserPassword = p.Password;
            user.UserDetail.Company = company;
            user.UserDetail.ServerVersion = Server.Version;
            user.UpdateControl = new eUpdateControl
            {
                IsContractActive = true,
                DeviceCode = p.DeviceCode,
                DeviceVersion = p.VersionNumber,
                ServerVersion = Server.Version,
                FromOnline = true,
            };
            return Ok(user, "OK");
        }

        #endregion

        #region DeviceLicence

        // The service replacement is the licence server: it holds no licence record, so no device is
        // approved and no call here gets past that. No key is made.

        private eOperationResult<object> SelectDevice(string body)
        {
            // the register (Service.db3) is looked up; a device found there is still not approved
            var id = JsonConvert.DeserializeObject<PriroVik.EntityMain.Common.Licence.eDeviceLicence>(body ?? "")?.DeviceIdentifier;
            if (!string.IsNullOrEmpty(id) && _store.DeviceLicences().Any(d => d.DeviceIdentifier == id))
                return Failed(Messages.DeviceNotApproved(LanguageOf(body)));
            return Failed(Messages.DeviceNotRegistered(LanguageOf(body)));
        }

        private eOperationResult<object> SaveDevice(string body)
        {
            return Failed(Messages.DeviceNotApproved(LanguageOf(body)));
        }

        private eOperationResult<object> ApproveList(string body)
        {
            // devices waiting for approval are the register's rows (none is ever approved); the register holds none
            var waiting = _store.DeviceLicences();
            if (waiting.Count > 0)
                return Ok(waiting);
            return Failed(Messages.UnapprovedDeviceNotFound(LanguageOf(body)));
        }

        private eOperationResult<object> SaveApprove(string body)
        {
            return Failed(Messages.DeviceNotApproved(LanguageOf(body)));
        }

        private eOperationResult<object> DeleteApprove(string body)
        {
            return Failed(Messages.DeviceNotApproved(LanguageOf(body)));
        }

        #endregion
    }

    /// <summary>Marks an Endpoints method as the answer to one of the app's Ctrl/Action calls.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CallAttribute : Attribute
    {
        public CallAttribute(string method) { Method = method; }
        public string Method { get; }
    }
}
