/*
 * Groups the parts of a customer card into one object: the company, the card definition, a list of
 * addresses and two lists of eCustomerLastPrice entries. The constructor leaves all five
 * references null, so the object is empty until a caller assigns each part. Every consumer must
 * test for null before using a list or the definition.
 */
using System.Collections.Generic;

namespace PriroVik.EntityMain.Customer.CARD
{
    public class eCustomerCard
    {
        private PriroVik.EntityMain.Common.Company.eCompanyInfo _Company;
        private eCustomerCardDefination _CardDefination;
        private List<eCustomerAddress> _Address;
        /// <summary>
        /// Top5Products and SalesPerMonth share the element type eCustomerLastPrice. The class does
        /// not limit how many entries either list holds.
        /// </summary>
        private List<PriroVik.EntityMain.Stock.eCustomerLastPrice> _Top5Products;
        private List<PriroVik.EntityMain.Stock.eCustomerLastPrice> _SalesPerMonth;

        public eCustomerCard()
        {
            CardDefination = null;
            Address = null;
            Top5Products = null;
            SalesPerMonth = null;
            Company = null;
        }

        public PriroVik.EntityMain.Common.Company.eCompanyInfo Company
        {
            get
            {
                return _Company;
            }
            set
            {
                _Company = value;
            }
        }

        public eCustomerCardDefination CardDefination
        {
            get
            {
                return _CardDefination;
            }
            set
            {
                _CardDefination = value;
            }
        }

        public List<eCustomerAddress> Address
        {
            get
            {
                return _Address;
            }
            set
            {
                _Address = value;
            }
        }

        public List<PriroVik.EntityMain.Stock.eCustomerLastPrice> Top5Products
        {
            get
            {
                return _Top5Products;
            }
            set
            {
                _Top5Products = value;
            }
        }

        public List<PriroVik.EntityMain.Stock.eCustomerLastPrice> SalesPerMonth
        {
            get
            {
                return _SalesPerMonth;
            }
            set
            {
                _SalesPerMonth = value;
            }
        }
    }
}
