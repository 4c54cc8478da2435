// Stand-in for the COM licence component LinkProcessorAdvLib.Crawler: never answers "registered".
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace LinkProcessorAdvLib
{
    /// <summary>
    /// The component's interface. As in a COM interop assembly, `new Crawler()` creates its CoClass.
    /// </summary>
    [ComImport, Guid("59900C01-FF23-4777-8212-930806FF4760"), CoClass(typeof(CrawlerClass))]
    public interface Crawler
    {
        int Initialize(int hwnd, string key);
        int GetWorkerProc();
        int CheckGridVals();
        int Activate();
        int IsInternetAvailable();
    }

    /// <summary>
    /// The licence check stays in force: no key, setting, date or file makes it answer registered
    /// (4 from Initialize/CheckGridVals, 1 from Activate).
    /// </summary>
    public class CrawlerClass : Crawler
    {
        // Status for the free version; the callers treat only 4 as registered.
        private const int Unregistered = 0;

        public int Initialize(int hwnd, string key)
        {
            return Unregistered;
        }

        public int GetWorkerProc()
        {
            return 0;
        }

        public int CheckGridVals()
        {
            return Unregistered;
        }

        public int Activate()
        {
            return 0;
        }

        /// <summary>1 when a network interface other than loopback is up, else 0.</summary>
        public int IsInternetAvailable()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.OperationalStatus == OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    return 1;
                }
            }
            return 0;
        }
    }
}
