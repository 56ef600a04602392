/*
 * Groups company, ids, codes, dates, status values and flags into one parameter object with no
 * logic or defaults of its own. Unset ints are therefore 0, bools false and strings null.
 */
using PriroVik.EntityMain.Common.Company;

namespace PriroVik.EntityMain.i2bProcess.Fiche
{
    public class eTempFicheParameters
    {
        public eCompanyInfo Company { get; set; }

        public int RefNo { get; set; }

        public int CustomerID { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerCode2 { get; set; }

        public int BranchID { get; set; }
        public int FactoryNR { get; set; }
        public int WarehouseNR { get; set; }
        public int AddressID { get; set; }
        public int SalesmanID { get; set; }

        public int FicheSource { get; set; }
        public int TRCODE { get; set; }
        public int InputOutput { get; set; }
        public int Status { get; set; }
        public int OrderStatus { get; set; }

        /// <summary>
        /// BeginDate and EndDate are plain strings. Nothing here parses them or checks their format
        /// or order.
        /// </summary>
        public string BeginDate { get; set; }
        public string EndDate { get; set; }

        public string LogoDocumentNumber { get; set; }

        public int LogoRecRefNo { get; set; }
        public bool OnlyOwnFiches { get; set; }

        public bool OnlyOwnBranch { get; set; }

        public int isEinvoiceCustomer { get; set; }

        public bool ForReport { get; set; }

        public bool ForOrderDelivery { get; set; }

        public bool RootEnabled { get; set; }
        public bool RootOrderEnabled { get; set; }
        public int RootOrderNumber { get; set; }

        public string CyphCodes { get; set; }

        public string CustomerCustomSql { get; set; }

        /// <summary>
        /// These prepayment values are stored independently, and nothing links PrePaymentRemained
        /// to PrePaymentTotal.
        /// </summary>
        public double PrePaymentTotal { get; set; }
        public double PrePaymentRemained { get; set; }
        public bool PrePaymentActive { get; set; }

        public bool ForOrderUpdate { get; set; }
        public bool NoInvoiceWaybill { get; set; }

    }
}
