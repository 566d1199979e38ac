// Stand-in for System.Runtime.InteropServices.Marshal.ReleaseComObject as the server's adapters
// SubiektNv and SubiektNv2 (namespace ServerWiFi) call it on the ERP's objects: the InsERT
// stand-in's objects are not COM objects, which the real call refuses, so it releases only
// real COM objects and counts no reference for the others.
namespace ServerWiFi
{
    public static class Marshal
    {
        public static int ReleaseComObject(object o)
        {
            return System.Runtime.InteropServices.Marshal.IsComObject(o) ? System.Runtime.InteropServices.Marshal.ReleaseComObject(o) : 0;
        }
    }
}
