namespace ESxxx_Series_Tools
{
    /// <summary>
    /// One device as it answered the search broadcast.
    /// </summary>
    public class ModelInfo
    {
        public string Model { get; set; }
        public string IPAddress { get; set; }
        public string NetMask { get; set; }
        public string Gateway { get; set; }

        /// <summary>
        /// 12 hex digits, upper case, no separators, e.g. 0060E9000001.
        /// </summary>
        public string MACAddress { get; set; }
        public string HostName { get; set; }
        public string AP { get; set; }

        /// <summary>
        /// A separate copy, so changing it leaves the scanned values as they were.
        /// </summary>
        public ModelInfo copy()
        {
            return (ModelInfo)MemberwiseClone();
        }
    }
}
