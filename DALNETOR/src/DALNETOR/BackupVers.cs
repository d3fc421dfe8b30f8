/*
 * Holds one backup record's backup number, image number, time, volume and path as plain strings,
 * each read or replaced unchanged through a public property named after its field plus "1".
 */
namespace DALNETOR
{
    public class BackupVers
    {
        private string BackupNo;

        public string BackupNo1
        {
            get { return BackupNo; }
            set { BackupNo = value; }
        }
        private string ImgNo;
        public string ImgNo1
        {
            get { return ImgNo; }
            set { ImgNo = value; }
        }
        /// <summary>
        /// The time is kept as text, with no parsing or format check on set.
        /// </summary>
        private string BackupTime;
        public string BackupTime1
        {
            get { return BackupTime; }
            set { BackupTime = value; }
        }
        private string Volume;
        public string Volume1
        {
            get { return Volume; }
            set { Volume = value; }
        }
        private string Path;
        public string Path1
        {
            get { return Path; }
            set { Path = value; }
        }
    }
}
