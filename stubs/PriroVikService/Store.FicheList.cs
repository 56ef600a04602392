// The PriroVik service replacement: shared drafts (common fiches) and the campaigns a company runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using PriroVik.EntityMain.Common.Company;
using SQLite;
using FICHE = PriroVik.Model.lorlarixProcess.Fiche.FICHE;
using eTempFiche = PriroVik.Model.lorlarixProcess.Fiche.eTempFiche;

namespace PriroVikService
{
    /// <summary>
    /// A shared draft (Fiche/SaveCommonFiche) as the service keeps it: one row a draft in CommonFiche.db3 of the data
    /// folder (the app names a draft by its ID alone, without company), the document whole as JSON (Content).
    /// STATUS 0 = free, 1 = taken for editing on a device (Fiche/UpdateCommonStatus).
    /// </summary>
    public class eCommonFiche
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int CompanyID { get; set; }
        public int STATUS { get; set; }
        public int SOURCE { get; set; }
        public int TRCODE { get; set; }
        public string DATE { get; set; }
        public string Content { get; set; }
    }

    /// <summary>
    /// A campaign of the company (seed.json Campaigns, Campaign.db3): on a sales document dated BEGDATE..ENDDATE, a line of
    /// STOCKCODE whose main-unit amount reaches MINAMOUNT gets DISCRATE % off (after its own discounts) and FREEAMOUNT main
    /// units of FREESTOCKCODE free; CLIENTREF 0 = every customer.
    /// </summary>
    public class eCampaignRule
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string CODE { get; set; }
        public string NAME { get; set; }
        public string BEGDATE { get; set; }
        public string ENDDATE { get; set; }
        public int CLIENTREF { get; set; }
        public string STOCKCODE { get; set; }
        public double MINAMOUNT { get; set; }
        public double DISCRATE { get; set; }
        public string FREESTOCKCODE { get; set; }
        public double FREEAMOUNT { get; set; }
    }

    public partial class Store
    {
        public const string CommonFicheFile = "CommonFiche.db3";

        private SQLiteConnection OpenCommon()
        {
            return LocalSchema.Open(Path.Combine(DataFolder, CommonFicheFile));
        }

        /// <summary>The shared drafts of the company (all statuses).</summary>
        public List<eCommonFiche> CommonFiches(eCompanyInfo company)
        {
            lock (_lock)
                using (var db = OpenCommon())
                    return LocalSchema.Read<eCommonFiche>(db).Where(c => c.CompanyID == company.ID).ToList();
        }

        /// <summary>A shared draft by its ID (any company), null when none.</summary>
        public eCommonFiche CommonFiche(int id)
        {
            lock (_lock)
                using (var db = OpenCommon())
                    return LocalSchema.Read<eCommonFiche>(db).FirstOrDefault(c => c.ID == id);
        }

        /// <summary>
        /// Keeps a shared draft: one that names a kept draft (header COMMON_REFNO) replaces it and frees it; a new one gets
        /// the next ID. The draft's header carries its ID as COMMON_REFNO.
        /// </summary>
        public eCommonFiche SaveCommonFiche(eCompanyInfo company, FICHE f)
        {
            lock (_lock)
                using (var db = OpenCommon())
                {
                    LocalSchema.Create<eCommonFiche>(db);
                    var h = f.FicheHeader;
                    var row = h.COMMON_REFNO > 0 ? LocalSchema.Read<eCommonFiche>(db).FirstOrDefault(c => c.ID == h.COMMON_REFNO && c.CompanyID == company.ID) : null;
                    if (row == null)
                    {
                        row = new eCommonFiche { CompanyID = company.ID };
                        db.Insert(row);
                    }
                    h.COMMON_REFNO = row.ID;
                    h.LOGO_REC_REFNO = 0;
                    h.STATUS = 4;
                    f.Company = null;
                    f.User = null;
                    row.STATUS = 0;
                    row.SOURCE = h.SOURCE;
                    row.TRCODE = h.TRCODE;
                    row.DATE = h.DATE ?? "";
                    row.Content = JsonConvert.SerializeObject(f);
                    db.Update(row);
                    return row;
                }
        }

        public bool UpdateCommonStatus(int id, int status)
        {
            lock (_lock)
                using (var db = OpenCommon())
                {
                    LocalSchema.Create<eCommonFiche>(db);
                    return db.Execute("update \"eCommonFiche\" set STATUS = ? where ID = ?", status, id) > 0;
                }
        }

        public bool DeleteCommonFiche(int id)
        {
            lock (_lock)
                using (var db = OpenCommon())
                {
                    LocalSchema.Create<eCommonFiche>(db);
                    return db.Execute("delete from \"eCommonFiche\" where ID = ?", id) > 0;
                }
        }

        public static FICHE CommonContent(eCommonFiche row)
        {
            return JsonConvert.DeserializeObject<FICHE>(row.Content ?? "{}");
        }

        /// <summary>The company's campaigns (Campaign.db3).</summary>
        public List<eCampaignRule> Campaigns(eCompanyInfo company)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "Campaign"))
                    return LocalSchema.Read<eCampaignRule>(db);
        }
    }
}
