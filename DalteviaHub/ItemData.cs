using System.Collections.Generic;

using DalteviaHub.Model;

namespace DalteviaHub
{
    /// <summary>
    /// The items, kept in the store.
    /// </summary>
    public static class ItemData
    {
        public static List<Item> Items
        {
            get => StoreDB.Instance.Items;
            set => StoreDB.Instance.Items = value;
        }
    }
}
