/*
 * Keeps the configurator's files in one application folder: a seven-line options file, a binary
 * file holding the last MAC address, a semicolon-separated log of MAC addresses, and a camera
 * database fetched over HTTP. Settings live in the static Options class, which LoadOptions fills
 * and SaveOptions writes back in the same fixed line order. CheckForUpdateDB and DownloadDBFile
 * read an update-info text from a server, whose second line is a version and third a date, and
 * DownloadDBFile stores both in Options after replacing the database. The MAC methods pack six
 * bytes into a colon-separated hex string for Options and the CSV, and ResetMAC parses such a
 * string back into bytes for the MAC file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Net;
using Microsoft.Win32;

namespace Rainbow_Configurator
{
    public class Files
    {
        private const string SPECIAL_FILE_NAME  = @"\ConfigSpecial";
        private const string MAC_FILE_NAME = @"\MACList";
        private const string OPT_FILE_NAME = @"\opt.inf";
        private const string CSV_FILE_NAME = @"\list.csv";
        private const string DB_FILE_NAME = @"\cameras.mdb";
        private const string DB_INFO_URL = @"https://www.camera-updates.example/dbv";
        private const string DB_FILE_URL = @"https://www.camera-updates.example/cameras.mdb";

        private string AppPath;
        private string SpecialFilePath;
        private string MacFilePath;
        private string OptFilePath;
        private string CSVFilePath;
        private string DBFilePath;

        /// <summary>
        /// Paths are built by plain concatenation with constants that start with a backslash, so
        /// "C:\App" gives "C:\App\opt.inf" and a trailing backslash in strAppPath would produce a
        /// doubled separator.
        /// </summary>
        public Files(string strAppPath)
        {
            AppPath = strAppPath;
            SpecialFilePath = AppPath + SPECIAL_FILE_NAME;
            MacFilePath     = AppPath + MAC_FILE_NAME;
            OptFilePath     = AppPath + OPT_FILE_NAME;
            CSVFilePath     = AppPath + CSV_FILE_NAME;
            DBFilePath      = AppPath + DB_FILE_NAME;
        }

        /// <summary>
        /// Returns the server text split into lines, or null only when the request raises a
        /// WebException, which includes the 3000 ms timeout.
        /// </summary>
        private List<string> GetDBUpdateInfo()
        {
            string strDbInfo = string.Empty;

            // Create a request for the URL. 
            WebRequest req = WebRequest.Create(DB_INFO_URL);
            req.Method = "GET";
            req.ContentType = "text/html";
            req.Timeout = 3000;

            try
            {
                // Get the response.
                WebResponse res = req.GetResponse();
                // Get the stream containing content returned by the server.
                System.IO.Stream dataStream = res.GetResponseStream();
                // Open the stream using a StreamReader for easy access.
                StreamReader reader = new StreamReader(dataStream);
                // Read the content.
                strDbInfo = reader.ReadToEnd();
                // Clean up the streams.
                dataStream.Dispose();
                reader.Dispose();
                res.Close();
            }
            catch (WebException ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
            // parsing delle informazioni di aggiornamento database
            List<string> DBUpdateInfo = new List<string>(strDbInfo.Split(new string[] { Environment.NewLine }, StringSplitOptions.None));
            return DBUpdateInfo;
        }

        /// <summary>
        /// Returns true only when a newer database is available, false when the server is
        /// unreachable or its version line is absent or malformed.
        /// </summary>
        public bool CheckForUpdateDB()
        {
            // ottengo le informazioni di aggiornamento database dal server
            List<string> DBUpdateInfo = GetDBUpdateInfo();
            if (DBUpdateInfo == null)
            {
                return false;
            }
            // confronto le versioni
            if (Options.DBVersion == null)
            {
                // A null local version counts as out of date, so any reachable server triggers an
                // update.
                return true;
            }
            Version VerOpt = new Version(Options.DBVersion);
            Version VerDbServer;
            #region Recupero la versione letta dal server
            try
            {
                // A missing second line throws from the index and a bad format throws from
                // Version, and the catch turns both into null and so into false below.
                VerDbServer = new Version(DBUpdateInfo[1]);
            }
            catch
            {
                VerDbServer = null;
            }
            #endregion
            if (VerOpt == null || VerDbServer == null)
            {
                return false;
            }
            // se la versione database è minore pare passiamo alla nuova
            return VerOpt.CompareTo(VerDbServer) >= 0 ? false : true;
        }

        /// <summary>
        /// Downloads first and only then fetches the update info again, so Options changes only
        /// after the new file is on disk.
        /// </summary>
        public bool DownloadDBFile()
        {
            // creazione di un istanza del client WEB
            WebClient myWebClient = new WebClient();
            try
            {
                // scarico file
                myWebClient.DownloadFile(DB_FILE_URL, DBFilePath);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
            finally
            {
                myWebClient.Dispose();
            }
            // aggiorno le informazioni di database nelle opzioni
            List<string> updinfo = GetDBUpdateInfo();
            // Without the version and date lines the options keep the old version.
            if (updinfo == null || updinfo.Count < 3)
                return false;
            Options.DBVersion = updinfo[1];
            Options.DBDate = updinfo[2];
            SaveOptions();
            return true;
        }

        /// <summary>
        /// Checks the first eight bytes of the special file against a fixed string after shifting
        /// each byte up by one; a missing file gives false.
        /// </summary>
        public bool SpecialFileValid()
        {
            byte[] ReadBuffer = new byte[8];

            if (SpecialFilePath == null ||
               SpecialFilePath == "")
                return false;

            if (!File.Exists(SpecialFilePath))
                return false;

            FileStream f = (FileStream)File.Open(SpecialFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            f.Read(ReadBuffer, 0, 8);
            for (int i = 0; i < 8; i++)
            {
                // Byte compound assignment wraps silently, so 255 becomes 0.
                ReadBuffer[i] += 1;
            }
            string CheckString = ASCIIEncoding.ASCII.GetString(ReadBuffer,0,8);
            f.Close();
            if( CheckString == "RENDANOR1974")
            {
               return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the seven lines in exactly the order SaveOptions writes them; a missing file loads
        /// defaults without writing a file.
        /// </summary>
        public void LoadOptions()
        {
            if( !File.Exists(OptFilePath) )
            {
                Options.DefaultOptions();
                return;
            }

            StreamReader sr = File.OpenText(OptFilePath);
            Options.MACValue = sr.ReadLine(); // MAC Last
            Options.BroadcastValue = sr.ReadLine(); // Broadcast
            // Convert.ToInt32 returns 0 for a null line, so a short file gives port 0 and
            // Convert.ToBoolean likewise gives false for the last line.
            Options.PortNumber = Convert.ToInt32(sr.ReadLine()); // Port number
            Options.DBVersion  = sr.ReadLine(); // Database Version
            Options.DBDate     = sr.ReadLine(); // Database Date
            Options.sInterface = sr.ReadLine(); // Network Interface
            Options.FWRuleCreated = Convert.ToBoolean(sr.ReadLine()); // Firewall rule Check
            sr.Close();
        }

        public void SaveOptions()
        {
            // File.CreateText overwrites the whole file; the bool is written as "True" or "False",
            // which Convert.ToBoolean reads back.
            StreamWriter sw = File.CreateText(OptFilePath);
            sw.WriteLine(Options.MACValue);
            sw.WriteLine(Options.BroadcastValue);
            sw.WriteLine(Options.PortNumber);
            sw.WriteLine(Options.DBVersion);
            sw.WriteLine(Options.DBDate);
            sw.WriteLine(Options.sInterface);
            sw.WriteLine(Options.FWRuleCreated);
            sw.Close();
        }

        /// <summary>
        /// Splits on ':' or '-', parsing each finished group as hex, so "CC:C8:D7:02:02:00" becomes
        /// CC C8 D7 02 02 00 and is written to the MAC file.
        /// </summary>
        public void ResetMAC(string BaseMAC)
        {
            int i;
            byte[] NewMac = new byte[6];
            string strh = string.Empty;
            int byID = 0;

            for(i = 0; i < BaseMAC.Length; i++)
            {
                if(BaseMAC[i] == ':' || BaseMAC[i] == '-')
                {
                    // A seventh separated group would index past the six-byte array and throw.
                    NewMac[byID++] = byte.Parse(strh, System.Globalization.NumberStyles.HexNumber);
                    strh = string.Empty;
                }else
                {
                    strh += BaseMAC[i];

                }
            }
            // The final group is stored only when it has exactly two characters, otherwise that
            // byte stays zero.
            if (strh.Length == 2)
            {
                NewMac[byID] = byte.Parse(strh, System.Globalization.NumberStyles.HexNumber);
            }
            UpdateMACFile(NewMac);
        }

        /// <summary>
        /// Packs the six bytes big-endian into a 48-bit number; the Int64 local makes the shifts by
        /// 32 and 40 keep their bits, since an int shift by 40 would be taken modulo 32.
        /// </summary>
        public void UpdateMACOption(byte[] MAC)
        {
            Int64 nLocalVal = 0;
            Int64 nHexVal = 0;

            nLocalVal = MAC[0];
            nHexVal = nLocalVal << 40;
            nLocalVal = MAC[1];
            nHexVal |= nLocalVal << 32;
            nLocalVal = MAC[2];
            nHexVal |= nLocalVal << 24;
            nLocalVal = MAC[3];
            nHexVal |= nLocalVal << 16;
            nLocalVal = MAC[4];
            nHexVal |= nLocalVal << 8;
            nHexVal |= MAC[5];

            // converto in stringa e formatto per visualizzazione
            Options.MACValue = FormatMAC(string.Format("{0:X12}", nHexVal));
            SaveOptions();
        }

        /// <summary>
        /// Takes two characters per step and joins them with colons; it needs an even-length input,
        /// and an empty one makes the final Substring length -1 and throws.
        /// </summary>
        public string FormatMAC(string MACVal)
        {
            string sVal = "";
            for (int i = 0; i < MACVal.Length; i++, i++)
            {
                sVal += MACVal.Substring(i, 2) + ":";
            }
            sVal = sVal.Substring(0, sVal.Length - 1);
            return sVal;
        }

        /// <summary>
        /// Returns null when the file is missing or cannot be opened; a file shorter than six bytes
        /// leaves the remaining bytes zero because the read count is not checked.
        /// </summary>
        public byte[] ReadLastMACFile()
        {
            if (!File.Exists(MacFilePath))
                return null;

            byte[] btMAC = new byte[6];

            // try open file, if fails no more MAC are available
            FileStream fsDevNoFile;
            try
            {
                fsDevNoFile = File.OpenRead(MacFilePath);
            }
            catch
            {
                return null;
            }
            // read last generated MAC buffer
            fsDevNoFile.Read(btMAC, 0, 6);
            fsDevNoFile.Close();
            return btMAC;
        }

        /// <summary>
        /// Requires the file to exist already and never creates it.
        /// </summary>
        public bool UpdateMACFile(byte[] MAC)
        {
            if (!File.Exists(MacFilePath))
            {
                return false;
            }

            // try open file, if fails no more MAC are available
            FileStream fsDevNoFile;
            try
            {
                // OpenWrite does not truncate, so only the first six bytes are replaced and any
                // later bytes remain.
                fsDevNoFile = File.OpenWrite(MacFilePath);
            }
            catch
            {
                return false;
            }
            // save new MAC
            try
            {
                // A MAC array shorter than six bytes makes Write throw, which is returned as
                // false.
                fsDevNoFile.Write(MAC, 0, 6);
            }
            catch
            {
                fsDevNoFile.Close();
                return false;
            }
            fsDevNoFile.Close();
            return true;
        }

        /// <summary>
        /// Recreates the log with only its header row, discarding earlier rows.
        /// </summary>
        public bool CreateCSV()
        {
            StreamWriter sw;
            try
            {
                sw = File.CreateText(CSVFilePath);
            }
            catch
            {
                return false;
            }
            sw.WriteLine("DATE TIME;MAC ADDRESS;NOTE");
            sw.Close();
            return true;
        }

        /// <summary>
        /// Creates the log with a header when it is missing, then appends one row of local time,
        /// formatted MAC and note.
        /// </summary>
        public bool AddRowToCsv(byte[] MAC,string nota)
        {
            if ((!File.Exists(CSVFilePath)) &&
                !CreateCSV())
            {
                return false;
            }

            Int64 nLocalVal = 0;
            Int64 nHexVal = 0;
            string strMAC = string.Empty;

            nLocalVal = MAC[0];
            nHexVal = nLocalVal << 40;
            nLocalVal = MAC[1];
            nHexVal |= nLocalVal << 32;
            nLocalVal = MAC[2];
            nHexVal |= nLocalVal << 24;
            nLocalVal = MAC[3];
            nHexVal |= nLocalVal << 16;
            nLocalVal = MAC[4];
            nHexVal |= nLocalVal << 8;
            nHexVal |= MAC[5];

            // Uses the same packing and formatting as UpdateMACOption, so both show a MAC
            // identically.
            strMAC = FormatMAC(string.Format("{0:X12}", nHexVal));
            string sLine;
            StreamWriter sw;

            try
            {
                sw = new StreamWriter(CSVFilePath, true);
            }
            catch
            {
                return false;
            }

            // The row ends with a trailing semicolon, and the date uses the current culture's
            // default format.
            sLine = string.Format("{0};{1};{2};",
         System.DateTime.Now.ToString(), strMAC, nota);
            sw.WriteLine(sLine);
            sw.Close();
            return true;
        }

        /// <summary>
        /// Compares only the first character of each version, so file "215" and ver "2" match; a
        /// file without a version is treated as "100" and matches any ver starting with '1'.
        /// </summary>
        public bool VersionCheck( string FwFilePath, string ver)
        {
            string fileVer = "";
            fileVer = GetVersionFromFile( FwFilePath );
            if (fileVer.Length == 0)
            {
                fileVer = "100";
            }
            if((ver[0]) == (fileVer[0]))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the three characters after the first "fwv:" in the text, or an empty string when
        /// the file is missing or has no marker.
        /// </summary>
        public string GetVersionFromFile( string FwFilePath )
        {
            int i;
            if (!File.Exists(FwFilePath))
            {
                return "";
            }

            string stringContent = "";
            string version = "";
            StreamReader txtFile = new StreamReader(FwFilePath);
            if (txtFile != null)
            {
                stringContent = txtFile.ReadToEnd();
                // The bound i + 6 keeps all three version characters inside the text, so a marker
                // closer to the end is not found.
                for (i = 0; i + 6 < stringContent.Length; i++)
                {
                    if (stringContent[i] == 'f' && stringContent[i + 1] == 'w' && stringContent[i + 2] == 'v' && stringContent[i + 3] == ':')
                    {
                        version += stringContent[i + 4].ToString()
                                   + stringContent[i + 5].ToString()
                                   + stringContent[i + 6].ToString();
                        txtFile.Close();
                        return version;
                    }
                }
                txtFile.Close();
            }
            return "";
        }

        /// <summary>
        /// The same path that DownloadDBFile overwrites.
        /// </summary>
        public string CameraDBPath
        {
            get
            {
                return DBFilePath;
            }
        }
    }

    /// <summary>
    /// Global settings shared by every Files instance and filled either from the options file or by
    /// DefaultOptions.
    /// </summary>
    public static class Options
    {
        public static string MACValue;
        public static string BroadcastValue;
        public static int PortNumber;
        public static string DBVersion;
        public static string DBDate;
        public static string sInterface;
        public static bool FWRuleCreated;

        public static void DefaultOptions() {
            MACValue = "CC:C8:D7:02:02:00";
            BroadcastValue = "255.255.255.255";
            PortNumber = 0;
            // A default version makes CheckForUpdateDB compare versions instead of reporting an
            // update straight away.
            DBVersion = "1.0.0";
            DBDate = "";
            sInterface = "";
            FWRuleCreated = false;
        }
    }


}
