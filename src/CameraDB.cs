using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Rainbow_Configurator
{
    /// <summary>
    /// Wraps one OLE DB connection to a Jet .mdb file holding tblBrand and tblCameras; every query
    /// method returns null or 0 until ConnectDB succeeds.
    /// </summary>
    public class CameraDB
    {
        /// <summary>
        /// Property for database connected or not.
        /// </summary>
        public bool isConncted
        {
            get { return dbConnected; }
        }

        private string DBFilePath;
        private string ConnectionString;

        DataTable tblBrand;
        DataTable tblCameras;

        /// <summary>
        /// Connection for OleDB dataset.
        /// </summary>
        private OleDbConnection myConnection;

        /// <summary>
        /// Flag to indicate whether DB is connected or not.
        /// </summary>
        private bool dbConnected;

        public CameraDB(string DBPath)
        {
            DBFilePath = DBPath;
            // The path is joined in as is, so a path containing ';' would change the connection
            // string.
            ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DBFilePath;

            dbConnected = false;
        }

        /// <summary>
        /// Check whether Camera DB exist or not.
        /// </summary>
        public bool DBFileExist()
        {
            return ((DBFilePath.Length > 0) && System.IO.File.Exists(DBFilePath));
        }

        /// <summary>
        /// Connect DB using OLEDB.
        /// </summary>
        public bool ConnectDB()
        {
            try
            {
                myConnection = new OleDbConnection();
                myConnection.ConnectionString = ConnectionString;
                myConnection.Open();
            }
            catch (Exception e)
            {
                // A failure is only written to the console; callers must check the returned false.
                Console.WriteLine("OLEDB Connection FAILED: " + e.Message);
                return false;
            }

            dbConnected = true;

            return true;
        }

        /// <summary>
        /// Close OLEDB connection.
        /// </summary>
        public bool DisconnectDB()
        {
            // The flag is cleared first, so the query methods refuse to run even if Close below
            // throws.
            dbConnected = false;

            // Returns false when ConnectDB was never called; after a failed Open the connection
            // object is still set and gets closed here.
            if (myConnection == null)
            {
                return false;
            }

            try
            {
                // close OLEDB connection
                myConnection.Close();
                myConnection = null;
            }
            catch (Exception e)
            {
                Console.WriteLine("OLEDB Close Connection FAILED: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Return a list of cameras URL from the camera DB
        /// </summary>
        public List<string> GetAllCamerasURL()
        {
            // Returns null rather than an empty list when not connected, so callers must check for
            // null.
            if (!this.isConncted)
            {
                return null;
            }

            //command to query Cameras table from MDB file
            OleDbCommand myCmd = myConnection.CreateCommand();
            myCmd.CommandText = "SELECT * FROM `tblCameras`";
            OleDbDataReader Cameras = myCmd.ExecuteReader();
            tblCameras = new DataTable();
            tblCameras.Load(Cameras);

            // The URLs come back in reader order, with DBNull turned into an empty string by
            // ToString.
            var CamURL = tblCameras.AsEnumerable().Select(url => url["CameraURL"].ToString()).ToList();
            return CamURL;
        }
        /// <summary>
        /// Return a list of cameras Model from the camera DB
        /// </summary>
        public List<string> GetAllCamerasModel()
        {
            if (!this.isConncted)
            {
                return null;
            }

            //command to query Cameras table from MDB file
            OleDbCommand myCmd = myConnection.CreateCommand();
            myCmd.CommandText = "SELECT * FROM `tblCameras`";
            OleDbDataReader Cameras = myCmd.ExecuteReader();
            tblCameras = new DataTable();
            tblCameras.Load(Cameras);

            // Each model name lines up with the URL at the same index only if both queries return
            // rows in the same order.
            var CamModel = tblCameras.AsEnumerable().Select(model => model["ModelName"].ToString()).ToList();
            return CamModel;
        }
        /// <summary>
        /// Get ID of specific camera.
        /// </summary>
        public ushort GetCameraID(string CameraName)
        {
            if(!this.isConncted)
            {
                return 0;
            }

            // A null name throws here; an empty name returns 0, the same value as "not found" or
            // "not connected".
            if (CameraName.Length <= 0)
                return 0;

            //command to query camera Id from camera model name
            OleDbCommand myCmd = myConnection.CreateCommand();
            myCmd.CommandText = "SELECT * FROM `tblCameras` WHERE ModelName = ?";
            myCmd.Parameters.AddWithValue("@ModelName", CameraName);
            OleDbDataReader Cameras = myCmd.ExecuteReader();
            DataTable tempTbl = new DataTable();
            tempTbl.Load(Cameras);
            if (tempTbl.Rows.Count <= 0)
                return 0;
            // Only the first row's ID is used when several cameras share a model name;
            // Convert.ToUInt16 throws if the stored ID is above 65535.
            return Convert.ToUInt16(tempTbl.Rows[0]["ID"]);
        }

        /// <summary>
        /// Query camera Name base on ID.
        /// </summary>
        public String GetCameraNameFromID(uint Id)
        {
            if(!this.isConncted)
            {
                return null;
            }

            // ID 0 is treated as "no camera" and returns null without running a query.
            if (Id == 0)
                return null;
            //command to query camera model name from camera ID
            OleDbCommand myCmd = myConnection.CreateCommand();
            myCmd.CommandText = String.Format("SELECT * FROM `tblCameras` WHERE ID = {0}", Id);
            OleDbDataReader Cameras = myCmd.ExecuteReader();
            DataTable tempTbl = new DataTable();
            tempTbl.Load(Cameras);
            if (tempTbl.Rows.Count <= 0)
                return null;
            return Convert.ToString(tempTbl.Rows[0]["ModelName"]);
        }
        /// <summary>
        /// Return a list of cameras URL of specific brand from the camera DB
        /// </summary>
        public List<string> GetCamerasURL(int iBrand)
        {
            if (!this.isConncted)
            {
                return null;
            }

            // Refills the cached brand table when it is missing or empty, although the query below
            // reads tblCameras and not tblBrand.
            if (tblBrand == null || tblBrand.Rows.Count == 0)
            {
                this.GetBrands();
            }

            //command to query Cameras table from MDB file
            OleDbCommand myCmd = myConnection.CreateCommand();
            myCmd.CommandText = String.Format("SELECT * FROM `tblCameras` WHERE IDBrand = {0}", iBrand);
            OleDbDataReader Cameras = myCmd.ExecuteReader();
            DataTable tempTbl = new DataTable();
            tempTbl.Load(Cameras);

            var camURL = tempTbl.AsEnumerable().Select(url => url["CameraURL"].ToString()).ToList();
            return camURL;
        }

        /// <summary>
        /// Return a list of cameras model of specific brand from the camera DB
        /// </summary>
        public List<string> GetCamerasModel(int iBrand)
        {
            if (!this.isConncted)
            {
                return null;
            }

            // Refills the cached brand table when it is missing or empty, although the query below
            // reads tblCameras and not tblBrand.
            if (tblBrand == null || tblBrand.Rows.Count == 0)
            {
                this.GetBrands();
            }

            //command to query camera tables from MDB file
            OleDbCommand myCmd = myConnection.CreateCommand();
            myCmd.CommandText = String.Format("SELECT * FROM `tblCameras` WHERE IDBrand={0}", iBrand);
            OleDbDataReader Cameras = myCmd.ExecuteReader();
            DataTable tempTbl = new DataTable();
            tempTbl.Load(Cameras);

            var camModel = tempTbl.AsEnumerable().Select(model => model["ModelName"].ToString()).ToList();
            return camModel;
        }

        /// <summary>
        /// Return a list of brands from the camera DB
        /// </summary>
        public List<string> GetBrands()
        {
            if (!this.isConncted)
            {
                return null;
            }

            //command to query Brand tables from MDB file
            OleDbCommand myCmd = myConnection.CreateCommand();
            myCmd.CommandText = "SELECT * FROM `tblBrand`";
            OleDbDataReader brands = myCmd.ExecuteReader();
            // A new DataTable is filled on every call, replacing the cached copy used by
            // GetCamerasURL and GetCamerasModel.
            tblBrand = new DataTable();
            tblBrand.Load(brands);


            var queryBrand = tblBrand.AsEnumerable().Select(brand => brand["BrandName"].ToString()).ToList();
            return queryBrand;
            
        }
        /// <summary>
        /// Query Brand name based on Brand ID
        /// </summary>
        public string GetBrandNameFromID(uint Id)
        {
            if (!this.isConncted)
            {
                return null;
            }

            // ID 0 is treated as "no brand" and returns null without running a query.
            if (Id == 0)
                return null;
            //command to query Brand name from Brand ID
            OleDbCommand myCmd = myConnection.CreateCommand();
            myCmd.CommandText = String.Format("SELECT * FROM `tblBrand` WHERE ID = {0}", Id);
            OleDbDataReader brands = myCmd.ExecuteReader();
            DataTable tempTbl = new DataTable();
            tempTbl.Load(brands);
            if (tempTbl.Rows.Count <= 0)
                return null;
            return Convert.ToString(tempTbl.Rows[0]["BrandName"]);
        }

        /// <summary>
        /// Get Brand ID from Brand name
        /// </summary>
        public ushort GetBrandID(string BrandName)
        {
            if (!this.isConncted)
            {
                return 0;
            }

            // A null name throws here; an empty name returns 0, the same value as "not found" or
            // "not connected".
            if (BrandName.Length <= 0)
                return 0;

            //command to query Brand Id from Brand name 
            OleDbCommand myCmd = myConnection.CreateCommand();
            myCmd.CommandText = "SELECT * FROM `tblBrand` WHERE BrandName = ?";
            myCmd.Parameters.AddWithValue("@BrandName", BrandName);
            OleDbDataReader brand = myCmd.ExecuteReader();
            DataTable tempTbl = new DataTable();
            tempTbl.Load(brand);
            if (tempTbl.Rows.Count <= 0)
                return 0;
            // Only the first matching brand row is used; Convert.ToUInt16 throws if the stored ID
            // is above 65535.
            return Convert.ToUInt16(tempTbl.Rows[0]["ID"]);
        }


    }
}
