using System;
using System.Threading.Tasks;
using PriroVik.Helper;
using PriroVik.Model;
using PriroVik.Model.lorlarixProcess.Fiche;

namespace PriroVik.Services.Order
{
    public class OrderService : WorkerBase
    {

        /// <summary>
        /// Kalemleri teslim alınmamış bir siparişin detaylarını istemek için kullanılır. (Order Delivery Note)
        /// </summary>
        /// <param name="Parameters"></param>
        /// <returns></returns>
        public async Task<eOperationResult<eTempFiche>> NotDeliveredOrders(eTempFicheParameters Parameters)
        {
            // Any company the caller set is overwritten with sData.Company, so each request goes
            // out for that company. A null Parameters throws here, before any request is sent.
            Parameters.Company = sData.Company;

            eOperationResult<eTempFiche> data = new eOperationResult<eTempFiche>();

            ServiceObject<eTempFiche> service = new ServiceObject<eTempFiche>();
            data = await service.GetData(60, "Fiche/NotDeliveredOrders", Parameters);
            return data;
        }

        /// <summary>
        /// Sipariş teslimat fişini getirir(Order Delivery Note)
        /// </summary>
        /// <param name="Parameters"></param>
        /// <returns></returns>
        public async Task<eOperationResult<FICHE>> GetOrderDeliveryFiche(eTempFicheParameters Parameters)
        {
            // Same rule as NotDeliveredOrders: sData.Company replaces whatever company the caller
            // put in Parameters.
            Parameters.Company = sData.Company;

            eOperationResult<FICHE> data = new eOperationResult<FICHE>();

            ServiceObject<FICHE> service = new ServiceObject<FICHE>();
            data = await service.GetData(60, "Fiche/GetOrderDeliveryFiche", Parameters);
            return data;
        }
    }
}
