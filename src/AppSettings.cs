/*
 * Persists the app's settings through DatabaseHelper.Read and Write. Every getter rereads the
 * stored Settings through Load, and every setter goes through Change, which reloads, edits one
 * field and writes the whole object back under a lock. The office's ConfigExternal is read and
 * written whole, outside that lock.
 */
using System;

namespace DeliveryMobile
{
    /// <summary>
    /// The app's settings, kept in settings.json (and the office's in config_external.json) in the
    /// app's files folder, so they survive a restart.
    /// </summary>
    public static class AppSettings
    {
        private const string SettingsFile = "settings.json";
        private const string ConfigExternalFile = "config_external.json";
        /// <summary>
        /// Serializes Change's read-modify-write so two setters on different threads can't each
        /// write back a copy missing the other's field; getters take no lock.
        /// </summary>
        private static readonly object settingsLock = new object();

        public static string PromoCode
        {
            // A stored null becomes an empty string, so callers such as CalculateOrderLoyality can
            // pass it on as it is.
            get { return Load().PromoCode ?? string.Empty; }
            set { Change(x => x.PromoCode = value); }
        }

        public static string OwnerPhoneFull
        {
            get { return Load().OwnerPhoneFull; }
            set { Change(x => x.OwnerPhoneFull = value); }
        }

        /// <summary>
        /// The address of the delivery server, such as http://127.0.0.1:5000/.
        /// </summary>
        public static string ServerUrl
        {
            get { return Load().ServerUrl; }
            set { Change(x => x.ServerUrl = value); }
        }

        /// <summary>
        /// The terminal (restaurant) the app has chosen; null when none is.
        /// </summary>
        public static Guid? TerminalId => Load().TerminalId;

        public static class BonusSystem
        {
            public static bool IsActive
            {
                get { return Load().BonusSystemIsActive; }
                set { Change(x => x.BonusSystemIsActive = value); }
            }
        }

        public static ConfigExternal GetConfigExternal()
        {
            // With no stored file, the defaults apply, such as BonusDecimalPlaces of 2.
            return DatabaseHelper.Read<ConfigExternal>(ConfigExternalFile) ?? new ConfigExternal();
        }

        public static void UpdateConfigExternal(ConfigExternal configExternal)
        {
            DatabaseHelper.Write(ConfigExternalFile, configExternal);
        }

        private static Settings Load()
        {
            // When Read returns null, the fresh Settings has null strings, false and a null
            // TerminalId.
            return DatabaseHelper.Read<Settings>(SettingsFile) ?? new Settings();
        }

        private static void Change(Action<Settings> change)
        {
            lock (settingsLock)
            {
                // Loading inside the lock keeps the other fields as they were last written; only
                // the one field changed here differs.
                Settings settings = Load();
                change(settings);
                DatabaseHelper.Write(SettingsFile, settings);
            }
        }

        private class Settings
        {
            public string PromoCode { get; set; }
            public bool BonusSystemIsActive { get; set; }
            public string OwnerPhoneFull { get; set; }
            public string ServerUrl { get; set; }
            public Guid? TerminalId { get; set; }
        }
    }
}
