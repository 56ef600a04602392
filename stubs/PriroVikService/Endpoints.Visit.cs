// The PriroVik service replacement: the RootVisit/* calls (simple and advanced visits: save, update, list, detail, delete).
using System;
using System.Collections.Generic;
using System.Linq;
using MobileLanguages;
using Newtonsoft.Json;
using PriroVik.EntityMain.Common.Company;
using PriroVik.Model;
using eAdvancedVisit = PriroVik.Model.Visit_Advanced.eAdvancedVisit;
using eVisit = PriroVik.Model.Visit.eVisit;
using eVisitSP = PriroVik.Model.Visit.eVisitSP;

namespace PriroVikService
{
    public partial class Endpoints
    {
        #region RootVisit

        /// <summary>RootVisit/SaveVisit (eVisit): stores the finished visit (a new ID, status 2), marks its route stop done, and answers it.</summary>
        [Call("RootVisit/SaveVisit")]
        private eOperationResult<object> SaveVisit(string body)
        {
            var v = JsonConvert.DeserializeObject<eVisit>(body ?? "");
            var error = CheckVisit(v?.Language ?? Languages.TURKISH, v == null ? 0 : v.CompanyID, v?.CustomerCode, v?.CustomerName, out var company);
            if (error != null)
                return error;
            var saved = _store.SaveVisit(company, v, true);
            if (v.RootEnable)
                _store.MarkRouteStop(company, v.RootUserCode, v.StartDate, v.RootOrderNumber, v.CustomerCode);
            return Ok(saved, "OK");
        }

        /// <summary>RootVisit/UpdateVisit (eVisit): replaces a stored visit (by ID) with the edited one.</summary>
        [Call("RootVisit/UpdateVisit")]
        private eOperationResult<object> UpdateVisit(string body)
        {
            var v = JsonConvert.DeserializeObject<eVisit>(body ?? "");
            var error = CheckVisit(v?.Language ?? Languages.TURKISH, v == null ? 0 : v.CompanyID, v?.CustomerCode, v?.CustomerName, out var company);
            if (error != null)
                return error;
            if (_store.Visits(company).All(x => x.ID != v.ID))
                return Failed(VisitMessages.VisitNotFound(v.Language));
            return Ok(_store.SaveVisit(company, v, false), "OK");
        }

        /// <summary>RootVisit/VisitList (eVisitSP): the company's stored visits started between Date1 and Date2 (the user's own when OnlyOwnFiches), newest first.</summary>
        [Call("RootVisit/VisitList")]
        private eOperationResult<object> VisitList(string body)
        {
            var p = JsonConvert.DeserializeObject<eVisitSP>(body ?? "");
            var company = p == null ? null : _store.CompanyByID(p.CompanyID);
            if (company == null)
                return Failed(Messages.CompanyNotFound(p?.Language ?? Languages.TURKISH));
            var list = _store.Visits(company).Where(v => InRange(v.StartDate, p) && Own(v.SalesmanID, p)).OrderByDescending(v => v.StartDate).ThenByDescending(v => v.ID).ToList();
            return Ok(list, "OK");
        }

        /// <summary>RootVisit/GetVisit (eVisitSP.VisitID): one stored visit.</summary>
        [Call("RootVisit/GetVisit")]
        private eOperationResult<object> GetVisit(string body)
        {
            var p = JsonConvert.DeserializeObject<eVisitSP>(body ?? "");
            var company = p == null ? null : _store.CompanyByID(p.CompanyID);
            if (company == null)
                return Failed(Messages.CompanyNotFound(p?.Language ?? Languages.TURKISH));
            var v = _store.Visits(company).FirstOrDefault(x => x.ID == p.VisitID);
            return v == null ? Failed(VisitMessages.VisitNotFound(p.Language)) : Ok(v, "OK");
        }

        /// <summary>RootVisit/DeleteVisit (eVisitSP.VisitID): removes a stored visit.</summary>
        [Call("RootVisit/DeleteVisit")]
        private eOperationResult<object> DeleteVisit(string body)
        {
            var p = JsonConvert.DeserializeObject<eVisitSP>(body ?? "");
            var company = p == null ? null : _store.CompanyByID(p.CompanyID);
            if (company == null)
                return Failed(Messages.CompanyNotFound(p?.Language ?? Languages.TURKISH));
            return _store.DeleteVisit(company, p.VisitID) ? Ok(null, "OK") : Failed(VisitMessages.VisitNotFound(p.Language));
        }

        /// <summary>RootVisit/SaveAdvancedVisit (eAdvancedVisit with its custom field values): stored, answered as the visit it became.</summary>
        [Call("RootVisit/SaveAdvancedVisit")]
        private eOperationResult<object> SaveAdvancedVisit(string body)
        {
            var v = JsonConvert.DeserializeObject<eAdvancedVisit>(body ?? "");
            var error = CheckVisit(v?.Language ?? Languages.TURKISH, v == null ? 0 : v.CompanyID, v?.CustomerCode, v?.CustomerName, out var company);
            if (error != null)
                return error;
            var saved = _store.SaveAdvancedVisit(company, v, true);
            if (v.RootEnable)
                _store.MarkRouteStop(company, v.RootUserCode, v.StartDate, v.RootOrderNumber, v.CustomerCode);
            return Ok(AsVisit(saved), "OK");
        }

        /// <summary>RootVisit/UpdateAdvancedVisit (eAdvancedVisit): replaces a stored advanced visit (by ID).</summary>
        [Call("RootVisit/UpdateAdvancedVisit")]
        private eOperationResult<object> UpdateAdvancedVisit(string body)
        {
            var v = JsonConvert.DeserializeObject<eAdvancedVisit>(body ?? "");
            var error = CheckVisit(v?.Language ?? Languages.TURKISH, v == null ? 0 : v.CompanyID, v?.CustomerCode, v?.CustomerName, out var company);
            if (error != null)
                return error;
            if (_store.AdvancedVisits(company, false).All(x => x.ID != v.ID))
                return Failed(VisitMessages.VisitNotFound(v.Language));
            return Ok(AsVisit(_store.SaveAdvancedVisit(company, v, false)), "OK");
        }

        [Call("RootVisit/AdvancedVisitList")]
        private eOperationResult<object> AdvancedVisitList(string body)
        {
            var p = JsonConvert.DeserializeObject<eVisitSP>(body ?? "");
            var company = p == null ? null : _store.CompanyByID(p.CompanyID);
            if (company == null)
                return Failed(Messages.CompanyNotFound(p?.Language ?? Languages.TURKISH));
            var list = _store.AdvancedVisits(company, false).Where(v => InRange(v.StartDate, p) && Own(v.SalesmanID, p)).OrderByDescending(v => v.StartDate).ThenByDescending(v => v.ID).ToList();
            return Ok(list, "OK");
        }

        [Call("RootVisit/GetAdvancedVisit")]
        private eOperationResult<object> GetAdvancedVisit(string body)
        {
            var p = JsonConvert.DeserializeObject<eVisitSP>(body ?? "");
            var company = p == null ? null : _store.CompanyByID(p.CompanyID);
            if (company == null)
                return Failed(Messages.CompanyNotFound(p?.Language ?? Languages.TURKISH));
            var v = _store.AdvancedVisits(company, true).FirstOrDefault(x => x.ID == p.VisitID);
            return v == null ? Failed(VisitMessages.VisitNotFound(p.Language)) : Ok(v, "OK");
        }

        [Call("RootVisit/DeleteAdvancedVisit")]
        private eOperationResult<object> DeleteAdvancedVisit(string body)
        {
            var p = JsonConvert.DeserializeObject<eVisitSP>(body ?? "");
            var company = p == null ? null : _store.CompanyByID(p.CompanyID);
            if (company == null)
                return Failed(Messages.CompanyNotFound(p?.Language ?? Languages.TURKISH));
            return _store.DeleteAdvancedVisit(company, p.VisitID) ? Ok(null, "OK") : Failed(VisitMessages.VisitNotFound(p.Language));
        }

        /// <summary>The company must exist; a visit names a customer: a card of the company, or (a prospect) at least a name.</summary>
        private eOperationResult<object> CheckVisit(Languages lang, int companyId, string customerCode, string customerName, out eCompanyInfo company)
        {
            company = _store.CompanyByID(companyId);
            if (company == null)
                return Failed(Messages.CompanyNotFound(lang));
            if (!string.IsNullOrWhiteSpace(customerCode))
            {
                if (_store.Customers(company).Cards.All(c => c.CODE != customerCode))
                    return Failed(VisitMessages.CustomerNotFound(lang, customerCode));
            }
            else if (string.IsNullOrWhiteSpace(customerName))
                return Failed(VisitMessages.CustomerNameMissing(lang));
            return null;
        }

        /// <summary>The visit's start date (yyyy-MM-dd, as the app stores it) within the asked days.</summary>
        private static bool InRange(string startDate, eVisitSP p)
        {
            if (!DateTime.TryParseExact(startDate ?? "", new[] { "yyyy-MM-dd", "dd-MM-yyyy" }, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var d))
                return false;
            return d.Date >= p.Date1.Date && d.Date <= p.Date2.Date;
        }

        private static bool Own(int salesmanId, eVisitSP p)
        {
            return !p.OnlyOwnFiches || p.SalesmanID == 0 || salesmanId == p.SalesmanID;
        }

        private static eVisit AsVisit(eAdvancedVisit a)
        {
            return new eVisit
            {
                ID = a.ID, Language = a.Language, Status = a.Status, StartDate = a.StartDate, StartTime = a.StartTime, EndDate = a.EndDate, EndTime = a.EndTime,
                CompanyID = a.CompanyID, SalesmanID = a.SalesmanID, SalesmanName = a.SalesmanName, CustomerCode = a.CustomerCode, CustomerName = a.CustomerName,
                Address = a.Address, Latitude = a.Latitude, Longtitude = a.Longtitude, Attacments = a.Attacments, RootEnable = a.RootEnable,
                RootOrderEnable = a.RootOrderEnable, RootOrderNumber = a.RootOrderNumber, RootUserCode = a.RootUserCode, UpdateInfo = a.UpdateInfo, UpdateLocation = a.UpdateLocation,
            };
        }

        #endregion
    }

    /// <summary>The visit calls' own messages, Turkish when the app asks in Turkish, English otherwise.</summary>
    public static class VisitMessages
    {
        private static string Pick(Languages lang, string tr, string en)
        {
            return lang == Languages.TURKISH ? tr : en;
        }

        public static string VisitNotFound(Languages l) => Pick(l, "Ziyaret bulunamadı.", "Visit not found");
        public static string CustomerNotFound(Languages l, string code) => Pick(l, "Cari kart bulunamadı: ", "Customer card not found: ") + code;
        public static string CustomerNameMissing(Languages l) => Pick(l, "Ziyaret edilen carinin adı boş olamaz.", "The visited customer's name cannot be empty");
    }
}
