namespace DALNETOR.ConsoleForms
{
    /// <summary>
    /// The choices of the convert page, handed to ConvertVirtualMachineReady.
    /// </summary>
    public class VirtualConvertProperties
    {
        /// <summary>
        /// The virtual-disk file to write.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// The source disk's id, as the disk selector gives it.
        /// </summary>
        public string SourceDisk { get; set; }

        public string SourceName { get; set; }

        public string SourceSize { get; set; }

        /// <summary>
        /// 1 is VHD, any other value VMware.
        /// </summary>
        public int VirtualType { get; set; }

        public string GPT { get; set; }
    }
}
