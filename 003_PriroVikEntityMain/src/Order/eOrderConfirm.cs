/*
 * Carries three values: a reference number, a status code and an explanation text. The constructor
 * sets them to zero and empty. The properties simply store and return their values, except that
 * OrderExplanation never returns null.
 */
namespace PriroVik.EntityMain.Order
{
    public class eOrderConfirm
    {
        int _OrderRefNo;
        int _OrderStatus;
        string _OrderExplanation;

        public eOrderConfirm()
        {
            OrderRefNo = 0;
            OrderStatus = 0;
            OrderExplanation = "";
        }

        public int OrderRefNo
        {
            get
            {
                return _OrderRefNo;
            }
            set
            {
                _OrderRefNo = value;
            }
        }
        public int OrderStatus
        {
            get
            {
                return _OrderStatus;
            }
            set
            {
                _OrderStatus = value;
            }
        }
        public string OrderExplanation
        {
            get
            {
                // A null assigned later still reads back as an empty string, while the field
                // itself stays null.
                if (_OrderExplanation == null)
                {
                    return "";
                }
                return _OrderExplanation;
            }
            set
            {
                _OrderExplanation = value;
            }
        }
    }
}
