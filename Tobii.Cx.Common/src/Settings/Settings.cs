using System.IO;
using System.Xml.Serialization;
using System;

namespace Tobii.Cx.Common.Settings
{
    /// <summary>
    /// This is a base class for (de)serializing settings.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(PowerBoardSettings))]
    public abstract class Settings
    {
        #region Locals

        /// <summary>
        /// This is the directory containing the actual settings files.
        /// </summary>
        private const string _settingsFolder = "Settings";

        /// <summary>
        /// This is the parent directory to the settings directory.
        /// It is a part of the common application directory of this
        /// application branch; e.g. all C-Series System Service settings
        /// reside in C:\ProgramData\Tobii\C-Series System Service (for Vista)
        /// </summary>
        private const string CxServiceCommonAppDataFolder = "Tobii\\C-Series System Service";

        private static readonly object _lockObject = new object();

        private readonly string _settingsFilename;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs an instance of <see cref="Settings"/>.
        /// </summary>
        /// <param name="settingsFilename">The file name, not including the path, associated with this setting.</param>
        protected Settings(string settingsFilename)
        {
            _settingsFilename = settingsFilename;
        }

        #endregion

        public static string SettingsFilenamePath
        {
            get
            {
                string fullPathStr = Path.Combine(AppDataFolder, _settingsFolder);

                if (!Directory.Exists(fullPathStr))
                {
                    Directory.CreateDirectory(fullPathStr);
                }

                return fullPathStr;
            }
        }

        #region Operations

        /// <summary>
        /// Serializes the current instance to disk.
        /// </summary>
        public void Serialize()
        {
            string fullPathStr = Path.Combine(SettingsFilenamePath, _settingsFilename);

            lock (_lockObject)
            {
                using (FileStream fileStream = new FileStream(fullPathStr, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                    serializer.Serialize(fileStream, this);
                }
            }
        }

        /// <summary>
        /// Attempts to deserialize the specified setting.
        /// </summary>
        /// <param name="settingsFilename">The file name of the setting, not including the path.</param>
        /// <returns>An instance of <see cref="Settings"/>.</returns>
        public static Settings Deserialize(string settingsFilename)
        {
            Settings settings = null;

            string fullPathStr = Path.Combine(SettingsFilenamePath, settingsFilename);

            if (File.Exists(fullPathStr))
            {
                lock (_lockObject)
                {
                    using (FileStream fileStream = new FileStream(fullPathStr, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        try
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                            settings = (Settings)serializer.Deserialize(fileStream);
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Unable to deserialize settings file (" + fullPathStr + ")", ex);
                        }
                    }
                }
            }

            return settings;
        }
        #endregion

        #region Properties

        internal static string AppDataFolder
        {
            get
            {
                string allUsersAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return Path.Combine(allUsersAppDataPath, CxServiceCommonAppDataFolder);
            }
        }
        #endregion
    }
}
