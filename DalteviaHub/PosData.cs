namespace DalteviaHub
{
    /// <summary>
    /// This terminal's role, kept in the store; null until saved.
    /// </summary>
    public static class PosData
    {
        public static PosInfo posInfo
        {
            get => StoreDB.Instance.PosInfo;
            set => StoreDB.Instance.PosInfo = value;
        }
    }
}
