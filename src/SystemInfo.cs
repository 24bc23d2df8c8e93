/*
 * Ten string fields, each null until the dxdiag report and network lookup fill them for page
 * script.
 */
namespace FO4SystemInfoCheck
{
    class SystemInfo
    {
        public string MAC = null;
        public string IP = null;
        public string OPSYS = null;
        public string PROCE = null;
        public string MEMOR = null;
        public string DISPD = null;
        public string DISPM = null;
        public string DIRTX = null;
        public string HDDNM = null;
        public string HDDAS = null;
    }
}
