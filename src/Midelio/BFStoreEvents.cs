using System;

namespace Midelio
{
    public static class BFStoreEvents
    {
        public static Action<Item> OnItemPurchaseSucceed;
    }

    /// <summary>
    /// A store item; Quantity is the number of coins it gives.
    /// </summary>
    public class Item
    {
        public int Quantity;
    }
}
