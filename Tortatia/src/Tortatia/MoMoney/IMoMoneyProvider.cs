/*
 * Contract for material generation and discount and rate lookups. Its GenerateMaterial takes and
 * returns arrays despite its singular name.
 */
using System;

namespace Tortatia.MoMoney
{
  public interface IMoMoneyProvider
  {
    Material[] GenerateMaterial(string project, string country, string language, ItemRequest[] requests);

    DiscountDate[] GetDiscountDates(DateTime lastModified);

    DiscountUnit[] GetDiscounts(DateTime lastModified);

    DiscountName[] GetDiscountNames();

    float GetTaux();
  }
}
