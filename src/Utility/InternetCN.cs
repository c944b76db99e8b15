/*
 * Asks the Windows WinINet library whether the machine reports an internet connection, discarding
 * the connection-type flags it returns.
 */
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;

namespace Utility
{
    public class InternetCN
    {

        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);

        public static bool IsConnectedToInternet()
        {
            int Desc;
            return InternetGetConnectedState(out Desc, 0);
        }

    }

}
