/*
 * Names the two shipping methods: shipped by the company or picked up by the customer.
 */
namespace Tortatia.MoMoney
{
  public enum ShippingMethodEnum
  {
    ShippedByTortatia,

    PickupByCustomer
  }
}
