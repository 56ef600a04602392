// The PriroVik service replacement: the shape of seed.json (its rows are the app's own entity classes).
using System.Collections.Generic;
using PriroVik.EntityMain.Bank.BankCard;
using PriroVik.EntityMain.Cash.CashCard;
using PriroVik.EntityMain.Common.Branch;
using PriroVik.EntityMain.Common.Company;
using PriroVik.EntityMain.Common.Department;
using PriroVik.EntityMain.Common.Factory;
using PriroVik.EntityMain.Common.PayPlan;
using PriroVik.EntityMain.Common.Specodes;
using PriroVik.EntityMain.Common.TradingGroup;
using PriroVik.EntityMain.Common.Transporter;
using PriroVik.EntityMain.Common.Warehouse;
using PriroVik.EntityMain.Currency;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.Invoice;
using PriroVik.EntityMain.Order;
using PriroVik.EntityMain.Stock;
using PriroVik.EntityMain.User;
using PriroVik.EntityMain.Waybill;
using PriroVik.EntityMain.Root_VisitEntity.Visit;
using eCurrencyRate = PriroVik.Model.Currency.eCurrencyRate;
using eRoot = PriroVik.Model.Rota.eRoot;

namespace PriroVikService
{
    public class SeedFile
    {
        public List<SeedUser> Users { get; set; } = new List<SeedUser>();
        public List<eAuthorization> Authorizations { get; set; } = new List<eAuthorization>();
        public List<SeedCompany> Companies { get; set; } = new List<SeedCompany>();
    }

    /// <summary>A user: the sign-in card (password in plain text here) and the companies the user may use.</summary>
    public class SeedUser
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Password { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string Email { get; set; }
        public string Mobile_Phone { get; set; }
        public bool isActive { get; set; } = true;
        /// <summary>The company used when the app sends none.</summary>
        public int DefaultCompany { get; set; }
        public List<SeedUserCompany> Companies { get; set; } = new List<SeedUserCompany>();
    }

    /// <summary>What the user is in one company: authorisation, salesman, branch, warehouse, cash and bank codes, reports.</summary>
    public class SeedUserCompany
    {
        public int CompanyID { get; set; }
        public string AuthCode { get; set; }
        public string SalesmanCode { get; set; }
        public int BranchNr { get; set; }
        public int FactoryNr { get; set; }
        public int DepartmentNr { get; set; }
        public int WarehouseNr { get; set; }
        public string CashCodes { get; set; } = "";
        public string BankCodes { get; set; } = "";
        public string Reports { get; set; } = "";
        public string PrinterSection { get; set; } = "1";
    }

    public class SeedCompany
    {
        public eCompanyInfo Company { get; set; }
        public eGeneralSettings GeneralSettings { get; set; }

        // General.db3
        public List<eSalesman> Salesmen { get; set; } = new List<eSalesman>();
        public List<eBranch> Branches { get; set; } = new List<eBranch>();
        public List<eFactory> Factories { get; set; } = new List<eFactory>();
        public List<eDepartment> Departments { get; set; } = new List<eDepartment>();
        public List<eWareHouse> Warehouses { get; set; } = new List<eWareHouse>();
        public List<eInvoiceType> InvoiceTypes { get; set; } = new List<eInvoiceType>();
        public List<eWaybillType> WaybillTypes { get; set; } = new List<eWaybillType>();
        public List<eOrderType> OrderTypes { get; set; } = new List<eOrderType>();
        public List<ePayPlan> PayPlans { get; set; } = new List<ePayPlan>();
        public List<eStockGroup> StockGroups { get; set; } = new List<eStockGroup>();
        public List<eStockUnitSet> UnitSets { get; set; } = new List<eStockUnitSet>();
        public List<eVisitType> VisitTypes { get; set; } = new List<eVisitType>();
        public List<eVisitStatus> VisitStatuses { get; set; } = new List<eVisitStatus>();
        public List<eAdvancedVisitDefinition> AdvancedVisitDefinitions { get; set; } = new List<eAdvancedVisitDefinition>();
        public List<eVisitDepartment> VisitDepartments { get; set; } = new List<eVisitDepartment>();
        public List<eVisitCustomerType> VisitCustomerTypes { get; set; } = new List<eVisitCustomerType>();
        public List<eTransporter> Transporters { get; set; } = new List<eTransporter>();
        public List<eTradingGroup> TradingGroups { get; set; } = new List<eTradingGroup>();
        /// <summary>General.db3: the service cards (eStockCard rows no stock card has; CARDTYPE 1 received, 2 given service).</summary>
        public List<eStockCard> ServiceCards { get; set; } = new List<eStockCard>();

        // lorlarix.db3: the print server's printers and report designs (WhCode: the user's PrinterSection) and the Bluetooth printer designs (BranchCode: the branch name)
        public List<PriroVik.EntityMain.Printer.Objects.Local.ePrinter> Printers { get; set; } = new List<PriroVik.EntityMain.Printer.Objects.Local.ePrinter>();
        public List<PriroVik.EntityMain.Printer.Objects.Local.eDesign> Designs { get; set; } = new List<PriroVik.EntityMain.Printer.Objects.Local.eDesign>();
        public List<PriroVik.EntityMain.Printer.Objects.Bluetooth.eBluetoothDesign> BluetoothDesigns { get; set; } = new List<PriroVik.EntityMain.Printer.Objects.Bluetooth.eBluetoothDesign>();
        /// <summary>General.db3: the projects (popProject).</summary>
        public List<PriroVik.EntityMain.Common.Project.eProject> Projects { get; set; } = new List<PriroVik.EntityMain.Common.Project.eProject>();

        // Stock.db3
        public List<eStockCard> StockCards { get; set; } = new List<eStockCard>();
        public List<eStockUnit> StockUnits { get; set; } = new List<eStockUnit>();
        public List<eStockPrice> StockPrices { get; set; } = new List<eStockPrice>();
        public List<eStockBarcode> StockBarcodes { get; set; } = new List<eStockBarcode>();
        public List<eStockBalance> StockBalances { get; set; } = new List<eStockBalance>();
        /// <summary>Stock.db3: the variants of the cards that have them (CANCONFIGURE 1), with their balances.</summary>
        public List<eStockVariant> StockVariants { get; set; } = new List<eStockVariant>();
        /// <summary>Stock.db3: the serial and lot numbers in the warehouses (INVENNO) with what remains of each (REM_AMOUNT).</summary>
        public List<PriroVik.EntityMain.i2bProcess.eStockSerialNumber> StockSerials { get; set; } = new List<PriroVik.EntityMain.i2bProcess.eStockSerialNumber>();

        // Customer.db3
        public List<eCustomerCardDefination> Customers { get; set; } = new List<eCustomerCardDefination>();
        public List<eCustomerAddress> CustomerAddresses { get; set; } = new List<eCustomerAddress>();
        public List<eCustomerBalance> CustomerBalances { get; set; } = new List<eCustomerBalance>();
        public List<eSpecodes> Specodes { get; set; } = new List<eSpecodes>();
        /// <summary>Customer.db3: the prepayment agreements (Customer/CustomerPrePayment).</summary>
        public List<eCustomerPrepayment> Prepayments { get; set; } = new List<eCustomerPrepayment>();

        // Cash.db3, Bank.db3, Currency.db3
        public List<eCashCard> CashCards { get; set; } = new List<eCashCard>();
        public List<eBankCard> BankCards { get; set; } = new List<eBankCard>();
        public List<eCurrencyCode> Currencies { get; set; } = new List<eCurrencyCode>();
        public List<eCurrencyRate> CurrencyRates { get; set; } = new List<eCurrencyRate>();

        /// <summary>Rota.db3: the daily route of each user (RootDate left empty: the route is the same every day).</summary>
        public List<eRoot> Route { get; set; } = new List<eRoot>();

        /// <summary>Picture.db3: the product pictures the service holds (PICTURESOURCE 0: the stock card's, 1: the pictures folder's).</summary>
        public List<eStockPicture> StockPictures { get; set; } = new List<eStockPicture>();

        /// <summary>Campaign.db3: the campaigns the service fits to sales documents (Fiche/ShowCampaign).</summary>
        public List<eCampaignRule> Campaigns { get; set; } = new List<eCampaignRule>();
    }
}
