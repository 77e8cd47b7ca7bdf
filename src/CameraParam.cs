using System;

namespace Rainbow_Configurator
{
    /// <summary>
    /// The settings of one of the unit's four cameras, as RequestCameras reads them and
    /// BuildLocalSettingString sends them.
    /// </summary>
    public class CameraParam
    {
        public byte CameraNum;
        public string Url = string.Empty;
        public string IPAddress = string.Empty;
        public string Username = string.Empty;
        public string Password = string.Empty;
        public int IPPort;
        public byte FrameDimension;
        public ushort[] Sensors = new ushort[4];
        public ushort CameraBrand;
        public ushort CameraModel;
        /// <summary>
        /// The camera's address as one big-endian value: 0x0A000001 is "10.0.0.1".
        /// </summary>
        public UInt32 uiAddress;

        public CameraParam(byte cameraNum)
        {
            CameraNum = cameraNum;
        }

        public void ConvertIPAddressToString()
        {
            IPAddress = String.Format("{0}.{1}.{2}.{3}", uiAddress >> 24, (uiAddress >> 16) & 0xFF, (uiAddress >> 8) & 0xFF, uiAddress & 0xFF);
        }

        /// <summary>
        /// An empty address, as the camera dialog leaves it, gives 0.
        /// </summary>
        public void ConvertIPAddressToLong()
        {
            uiAddress = 0;
            if (IPAddress.Length == 0)
                return;
            byte[] b = System.Net.IPAddress.Parse(IPAddress).GetAddressBytes();
            uiAddress = ((UInt32)b[0] << 24) | ((UInt32)b[1] << 16) | ((UInt32)b[2] << 8) | b[3];
        }
    }
}
