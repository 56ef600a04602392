// The PriroVik service replacement: the product-picture calls of the transfer hub (PictureProcess), answered from the pictures the company holds.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Picture;
using PriroVik.EntityMain.Stock;
using PriroVik.Model;

namespace PriroVikService
{
    public partial class Endpoints
    {
        #region Product pictures

        /// <summary>
        /// Stock/SavePictureRefFromDevice ({Company, RefList, ImageName, PictureSource}): the IDs of the pictures
        /// of that source the device holds (ImageName is the device's id); the counts and lists that follow leave them out.
        /// </summary>
        [Call("Stock/SavePictureRefFromDevice")]
        private eOperationResult<object> SavePictureRefFromDevice(string body)
        {
            var company = CompanyOf(body, out JObject j);
            var device = (string)j["ImageName"] ?? "";
            var source = (int?)j["PictureSource"] ?? 0;
            var refs = j["RefList"]?.Type == JTokenType.Array ? j["RefList"].ToObject<List<int>>() : new List<int>();
            _store.SetDevicePictures(company, device, source, refs);
            return Ok(refs.Count.ToString(), "OK");
        }

        /// <summary>Genel/GetPictureCount (eStockPictureSP): how many pictures of the source the device (DEVICE_ID) does not hold yet.</summary>
        [Call("Genel/GetPictureCount")]
        private eOperationResult<object> GetPictureCount(string body)
        {
            var company = CompanyOf(body, out eStockPictureSP p);
            return Ok(_store.PicturesMissingOn(company, p.DEVICE_ID ?? "", p.PICTURESOURCE).Count, "OK");
        }

        /// <summary>Stock/StockPictureList (eStockPictureSP): rows START_ROWNUMBER..END_ROWNUMBER (from 1) of the pictures the device does not hold yet.</summary>
        [Call("Stock/StockPictureList")]
        private eOperationResult<object> StockPictureList(string body)
        {
            var company = CompanyOf(body, out eStockPictureSP p);
            var start = System.Math.Max(1, p.START_ROWNUMBER);
            var list = _store.PicturesMissingOn(company, p.DEVICE_ID ?? "", p.PICTURESOURCE)
                .Skip(start - 1).Take(System.Math.Max(0, p.END_ROWNUMBER - start + 1)).ToList();
            return Ok(list, "OK");
        }

        /// <summary>Stock/GetPictureRefFromServer (eStockPictureSP): every picture the company holds, by ID and source (the device deletes the others).</summary>
        [Call("Stock/GetPictureRefFromServer")]
        private eOperationResult<object> GetPictureRefFromServer(string body)
        {
            var company = CompanyOf(body, out eStockPictureSP p);
            var list = _store.Pictures(company).Select(x => new ePictureServerTemp { ID = x.ID, PICTURESOURCE = x.PICTURESOURCE }).ToList();
            return Ok(list, "OK");
        }

        #endregion
    }
}
