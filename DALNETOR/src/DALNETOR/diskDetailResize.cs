/*
 * Carries one source-to-destination disk pairing as fifteen strings: a type, then the disk, name,
 * volume, file system and size of the source and again of the destination, plus a GPT value, a VM
 * type and path, and a UI flag. Every value sits in a private field behind a property with no
 * checks, so nothing here parses sizes or validates the pairing; callers fill it and read it back.
 */
using System;
using System.Data.OleDb;

namespace DALNETOR
{
    public class diskDetailResize
    {
        private string type;

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        private string srcdisk;

        public string Srcdisk
        {
            get { return srcdisk; }
            set { srcdisk = value; }
        }
        private string srcname;

        public string Srcname
        {
            get { return srcname; }
            set { srcname = value; }
        }
        private string srcvol;

        public string Srcvol
        {
            get { return srcvol; }
            set { srcvol = value; }
        }
        private string srcfs;

        public string Srcfs
        {
            get { return srcfs; }
            set { srcfs = value; }
        }
        /// <summary>
        /// Size is held as text, so comparing or adding sizes needs the caller to parse them first;
        /// a plain string comparison puts "9" after "10".
        /// </summary>
        private string srcsize;

        public string Srcsize
        {
            get { return srcsize; }
            set { srcsize = value; }
        }
        /// <summary>
        /// The five dst fields mirror the five src fields one to one, so a field added on one side
        /// needs its partner on the other.
        /// </summary>
        private string dstdisk;

        public string Dstdisk
        {
            get { return dstdisk; }
            set { dstdisk = value; }
        }
        private string dstname;

        public string Dstname
        {
            get { return dstname; }
            set { dstname = value; }
        }
        private string dstvol;

        public string Dstvol
        {
            get { return dstvol; }
            set { dstvol = value; }
        }
        private string dstfs;

        public string Dstfs
        {
            get { return dstfs; }
            set { dstfs = value; }
        }
        private string dstsize;

        public string Dstsize
        {
            get { return dstsize; }
            set { dstsize = value; }
        }
        /// <summary>
        /// GPT is a string, not a bool, so any text is accepted; the class does not limit it to a
        /// flag value.
        /// </summary>
        private string GPT;

        public string GPT1
        {
            get { return GPT; }
            set { GPT = value; }
        }
        private string vmType;

        public string VmType
        {
            get { return vmType; }
            set { vmType = value; }
        }
        private string vmPath;

        public string VmPath
        {
            get { return vmPath; }
            set { vmPath = value; }
        }
        /// <summary>
        /// UiFalg is a free string like the rest, and no member here reads or interprets it.
        /// </summary>
        private string uiFalg;

        public string UiFalg
        {
            get { return uiFalg; }
            set { uiFalg = value; }
        }
    }
}
