/*
 * Groups one customer's card definition with that customer's list of addresses, and starts both as
 * null.
 */
using System.Collections.Generic;

namespace PriroVik.Model.Customer
{
    public class oCustomerCard
    {
        private oCustomerCardDefination _CardDefination;
        private List<oCustomerAddress> _Address;

        public oCustomerCardDefination CardDefination
        {
            get { return _CardDefination; }
            set { _CardDefination = value; }
        }
        public List<oCustomerAddress> Address
        {
            get { return _Address; }
            set { _Address = value; }
        }
        /// <summary>
        /// Both members start null rather than empty, so a caller must assign Address before adding
        /// to it or iterating it.
        /// </summary>
        public oCustomerCard()
        {
            this.CardDefination = null;
            this.Address = null;

        }
    }
}
