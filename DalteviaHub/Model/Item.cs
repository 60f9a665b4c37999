/*
 * An item the store keeps; it carries only a name.
 */
namespace DalteviaHub.Model
{
    public class Item
    {
        public string Name { get; set; }
    }
}
