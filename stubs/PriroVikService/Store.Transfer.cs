// The PriroVik service replacement: the product pictures a company holds (its Picture.db3) and which of them each device already has.
using System.Collections.Generic;
using System.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Stock;

namespace PriroVikService
{
    /// <summary>A picture a device reported it holds (Stock/SavePictureRefFromDevice), kept in the company's Picture.db3.</summary>
    public class eDevicePictureRef
    {
        public string DEVICE_ID { get; set; } = "";
        public int PICTURESOURCE { get; set; }
        public int ID { get; set; }
    }

    public partial class Store
    {
        /// <summary>The company's pictures, by source and ID.</summary>
        public List<eStockPicture> Pictures(eCompanyInfo company)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "Picture"))
                    return LocalSchema.Read<eStockPicture>(db).OrderBy(p => p.PICTURESOURCE).ThenBy(p => p.ID).ToList();
        }

        /// <summary>Replaces what the device holds of one picture source with the references it sent.</summary>
        public void SetDevicePictures(eCompanyInfo company, string deviceId, int source, List<int> refs)
        {
            lock (_lock)
                using (var db = OpenCompany(company, "Picture"))
                {
                    LocalSchema.Create<eDevicePictureRef>(db);
                    db.RunInTransaction(() =>
                    {
                        db.Execute("delete from \"eDevicePictureRef\" where DEVICE_ID = ? and PICTURESOURCE = ?", deviceId, source);
                        foreach (var id in (refs ?? new List<int>()).Distinct())
                            db.Insert(new eDevicePictureRef { DEVICE_ID = deviceId, PICTURESOURCE = source, ID = id });
                    });
                }
        }

        /// <summary>The pictures of the source the device does not hold yet, by ID.</summary>
        public List<eStockPicture> PicturesMissingOn(eCompanyInfo company, string deviceId, int source)
        {
            HashSet<int> held;
            lock (_lock)
                using (var db = OpenCompany(company, "Picture"))
                    held = new HashSet<int>(LocalSchema.Read<eDevicePictureRef>(db).Where(r => r.DEVICE_ID == deviceId && r.PICTURESOURCE == source).Select(r => r.ID));
            return Pictures(company).Where(p => p.PICTURESOURCE == source && !held.Contains(p.ID)).ToList();
        }
    }
}
