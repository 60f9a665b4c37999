/*
 * A terminal's role: name, whether it is main, and port.
 */
namespace DalteviaHub
{
    public class PosInfo
    {
        public string Name { get; set; }

        public bool IsMain { get; set; }

        public int Port { get; set; }
    }
}
