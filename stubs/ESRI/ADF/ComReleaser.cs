// Stand-in for ArcGIS Engine (ESRI.ArcGIS.ADF): ComReleaser, which frees the COM objects of ArcObjects.
// The stand-in's objects are managed, so only a real COM object (none here) is released; a managed
// object that holds a resource (IDisposable) is disposed instead.
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.ADF
{
    public class ComReleaser
    {
        /// <summary>
        /// Releases a COM object at once instead of waiting for the garbage collector.
        /// </summary>
        public static void ReleaseCOMObject(object o)
        {
            if (o == null) return;
            if (Marshal.IsComObject(o))
            {
                Marshal.FinalReleaseComObject(o);
                return;
            }
            IDisposable pDisposable = o as IDisposable;
            if (pDisposable != null) pDisposable.Dispose();
        }
    }
}
