// The PriroVik service replacement: the visits the app sends (simple and advanced), kept in the company's Visit.db3 and VisitAdvanced.db3.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using PriroVik.EntityMain.Common.Company;
using SQLite;
using eAdvancedVisit = PriroVik.Model.Visit_Advanced.eAdvancedVisit;
using eAdvancedVisitCustomArea = PriroVik.Model.Visit_Advanced.eAdvancedVisitCustomArea;
using eVisit = PriroVik.Model.Visit.eVisit;
using eRoot = PriroVik.Model.Rota.eRoot;

namespace PriroVikService
{
    /// <summary>An advanced visit's custom field values, a row each (the app's eAdvancedVisit keeps them in a list SQLite ignores).</summary>
    public class eAdvancedVisitArea
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int VisitID { get; set; }
        public string KeyCode { get; set; }
        public string Header { get; set; }
        public string Value { get; set; }
        public int DataType { get; set; }
    }

    public partial class Store
    {
        public eCompanyInfo CompanyByID(int id)
        {
            return Companies().FirstOrDefault(c => c.ID == id);
        }

        #region Simple visits

        public List<eVisit> Visits(eCompanyInfo c)
        {
            lock (_lock)
                using (var db = OpenCompany(c, "Visit"))
                    return LocalSchema.Read<eVisit>(db);
        }

        /// <summary>Stores a new visit (a new ID, status 2 = sent) or replaces the one with the same ID.</summary>
        public eVisit SaveVisit(eCompanyInfo c, eVisit v, bool isNew)
        {
            lock (_lock)
                using (var db = OpenCompany(c, "Visit"))
                {
                    LocalSchema.Create<eVisit>(db);
                    v.Status = 2;
                    if (isNew)
                    {
                        v.ID = 0;
                        db.Insert(v);
                    }
                    else
                        db.Update(v);
                    return v;
                }
        }

        public bool DeleteVisit(eCompanyInfo c, int id)
        {
            lock (_lock)
                using (var db = OpenCompany(c, "Visit"))
                {
                    LocalSchema.Create<eVisit>(db);
                    return db.Delete<eVisit>(id) > 0;
                }
        }

        #endregion

        #region Route

        /// <summary>
        /// Marks the user's route stop of the day done (as the app's RotaLocalDB.Update does on the device): the day's
        /// route is written down dated (from the every-day rows when it has no dated rows yet), then the stop is completed.
        /// </summary>
        public bool MarkRouteStop(eCompanyInfo c, string userCode, string day, int orderNumber, string customerCode)
        {
            if (string.IsNullOrWhiteSpace(userCode) || string.IsNullOrWhiteSpace(day) || orderNumber <= 0)
                return false;
            lock (_lock)
                using (var db = OpenCompany(c, "Rota"))
                {
                    var all = LocalSchema.Read<eRoot>(db).Where(r => string.Equals(r.UserCode, userCode, System.StringComparison.OrdinalIgnoreCase)).ToList();
                    if (!all.Any(r => r.RootDate == day))
                        foreach (var r in all.Where(r => string.IsNullOrEmpty(r.RootDate)).ToList())
                        {
                            var x = Clone(r);
                            x.ID = 0;
                            x.RootDate = day;
                            db.Insert(x);
                        }
                    var stop = LocalSchema.Read<eRoot>(db).FirstOrDefault(r => string.Equals(r.UserCode, userCode, System.StringComparison.OrdinalIgnoreCase)
                        && r.RootDate == day && r.OrderNumber == orderNumber && (r.CustomerCode ?? "").Trim() == (customerCode ?? "").Trim());
                    if (stop == null)
                        return false;
                    stop.isCompleted = true;
                    db.Update(stop);
                    return true;
                }
        }

        #endregion

        #region Advanced visits

        public List<eAdvancedVisit> AdvancedVisits(eCompanyInfo c, bool withAreas)
        {
            lock (_lock)
                using (var db = OpenCompany(c, "VisitAdvanced"))
                {
                    var list = LocalSchema.Read<eAdvancedVisit>(db);
                    if (withAreas)
                    {
                        var areas = LocalSchema.Read<eAdvancedVisitArea>(db);
                        foreach (var v in list)
                            v.CustomDefinedAreas = areas.Where(a => a.VisitID == v.ID).OrderBy(a => a.ID)
                                .Select(a => new eAdvancedVisitCustomArea { KeyCode = a.KeyCode, Header = a.Header, Value = a.Value, DataType = (PriroVik.EntityMain.Root_VisitEntity.Visit.vDataType)a.DataType }).ToList();
                    }
                    return list;
                }
        }

        public eAdvancedVisit SaveAdvancedVisit(eCompanyInfo c, eAdvancedVisit v, bool isNew)
        {
            lock (_lock)
                using (var db = OpenCompany(c, "VisitAdvanced"))
                {
                    LocalSchema.Create<eAdvancedVisit>(db);
                    LocalSchema.Create<eAdvancedVisitArea>(db);
                    v.Status = 2;
                    if (isNew)
                    {
                        v.ID = 0;
                        db.Insert(v);
                    }
                    else
                        db.Update(v);
                    db.Execute("delete from \"eAdvancedVisitArea\" where VisitID = ?", v.ID);
                    foreach (var a in v.CustomDefinedAreas ?? new List<eAdvancedVisitCustomArea>())
                        db.Insert(new eAdvancedVisitArea { VisitID = v.ID, KeyCode = a.KeyCode, Header = a.Header, Value = a.Value, DataType = (int)a.DataType });
                    return v;
                }
        }

        public bool DeleteAdvancedVisit(eCompanyInfo c, int id)
        {
            lock (_lock)
                using (var db = OpenCompany(c, "VisitAdvanced"))
                {
                    LocalSchema.Create<eAdvancedVisit>(db);
                    LocalSchema.Create<eAdvancedVisitArea>(db);
                    db.Execute("delete from \"eAdvancedVisitArea\" where VisitID = ?", id);
                    return db.Delete<eAdvancedVisit>(id) > 0;
                }
        }

        #endregion
    }
}
