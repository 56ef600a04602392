/*
 * Groups a company, a ModuleName list of strings, a UserDirectory string and a user into one
 * object. There is no constructor, so every member starts null, and a caller must create the
 * ModuleName list before adding to it.
 */
using System.Collections.Generic;
using PriroVik.EntityMain.Common;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.Customer;
using PriroVik.EntityMain.i2bProcess.Fiche;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.Department;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Transporter;
using PriroVik.EntityMain.Common.TradingGroup;
using PriroVik.EntityMain.Common.Project;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Common.Specodes;
using PriroVik.EntityMain.Common.PayPlan;
using PriroVik.EntityMain.User;
using PriroVik.EntityMain.Collection;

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
