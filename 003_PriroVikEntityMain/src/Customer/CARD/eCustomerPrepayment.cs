/*
 * Describes one prepayment for a customer: a start and end date, a total and the amount remaining,
 * and two boolean states. The constructor sets both dates to today's local date without time, both
 * amounts to 0 and both flags to false, so a fresh object has equal start and end dates.
 */
using System;

namespace PriroVik.EntityMain.Customer.CARD
{
    public class eCustomerPrepayment
    {
        private int _CustomerID;
        private DateTime _StartDate;
        private DateTime _EndDate;
        private double _Total;
        /// <summary>
        /// Nothing in the class keeps RemainedTotal at or below Total, or StartDate on or before
        /// EndDate. Callers must keep those relations themselves.
        /// </summary>
        private double _RemainedTotal;
        /// <summary>
        /// The fields use a lowercase "is" prefix while the properties are IsActive and
        /// IsDefinedPrepayment. Code outside the class must use the property names.
        /// </summary>
        private bool _isActive;
        private bool _isDefinedPrepayment;
 
        public eCustomerPrepayment()
        {
            CustomerID = 0;
            StartDate = DateTime.Now.Date;
            EndDate = DateTime.Now.Date;
            Total = 0;
            RemainedTotal = 0;
            IsActive = false;
            IsDefinedPrepayment = false;
        }

        public int CustomerID
        {
            get
            {
                return _CustomerID;
            }
            set
            {
                _CustomerID = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return _StartDate;
            }
            set
            {
                _StartDate = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                _EndDate = value;
            }
        }

        public double Total
        {
            get
            {
                return _Total;
            }
            set
            {
                _Total = value;
            }
        }

        public double RemainedTotal
        {
            get
            {
                return _RemainedTotal;
            }
            set
            {
                _RemainedTotal = value;
            }
        }

        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                _isActive = value;
            }
        }

        public bool IsDefinedPrepayment
        {
            get
            {
                return _isDefinedPrepayment;
            }
            set
            {
                _isDefinedPrepayment = value;
            }
        }
    }
}
