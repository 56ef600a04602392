/*
 * Flat set of double totals for bank, cash, check, bond, invoice and order inputs and outputs, all
 * 0 until assigned.
 */
namespace PriroVik.Model.Report.Manager
{
    public class eManagerMainReport
    {
        public double BankInputTotal { get; set; }
        public double BankOutputTotal { get; set; }
        /// <summary>
        /// BankBalance and CashBalance are stored independently and are not computed as input minus
        /// output.
        /// </summary>
        public double BankBalance { get; set; }
        public double CashInputTotal { get; set; }
        public double CashOutputTotal { get; set; }
        public double CashBalance { get; set; }
        public double CheckInputTotal { get; set; }
        public double CheckOutputTotal { get; set; }
        public double BondInputTotal { get; set; }
        public double BondOutputTotal { get; set; }
        public double InvoiceInputTotal { get; set; }
        public double InvoiceOutputTotal { get; set; }
        public double OrderInputTotal { get; set; }
        public double OrderOutputTotal { get; set; }

    }

}
