using System.Collections.Generic;

namespace DalteviaHub.Model
{
    /// <summary>
    /// An entry of the setup list: the page it shows and the details that page edits.
    /// </summary>
    public class PosSetup
    {
        public char Symbol { get; set; }

        public string SetupName { get; set; }

        public string PageKey { get; set; }

        public ICollection<PosSetupDetails> SetupDetails { get; set; } = new List<PosSetupDetails>();
    }
}
