/*
 * Wraps customer-related server calls. Each method fills a parameter object with the current
 * company from sData and, where needed, filters taken from the active user, then awaits
 * ServiceObject.GetData with a "Customer/..." route and returns its result. The card list and
 * address list also read cipher codes from the local GeneralLocalDB before the call, so the local
 * store must be readable at that point. Only isExistTaxNumber unwraps the result itself; the other
 * methods hand the eOperationResult back unchanged.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PriroVik.EntityMain.Customer.CARD;
using PriroVik.EntityMain.User;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.SQLiteManager.General;

namespace PriroVik.Services.Customer
{
    public class CustomerService : WorkerBase
    {
        /// <summary>
        /// Builds the customer list request from Code plus the active user's settings. Each
        /// optional group of filters is added only when its switch on UserDetail or
        /// AuthorizationDetail is on; otherwise those members keep whatever eCustomerCardSP sets by
        /// default.
        /// </summary>
        public async Task<eOperationResult<eCustomerCardDefination>> customerCardList(string Code)
        {
            var User = sData.ActiveUser;
            eOperationResult<eCustomerCardDefination> OperationResult = new eOperationResult<eCustomerCardDefination>();
            eCustomerCardSP Parameters = new eCustomerCardSP();
            Parameters.Company = sData.Company;
            Parameters.CustomerCode = Code;
            Parameters.CustomerCustomArea = User.UserDetail.CustomerCustomArea;
            // Specodes 1 to 5 and the custom SQL travel together: with isActiveCSpecodes false,
            // none of them is sent.
            if (User.UserDetail.isActiveCSpecodes)
            {
                Parameters.Specode1 = User.UserDetail.CSpecode1;
                Parameters.Specode2 = User.UserDetail.CSpecode2;
                Parameters.Specode3 = User.UserDetail.CSpecode3;
                Parameters.Specode4 = User.UserDetail.CSpecode4;
                Parameters.Specode5 = User.UserDetail.CSpecode5;
                Parameters.CustomerCustomSql = User.UserDetail.CustomerCustomSql;
            }

            if(User.UserDetail.isActiveCyphCodes)
            {
                // The using block disposes the local DB handle right after its single lookup.
                using (GeneralLocalDB GenSrv = new GeneralLocalDB())
                {
                    string Codes = GenSrv.CyphCode(new eCyphCode { ModuleName = CyphCodes.CustomerCard }, true);
                    // A null, empty or whitespace-only result leaves CyphCodes unset, so no cipher
                    // filter is sent rather than an empty one.
                    if (!string.IsNullOrWhiteSpace(Codes))
                    {
                        Parameters.CyphCodes = Codes;
                    }
                }
            } 

            // Root fields are filled only for users with RootTracking. RootDate takes today's date
            // with the time cut to midnight; for example, 14:30 on a given day becomes 00:00 of
            // that same day.
            if (User.AuthorizationDetail.RootTracking)
            {
                Parameters.RootEnable = true;
                Parameters.RootOrderEnable = User.AuthorizationDetail.OrderRootTracking;
                Parameters.RootUserCode = User.SysUser.Code;
                Parameters.RootDate = System.DateTime.Now.Date;
                Parameters.OffRootProcessEnable = User.AuthorizationDetail.OffRootProcess;
            }

            ServiceObject<eCustomerCardDefination> serviceObject = new ServiceObject<eCustomerCardDefination>();
            // The first argument is 40 here, while the other calls in this class pass 60.
            OperationResult = await serviceObject.GetData(40, "Customer/CustomerList", Parameters);
            return OperationResult;
        }
        public async Task<eOperationResult<eCustomerAddress>> customerAddressList(int CustomerID)
        {
            eOperationResult<eCustomerAddress> OperationResult = new eOperationResult<eCustomerAddress>();
            eCustomerCardSP Parameters = new eCustomerCardSP();

            // This is the same cipher-code lookup as in the card list, but for the DeliveryAddress
            // module; no specode or root filters are added for addresses.
            if (sData.ActiveUser.UserDetail.isActiveCyphCodes)
            {
                using (GeneralLocalDB GenSrv = new GeneralLocalDB())
                {
                    string Codes = GenSrv.CyphCode(new eCyphCode { ModuleName = CyphCodes.DeliveryAddress }, true);

                    if (!string.IsNullOrWhiteSpace(Codes))
                    {
                        Parameters.CyphCodes = Codes;
                    }
                }
            }

            Parameters.Company = sData.Company;
            Parameters.CustomerID = CustomerID;

            ServiceObject<eCustomerAddress> serviceObject = new ServiceObject<eCustomerAddress>();
            OperationResult = await serviceObject.GetData(60, "Customer/AddressList", Parameters);
            return OperationResult;
        }
        public async Task<eOperationResult<eCustomerCard>> customerCardDetail(int CustomerID)
        {
            eOperationResult<eCustomerCard> OperationResult = new eOperationResult<eCustomerCard>();
            eCustomerCardSP Parameters = new eCustomerCardSP();
            Parameters.Company = sData.Company;
            Parameters.CustomerID = CustomerID;
            ServiceObject<eCustomerCard> serviceObject = new ServiceObject<eCustomerCard>();
            OperationResult = await serviceObject.GetData(60, "Customer/CustomerCardDetail", Parameters);
            return OperationResult;
        }
        /// <summary>
        /// Writes sData.Company into the caller's Parameters object before sending, so the caller
        /// sees that change afterwards.
        /// </summary>
        public async Task<eOperationResult<eCustomerAddress>> updateCustomerGPSCoordinates(eCustomerCardSP Parameters)
        {
            eOperationResult<eCustomerAddress> OperationResult = new eOperationResult<eCustomerAddress>();
            Parameters.Company = sData.Company;
            ServiceObject<eCustomerAddress> serviceObject = new ServiceObject<eCustomerAddress>();
            OperationResult = await serviceObject.GetData(60, "Customer/UpdateCustomerGPSCoordinates", Parameters);
            return OperationResult;
        }
        public async Task<eOperationResult<string>> saveCustomerCard(eCustomerCard Customer)
        {
            eOperationResult<string> OperationResult = new eOperationResult<string>();
            // The passed Customer object is likewise changed in place.
            Customer.Company = sData.Company;
            ServiceObject<string> serviceObject = new ServiceObject<string>();
            OperationResult = await serviceObject.GetData(60, "Customer/SaveCustomerCard", Customer);
            return OperationResult;
        }

        /// <summary>
        /// Son iskonto oranlarını getirir.
        /// </summary>
        public async Task<eOperationResult<List<double>>> CustomerLastDiscounts(string CLIENT_CODE, int Source)
        {
            eOperationResult<List<double>> OperationResult = new eOperationResult<List<double>>();

            // The property names of this anonymous object, such as CLIENT_CODE and Source, are the
            // member names GetData receives, so renaming one changes the request.
            var Parameters = new
            {
                Company = sData.Company,
                CLIENT_CODE = CLIENT_CODE,
                Source = Source,
            };

            ServiceObject<List<double>> serviceObject = new ServiceObject<List<double>>();
            OperationResult = await serviceObject.GetData(60, "Customer/CustomerLastDiscounts", Parameters);
            return OperationResult;
        }

        /// <summary>
        /// Müşterinin Toplam ön ödemesini Getirir.
        /// </summary>
        public async Task<eOperationResult<eCustomerPrepayment>> CustomerPrePayment(int _CustomerID)
        {
            eOperationResult<eCustomerPrepayment> OperationResult = new eOperationResult<eCustomerPrepayment>();

            var Parameters = new
            {
                Company = sData.Company,
                CustomerID = _CustomerID,
            };

            ServiceObject<eCustomerPrepayment> serviceObject = new ServiceObject<eCustomerPrepayment>();
            OperationResult = await serviceObject.GetData(60, "Customer/CustomerPrePayment", Parameters);
            return OperationResult;
        }

        /// <summary>
        /// Aynı vergi no ile kaydedilmiş müşteri var mı kontrol eder.
        /// </summary>
        public async Task<string> isExistTaxNumber(string _TaxNumber)
        {
            eOperationResult<string> OperationResult = new eOperationResult<string>();

            var Parameters = new
            {
                _TaxNumber = _TaxNumber,
                Company = sData.Company,
            };

            ServiceObject<string> serviceObject = new ServiceObject<string>();
            OperationResult = await serviceObject.GetData(60, "Customer/isExistTaxNumber", Parameters);

            // Returns ReturnData as text only for a non-null, succeeded result. A failed call and
            // a null result both yield "", which callers cannot tell apart from an empty answer.
            if (OperationResult != null && OperationResult.IsSucceeded)
            {
                return OperationResult.ReturnData.ToString();
            }
            else
            {
                return "";
            }
        }
    }
}
