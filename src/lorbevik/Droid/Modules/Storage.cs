using System.IO;
using Android.Content;
using SQLite;

namespace lorbevik.Droid.Modules
{
    /// <summary>
    /// Storage module.
    /// </summary>
    internal class Storage : core.Modules.Storage
    {
        /// <summary>
        /// Private preferences.
        /// </summary>
        private ISharedPreferences preferences;


        /// <summary>
        /// Simple constructor.
        /// </summary>
        public Storage(PCL pCore) : base(pCore)
        {
            // FileCreationMode.Append is passed here as the preferences mode value.
            preferences = PCL.Context.GetSharedPreferences("RPREF", FileCreationMode.Append);
        }


        /// <summary>
        /// Get the storage folder path for V2 package files.
        /// </summary>
        /// <returns>Path on the storage</returns>
        public override string GetV2PrivateStorageFolder()
        {
            // The folder is only named here and is not created.
            Java.IO.File file = new Java.IO.File(Android.App.Application.Context.FilesDir.Path + "/.lorbevik");

            return file.AbsolutePath;
        }

        /// <summary>
        /// Get the storage folder path.
        /// </summary>
        /// <returns>Path on the storage</returns>
        public override string GetPrivateStorageFolder()
        {
            string vBasePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);

            return vBasePath;
        }

        /// <summary>
        /// Copy a file to the private storage.
        /// </summary>
        /// <param name="pFilename">File name</param>
        /// <param name="pForce">Force the overwrite</param>
        /// <returns>Success represented by a bool</returns>
        public override bool CopyFileToStorage(string pFilename, bool pForce = false)
        {
            string vFilePath = GetFilenamePath(pFilename);

            // The non-short-circuit | evaluates both sides, which does no harm because both are
            // plain bool values.
            if (!File.Exists(vFilePath) | pForce)
            // The file is not in the application data or we force the copy
            {
                core.PCL.logger.Debug(this, "Copying (" + pFilename + ") to (" + vFilePath + ")");

                // Copy from assets
                using (Stream vIn = PCL.Context.Assets.Open(pFilename))
                {
                    // FileMode.Create overwrites any file already there, so a forced copy replaces
                    // the stored file.
                    using (Stream vOut = new FileStream(vFilePath, FileMode.Create))
                    {
                        vIn.CopyTo(vOut);
                    }
                }

                core.PCL.logger.Info(this, pFilename + " has been copied from assets to application data ");

                // True means a copy was made; false means the file was already present and nothing
                // was copied.
                return true;
            }
            // The file is in the application data
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Open the database and opens it.
        /// </summary>
        /// <param name="pFilename">File name</param>
        /// <param name="pBuiltInDB">True if the file is a built in database, false instead</param>
        /// <returns>Database connection</returns>
        public override SQLiteConnection OpenDatabase(string pFilename, bool pBuiltInDB = true)
        {
            string vFilePath = GetFilenamePath(pFilename);
            // A missing file gives null instead of letting SQLite create an empty database.
            if (!File.Exists(vFilePath))
            {
                return null;
            }

            // Open the database.
            SQLiteConnection vDatabaseInstance;

            // The second argument turns on SQLite-net's option to store DateTime values as ticks.
            vDatabaseInstance = new SQLiteConnection(vFilePath, true);

            // Return the opened database.
            return vDatabaseInstance;
        }

        /// <summary>
        /// Set a string value associated with a key on the user preferences.
        /// </summary>
        /// <param name="pKey">Key of the value</param>
        /// <param name="pValue">Value to store</param>
        public override void SetStringValue(string pKey, string pValue)
        {
            // Open an edition on the preferences.
            ISharedPreferencesEditor vEditor = preferences.Edit();

            // Put the value with the key.
            vEditor.PutString(pKey, pValue);

            // Commit the changes.
            vEditor.Commit();
        }

        /// <summary>
        /// Get a string value associated with a key on the user preferences.
        /// </summary>
        /// <param name="pKey">Key of the wanted value</param>
        /// <returns>Key is not found or value is null, the instance otherwise</returns>
        public override string GetStringValue(string pKey)
        {
            // Retrieve the value associated with the key.
            string vValue = preferences.GetString(pKey, string.Empty);

            // An empty string is turned into null, so a stored empty value cannot be told apart
            // from a missing key.
            if (vValue == null || vValue.Equals(string.Empty))
            // Value is null or empty string.
            {
                return null;
            }

            // Return value.
            return vValue;
        }

        /// <summary>
        /// Delete a string value associated with a key on the user preferences.
        /// </summary>
        /// <param name="pKey">Key to the wanted value</param>
        public override void DeleteStringValue(string pKey)
        {
            // Open an edition on the preferences.
            ISharedPreferencesEditor vEditor = preferences.Edit();

            // Remove the value with the key.
            vEditor.Remove(pKey);

            // Commit the changes.
            vEditor.Commit();
        }
    }
}
