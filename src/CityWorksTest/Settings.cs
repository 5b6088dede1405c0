/*
 * Loads connection settings from a JSON file in the main window's data folder and writes them back
 * on Save. One shared instance is built on first use and reused after that.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace CityWorksTest
{
    /// <summary>
    /// Connection settings, kept as JSON in DEFAULT_DATAPATH. Until the first save they hold the
    /// values the designer puts in the boxes.
    /// </summary>
    public class Settings
    {
        public static string DEFAULT_DATAPATH { get { return frmMain.DEFAULT_DATAPATH; } }

        private static Settings defaultInstance;

        public static Settings Default
        {
            get
            {
                // The file is read only on the first access; later changes to it are not picked up
                // by this property.
                if (defaultInstance == null)
                {
                    // When the file is absent, the initializer values below are used. Properties
                    // missing from the JSON keep their initializer values, because a new Settings
                    // is built first.
                    defaultInstance = File.Exists(FileName)
                        ? JsonConvert.DeserializeObject<Settings>(File.ReadAllText(FileName))
                        : new Settings();
                }
                return defaultInstance;
            }
        }

        private static string FileName
        {
            get { return Path.Combine(DEFAULT_DATAPATH, "settings.json"); }
        }

        public string URL { get; set; } = "https://cityworks-dev.example";
        public string UserName { get; set; } = "testuser";
        public string Password { get; set; } = "<password>";
        public string Token { get; set; } = String.Empty;
        /// <summary>
        /// Defaults to midnight at the start of today.
        /// </summary>
        public DateTime Expiry { get; set; } = DateTime.Today;

        public void Save()
        {
            // Overwrites the whole file. File.WriteAllText throws if the data folder does not
            // exist.
            File.WriteAllText(FileName, JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }
}
