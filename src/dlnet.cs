/*
 * Declares the entry points of the native dlnet.dll together with shared scan state and helpers
 * that turn IP addresses into byte buffers and back. Native calls take addresses as a ref to the
 * first byte of a null-terminated buffer, which CovertIPAddress builds as 16 zero-padded bytes and
 * ConvertIPAddress(byte[]) reads back up to the first zero. Initdlnet resets the scan table and
 * counters before use.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Rainbow_Configurator
{
    // DLL "DLL-Net" full iterface

    public static class dlnet
    {
        /// <summary>
        /// Number of entries Initdlnet allocates for ListScan.
        /// </summary>
        public const int MAX_HOST = 1024;
        public static ScanList[] ListScan;
        public static int ScanPointer;
        public static bool Running;
        public static int FinishCount;
        [DllImport("dlnet.dll")] public static extern void InitLib();
        [DllImport("dlnet.dll")] public static extern void FreeLib();
        [DllImport("dlnet.dll")] unsafe public static extern bool CheckHostExist(ref byte IPAddress, Int32 Timeout);
        [DllImport("dlnet.dll")] unsafe public static extern IntPtr SetSockTCP(Int32 IPPort, ref byte IPAddress, int MainInterface, ref byte EthInterface, ref UInt16 Err);
        [DllImport("dlnet.dll")] unsafe public static extern IntPtr SetSockTCPServer(Int32 IPPort, int MainInterface, ref byte EthInterface, ref UInt16 Err);
        [DllImport("dlnet.dll")] unsafe public static extern IntPtr WaitForClientConnection(IntPtr s, ref byte IPAddr, ref int Port, ref UInt16 Err);
        [DllImport("dlnet.dll")] unsafe public static extern int SendPacket(ref byte TxBuff, IntPtr S, int DataLen, ref UInt16 Err);
        [DllImport("dlnet.dll")] unsafe public static extern void CloseSock(IntPtr S);
        [DllImport("dlnet.dll")] unsafe public static extern int ReceivePacket(IntPtr S, ref byte RxBuff, int Timeout, ref int DLen, ref UInt16 Err);
        [DllImport("dlnet.dll")] unsafe public static extern void FreeBuff(IntPtr S);
        [DllImport("dlnet.dll")] unsafe public static extern ulong ConvertIPAddress(string IPAddr);
        [DllImport("dlnet.dll")] unsafe public static extern int usleep(Int64 usec);
        [DllImport("dlnet.dll")] unsafe public static extern int ReceivePacketWebServ(IntPtr S, ref byte RxBuff, int Timeout);
        [DllImport("dlnet.dll")] unsafe public static extern IntPtr SetSocketUDP(Int32 IPPort, ref byte EthInterface);
        [DllImport("dlnet.dll")] unsafe public static extern int ReceivePacketUDP(IntPtr S, ref byte RxBuff, int Timeout, ref byte IPAddr, ref int Port, ref UInt16 Err);
        [DllImport("dlnet.dll")] unsafe public static extern int SendPacketUDP(ref byte TxBuff, IntPtr S, ref byte IPAddress, Int32 IPPort, int DataLen, ref UInt16 Err);
        [DllImport("dlnet.dll")] unsafe public static extern bool GetHostName(ref byte IPAddress, ref byte hostname);
        [DllImport("dlnet.dll")] unsafe public static extern UInt64 HostExistARP(ref byte IPAddress, ref bool bRetVal);
        [DllImportAttribute("dlnet.dll")]
        unsafe public static extern  string increment_address(string address_string);

        struct EthInterfaces
        {
            char[] sDescription;
            char[] sIPAddress;
            char[] bIPAddress;
            char[] sFriendlyName;
            char[] sPhysicalAddress;

            UInt64 uiSpeed;
            Int64 iPhysicalAddress;

        };

        /// <summary>
        /// One row per host, with every field kept as a string.
        /// </summary>
        public struct ScanList
        {
            public string Progressive;
            public string Name;
            public string IPAddress;
            public string MAC;
        };

        /// <summary>
        /// Allocates a fresh table, dropping earlier results, and resets the pointer, the running
        /// flag and the finish count.
        /// </summary>
        public static void Initdlnet()
        {
            ListScan = new ScanList[MAX_HOST];
            ScanPointer = 0;
            Running = false;
            FinishCount = 0;
        }

        /// <summary>
        /// Shares its name with the native ConvertIPAddress(string), and the byte[] argument
        /// selects this overload.
        /// </summary>
        public static string ConvertIPAddress(byte[] bIPAddr)
        {
            int i;
            int count = 0;
            // cerco il terminatore ed imposto la lungghezza della stringa
            for (i = 0; i < bIPAddr.Length; i++)
            {
                // if zeor him terminator
                if (bIPAddr[i] == (byte)0)
                {
                    break;
                }
                count++;
            }
            Array.Resize<byte>(ref bIPAddr, count);
            // Encoding.Default is the system code page, which matches ASCII for dotted decimal
            // digits.
            return Encoding.Default.GetString(bIPAddr);
        }

        public static byte[] CovertIPAddress(string sIPAddr)
        {
            byte[] bIPAddr = new byte[16];
            for (int i = 0; i < 16; i++)
            {
                if (i >= sIPAddr.Length)
                {
                    bIPAddr[i] = 0;
                }else
                {
                    // Convert.ToByte throws OverflowException for a character above 255.
                    bIPAddr[i] = Convert.ToByte(sIPAddr[i]);
                }
            }
            return bIPAddr;
        }
    }
}
