/*
 * Finds network boards with a UDP broadcast, lists them, and sends the selected board commands
 * over TCP and, for the factory test, a serial port. Discovery goes through the dlnet wrapper:
 * DecodeRxBuffer parses each reply into the resData slot at NumResponse, and list rows are added
 * in resData order, so a selected row's Index is also its resData index. Binary commands are
 * framed by BuildLocalSettingString into the shared Buffer through the native BuildRainbowData,
 * sent on a fresh socket to InitPort, and the reply is decoded by UnpackRainbowData into rnbData.
 * Text commands go to dbgPort after SendLogin, which leaves Sock open for its caller. Sock,
 * IPEndP, Buffer, rnbData and CameraNum are shared fields, so commands run one at a time on the UI
 * thread and each closes Sock when it finishes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NetFwTypeLib;



namespace Rainbow_Configurator
{
    public partial class frmMain : Form
    {
        #region APERTIA_COMMANDS

        /// <summary>
        /// First byte of the discovery request that SendSearch builds.
        /// </summary>
        public const byte TAG_CMD = 0xff;
        /// <summary>
        /// DecodeRxBuffer accepts a discovery reply only when its first byte equals this value.
        /// </summary>
        public const byte TAG_STATUS = 0xFE;

        /// <summary>
        /// Command byte of the discovery request; DecodeRxBuffer also requires it at offset 2 of
        /// every reply it accepts.
        /// </summary>
        public const byte CMD_DISCOVER_TARGET = 0x02;
        /// <summary>
        /// Board type codes; DecodeRxBuffer stores the board type byte as received in
        /// ResponseData.BoardType and does not compare it with these.
        /// </summary>
        public const byte RESP_ID_TARGET_BLDC = 0x00;
        public const byte RESP_ID_TARGET_STEPPER = 0x01;
        public const byte RESP_ID_TARGET_ACIM = 0x02;


        /// <summary>
        /// Selectors for BuildLocalSettingString; they only pick a switch case there and are not
        /// themselves sent. A value with no case there, such as LOCAL_CMD_LOGIN, makes it return 0,
        /// and callers then skip the send.
        /// </summary>
        public const byte LOCAL_CMD_ERROR = 0;
        public const byte LOCAL_CMD_LOGIN = 4;
        public const byte LOCAL_CMD_LOGOUT = 5;
        public const byte LOCAL_CMD_GET_CERT = 6;
        public const byte LOCAL_CMD_SET_MAC = 7;
        public const byte LOCAL_CMD_TEST = 8;
        public const byte LOCAL_CMD_RESET_DEFAULT = 0x09;
        public const byte LOCAL_SET_IMAGE_PARAM = 0x0a;
        public const byte LOCAL_GET_IMAGE_PARAM = 0x0b;
        public const byte LOCAL_IMAGE_ONDEMAND = 0x0C;




        #endregion

        #region RAINBOW_COMMANDS
        /// <summary>
        /// Length of rainbow_data.Payload as fixed by its MarshalAs attribute; frmMain_Load
        /// allocates the array with this size.
        /// </summary>
        public const int MAX_PAYLOAD_SIZE = 2048;

        /// <summary>
        /// Data type codes passed to BuildRainbowData and compared with the value UnpackRainbowData
        /// returns. Camera settings are sent with RNB_LOCAL_GET_CAMERA_PARAM, the same code
        /// RequestCameras expects back.
        /// </summary>
        public const ushort RNB_ERROR = 0x0000;
        public const ushort RNB_PORT_REQUEST = 0x0001;
        public const ushort RNB_PORT_REPLY = 0x0002;
        public const ushort RNB_CONNCET_REQUEST = 0x0003;
        public const ushort RNB_CONNECT_REPLY = 0x0004;
        public const ushort RNB_FIELD_STATUS = 0x0005;
        public const ushort RNB_ACK = 0x0006;
        public const ushort RNB_SURVIVAL = 0x0007;
        public const ushort RNB_CLOSE_CONNECTION = 0x0008;
        public const ushort RNB_SEND_DATA = 0x0009;
        public const ushort RNB_RECEIVE_DATA = 0x000a;
        public const ushort RNB_COMMAND_DATA = 0x000b;
        public const ushort RNB_COMMAND_REPLY = 0x000c;

        public const ushort RNB_LOCAL_LOGIN = 0x000d;
        public const ushort RNB_LOCAL_LOGOUT = 0x000e;
        public const ushort RNB_LOCAL_GET_CERT = 0x000f;
        public const ushort RNB_LOCAL_GET_CERT_REPLY = 0x0010;
        public const ushort RNB_LOCAL_SET_MAC = 0x0011;
        public const ushort RNB_LOCAL_TEST = 0x0012;
        public const ushort RNB_LOCAL_RESET_DEFAULT = 0x0013;
        public const ushort RNB_LOCAL_SURVIVAL = 0x0014;
        public const ushort RNB_LOCAL_DATI = 0x0015;
        public const ushort RNB_LOCAL_DATI_REPLY = 0x0016;
        public const ushort RNB_LOCAL_ANSWER = 0x0017;
        public const ushort RNB_SET_TOKEN = 0x0018;

        public const ushort RNB_NOTIF_LEVEL_REQUEST = 0x0019;
        public const ushort RNB_NOTIF_LEVEL_REPLY = 0x001a;
        public const ushort RNB_NOTIF_LEVEL_SET = 0x001b;
        public const ushort RNB_SEND_SERVER_DATA = 0x001c;
        public const ushort RNB_BROADCAST_START = 0x001d;
        public const ushort RNB_BROADCAST_STOP = 0x001e;
        public const ushort RNB_SRV_CMD_REQUEST = 0x001f;
        public const ushort RNB_FIELD_CMD_REPLY = 0x0020;

        public const ushort RNB_IMAGE_REQUEST_ONDEMAND = 0x0021;
        public const ushort RNB_IMAGE_STREAM_START = 0x0022;
        public const ushort RNB_IMAGE_STREAM_DATA = 0x0023;
        public const ushort RNB_IMAGE_STREAM_END = 0x0024;
        public const ushort RNB_LOCAL_GET_CAMERA_PARAM = 0x025;
        public const ushort RNB_LOCAL_CAMERA_REQUEST = 0x0026;
        public const ushort RNB_IMAGE_STREAM_REQUEST = 0x0027;
        

        /// <summary>
        /// Error codes of the kind UnpackRainbowData writes through its Rnb_Error argument; callers
        /// here receive it in Rnb_Err but decide only on the returned data type.
        /// </summary>
        public const byte RNB_ERR_NONE = 0x00;
        public const byte RNB_ERR_INVALID_CRC = 0x01;
        public const byte RNB_ERR_INVALID_SIGN = 0x02;
        public const byte RNB_ERR_INVALID_HEADER = 0x03;
        public const byte RNB_ERR_UNKNOWN_DATA = 0x04;
        public const byte RNB_ERR_PAYLOAD_CORRUPTED = 0x05;
        public const byte RNB_ERR_BUFFER_SIZE = 0x06;
        public const byte RNB_ERR_INVALID_DATA = 0x07;
        public const byte RNB_ERR_INVALID_DATA_LEN = 0x08;

        /// <summary>
        /// Bit flags, each a distinct power of two so several can be OR-ed into one ushort; every
        /// BuildRainbowData call here passes Flags as 0.
        /// </summary>
        public const ushort RNB_FLAG_INVALID_SIGN = 0x0001;
        public const ushort RNB_FLAG_INVALID_CRC = 0x0002;
        public const ushort RNB_FLAG_INVALID_HEADER = 0x0004;
        public const ushort RNB_FLAG_ACK = 0x0008;
        public const ushort RNB_FLAG_CONNECT = 0x0010;
        public const ushort RNB_FLAG_DISCONNECT = 0x0020;
        public const ushort RNB_FLAG_FIELD_NOT_PRESENT = 0x0040;
        public const ushort RNB_FLAG_FIELD_BUSY = 0x0080;
        public const ushort RNB_FLAG_SERVER_MAINT = 0x0100;
        public const ushort RNB_FLAG_PAYLOAD_ENCRYPT = 0x0200;
        public const ushort RNB_FLAG_ERROR_DECRYPT_PAYLOAD = 0x0400;

        public const byte RNB_CMD_NO_COMMAND = 0x00;
        public const byte RNB_CMD_EMAIL = 0x01;
        public const byte RNB_CMD_PUSH = 0x02;
        public const byte RNB_CMD_SMS = 0x03;
        public const byte RNB_CMD_VOICE = 0x04;
        public const byte RNB_CMD_CLOSE_CLIENT = 0x05;
        public const byte RNB_CMD_EMAIL_IMG_START = 0x06;
        public const byte RNB_CMD_EMAIL_IMG_STOP = 0x07;

        public const byte RNB_TYPE_IOS = 0x00;
        public const byte RNB_TYPE_ANDROID = 0x01;
        public const byte RNB_TYPE_WINDOWS_PHONE = 0x02;
        public const byte RNB_TYPE_WINDOWS_PC = 0x03;
        #endregion

        /// <summary>
        /// TCP port for the binary frames built by BuildLocalSettingString.
        /// </summary>
        const int InitPort = 65534;
        /// <summary>
        /// TCP port for the text lines sent by SendLogin, SendReboot and SetUpgradeMode.
        /// </summary>
        const int dbgPort = 65529;
        /// <summary>
        /// Size of RxBuff, Buffer and the local Payload array in BuildLocalSettingString; equal to
        /// MAX_PAYLOAD_SIZE.
        /// </summary>
        const int MAX_BUFFER_SIZE = 2048;
        /// <summary>
        /// UDP port used both to open the discovery socket and as the destination of the broadcast.
        /// </summary>
        const int UDP_PORT = 23;

        /// <summary>
        /// Receives discovery replies from dlnet.ReceivePacketUDP; DecodeRxBuffer reads it in
        /// place.
        /// </summary>
        private byte[] RxBuff = new byte[MAX_BUFFER_SIZE];
        /// <summary>
        /// Discovery request of four bytes: tag, length, command and checksum, filled by
        /// SendSearch.
        /// </summary>
        private byte[] TxBuff = new byte[4];

        /// <summary>
        /// Shared TCP buffer: BuildLocalSettingString writes the framed request here,
        /// Socket.Receive overwrites it with the reply, and UnpackRainbowData decodes from it, so a
        /// built frame must be sent before the next build or receive.
        /// </summary>
        private byte[] Buffer = new byte[MAX_BUFFER_SIZE];
        /// <summary>
        /// One slot per discovered board, indexed like the rows of lstElements; only the first
        /// NumResponse slots hold current results. Its bMAC arrays are created in frmMain_Load.
        /// </summary>
        private ResponseData[] resData = new ResponseData[255];

        /// <summary>
        /// Count of boards stored by the last SendSearch; IPExist and the list fill loops stop at
        /// it.
        /// </summary>
        int NumResponse;
        /// <summary>
        /// Milliseconds; used as the receive timeout right after a command socket is created and as
        /// the wait passed to dlnet.ReceivePacketUDP. Most commands lower the socket value before
        /// their read.
        /// </summary>
        int Timeout = 4000;

        /// <summary>
        /// Socket of the command in progress, created per command; after a successful SendLogin it
        /// stays open so the caller can send its line on it.
        /// </summary>
        private Socket Sock;
        /// <summary>
        /// Endpoint used by the next Connect; SendLogin leaves it set on success until its caller
        /// closes the socket.
        /// </summary>
        private IPEndPoint IPEndP;
        /// <summary>
        /// IPv4 text of the chosen network interface, set by GetIpFromInterface; when longer than
        /// one character, command sockets bind to it so their traffic leaves through that
        /// interface.
        /// </summary>
        private string sInterface;
        /// <summary>
        /// Next MAC to give a board: btnInit_Click reads it from file, SendInit sends it, then
        /// IncrementMAC advances it before it is saved.
        /// </summary>
        private byte[] MAC = new byte[6];

        /// <summary>
        /// Decoded reply of the last UnpackRainbowData call; its Payload must hold MAX_PAYLOAD_SIZE
        /// bytes before the first call.
        /// </summary>
        public rainbow_data rnbData;
        /// <summary>
        /// Index into cameraParameter that BuildLocalSettingString uses for camera frames; it is
        /// public and this form is handed to frmCamera and frmCameraNum through FM. RequestCameras
        /// and SetCameras set it to 0 after closing their socket, and SendImageRequest after an
        /// acknowledged request.
        /// </summary>
        public byte CameraNum = 0;

        /// <summary>
        /// Settings of four cameras, one per CameraNum value 0 to 3; RequestCameras fills them and
        /// SetCameras sends them back.
        /// </summary>
        public CameraParam[] cameraParameter = new CameraParam[4];

        /// <summary>
        /// Created in frmMain_Load from the startup path; serves the options, MAC, CSV and camera
        /// database files used here.
        /// </summary>
        public Files FileManager;
        public CameraDB cameraDB;

        /// <summary>
        /// What DecodeRxBuffer and SendSearch record for one discovered board; fields after
        /// BoardType are set only when the reply's length byte is large enough to cover them.
        /// </summary>
        public struct ResponseData
        {
            public byte BoardType;
            public byte BoardID;
            public string MAC;
            public string IPAddress;
            public string ClientIPAddress;
            public string Version;
            public string AppTitle;
            /// <summary>
            /// Raw MAC bytes, six long; MAC holds the same value as 12 uppercase hex digits.
            /// </summary>
            public byte[] bMAC;
        }


        /// <summary>
        /// Managed form of the record the native library fills and reads; field order and types
        /// must match it for marshalling.
        /// </summary>
        public struct rainbow_data
        {
            public UInt64 Address;
            /// <summary>
            /// ByValArray marshals exactly MAX_PAYLOAD_SIZE bytes, so Payload must be an array of
            /// that length whenever the struct is passed.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_PAYLOAD_SIZE)]
            public byte[] Payload;
            public ushort Payload_Length;
            public uint Signature;
            public ushort DataType;
            public ushort Flags;
            public byte Media;
            public UInt32 IPAddress;
            public ushort IPPort;
            public byte Type;
        };

        /// <summary>
        /// Decodes DataLen bytes starting at Buffer into Data and returns the data type found. Each
        /// ref byte argument passes the address of an array's first element, which is why callers
        /// write ref Buffer[0]. Every call here passes Seed 0 and UseToken 0.
        /// </summary>
        [DllImport("RainbowPrt.dll", EntryPoint="UnpackRainbowData")]
        public static extern ushort UnpackRainbowData(ref byte Buffer, ushort DataLen, ref rainbow_data Data, UInt32 Seed, ref byte Rnb_Error, byte UseToken, ref byte Token);

        /// <summary>
        /// Frames a payload into Buffer and returns the frame length; callers send that many bytes
        /// of Buffer.
        /// </summary>
        [DllImport("RainbowPrt.dll", EntryPoint="BuildRainbowData")]
        public static extern ushort BuildRainbowData(ref byte Buffer, ushort DataType, UInt64 Address, ushort Flags, ref byte Payload, UInt32 Seed, ushort Payload_Length, byte Media, UInt32 IPAddress, ushort IPPort, byte UseToken, ref byte Token, byte Type);

        /// <summary>
        /// Creates one CameraParam per camera slot, passing its index.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            dlnet.InitLib();
            for(int i = 0; i < 4; ++i)
            {
                cameraParameter[i] = new CameraParam((byte)i);
            }
        }

        /// <summary>
        /// Finds the adapter whose Description equals Options.sInterface and keeps its first IPv4
        /// unicast address in sInterface. With no matching adapter, or one without IPv4, sInterface
        /// keeps its earlier value.
        /// </summary>
        private void GetIpFromInterface()
        {
            NetworkInterface[] nic = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface a in nic)
            {
                if (a.Description == Options.sInterface)
                {
                    foreach (UnicastIPAddressInformation ip in a.GetIPProperties().UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            sInterface = ip.Address.ToString();
                            break;
                        }
                    }
                    // Stops at the first adapter with that description even when it had no IPv4
                    // address.
                    break;
                }
            }
        }

        /// <summary>
        /// Adds one to the last two MAC bytes taken as a 16-bit big-endian number. Example:
        /// MAC[4]=0x12, MAC[5]=0xFF gives 0x12FF+1 = 0x1300, so MAC[4]=0x13 and MAC[5]=0x00; from
        /// 0xFFFF both bytes wrap to 0x00 and MAC[0] to MAC[3] stay unchanged.
        /// </summary>
        private void IncrementMAC()
        {
            int i = 0;

            i = MAC[4];
            i = i << 8;
            i = i | MAC[5];
            i++;

            MAC[5] = (byte)i;
            MAC[4] = (byte)(i >> 8);
        }

        /// <summary>
        /// Linear check over the stored slots so a board that answers the broadcast more than once
        /// is listed once.
        /// </summary>
        private bool IPExist(string IPAddr)
        {
            int i;

            for (i = 0; i < NumResponse; i++)
            {
                if ((resData[i].IPAddress != null) && (resData[i].IPAddress == IPAddr))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Resets all 255 slots, not just the first NumResponse; bMAC must already be allocated,
        /// which frmMain_Load does.
        /// </summary>
        private void ClearResData()
        {
            int i;

            for (i = 0; i < 255; i++)
            {
                resData[i].AppTitle = string.Empty;
                Array.Clear(resData[i].bMAC, 0, resData[i].bMAC.Length);
                resData[i].BoardID = 0;
                resData[i].BoardType = 0;
                resData[i].ClientIPAddress = string.Empty;
                resData[i].IPAddress = string.Empty;
                resData[i].MAC = string.Empty;
                resData[i].Version = string.Empty;
            }
        }

        /// <summary>
        /// Rotates the four time bytes right by one position: bytes [A,B,C,D] from DataOraSecondi
        /// become [D,A,B,C].
        /// </summary>
        byte[] MakeFirma()
        {
            byte[] datetime = new byte[4];

            byte tmp = 0;
            byte tmp2 = 0;

            // The array allocated above is replaced by the one DataOraSecondi returns.
            datetime = DataOraSecondi();

            tmp = datetime[0];
            datetime[0] = datetime[3];
            tmp2 = datetime[1];
            datetime[1] = tmp;
            tmp = datetime[2];
            datetime[2] = tmp2;
            datetime[3] = tmp;

            return datetime;
        }

        /// <summary>
        /// Returns the seconds elapsed from the fixed base date to the current local time as four
        /// big-endian bytes; Convert.ToUInt32 rounds the fractional seconds to the nearest whole
        /// number. Example: 0x01020304 seconds gives bytes 01 02 03 04.
        /// </summary>
        private byte[] DataOraSecondi()
        {
            byte[] datetime = new byte[4];

            DateTime base_date = new DateTime(2010, 1, 1);
            DateTime Date_Time = DateTime.Now;

            long diff_tick = Date_Time.Ticks - base_date.Ticks;

            TimeSpan ts = new TimeSpan(diff_tick);

            UInt32 tmp = Convert.ToUInt32(ts.TotalSeconds);

            datetime[0] = (byte)(tmp >> 24);
            datetime[1] = (byte)(tmp >> 16);
            datetime[2] = (byte)(tmp >> 8);
            datetime[3] = (byte)(tmp);

            return (datetime);
        }

        /// <summary>
        /// Sixteen bytes from the cryptographic random generator, copied into the set-MAC payload.
        /// </summary>
        byte[] MakeSeed()
        {
            byte[] seed = new byte[16];

            using (RandomNumberGenerator Rng = RandomNumberGenerator.Create())
            {
                Rng.GetBytes(seed);
            }

            return (seed);
        }

        /// <summary>
        /// Asks the selected board for an on-demand image of camera CameraNum, which the caller
        /// sets beforehand, and returns true only on an RNB_ACK reply.
        /// </summary>
        bool SendImageRequest()
        {
            byte[] token = new byte[16];
            byte Rnb_Err = 0;
            ushort DataType = 0;

            // Every command method opens with this check because it reads the target address from
            // the selected row.
            if (lstElements.SelectedItems.Count == 0)
            {
                MessageBox.Show("Select an Element to Continue", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            int SelectedRow = -1;
            // The row index doubles as the resData index because list rows are added in resData
            // order.
            SelectedRow = lstElements.SelectedItems[0].Index;
            IPAddress a = IPAddress.Parse(resData[SelectedRow].IPAddress);
            int len = 0;
            try
            {
                // IPEndP is built only when it is null. Each command sets it back to null when it
                // closes the socket or fails to connect, so the next command targets whichever row
                // is selected at that time.
                if (IPEndP == null)
                    IPEndP = new IPEndPoint(a, InitPort);
                Sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                Sock.ReceiveTimeout = Timeout;
                // Binding to port 0 lets the system pick the local port while fixing the source
                // interface. If sInterface is null, the Length access throws inside this try and
                // is reported as a connection failure.
                if (sInterface.Length > 1)
                {
                    Sock.Bind(new IPEndPoint(IPAddress.Parse(sInterface), 0));
                }
                Sock.Connect(IPEndP);
            }
            catch (Exception E)
            {
                Sock?.Close();
                IPEndP = null;
                Sock = null;
                MessageBox.Show("Impossible to connecto to the RainbowField", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // The frame carries only the camera index; a length of 0 means nothing was built, and
            // the send is skipped.
            len = BuildLocalSettingString(LOCAL_IMAGE_ONDEMAND);
            if (len > 0)
                Sock.Send(Buffer, len, SocketFlags.None);

            // Two seconds for the acknowledgement instead of Timeout.
            Sock.ReceiveTimeout = 2000;
            try
            {
                len = Sock.Receive(Buffer);
            }
            catch (Exception E)
            {
                len = 0;
            }
            // After a receive timeout len is 0, and the check below treats any data type other
            // than RNB_ACK as failure.
            DataType = UnpackRainbowData(ref Buffer[0], (ushort)len, ref rnbData, 0, ref Rnb_Err, 0, ref token[0]);
            if (DataType != RNB_ACK)
            {
                Sock.Close();
                IPEndP = null;
                Sock = null;

                return false;
            }

            Sock.Close();
            IPEndP = null;
            Sock = null;

            // Resets the camera index for the next command.
            CameraNum = 0;
            return true;
        }

        /// <summary>
        /// Reads the settings of cameras 0 to 3 from the selected board over one connection, one
        /// request and reply per camera, and parses each reply into cameraParameter. It stops at
        /// the first reply whose type is not RNB_LOCAL_GET_CAMERA_PARAM and then reports failure.
        /// </summary>
        bool RequestCameras()
        {
            byte[] token = new byte[16];
            byte Rnb_Err = 0;
            ushort DataType = 0;
            int i,j,k;
            UInt32 tmp = 0;
            // Scratch space for one string field; the longest read loop takes 128 bytes, its size.
            byte[] IPStr = new byte[128];
            int Strlen = 0;
            
            if (lstElements.SelectedItems.Count == 0)
            {
                MessageBox.Show("Select an Element to Continue", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            int SelectedRow = -1;
            SelectedRow = lstElements.SelectedItems[0].Index;
            IPAddress a = IPAddress.Parse(resData[SelectedRow].IPAddress);
            int len = 0;
            try
            {
                if (IPEndP == null)
                    IPEndP = new IPEndPoint(a, InitPort);
                Sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                if (sInterface.Length > 1)
                {
                    Sock.Bind(new IPEndPoint(IPAddress.Parse(sInterface), 0));
                }
                Sock.ReceiveTimeout = Timeout;
                Sock.Connect(IPEndP);
            }
            catch (Exception E)
            {
                Sock?.Close();
                IPEndP = null;
                Sock = null;
                MessageBox.Show("Impossible to connecto to the RainbowField", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // CameraNum selects both the index sent in the request and the cameraParameter entry
            // the reply fills.
            for (i = 0; i < 4; i++)
            {
                CameraNum = (byte)i;
                len = BuildLocalSettingString(LOCAL_GET_IMAGE_PARAM);
                if (len > 0)
                    Sock.Send(Buffer, len, SocketFlags.None);

                // One second per camera reply; a timeout leaves len at 0, and the type check below
                // ends the loop.
                Sock.ReceiveTimeout = 1000;
                try
                {
                    len = Sock.Receive(Buffer);
                }
                catch (Exception E)
                {
                    len = 0;
                }
                DataType = UnpackRainbowData(ref Buffer[0], (ushort)len, ref rnbData, 0, ref Rnb_Err, 0, ref token[0]);
                if (DataType != RNB_LOCAL_GET_CAMERA_PARAM)
                {
                    break;
                }

                // k walks rnbData.Payload; the layout read here mirrors what
                // BuildLocalSettingString writes for LOCAL_SET_IMAGE_PARAM.
                k = 0;
                k++; // Get the cameraNum first !!
                { // Url
                    cameraParameter[CameraNum].Url = string.Empty;
                    Strlen = 0;
                    // Copies bytes up to a zero byte, which is consumed; if 128 bytes pass with no
                    // zero, the loop ends with k on the next byte and no terminator skipped.
                    for (j = 0; j < 128; j++)
                    {
                        if( rnbData.Payload[k] == (byte)(0))
                        {
                            k++;
                            break;
                        }
                        IPStr[Strlen++] = rnbData.Payload[k++];
                    }
                    // Decoded with Encoding.Default, while the sending side writes each char as
                    // one byte.
                    cameraParameter[CameraNum].Url = Encoding.Default.GetString(IPStr, 0, Strlen);
                }
                { // IP Username
                    cameraParameter[CameraNum].Username = string.Empty;
                    Strlen = 0;
                    // Same scan as the URL, capped at 64 bytes; the password below uses the same
                    // cap.
                    for (j = 0; j < 64; j++)
                    {
                        if (rnbData.Payload[k] == (byte)(0))
                        {
                            k++;
                            break;
                        }
                        IPStr[Strlen++] = rnbData.Payload[k++];
                    }
                    cameraParameter[CameraNum].Username = Encoding.Default.GetString(IPStr, 0, Strlen);
                }
                { // IP Password
                    cameraParameter[CameraNum].Password = string.Empty;
                    Strlen = 0;
                    for (j = 0; j < 64; j++)
                    {
                        if (rnbData.Payload[k] == (byte)(0))
                        {
                            k++;
                            break;
                        }
                        IPStr[Strlen++] = rnbData.Payload[k++];
                    }
                    cameraParameter[CameraNum].Password = Encoding.Default.GetString(IPStr, 0, Strlen);
                }
                { // Address
                    // Four bytes, most significant first. Example: 0A 0B 0C 0D gives uiAddress
                    // 0x0A0B0C0D.
                    tmp = (UInt32)rnbData.Payload[k++];   tmp <<= 24;  cameraParameter[CameraNum].uiAddress = tmp;
                    tmp = (UInt32)rnbData.Payload[k++];   tmp <<= 16;  cameraParameter[CameraNum].uiAddress |= tmp;
                    tmp = (UInt32)rnbData.Payload[k++];   tmp <<= 8;   cameraParameter[CameraNum].uiAddress |= tmp;
                    cameraParameter[CameraNum].uiAddress |= (UInt32)rnbData.Payload[k++];

                    cameraParameter[CameraNum].ConvertIPAddressToString();
                }
                { // Port
                    // Two bytes, high first: 0x1F then 0x90 gives 0x1F90 = 8080.
                    tmp = (UInt32)rnbData.Payload[k++];   tmp <<= 8;     cameraParameter[CameraNum].IPPort = (int)tmp;
                    cameraParameter[CameraNum].IPPort |= rnbData.Payload[k++];
                }
                {
                    // Single byte.
                    cameraParameter[CameraNum].FrameDimension = rnbData.Payload[k++];
                }
                { // Sensors
                    // Four 16-bit sensor values, high byte first, eight bytes in all.
                    for (int xx = 0; xx < 4; ++xx)
                    {
                        tmp = (UInt32)rnbData.Payload[k++]; tmp <<= 8; cameraParameter[CameraNum].Sensors[xx]  = (ushort)tmp;
                        cameraParameter[CameraNum].Sensors[xx] |= rnbData.Payload[k++];
                    }
                }
                {
                    // Brand and model are 16-bit, high byte first; with them the fixed part after
                    // the three strings totals 4+2+1+8+2+2 = 19 bytes.
                    tmp = (UInt32)rnbData.Payload[k++]; tmp <<= 8; cameraParameter[CameraNum].CameraBrand = (ushort)tmp;
                    cameraParameter[CameraNum].CameraBrand |= rnbData.Payload[k++];
                }
                {
                    tmp = (UInt32)rnbData.Payload[k++]; tmp <<= 8; cameraParameter[CameraNum].CameraModel = (ushort)tmp;
                    cameraParameter[CameraNum].CameraModel |= rnbData.Payload[k++];
                }
            }

            // Closed once, after all four exchanges or after the first failed one.
            Sock.Close();
            IPEndP = null;
            Sock = null;

            CameraNum = 0;

            // DataType still holds the last reply's type, so any early break lands here.
            if (DataType != RNB_LOCAL_GET_CAMERA_PARAM)
            {
                MessageBox.Show("Impossible to Get cameras parameter", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the four cameraParameter entries to the selected board over one connection, one
        /// frame per camera, each needing an RNB_ACK before the next is sent.
        /// </summary>
        bool SetCameras()
        {
            byte[] token = new byte[16];
            byte Rnb_Err = 0;
            ushort DataType = 0;
            int i;

            if (lstElements.SelectedItems.Count == 0)
            {
                MessageBox.Show("Select an Element to Continue", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            int SelectedRow = -1;
            SelectedRow = lstElements.SelectedItems[0].Index;
            IPAddress a = IPAddress.Parse(resData[SelectedRow].IPAddress);
            int len = 0;
            try
            {
                if (IPEndP == null)
                    IPEndP = new IPEndPoint(a, InitPort);
                Sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                if (sInterface.Length > 1)
                {
                    Sock.Bind(new IPEndPoint(IPAddress.Parse(sInterface), 0));
                }
                Sock.ReceiveTimeout = Timeout;
                Sock.Connect(IPEndP);
            }
            catch (Exception E)
            {
                Sock?.Close();
                IPEndP = null;
                Sock = null;
                MessageBox.Show("Impossible to connecto to the RainbowField", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            for (i = 0; i < 4; i++)
            {
                CameraNum = (byte)i;
                // BuildLocalSettingString reads cameraParameter[CameraNum], so CameraNum must be
                // set first.
                len = BuildLocalSettingString(LOCAL_SET_IMAGE_PARAM);
                if (len > 0)
                    Sock.Send(Buffer, len, SocketFlags.None);

                Sock.ReceiveTimeout = 1000;
                try
                {
                    len = Sock.Receive(Buffer);
                }
                catch (Exception E)
                {
                    len = 0;
                }
                DataType = UnpackRainbowData(ref Buffer[0], (ushort)len, ref rnbData, 0, ref Rnb_Err, 0, ref token[0]);
                if (DataType != RNB_ACK)
                {
                    break;
                }
            }
            
            Sock.Close();
            IPEndP = null;
            Sock = null;

            CameraNum = 0;

            // The loop leaves DataType at the last reply's type, so a camera that was not
            // acknowledged shows here.
            if (DataType != RNB_ACK)
            {
                MessageBox.Show("Impossible to Set cameras Parameters", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the MAC field to the selected board and returns true only on an RNB_LOCAL_ANSWER
        /// reply whose first payload byte is the accepted answer byte. btnInit_Click must load MAC
        /// before calling.
        /// </summary>
        bool SendInit()
        {
            byte[] token = new byte[16];
            byte Rnb_Err = 0;
            ushort DataType = 0;

            if (lstElements.SelectedItems.Count == 0)
            {
                MessageBox.Show("Select an Element to Continue", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            int SelectedRow = -1;
            SelectedRow = lstElements.SelectedItems[0].Index;
            IPAddress a = IPAddress.Parse(resData[SelectedRow].IPAddress);
            int len = 0;
            try
            {
                if (IPEndP == null)
                    IPEndP = new IPEndPoint(a, InitPort);
                Sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                if (sInterface.Length > 1)
                {
                    Sock.Bind(new IPEndPoint(IPAddress.Parse(sInterface), 0));
                }                
                Sock.ReceiveTimeout = Timeout;
                Sock.Connect(IPEndP);
            }
            catch (Exception E)
            {
                Sock?.Close();
                IPEndP = null;
                Sock = null;
                MessageBox.Show("Impossible to connecto to the RainbowField", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // The payload is 30 bytes: 6 MAC bytes, 16 random seed bytes, 4 bytes from MakeFirma
            // and 4 time bytes.
            len = BuildLocalSettingString(LOCAL_CMD_SET_MAC);
            if (len > 0)
                Sock.Send(Buffer, len, SocketFlags.None);

            Sock.ReceiveTimeout = 1000;
            try
            {
                len = Sock.Receive(Buffer);
            }
            catch (Exception E)
            {
                len = 0;
            }
            DataType = UnpackRainbowData(ref Buffer[0], (ushort)len, ref rnbData, 0, ref Rnb_Err, 0, ref token[0]);
            // The socket is closed before the reply is checked; rnbData keeps the decoded copy.
            Sock.Close();
            IPEndP = null;
            Sock = null;

            if( (DataType == RNB_LOCAL_ANSWER) && (rnbData.Payload[0] == (byte)0x41) ) // (A)
            {
                MessageBox.Show("MAC Address Set!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }

            MessageBox.Show("Impossible to Set the MAC address to the Rainbow Field", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;

        }

        /// <summary>
        /// Opens a text session on dbgPort and sends a login line made of $login, the last two MAC
        /// bytes as lowercase hex, and the password, ended by a carriage return. Example:
        /// bMAC[4]=0x1A and bMAC[5]=0x2B give $login1a2b followed by the password. On success Sock
        /// stays open and IPEndP set, so SendReboot and SetUpgradeMode send their line on the same
        /// connection and close it.
        /// </summary>
        bool SendLogin(ResponseData data, string password)
        {
            string sCommand = "$login" + data.bMAC[4].ToString("X2").ToLower() + data.bMAC[5].ToString("X2").ToLower() + password;

            IPAddress a = IPAddress.Parse(data.IPAddress);
            int len = 0;
            byte[] line = new byte[32];
            try
            {
                // Text commands use dbgPort rather than InitPort.
                if (IPEndP == null)
                    IPEndP = new IPEndPoint(a, dbgPort);
                Sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                Sock.ReceiveTimeout = Timeout;
                if (sInterface.Length > 1)
                {
                    Sock.Bind(new IPEndPoint(IPAddress.Parse(sInterface), 0));
                }
                Sock.Connect(IPEndP);
            }
            catch (Exception E)
            {
                Sock?.Close();
                IPEndP = null;
                Sock = null;
                MessageBox.Show("Impossible to connecto to the RainbowField", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            { // wait for login and password
                // With the pauses here and below, a login blocks the UI thread for about two
                // seconds plus the read.
                Thread.Sleep(500);
                Sock.Send(Encoding.UTF8.GetBytes(sCommand));
                line[0] = (byte)13;
                // Byte 13 is a carriage return, sent on its own to end the line.
                Sock.Send(line, 1, SocketFlags.None);
            }

            Thread.Sleep(500);

            { // Wait for Tx
                Sock.ReceiveTimeout = 1000;
                try
                {
                    // Any data within one second counts as an answer; its content is not checked.
                    len = Sock.Receive(Buffer);
                }
                catch (Exception E)
                {
                    Sock.Close();
                    IPEndP = null;
                    Sock = null;

                    return false;
                }
            }

            Thread.Sleep(1000);

            // Receive returns 0 when the peer has closed the connection, which counts as failure.
            if (len > 0)
            {
                return true;
            }

            Sock.Close();
            IPEndP = null;
            Sock = null;
            return false;
        }

        /// <summary>
        /// Logs in with the given password and, if that works, sends $reboot plus a carriage return
        /// on the same socket, waits one second and closes. True means the line was sent; no reply
        /// is read.
        /// </summary>
        bool SendReboot(ResponseData data, string password)
        {
            string sCommand = "$reboot";

            byte[] line = new byte[32];

            if (!SendLogin(data, password))
            {
                return false;
            }
            Sock.Send(Encoding.UTF8.GetBytes(sCommand));
            line[0] = (byte)13;
            Sock.Send(line, 1, SocketFlags.None);

            Thread.Sleep(1000);
            Sock.Close();
            IPEndP = null;
            Sock = null;

            return true;
        }
        /// <summary>
        /// Same sequence as SendReboot with the $fwupgrd line; btnUpdateFW_Click starts the flasher
        /// only after this returns true.
        /// </summary>
        bool SetUpgradeMode(ResponseData data, string password)
        {
            string sCommand = "$fwupgrd";

            byte[] line = new byte[32];

            if (!SendLogin(data, password))
            {
                return false;
            }
            Sock.Send(Encoding.UTF8.GetBytes(sCommand));
            line[0] = (byte)13;
            Sock.Send(line, 1, SocketFlags.None);

            Thread.Sleep(1000);
            Sock.Close();
            IPEndP = null;
            Sock = null;

            return true;
        }

        /// <summary>
        /// Sends the reset-to-default frame and returns true when a read completes within one
        /// second, even a zero-byte one; the reply is not decoded. btnResetDefault_Click does not
        /// use the result.
        /// </summary>
        bool SendResetDefault()
        {
            byte[] token = new byte[16];
            byte Rnb_Err = 0;

            if (lstElements.SelectedItems.Count == 0)
            {
                MessageBox.Show("Select an Element to Continue", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            int SelectedRow = -1;
            SelectedRow = lstElements.SelectedItems[0].Index;
            IPAddress a = IPAddress.Parse(resData[SelectedRow].IPAddress);
            int len = 0;
            try
            {
                if (IPEndP == null)
                    IPEndP = new IPEndPoint(a, InitPort);
                Sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                if (sInterface.Length > 1)
                {
                    Sock.Bind(new IPEndPoint(IPAddress.Parse(sInterface), 0));
                }
                Sock.ReceiveTimeout = Timeout;
                Sock.Connect(IPEndP);
            }
            catch (Exception E)
            {
                Sock?.Close();
                IPEndP = null;
                Sock = null;
                MessageBox.Show("Impossible to connecto to the RainbowField", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            len = BuildLocalSettingString(LOCAL_CMD_RESET_DEFAULT);
            if (len > 0)
                Sock.Send(Buffer, len, SocketFlags.None);

            Thread.Sleep(100);

            Sock.ReceiveTimeout = 1000;
            try
            {
                len = Sock.Receive(Buffer);
            }
            catch (Exception E)
            {
                Sock.Close();
                IPEndP = null;
                Sock = null;

                return false;
            }

            Sock.Close();
            IPEndP = null;
            Sock = null;

            return true;
        }

        /// <summary>
        /// Factory check over both links: opens the serial port, sends the test frame over TCP and,
        /// after an accepted answer, reads six bytes from the serial port. The test passes only
        /// when those bytes equal the selected board's MAC as parsed from its 12-digit hex string.
        /// </summary>
        bool SendTest()
        {
            byte[] token = new byte[16];
            byte Rnb_Err = 0;

            if (lstElements.SelectedItems.Count == 0)
            {
                MessageBox.Show("Select an Element to Continue", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            int SelectedRow = -1;
            SelectedRow = lstElements.SelectedItems[0].Index;
            IPAddress a = IPAddress.Parse(resData[SelectedRow].IPAddress);
            int len = 0;
            ushort DataType = 0;

            // 9600 baud, 8 data bits, no parity, one stop bit, no handshake; the port name is COM
            // followed by Options.PortNumber, so 3 opens COM3.
            serialPort1.BaudRate = 9600;
            serialPort1.PortName = "COM" + Options.PortNumber;
            serialPort1.Parity = Parity.None;
            serialPort1.StopBits = StopBits.One;
            serialPort1.DataBits = 8;
            serialPort1.Handshake = Handshake.None;
            serialPort1.DtrEnable = false;
            serialPort1.ReadBufferSize = 1024;
            // Each serial read waits at most one second.
            serialPort1.ReadTimeout = 1000;
            try
            {
                serialPort1.Open();
            }
            catch (Exception E)
            {
                MessageBox.Show("Impossible to open the serial port", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            try
            {
                if (IPEndP == null)
                    IPEndP = new IPEndPoint(a, InitPort);
                Sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                if (sInterface.Length > 1)
                {
                    Sock.Bind(new IPEndPoint(IPAddress.Parse(sInterface), 0));
                }
                Sock.ReceiveTimeout = Timeout;
                Sock.Connect(IPEndP);
            }
            catch (Exception E)
            {
                // The serial port opened above is closed on this path too.
                serialPort1.Close();
                Sock?.Close();
                IPEndP = null;
                Sock = null;
                MessageBox.Show("Impossible to connecto to the RainbowField", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            bool Result = false;

            len = BuildLocalSettingString(LOCAL_CMD_TEST);
            if (len > 0)
                Sock.Send(Buffer, len, SocketFlags.None);

            Sock.ReceiveTimeout = 1000;
            try
            {
                len = Sock.Receive(Buffer);
            }
            catch (Exception E)
            {
                len = 0;
                Result = false;
            }

            { //timeout
                int x; int c;
                string Mac = string.Empty;
                byte MacVal = 0;

                if (len > 0)
                {
                    DataType = UnpackRainbowData(ref Buffer[0], (ushort)len, ref rnbData, 0, ref Rnb_Err, 0, ref token[0]);
                    if ((DataType == RNB_LOCAL_ANSWER) && (rnbData.Payload[0] == (byte)0x41)) // (A)
                    {
    
                        // The six bytes may come in more than one read, and a read timeout ends
                        // with fewer.
                        len = 0;
                        try
                        {
                            while (len < 6)
                                len += serialPort1.Read(Buffer, len, 6 - len);
                        }
                        catch (TimeoutException)
                        {
                        }
                        // Fewer than six bytes leaves Result false.
                        if (len == 6)
                        {
                            // c steps two hex digits per byte: for MAC 0A1B2C3D4E5F, byte 0 is
                            // parsed from 0A, byte 1 from 1B, and so on.
                            c = 0;
                            for (x = 0; x < 6; x++)
                            {
                                Mac = string.Empty;
                                Mac += resData[SelectedRow].MAC[c++];
                                Mac += resData[SelectedRow].MAC[c++];
                                MacVal = byte.Parse(Mac, System.Globalization.NumberStyles.HexNumber);
                                // The first mismatch sets Result false and stops, so Result ends
                                // true only when all six bytes match.
                                if (MacVal != Buffer[x])
                                {
                                    Result = false;
                                    break;

                                }
                                else
                                {
                                    Result = true;
                                }
                            }

                        }
                    }
                }
                else
                {
                    Result = false; //After Timeout
                }
            }

            // Both links are closed on every path after a successful connect.
            Sock.Close();
            IPEndP = null;
            Sock = null;
            serialPort1.Close();

            return Result;
        }

        /// <summary>
        /// Builds the frame for one local command into the shared Buffer through BuildRainbowData
        /// and returns its length; a Command with no case returns 0. The camera cases read
        /// cameraParameter[CameraNum].
        /// </summary>
        private ushort BuildLocalSettingString(byte Command)
        {
            int i = 0;
            int f = 0;

            byte[] seed;
            byte[] firma;
            byte[] datetime;

            byte[] token = new byte[16];
            ushort len2 = 0;

            // Zero-filled on each call, so the test and reset frames pass an empty payload with
            // length 0.
            byte[] Payload = new byte[MAX_BUFFER_SIZE];

            char tmp;
            switch (Command)
            {
                case LOCAL_CMD_SET_MAC:
                    seed = MakeSeed();
                    firma = MakeFirma();
                    datetime = DataOraSecondi();

                    // Order in the payload: MAC, seed, firma, time; i ends at 30.
                    Payload[i++] = MAC[0]; Payload[i++] = MAC[1]; Payload[i++] = MAC[2]; Payload[i++] = MAC[3]; Payload[i++] = MAC[4]; Payload[i++] = MAC[5];

                    for (f = 0; f < 16; f++)
                        Payload[i++] = seed[f];

                    Payload[i++] = firma[0]; Payload[i++] = firma[1]; Payload[i++] = firma[2]; Payload[i++] = firma[3];

                    Payload[i++] = datetime[0]; Payload[i++] = datetime[1]; Payload[i++] = datetime[2]; Payload[i++] = datetime[3];

                    len2 = BuildRainbowData(ref Buffer[0], RNB_LOCAL_SET_MAC, 0, 0, ref Payload[0], 0, (ushort)i, 0, 0, 0, 0, ref token[0], 0);
                    break;
                case LOCAL_CMD_TEST:
                    len2 = BuildRainbowData(ref Buffer[0], RNB_LOCAL_TEST, 0, 0, ref Payload[0], 0, 0, 0, 0, 0, 0, ref token[0], 0);
                    break;
                case LOCAL_CMD_RESET_DEFAULT:
                    len2 = BuildRainbowData(ref Buffer[0], RNB_LOCAL_RESET_DEFAULT, 0, 0, ref Payload[0], 0, 0, 0, 0, 0, 0, ref token[0], 0);
                    break;

                case LOCAL_SET_IMAGE_PARAM:
                    i = 0;
                    // Each string is written one byte per char, keeping only the char's low 8
                    // bits, and ended by a zero byte.
                    Payload[i++] = CameraNum;
                    for( f=0; f<cameraParameter[CameraNum].Url.Length; f++)
                    {
                        tmp = cameraParameter[CameraNum].Url[f];
                        Payload[i++] = (byte)tmp;
                    }
                    Payload[i++] = (byte)(0);
                    for (f = 0; f < cameraParameter[CameraNum].Username.Length; ++f)
                    {
                        tmp = cameraParameter[CameraNum].Username[f];
                        Payload[i++] = (byte)tmp;
                    }
                    Payload[i++] = (byte)(0);
                    for (f = 0; f < cameraParameter[CameraNum].Password.Length; ++f)
                    {
                        tmp = cameraParameter[CameraNum].Password[f];
                        Payload[i++] = (byte)tmp;
                    }
                    Payload[i++] = (byte)(0);

                    // Refreshes uiAddress before its four bytes are written, high first.
                    cameraParameter[CameraNum].ConvertIPAddressToLong();
                    Payload[i++] = (byte)(cameraParameter[CameraNum].uiAddress >> 24);
                    Payload[i++] = (byte)(cameraParameter[CameraNum].uiAddress >> 16);
                    Payload[i++] = (byte)(cameraParameter[CameraNum].uiAddress >> 8);
                    Payload[i++] = (byte)(cameraParameter[CameraNum].uiAddress);

                    // Port as two bytes, high first, then one frame byte, four 16-bit sensors,
                    // brand and model. Example: Url abc, empty Username and Password p give
                    // 1+4+1+2+4+2+1+8+2+2 = 27 bytes.
                    Payload[i++] = (byte)(cameraParameter[CameraNum].IPPort >> 8);
                    Payload[i++] = (byte)(cameraParameter[CameraNum].IPPort);
                    Payload[i++] = (byte)(cameraParameter[CameraNum].FrameDimension);
                    for (f = 0; f < 4; ++f)
                    {
                        Payload[i++] = (byte)(cameraParameter[CameraNum].Sensors[f] >> 8);
                        Payload[i++] = (byte)(cameraParameter[CameraNum].Sensors[f]);
                    }
                    Payload[i++] = (byte)(cameraParameter[CameraNum].CameraBrand >> 8);
                    Payload[i++] = (byte)(cameraParameter[CameraNum].CameraBrand);
                    Payload[i++] = (byte)(cameraParameter[CameraNum].CameraModel >> 8);
                    Payload[i++] = (byte)(cameraParameter[CameraNum].CameraModel);

                    // Sent with the RNB_LOCAL_GET_CAMERA_PARAM type, the same type RequestCameras
                    // accepts as a reply.
                    len2 = BuildRainbowData(ref Buffer[0], RNB_LOCAL_GET_CAMERA_PARAM, 0, 0, ref Payload[0], 0, (ushort)(i), 0, 0, 0, 0, ref token[0], 0);
                    break;

                case LOCAL_GET_IMAGE_PARAM:
                    i = 0;
                    Payload[i++] = CameraNum;

                    // Only the camera index is sent.
                    len2 = BuildRainbowData(ref Buffer[0], RNB_LOCAL_CAMERA_REQUEST, 0, 0, ref Payload[0], 0, (ushort)(i), 0, 0, 0, 0, ref token[0], 0);
                    break;

                case LOCAL_IMAGE_ONDEMAND:
                    i = 0;
                    Payload[i++] = CameraNum;

                    len2 = BuildRainbowData(ref Buffer[0], RNB_IMAGE_STREAM_REQUEST, 0, 0, ref Payload[0], 0, (ushort)(i), 0, 0, 0, 0, ref token[0], 0);
                    break;
            }

            return len2;
        }

        /// <summary>
        /// Broadcasts one discovery request and gathers replies into resData until a receive
        /// returns nothing. Needs sInterface, the IPv4 address of the chosen interface.
        /// </summary>
        private void SendSearch()
        {
            if(sInterface == null || sInterface.Length == 0)
            {
                MessageBox.Show("Network interface not set!" + Environment.NewLine + "Set the network interface in the options.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            var buffInterface = System.Text.Encoding.UTF8.GetBytes(sInterface);
            // dlnet gets the port and the interface address as UTF-8 bytes; the handle it returns
            // is closed by CloseSock at the end.
            IntPtr llsock = dlnet.SetSocketUDP(UDP_PORT, ref buffInterface[0]);
            
            int i;
            int res = 0;
            ushort buflen = 0;
            byte[] ip = new byte[16];
            string ipaddr = string.Empty;
            int port = 0;

            // Counting restarts at 0, and new replies overwrite the slots from the start.
            NumResponse = 0;

            i = 0;
            TxBuff[i++] = TAG_CMD;
            TxBuff[i++] = 0x04;
            TxBuff[i++] = CMD_DISCOVER_TARGET;

            // Complement checksum so the four bytes sum to 0 mod 256: 0xFF+0x04+0x02 = 0x105 =
            // 261, and (256-261) & 255 = 251 = 0xFB.
            var checksum = TAG_CMD + 0x04 + CMD_DISCOVER_TARGET;
            var checksumComplement = (256 - checksum) & 255;

            TxBuff[i++] = (byte)checksumComplement;

            Array.Resize(ref TxBuff, i);

            // Destination is the broadcast address from the options, turned into bytes by dlnet.
            ip = dlnet.CovertIPAddress(Options.BroadcastValue);

            dlnet.SendPacketUDP(ref TxBuff[0], llsock, ref ip[0], UDP_PORT, i, ref buflen);
            Array.Clear(ip, 0, ip.Length);

            Cursor.Current = Cursors.WaitCursor;

            res = dlnet.ReceivePacketUDP(llsock, ref RxBuff[0], Timeout, ref ip[0], ref port, ref buflen);
            Array.Clear(ip, 0, ip.Length);

            // Each pass waits two seconds, then up to Timeout ms for a reply; the loop ends at the
            // first receive that returns zero or less, so a search takes several seconds even when
            // nothing answers.
            do
            {
                System.Threading.Thread.Sleep(2000);
                res = dlnet.ReceivePacketUDP(llsock, ref RxBuff[0], Timeout, ref ip[0], ref port, ref buflen);
                if (res > 0)
                {
                    ipaddr = dlnet.ConvertIPAddress(ip);
                    // A reply is kept only when a slot is free, its sender is new and it decodes.
                    // DecodeRxBuffer writes into slot NumResponse, which is kept only when
                    // NumResponse moves past it.
                    if (NumResponse < resData.Length && !IPExist(ipaddr) && DecodeRxBuffer(res))
                    {
                        resData[NumResponse].IPAddress = ipaddr;
                        NumResponse++;
                    }
                }
            } while (res > 0);

            dlnet.CloseSock(llsock);
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Validates and parses a discovery reply in RxBuff into resData[NumResponse]. Byte 1 is
        /// the frame length, and each field is read only when that length covers it.
        /// </summary>
        private bool DecodeRxBuffer(int Len)
        {
            int i;
            long bufferI = 0;
            long tmpI;

            if (RxBuff == null || RxBuff.Length == 0)
                return false;

            // At least four bytes, and the stated length must fit in what was received.
            if (Len < 4 || Len > RxBuff.Length || RxBuff[1] > Len)
                return false;

            if (RxBuff[0] != TAG_STATUS || RxBuff[1] < 0x04 || RxBuff[2] != CMD_DISCOVER_TARGET)
                return false;

            // Subtracting every byte of the frame, checksum included, must give 0 mod 256.
            // Example: FE 04 02 FC sums to 0x200, so cs1 & 0xff is 0.
            var cs1 = 0;

            for (int j = 0; j < RxBuff[1]; j++)
                cs1 = cs1 - RxBuff[j];

            if ((cs1 & 0xff) != 0)
                return false;

            // Nested length tests: type at offset 3, id at 4, client address at 5 to 8, MAC at 9
            // to 14, version at 15 to 18, and a title at 19 to 50 when the length exceeds 0x33.
            if (RxBuff[1] > 0x04)
            {
                resData[NumResponse].BoardType = RxBuff[3];

                if (RxBuff[1] > 0x05)
                {
                    resData[NumResponse].BoardID = RxBuff[4];

                    if(RxBuff[1]>0x09)
                    {
                        tmpI = RxBuff[5];
                        bufferI = tmpI << 24;
                        tmpI = RxBuff[6];
                        bufferI = bufferI | (tmpI << 16);
                        tmpI = RxBuff[7];
                        bufferI = bufferI | (tmpI << 8);
                        bufferI = bufferI | (RxBuff[8]);
                        // IPAddress(long) takes the lowest byte of the value as the first octet,
                        // so RxBuff[8] is shown first and RxBuff[5] last.
                        var clientIPAddress = new System.Net.IPAddress(bufferI);
                        resData[NumResponse].ClientIPAddress = clientIPAddress.ToString();

                        // Six bytes packed most significant first and printed as 12 uppercase hex
                        // digits; SendTest parses this string back two digits at a time.
                        if (RxBuff[1] > 0x0f)
                        {
                            tmpI = RxBuff[9];
                            bufferI = tmpI << 40;
                            tmpI = RxBuff[10];
                            bufferI = bufferI | (tmpI << 32);
                            tmpI = RxBuff[11];
                            bufferI = bufferI | (tmpI << 24);
                            tmpI = RxBuff[12];
                            bufferI = bufferI | (tmpI << 16);
                            tmpI = RxBuff[13];
                            bufferI = bufferI | (tmpI << 8);
                            bufferI = bufferI | (RxBuff[14]);

                            resData[NumResponse].bMAC[0] = RxBuff[9];
                            resData[NumResponse].bMAC[1] = RxBuff[10];
                            resData[NumResponse].bMAC[2] = RxBuff[11];
                            resData[NumResponse].bMAC[3] = RxBuff[12];
                            resData[NumResponse].bMAC[4] = RxBuff[13];
                            resData[NumResponse].bMAC[5] = RxBuff[14];

                            resData[NumResponse].MAC = string.Format("{0:X12}", bufferI);

                            // Version is little-endian, byte 15 lowest; the number is shown as
                            // hundreds and a two-digit remainder, so 123 reads 1.23 and 1005 reads
                            // 10.05.
                            if (RxBuff[1] > 0x13)
                            {
                                tmpI = RxBuff[18];
                                bufferI = tmpI << 24;
                                tmpI = RxBuff[17];
                                bufferI = bufferI | (tmpI << 16);
                                tmpI = RxBuff[16];
                                bufferI = bufferI | (tmpI << 8);
                                tmpI = RxBuff[15];
                                bufferI = bufferI | (tmpI);

                                resData[NumResponse].Version = (bufferI / 100).ToString();
                                resData[NumResponse].Version += ".";
                                resData[NumResponse].Version += (bufferI % 100).ToString("D2");
                                
                                if (RxBuff[1] > 0x33)
                                {
                                    resData[NumResponse].AppTitle = string.Empty;
                                    byte[] AppTitleBuffer = new byte[MAX_BUFFER_SIZE];
                                    for (i = 0; i < 32; i++)
                                    {
                                        AppTitleBuffer[i] = RxBuff[i + 19];
                                    }

                                    // Exactly 32 bytes are decoded as ASCII, so any zero bytes at
                                    // the end stay in the string.
                                    resData[NumResponse].AppTitle = Encoding.ASCII.GetString(AppTitleBuffer, 0, i);
                                }
                            }
                        }
                    }
                }
            }

            
            // Shorter frames that pass the checks are accepted with only their covered fields set.
            return true;
        }

        /// <summary>
        /// Adds an enabled inbound allow rule for this executable through the Windows Firewall COM
        /// objects, named and grouped as given; any failure is shown and returns false.
        /// </summary>
        private bool CreateRule(string sName, string sPort, NET_FW_IP_PROTOCOL_ ProtocolType, string sIpAdress, string sGroup = "")
        {
            try
            {
                INetFwRule FirewallRule = (INetFwRule)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule"));
                FirewallRule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                FirewallRule.Description = "Used to allow RainbowConfigurator";
                FirewallRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
                FirewallRule.Enabled = true;
                FirewallRule.Name = sName;
                FirewallRule.Grouping = sGroup;
                FirewallRule.ApplicationName = Application.ExecutablePath;

                INetFwPolicy2 firewallPolicy = (INetFwPolicy2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
                firewallPolicy.Rules.Add(FirewallRule); 

                return true;
            }catch(Exception E)
            {
                MessageBox.Show("Error Creating Firewall Rule : " + E.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

                                

        /// <summary>
        /// Startup order matters: option defaults and dlnet first, then FileManager, bMAC arrays
        /// for every slot, rnbData.Payload, saved options, the firewall rule, the camera database
        /// and finally the interface address.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            Options.DefaultOptions();
            dlnet.Initdlnet();

            FileManager = new Files(Application.StartupPath);
            for (int i = 0; i < 255; i++)
            {
                resData[i].bMAC = new byte[6];
            }
            // A valid special file shows the Initialize and Test buttons; otherwise they are
            // hidden.
            if (this.FileManager.SpecialFileValid())
            {
                btnInit.Visible = true;
                btnTest.Visible = true;
            }
            else
            {
                btnInit.Visible = false;
                btnTest.Visible = false;
            }
            
            rnbData = new rainbow_data();
            // This must run before any UnpackRainbowData call, because the marshaller copies
            // Payload as a fixed array of MAX_PAYLOAD_SIZE elements.
            rnbData.Payload = new byte[MAX_PAYLOAD_SIZE];
            FileManager.LoadOptions();

            //Firewall
            if (Options.FWRuleCreated == false)
            {
                // Creation is tried at each start until it succeeds once; the saved flag then
                // skips it.
                if (CreateRule("RainbowConfigurator", "0", NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP, "") == true)
                {
                    Options.FWRuleCreated = true;
                    FileManager.SaveOptions();
                }
            }

            //If the Camera file is updated
            if (FileManager.CheckForUpdateDB())
            {
                // The database is downloaded only if the user agrees.
                if (MessageBox.Show("There is an update for the cameras Database\nDownload it ?",Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question)== System.Windows.Forms.DialogResult.Yes)
                {
                    FileManager.DownloadDBFile();
                }
            }
            //Load Data
            cameraDB = new CameraDB(FileManager.CameraDBPath);

            // Without the database file the application exits; return skips ConnectDB and
            // GetIpFromInterface.
            if (!cameraDB.DBFileExist())
            {
                System.Windows.Forms.MessageBox.Show("Camera Database file does NOT exist! Reinstall application and retry!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Application.Exit();
                return;
            }
            
            cameraDB.ConnectDB();
            // Fills sInterface, which SendSearch and every command socket need.
            GetIpFromInterface();
        }

        /// <summary>
        /// Clears the list and all slots, runs discovery, then adds one row per stored board in
        /// slot order, so each row index equals its resData index.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            ListViewItem rowObj;

            lstElements.Items.Clear();
            ClearResData();

            SendSearch();

            for (int i = 0; i < NumResponse; i++)
            {
                rowObj = new ListViewItem(resData[i].IPAddress);
                rowObj.SubItems.Add(resData[i].MAC);
                rowObj.SubItems.Add(resData[i].AppTitle);
                rowObj.SubItems.Add(resData[i].Version);
                lstElements.Items.Add(rowObj);
            }
        }

        /// <summary>
        /// Opens the selected board's web page with the default handler; a failure to start is
        /// ignored.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            int SelectedRow = -1;

            if (lstElements.SelectedItems.Count == 0)
            {
                return;
            }

            SelectedRow = lstElements.SelectedItems[0].Index;

            var process1 = new System.Diagnostics.Process();
            try
            {
                process1.StartInfo.UseShellExecute = true;
                process1.StartInfo.FileName = "http://" + resData[SelectedRow].IPAddress + "/";
                process1.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Production step: loads the next MAC from file, writes it to the selected board, records
        /// it with an optional note in the CSV list, advances and saves the MAC, then waits three
        /// seconds and runs discovery again.
        /// </summary>
        private void btnInit_Click(object sender, EventArgs e)
        {
            MAC = FileManager.ReadLastMACFile();
            if (SendInit() == false)
                return;

            frmNote f = new frmNote();
            string s = string.Empty;
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                s = f.Nota;
            }

            // If the CSV row cannot be written, the MAC is not advanced or saved.
            if (FileManager.AddRowToCsv(MAC, s) == false)
            {
                MessageBox.Show("Impossible to write the list file", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            IncrementMAC();
            FileManager.UpdateMACFile(MAC);
            FileManager.UpdateMACOption(MAC);

            Thread.Sleep(3000);

            ListViewItem rowObj;

            lstElements.Items.Clear();

            SendSearch();

            for (int i = 0; i < NumResponse; i++)
            {
                rowObj = new ListViewItem(resData[i].IPAddress);
                rowObj.SubItems.Add(resData[i].MAC);
                rowObj.SubItems.Add(resData[i].AppTitle);
                rowObj.SubItems.Add(resData[i].Version);
                lstElements.Items.Add(rowObj);
            }
        }

        /// <summary>
        /// Starts the external eflash.exe. With no selection the manual dialog supplies address and
        /// MAC; with a selection the file is checked for compatibility unless the special file is
        /// valid, the board enters upgrade mode after a password, and address and MAC come from
        /// resData.
        /// </summary>
        private void btnUpdateFW_Click(object sender, EventArgs e)
        {
            int SelectedRow = -1;
            string sMAC;
            string sFile;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            frmManualUpgrade fMU = new frmManualUpgrade();
            bool bManualUpgrade = false;
            if (lstElements.SelectedItems.Count == 0)
            {
                if (fMU.ShowDialog(this) == DialogResult.OK)
                {
                    bManualUpgrade = true;
                }
                else
                {
                    return;
                }
            }
            else
            {
                bManualUpgrade = false;
            }


            openFileDialog1.Filter = "Binary File |*.bin";
            openFileDialog1.DefaultExt = ".bin";
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            sFile = openFileDialog1.FileName;

            ProcessStartInfo processInfo = new ProcessStartInfo();
            processInfo.FileName = Application.StartupPath + "\\eflash.exe";
            if (!bManualUpgrade)
            {
                SelectedRow = lstElements.SelectedItems[0].Index;
                if (!FileManager.SpecialFileValid() && !FileManager.VersionCheck(sFile, resData[SelectedRow].Version))
                {
                    MessageBox.Show("The selected firmware is not compatible with the hardware!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                frmPassword fPassword = new frmPassword();
                if (fPassword.ShowDialog(this) == DialogResult.OK)
                {
                    if (SetUpgradeMode(resData[SelectedRow], fPassword.sPassword) == false)
                    {
                        MessageBox.Show("Invalid Password!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
                else
                {
                    return;
                }

                // MAC as six uppercase two-digit hex bytes joined by dots.
                sMAC = resData[SelectedRow].bMAC[0].ToString("X2") + "." + resData[SelectedRow].bMAC[1].ToString("X2") + "." + 
                       resData[SelectedRow].bMAC[2].ToString("X2") + "." + resData[SelectedRow].bMAC[3].ToString("X2") + "." +
                       resData[SelectedRow].bMAC[4].ToString("X2") + "." + resData[SelectedRow].bMAC[5].ToString("X2");
                // Arguments: -i, the address, --mac= with the MAC, and the quoted file path so a
                // path with spaces stays one argument.
                processInfo.Arguments = "-i " + resData[SelectedRow].IPAddress + " --mac=" + sMAC + " \""+sFile+"\"";
            }
            else
            {
                processInfo.Arguments = "-i " + fMU.sIPAddress + " --mac=" + fMU.sMAC + " \"" + sFile + "\"";
            }

            // The flasher runs on its own; this method does not wait for it.
            Process.Start(processInfo);
        }

        /// <summary>
        /// Releases the dlnet library and closes the camera database.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            dlnet.FreeLib();
            cameraDB.DisconnectDB();
        }

        /// <summary>
        /// Same action as the Connect button.
        /// </summary>
        private void lstElements_DoubleClick(object sender, EventArgs e)
        {
            int SelectedRow = -1;

            if (lstElements.SelectedItems.Count == 0)
            {
                return;
            }

            SelectedRow = lstElements.SelectedItems[0].Index;

            var process1 = new System.Diagnostics.Process();
            try
            {
                process1.StartInfo.UseShellExecute = true;
                process1.StartInfo.FileName = "http://" + resData[SelectedRow].IPAddress + "/";
                process1.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the serial-and-network test on the selected board and reports the outcome.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            if (SendTest())
            {
                MessageBox.Show("Test di collaudo terminato con successo", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Test Fallito", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnResetDefault_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show("Do you want to Reset the Rainbow Field to factory default ?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (result == System.Windows.Forms.DialogResult.Yes)
            { 
                SendResetDefault();
            }
        }

        /// <summary>
        /// The interface address is read again after the options dialog, so a changed interface
        /// applies to the next search and command.
        /// </summary>
        private void btnOpzioni_Click(object sender, EventArgs e)
        {
            frmOpzioni f = new frmOpzioni();
            f.FileManager = FileManager;
            f.ShowDialog(this);
            GetIpFromInterface();
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            frmInfo f = new frmInfo();
            f.ShowDialog(this);
        }

        private void frmMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, "help.chm");
        }

        /// <summary>
        /// Reads the cameras first so the dialog opens with the board's current values; the dialog
        /// receives this form through FM, and SetCameras sends cameraParameter only when it returns
        /// OK.
        /// </summary>
        private void btnSetCamera_Click(object sender, EventArgs e)
        {
            if( RequestCameras() == false )
            {
                MessageBox.Show("Impossibile to Get the Cameras Parameters", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            frmCamera fc = new frmCamera();
            fc.FM = this;
            if (fc.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                if (SetCameras())
                {
                    MessageBox.Show("Cameras Parameters Set", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "help.chm");
        }

        /// <summary>
        /// CameraNum starts at 0; the dialog receives this form through FM, and SendImageRequest
        /// uses CameraNum as it stands when the dialog returns OK.
        /// </summary>
        private void btnGetCameraImage_Click(object sender, EventArgs e)
        {
            CameraNum = 0;
            frmCameraNum f = new frmCameraNum();
            f.FM = this;
            if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                if(SendImageRequest())
                {
                    MessageBox.Show("Test Image Request Sent", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// SendReboot returns false both on a failed connection, after its own message, and when
        /// the login gets no answer; both are reported here as an invalid password.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (lstElements.SelectedItems.Count == 0)
            {
                MessageBox.Show("Select an Element to Continue", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            int SelectedRow = lstElements.SelectedItems[0].Index;
            var fm = new frmPassword();
            if (fm.ShowDialog(this) == DialogResult.OK)
            {
                if (SendReboot(resData[SelectedRow], fm.sPassword) == false)
                {
                    MessageBox.Show("Invalid Password!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
    }
}
