/*
 * Keeps a local SQLite file named "business.sqlite" plus a set of string key/value settings, and
 * holds the active rows of that file in memory for the rest of the app. Initialize writes any
 * missing setting defaults, creates the tables and then fills the in-memory collections. Later
 * calls replace catalog rows, record scans and favorites, and keep row counters in the settings.
 * Each database method opens its own connection and closes it before returning.
 * UpdateBusinessDatabase and GetScans read the cached Fads, Ergs and Vehicles, so
 * LoadBusinessDatabase must have run before them. Subclasses supply the folders, file copying,
 * connection opening and the raw string storage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SQLite;
using core.Models;
using core.Utils;
using System.IO.Compression;

namespace core.Modules {
    /// <summary>
    /// Base for platform storage modules: the database and typed-setting logic lives here, while
    /// every abstract member is supplied by the subclass.
    /// </summary>
    abstract class Storage : Module {
        /// <summary>
        /// Cache of vehicles whose AppActive is true, keyed by Id; it is replaced by each load or
        /// clear and is not refreshed by UpdateBusinessDatabase.
        /// </summary>
        public Dictionary<int, Vehicle> Vehicles { get; private set; }
        public Dictionary<int, Brand> Brands { get; private set; }
        /// <summary>
        /// Active Fad rows grouped by VehicleId; a vehicle with no active rows has no key at all,
        /// which is why callers test ContainsKey first.
        /// </summary>
        public Dictionary<int, List<Fad>> Fads { get; private set; }
        public Dictionary<int, List<Erg>> Ergs { get; private set; }
        public List<VehicleFavorite> VehiclesFavorites { get; private set; }
        public Storage(PCL pCore) : base(pCore) { }

        /*
         * 
         * Mandatory implementation
         * 
         */
        public abstract string GetV2PrivateStorageFolder();
        public abstract string GetPrivateStorageFolder();
        public abstract Boolean CopyFileToStorage(string pFilename, Boolean pForce = false);
        /// <summary>
        /// Every call in this class passes false for pBuiltInDB and treats a null result as
        /// failure.
        /// </summary>
        public abstract SQLiteConnection OpenDatabase(string pFilename, Boolean pBuiltInDB = true);

        /// <summary>
        /// Each default is written only when its key is missing, so a restart keeps every value
        /// already stored.
        /// </summary>
        public override void Initialize() {
            if (GetBooleanValue("UPDATE_POPUP_KEY") == null) SetBooleanValue("UPDATE_POPUP_KEY", true);

            // GetLongValue reports a missing or empty key as -1, which is what these checks look
            // for.
            if (GetLongValue("NUMBER_BRANDS_KEY") == -1) SetLongValue("NUMBER_BRANDS_KEY", 0);
            if (GetLongValue("NUMBER_VEHICLES_KEY") == -1) SetLongValue("NUMBER_VEHICLES_KEY", 0);
            if (GetLongValue("NUMBER_FADS_KEY") == -1) SetLongValue("NUMBER_FADS_KEY", 0);
            if (GetLongValue("NUMBER_ERGS_KEY") == -1) SetLongValue("NUMBER_ERGS_KEY", 0);
            if (GetLongValue("NUMBER_LORBEVIKS_KEY") == -1) SetLongValue("NUMBER_LORBEVIKS_KEY", 0);
            if (GetLongValue("NUMBER_SCANS_KEY") == -1) SetLongValue("NUMBER_SCANS_KEY", 0);

            // The "N" format gives 32 hex digits with no hyphens; the name is generated once and
            // then kept.
            if (GetStringValue("DEVICE_NAME_KEY") == null) SetStringValue("DEVICE_NAME_KEY", Guid.NewGuid().ToString("N"));
            if (GetStringValue("DEVICE_THEME_DARK_KEY") == null) SetBooleanValue("DEVICE_THEME_DARK_KEY", false);

            if (GetStringValue("UPDATE_AVAILABLE_KEY") == null) SetBooleanValue("UPDATE_AVAILABLE_KEY", false);
            if (GetStringValue("FIRST_UPDATE_DONE_KEY") == null) SetBooleanValue("FIRST_UPDATE_DONE_KEY", false);
            // GetLastUpdateDate reads this value back through FromUnixTimestamp, so it must stay a
            // whole-number string.
            if (GetStringValue("LAST_UPDATE_KEY") == null)
                SetStringValue("LAST_UPDATE_KEY", GetInitialUpdateDate().ToUnixTimestamp().ToString());

            if (GetStringValue("LOCALIZATION_VERSION_4_FORCE_UPDATE_KEY") == null) SetBooleanValue("LOCALIZATION_VERSION_4_FORCE_UPDATE_KEY", true);

            if (GetStringValue("WALKTHROUGH_KEY") == null) SetBooleanValue("WALKTHROUGH_KEY", true);

            // Tables are created before the load so that a first run finds them; the result of the
            // initialization is not checked, and the load still runs.
            InitializeBusinessDatabase();
            LoadBusinessDatabase();
        }

        /// <summary>
        /// Copies the file into storage without forcing, then creates each of the seven tables if
        /// it does not exist yet; returns false when no connection opens or any creation throws.
        /// </summary>
        private bool InitializeBusinessDatabase() {
            CopyFileToStorage("business.sqlite");
            var connection = OpenDatabase("business.sqlite", false);
            if (connection == null) {
                return false;
            }

            try {
                connection.CreateTable<Models.Lorbevik>();
                connection.CreateTable<Vehicle>();
                connection.CreateTable<Brand>();
                connection.CreateTable<Erg>();
                connection.CreateTable<Fad>();
                connection.CreateTable<Scan>();
                connection.CreateTable<VehicleFavorite>();
            } catch (Exception ex) {
                PCL.logger.Error(this, "Exception (" + ex.Message + ") during InitializeBusinessDatabase.");
                return false;
            } finally {
                // The finally block also runs after the early return inside the catch, so the
                // connection is closed on both paths.
                connection.Close();
            }

            return true;
        }

        /// <summary>
        /// The collections are reset before the connection opens, so a failed open leaves all of
        /// them empty rather than stale or null.
        /// </summary>
        public bool LoadBusinessDatabase() {
            Vehicles = new Dictionary<int, Vehicle>();
            Brands = new Dictionary<int, Brand>();
            Fads = new Dictionary<int, List<Fad>>();
            Ergs = new Dictionary<int, List<Erg>>();
            VehiclesFavorites = new List<VehicleFavorite>();

            var connection = OpenDatabase("business.sqlite", false);
            if (connection == null) {
                return false;
            }

            try {
                // ToDictionary throws on a duplicate Id; that case is logged and returns false,
                // leaving any collection assigned earlier in this block filled and the rest empty.
                Vehicles = connection.Table<Vehicle>().Where(x => x.AppActive == true).ToDictionary(x => x.Id, y => y);
                Brands = connection.Table<Brand>().Where(x => x.AppActive == true).ToDictionary(x => x.Id, y => y);
                // For example, active Fad rows with VehicleId 7, 7 and 9 give the key 7 with two
                // rows and the key 9 with one.
                Fads = connection.Table<Fad>().Where(x => x.Active == true).GroupBy(x => x.VehicleId)
                    .ToDictionary(x => x.Key, y => y.ToList());
                Ergs = connection.Table<Erg>().Where(x => x.Active == true).GroupBy(x => x.VehicleId)
                    .ToDictionary(x => x.Key, y => y.ToList());
                // Favorites are loaded without any active filter.
                VehiclesFavorites = connection.Table<VehicleFavorite>().ToList();
            } catch (Exception ex) {
                PCL.logger.Error(this, "Exception (" + ex.Message + ") during LoadBusinessDatabase.");
                return false;
            } finally {
                connection.Close();
            }

            return true;
        }

        /// <summary>
        /// Drops and recreates all seven tables, empties the caches and resets the counters,
        /// including scans; the last-update date returns to the initial date and the first update
        /// is marked not done.
        /// </summary>
        public bool ClearBusinessDatabase() {
            var connection = OpenDatabase("business.sqlite", false);
            if (connection == null) {
                return false;
            }

            try {
                connection.DropTable<Models.Lorbevik>();
                connection.DropTable<Vehicle>();
                connection.DropTable<Brand>();
                connection.DropTable<Fad>();
                connection.DropTable<Erg>();
                connection.DropTable<Scan>();
                connection.DropTable<VehicleFavorite>();

                connection.CreateTable<Models.Lorbevik>();
                connection.CreateTable<Vehicle>();
                connection.CreateTable<Brand>();
                connection.CreateTable<Fad>();
                connection.CreateTable<Erg>();
                connection.CreateTable<Scan>();
                connection.CreateTable<VehicleFavorite>();

                Vehicles = new Dictionary<int, Vehicle>();
                Brands = new Dictionary<int, Brand>();
                Fads = new Dictionary<int, List<Fad>>();
                Ergs = new Dictionary<int, List<Erg>>();
                VehiclesFavorites = new List<VehicleFavorite>();

                SetLongValue("NUMBER_LORBEVIKS_KEY", 0);
                SetLongValue("NUMBER_VEHICLES_KEY", 0);
                SetLongValue("NUMBER_BRANDS_KEY", 0);
                SetLongValue("NUMBER_FADS_KEY", 0);
                SetLongValue("NUMBER_ERGS_KEY", 0);
                SetLongValue("NUMBER_SCANS_KEY", 0);
                SetStringValue("LAST_UPDATE_KEY", GetInitialUpdateDate().ToUnixTimestamp().ToString());
                SetBooleanValue("FIRST_UPDATE_DONE_KEY", false);
            } catch (Exception ex) {
                PCL.logger.Error(this, "Exception (" + ex.Message + ") during ClearBusinessDatabase.");
                return false;
            } finally {
                connection.Close();
            }

            return true;
        }

        /// <summary>
        /// Replaces rows by primary key inside one transaction, deleting each row before inserting
        /// it again; on failure everything rolls back and false is returned.
        /// </summary>
        public bool UpdateBusinessDatabase(List<Brand> pBrands, List<Vehicle> pVehicles, List<Fad> pFads, List<Erg> pErgs, List<Models.Lorbevik> pLorbeviks) {
            var connection = OpenDatabase("business.sqlite", false);
            if (connection == null) {
                return false;
            }

            // Old files are deleted only once the transaction has committed.
            var vOldFiles = new List<string>();
            try {
                connection.BeginTransaction();
                foreach (var brand in pBrands) {
                    connection.Delete(brand);
                    connection.Insert(brand);
                }
                foreach (var vehicle in pVehicles) {
                    // Delete vehicle's old files if any
                    if (PCL.storage.GetBooleanValue("FIRST_UPDATE_DONE_KEY").Value) {
                        if (Fads.ContainsKey(vehicle.Id)) {
                            foreach (var fad in Fads[vehicle.Id]) {
                                // A cached fad is kept when any incoming fad, for any vehicle, has
                                // the same FileName. For example, if vehicle 7 caches "a.pdf" and
                                // "b.pdf" and the batch holds only "b.pdf", the "a.pdf" row is
                                // deleted and its file is queued.
                                var sameFad = pFads.FirstOrDefault(x => x.FileName == fad.FileName);
                                if (sameFad == null) {
                                    var fpath = GetFilenamePath("files/" + fad.FileName);

                                    // The row goes now and the file after the commit. A file that
                                    // fails to delete is only logged.
                                    DeleteFadIfExists(connection, fad);
                                    vOldFiles.Add(fpath);
                                }
                            }
                        }

                        if (Ergs.ContainsKey(vehicle.Id)) {
                            foreach (var erg in Ergs[vehicle.Id]) {
                                var sameErg = pErgs.FirstOrDefault(x => x.FileName == erg.FileName);
                                if (sameErg == null) {
                                    var fpath = GetFilenamePath("files/" + erg.FileName);

                                    DeleteErgIfExists(connection, erg);
                                    vOldFiles.Add(fpath);
                                }
                            }
                        }

                        connection.Delete(vehicle);
                    }

                    connection.Insert(vehicle);
                }
                // Each incoming fad first removes the row with the same Id and VehicleId, so
                // sending a row again replaces it instead of adding a second copy.
                foreach (var fad in pFads) {
                    DeleteFadIfExists(connection, fad);
                    connection.Insert(fad);
                }
                foreach (var erg in pErgs) {
                    DeleteErgIfExists(connection, erg);
                    connection.Insert(erg);
                }
                foreach (var lorbevik in pLorbeviks) {
                    connection.Delete(lorbevik);
                    connection.Insert(lorbevik);
                }
                // The queued paths were resolved before the commit; DeleteFile logs its own
                // errors, so a failed file removal no longer affects the result.
                connection.Commit();
                vOldFiles.ForEach(x => DeleteFile(x));
            } catch (Exception ex) {
                PCL.logger.Error(this, "Exception (" + ex.Message + ") during UpdateBusinessDatabase.");
                // Counters and caches are left unchanged on this path.
                connection.Rollback();
                connection.Close();
                return false;
            }

            SetLongValue("NUMBER_LORBEVIKS_KEY", 0);
            // The counters count whole tables after the commit, so they give totals rather than
            // the size of this batch.
            SetLongValue("NUMBER_LORBEVIKS_KEY", connection.Table<Models.Lorbevik>().Count());
            SetLongValue("NUMBER_VEHICLES_KEY", connection.Table<Vehicle>().Count());
            SetLongValue("NUMBER_BRANDS_KEY", connection.Table<Brand>().Count());
            SetLongValue("NUMBER_FADS_KEY", connection.Table<Fad>().Count());
            SetLongValue("NUMBER_ERGS_KEY", connection.Table<Erg>().Count());

            connection.Close();

            return true;
        }

        /// <summary>
        /// Matches on both Id and VehicleId, so a fad with the same Id under another vehicle is
        /// left alone. Using the caller's connection puts the delete inside the caller's
        /// transaction.
        /// </summary>
        public void DeleteFadIfExists(SQLiteConnection pConnection, Fad pFad) {
            var exists = pConnection.Query<Fad>("SELECT * FROM Fad WHERE Id =? AND VehicleId =?",
                pFad.Id, pFad.VehicleId).FirstOrDefault();
            if (exists != null) {
                pConnection.Query<Fad>("DELETE FROM Fad WHERE Id =? AND VehicleId =?", pFad.Id, pFad.VehicleId);
            }
        }

        public void DeleteErgIfExists(SQLiteConnection pConnection, Erg pErg) {
            var exists = pConnection.Query<Erg>("SELECT * FROM Erg WHERE Id =? AND VehicleId =?",
                pErg.Id, pErg.VehicleId).FirstOrDefault();
            if (exists != null) {
                pConnection.Query<Erg>("DELETE FROM Erg WHERE Id =? AND VehicleId =?", pErg.Id, pErg.VehicleId);
            }
        }

        /// <summary>
        /// The scan counter is raised only after the commit succeeds; when the key is missing, -1
        /// plus 1 stores 0.
        /// </summary>
        public Boolean AddScan(Scan pScan) {
            var connection = OpenDatabase("business.sqlite", false);
            if (connection == null) {
                return false;
            }

            try {
                connection.BeginTransaction();
                connection.Insert(pScan);
                connection.Commit();
                SetLongValue("NUMBER_SCANS_KEY", GetLongValue("NUMBER_SCANS_KEY") + 1);
            } catch (Exception ex) {
                PCL.logger.Error(this, "Exception (" + ex.Message + ") during business AddScan.");
                connection.Rollback();
                connection.Close();
                return false;
            }

            connection.Close();

            return true;
        }

        public Models.Lorbevik GetLorbevik(String pName) {
            var connection = OpenDatabase("business.sqlite", false);
            if (connection == null) {
                return null;
            }

            try {
                // First throws when no active row has that name; the catch turns this into null,
                // so null means either not found or failed.
                var lorbevik = connection.Table<Models.Lorbevik>().Where(x => x.Name.Equals(pName) && x.Active == true).First();

                return lorbevik;
            } catch (Exception ex) {
                PCL.logger.Error(this, "Exception (" + ex.Message + ") during business GetLorbevik.");
                return null;
            } finally {
                connection.Close();
            }
        }

        public List<Scan> GetScans() {
            var connection = OpenDatabase("business.sqlite", false);
            if (connection == null) {
                return null;
            }

            try {
                // Returns at most the 20 most recent scans whose vehicle is still stored, newest first.
                List<Scan> scans = connection.Table<Scan>().OrderByDescending(x => x.CreatedAt).ToList().Where(x => Vehicles.ContainsKey(x.VehicleId)).Take(20).ToList();

                return scans;
            } catch (Exception ex) {
                PCL.logger.Error(this, "Exception (" + ex.Message + ") during business GetScans.");
                return null;
            } finally {
                connection.Close();
            }
        }

        /// <summary>
        /// The cache is appended only after the commit, so the list and the table match whenever
        /// true is returned.
        /// </summary>
        public bool AddVehicleFavorite(VehicleFavorite pVehicleFavorite) {
            var connection = OpenDatabase("business.sqlite", false);
            if (connection == null) {
                return false;
            }

            try {
                connection.BeginTransaction();
                connection.Insert(pVehicleFavorite);
                connection.Commit();
                VehiclesFavorites.Add(pVehicleFavorite);
            } catch (Exception ex) {
                PCL.logger.Error(this, "Exception (" + ex.Message + ") during business AddVehicleFavorite.");
                connection.Rollback();
                connection.Close();
                return false;
            }

            connection.Close();

            return true;
        }

        public bool DeleteVehicleFavorite(int pVehicleFavoriteId) {
            var connection = OpenDatabase("business.sqlite", false);
            if (connection == null) {
                return false;
            }

            try {
                connection.BeginTransaction();
                // The argument is compared with the VehicleId column, and only the first match is
                // removed.
                var vehicleFavorite = connection.Table<VehicleFavorite>().Where(x => x.VehicleId == pVehicleFavoriteId).FirstOrDefault();
                if (vehicleFavorite != null) {
                    connection.Delete(vehicleFavorite);
                    connection.Commit();
                    // The cached entry is looked up again by VehicleId instead of reusing the
                    // queried row; if none is cached, Remove gets null and changes nothing.
                    VehiclesFavorites.Remove(VehiclesFavorites.Where(x => x.VehicleId == pVehicleFavoriteId).FirstOrDefault());
                }
            } catch (Exception ex) {
                PCL.logger.Error(this, "Exception (" + ex.Message + ") during business DeleteVehicleFavorite.");
                connection.Rollback();
                connection.Close();
                return false;
            }

            // True is also returned when no favorite exists for that VehicleId.
            connection.Close();

            return true;
        }

        public void SetLongValue(string pName, long pValue) {
            SetStringValue(pName, pValue.ToString());
        }

        /// <summary>
        /// A missing or empty value gives -1, the same as a stored -1; text that is not a number
        /// makes long.Parse throw.
        /// </summary>
        public long GetLongValue(string pName) {
            var vStorageValue = GetStringValue(pName);
            if (vStorageValue == null || vStorageValue.Length == 0) {
                return -1;
            }
            return long.Parse(vStorageValue);
        }

        /// <summary>
        /// Stored as "True" or "False", which bool.Parse reads back.
        /// </summary>
        public void SetBooleanValue(string pName, bool pValue) {
            SetStringValue(pName, pValue.ToString());
        }

        /// <summary>
        /// Null means the key is missing or empty; any text other than true or false, in any letter
        /// case, makes bool.Parse throw.
        /// </summary>
        public bool? GetBooleanValue(string pName) {
            var vStorageValue = GetStringValue(pName);
            if (vStorageValue == null || vStorageValue.Length == 0) {
                return null;
            }
            return bool.Parse(vStorageValue);
        }

        public abstract void SetStringValue(string pKey, string pValue);

        public abstract string GetStringValue(string pKey);

        public abstract void DeleteStringValue(string pKey);

        /// <summary>
        /// Resolves against the folder of PCL.storage rather than this instance's own folder.
        /// </summary>
        public string GetFilenamePath(string pFilename) {
            var vAbsoluteFilename = Path.Combine(PCL.storage.GetPrivateStorageFolder(), pFilename);
            return vAbsoluteFilename;
        }

        /// <summary>
        /// File.Delete does not throw for a missing file, so that case returns true; other errors
        /// are logged and return false.
        /// </summary>
        public Boolean DeleteFile(string pPath) {
            try {
                File.Delete(pPath);
            } catch (Exception ex) {
                PCL.logger.Error(this, "Exception (" + ex.Message + ") during business DeleteFile.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Every target path passes through GetPathInsideFolder and existing files are overwritten.
        /// The first exception stops the loop and returns false, and entries already written stay
        /// on disk.
        /// </summary>
        public bool ExtractZip(string pZipFile, string pDestinationPath) {
            try {
                using (FileStream fileStream = File.OpenRead(pZipFile)) {
                    using (ZipArchive archive = new ZipArchive(fileStream)) {
                        foreach (ZipArchiveEntry entry in archive.Entries) {
                            // Only the first path segment gets its directory created here. For
                            // "docs/a.pdf" that is "docs/" under the destination before the file
                            // is written; a top-level "a.pdf" needs none.
                            var path = entry.FullName.Split("/");
                            if (path.Length > 1) {
                                var dirPath = GetPathInsideFolder(pDestinationPath, path[0] + "/");
                                if (!Directory.Exists(dirPath)) {
                                    Directory.CreateDirectory(dirPath);
                                }
                            }
                            entry.ExtractToFile(GetPathInsideFolder(pDestinationPath, entry.FullName), true);
                        }
                    }
                }
            } catch (Exception ex) {
                PCL.logger.Error(this, "Exception (" + ex.Message + ") during ExtractZip.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The base is made absolute and given a trailing separator so that a sibling such as
        /// "/data/output" cannot pass as lying inside "/data/out". For example, "../x" under
        /// "/data/out" resolves to "/data/x" and throws. An empty base means the current directory.
        /// </summary>
        private static string GetPathInsideFolder(string pBaseFolder, string pRelativePath) {
            var vBase = Path.GetFullPath(string.IsNullOrEmpty(pBaseFolder) ? "." : pBaseFolder);
            if (!vBase.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                vBase += Path.DirectorySeparatorChar;
            }
            var vFull = Path.GetFullPath(Path.Combine(vBase, pRelativePath));
            if (!vFull.StartsWith(vBase, StringComparison.Ordinal)) {
                throw new IOException("Entry " + pRelativePath + " is outside of the destination folder.");
            }
            return vFull;
        }

        /*
         * 
         * Helpers
         * 
         */ 
        public DateTime GetLastUpdateDate() {
            // Convert.ToInt64 turns a missing (null) value into 0 and throws on text that is not a
            // number.
            var vStorageValue = System.Convert.ToInt64(PCL.storage.GetStringValue("LAST_UPDATE_KEY"));
            DateTime vLastUpdated = vStorageValue.FromUnixTimestamp();
            return vLastUpdated;
        }

        /// <summary>
        /// The "never updated" baseline written by Initialize and by ClearBusinessDatabase; its
        /// kind is Unspecified.
        /// </summary>
        public DateTime GetInitialUpdateDate() {
            return new DateTime(1970, 1, 1);
        }
    }
}
