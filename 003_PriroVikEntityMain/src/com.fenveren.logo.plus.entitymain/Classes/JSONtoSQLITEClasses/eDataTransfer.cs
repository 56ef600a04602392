using System.Collections.Generic;
using PriroVik.EntityMain.Common;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Common.Product.ProductPricing;
using PriroVik.EntityMain.Common.Product.ProductPacking;
using PriroVik.EntityMain.i2bProcess.Campaign;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.Customer;
using PriroVik.EntityMain.Common.Customer;
using PriroVik.EntityMain.Common.ProductMaster;
using PriroVik.EntityMain.Common.Product;
using PriroVik.EntityMain.i2bProcess.Fiche;
using PriroVik.EntityMain.CustomerSortLine;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.Department;
using PriroVik.EntityMain.Common.Currency;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Transporter;
using PriroVik.EntityMain.Common.TradingGroup;
using PriroVik.EntityMain.Common.Project;
using PriroVik.EntityMain.Common.ProductMarketplace;
using PriroVik.EntityMain.Common.Brand;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Common.CampaignA2;
using PriroVik.EntityMain.Common.Team;
using PriroVik.EntityMain.Common.CustomerClgs;
using PriroVik.EntityMain.Common.Specodes;
using PriroVik.EntityMain.Common.PayPlan;
using PriroVik.EntityMain.Common.i2bUserSetting;
using PriroVik.EntityMain.User;
using PriroVik.EntityMain.Common.UserPerAuthorization;
using PriroVik.EntityMain.Collection;
using PriroVik.EntityMain.WaybillSQLite;
using PriroVik.EntityMain.Common.ReportParam;

namespace PriroVik.EntityMain.CreateSQLITE
{
    public class eDataTransfer
    {
        public eCompanyInfo Company { get; set; }
        public List<string> ModuleName { get; set; }
        public string UserDirectory { get; set; }
        public eUser User { get; set; }
    }
}
