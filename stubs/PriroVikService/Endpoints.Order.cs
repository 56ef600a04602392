// The PriroVik service replacement: order confirmation and order delivery (Fiche/ChangeFicheStatus, Fiche/NotDeliveredOrders, Fiche/GetOrderDeliveryFiche).
using System;
using System.Collections.Generic;
using System.Linq;
using MobileLanguages;
using Newtonsoft.Json.Linq;
using PriroVik.EntityMain.Order;
using PriroVik.Model;
using FICHE = PriroVik.Model.lorlarixProcess.Fiche.FICHE;
using eTempFicheParameters = PriroVik.Model.lorlarixProcess.Fiche.eTempFicheParameters;

namespace PriroVikService
{
    public partial class Endpoints
    {
        #region Order

        /// <summary>
        /// Fiche/ChangeFicheStatus ({Company, ConfirmList: List&lt;eOrderConfirm&gt;}): sets each listed order's approval status
        /// (1 suggestion, 2 cannot be shipped, 4 shippable). Nothing is changed when one names no stored order or another status.
        /// </summary>
        [Call("Fiche/ChangeFicheStatus")]
        private eOperationResult<object> ChangeFicheStatus(string body)
        {
            var company = CompanyOf(body, out JObject o);
            var lang = LanguageOf(body);
            var list = o["ConfirmList"]?.ToObject<List<eOrderConfirm>>();
            if (list == null || list.Count == 0)
                return Failed(Messages.BadRequest(lang));
            var orders = _store.Orders(company);
            foreach (var c in list)
            {
                if (orders.All(f => f.FicheHeader.LOGO_REC_REFNO != c.OrderRefNo))
                    return Failed(OrderMessages.OrderNotFound(lang, c.OrderRefNo));
                if (c.OrderStatus != OrderStatuses.Suggestion && c.OrderStatus != OrderStatuses.CannotBeShipped && c.OrderStatus != OrderStatuses.Shipable)
                    return Failed(OrderMessages.UnknownStatus(lang, c.OrderStatus));
            }
            foreach (var c in list)
                _store.SetOrderStatus(company, c.OrderRefNo, c.OrderStatus);
            return Ok(true, "OK");
        }

        /// <summary>
        /// Fiche/NotDeliveredOrders (eTempFicheParameters): the headers of the orders of the type asked (TRCODE 1 sales,
        /// 2 purchase) dated between BeginDate and EndDate that still have something to deliver; for a delivery
        /// (ForOrderDelivery) only the shippable ones (ORDER_STATUS 4).
        /// </summary>
        [Call("Fiche/NotDeliveredOrders")]
        private eOperationResult<object> NotDeliveredOrders(string body)
        {
            var company = CompanyOf(body, out eTempFicheParameters p);
            var list = _store.OpenOrders(company).Select(f => f.FicheHeader)
                .Where(h => p.TRCODE <= 0 || h.TRCODE == p.TRCODE)
                .Where(h => string.IsNullOrEmpty(p.BeginDate) || string.CompareOrdinal(h.DATE ?? "", p.BeginDate) >= 0)
                .Where(h => string.IsNullOrEmpty(p.EndDate) || string.CompareOrdinal(h.DATE ?? "", p.EndDate) <= 0)
                .Where(h => !p.ForOrderDelivery || OrderStatuses.Of(h) == OrderStatuses.Shipable)
                .ToList();
            return Ok(WithSalesmen(company, list), "OK");
        }

        /// <summary>
        /// Fiche/GetOrderDeliveryFiche (eTempFicheParameters, LogoRecRefNo = the order): a shippable order with its lines that
        /// still have something to deliver (AMOUNT_TOBE_DELIVERED; LOGICALREF and SHIPPED_FICHEREF name the order line
        /// and the order, and come back on the delivery's lines as SHIPPED_LOGICALREF / SHIPPED_FICHEREF).
        /// </summary>
        [Call("Fiche/GetOrderDeliveryFiche")]
        private eOperationResult<object> GetOrderDeliveryFiche(string body)
        {
            var company = CompanyOf(body, out eTempFicheParameters p);
            var lang = LanguageOf(body);
            var f = _store.Orders(company).FirstOrDefault(x => x.FicheHeader.LOGO_REC_REFNO == p.LogoRecRefNo);
            if (f == null)
                return Failed(OrderMessages.OrderNotFound(lang, p.LogoRecRefNo));
            if (OrderStatuses.Of(f.FicheHeader) != OrderStatuses.Shipable)
                return Failed(OrderMessages.NotShipable(lang, f.FicheHeader.DOCUMENT_NUMBER));
            f.FicheLines = f.FicheLines.Where(l => l.LINETYPE != 2 && l.AMOUNT_TOBE_DELIVERED > 0).ToList();
            if (f.FicheLines.Count == 0)
                return Failed(OrderMessages.AlreadyDelivered(lang, f.FicheHeader.DOCUMENT_NUMBER));
            return Ok(f, "OK");
        }

        #endregion
    }

    /// <summary>The order calls' own messages, Turkish when the app asks in Turkish, English otherwise.</summary>
    public static class OrderMessages
    {
        private static string Pick(Languages lang, string tr, string en)
        {
            return lang == Languages.TURKISH ? tr : en;
        }

        public static string OrderNotFound(Languages l, int refNo) => Pick(l, "Sipariş bulunamadı: ", "Order not found: ") + refNo;
        public static string UnknownStatus(Languages l, int status) => Pick(l, "Geçersiz sipariş durumu: ", "Invalid order status: ") + status;
        public static string NotShipable(Languages l, string number) => Pick(l, "Sipariş sevk edilebilir durumda değil: ", "The order is not shippable: ") + number;
        public static string AlreadyDelivered(Languages l, string number) => Pick(l, "Siparişin teslim edilecek satırı kalmadı: ", "The order has nothing left to deliver: ") + number;
    }
}
