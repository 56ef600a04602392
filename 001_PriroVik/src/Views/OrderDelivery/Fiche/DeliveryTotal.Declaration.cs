using PriroVik.CustomControls;

namespace PriroVik.Views.OrderDelivery.Fiche
{
    public partial class DeliveryTotal : mContentPage
    {
    }
}
