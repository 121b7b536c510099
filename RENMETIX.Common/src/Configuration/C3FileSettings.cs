/*
 * Reads and writes appSettings entries in a configuration file named by its path, not in the
 * running program's own file. Each call opens the file afresh, so nothing is cached and the calls
 * need no order. Both methods match keys without regard to case, and both log any failure through
 * C3Trace and rethrow it.
 */
using System.Configuration;
using System.Security.Permissions;
using System;

using SI = RENMETIX.Diagnostics.SmartInspect;
using RENMETIX.Diagnostics;
using RENMETIX.Common.Xml;
using RENMETIX.Common.Threading;
using RENMETIX.Win32;

namespace RENMETIX.Common.Configuration {
  // Note that this class does not implement the ConfigurationSection pattern.

  public class C3FileSettings {

   public static string GetValue(string configfilepath, string key, string defaultvalue) {
      try {
        ExeConfigurationFileMap execonfigfilemap = new ExeConfigurationFileMap();
        execonfigfilemap.ExeConfigFilename = configfilepath;
        System.Configuration.Configuration config =
            ConfigurationManager.OpenMappedExeConfiguration(execonfigfilemap, ConfigurationUserLevel.None);
        string[] keylist = config.AppSettings.Settings.AllKeys;
        KeyValueConfigurationCollection keyconfigcoll = config.AppSettings.Settings;
        for (int i = 0; i < keylist.Length; i++) {
          // Case-insensitive match, so a stored key "Timeout" is found when asked for "timeout";
          // the first match in AllKeys order wins.
          if (string.Compare(keylist[i], key, true) == 0) {
            return keyconfigcoll[keylist[i]].Value;
          } // if
        } // for
        // A missing key is not an error; the caller's default comes back unchanged, even if it is
        // null.
        return defaultvalue;
      } catch (Exception ex) {
        C3Trace.Trace.LogException("Could not load specified key value from configuration settings - key = \"" + key + "\"", ex);
        throw;
      } // try/catch
    } // GetValue

    public static void SetValue(string configfilepath, string key, string value) {
      try {
        ExeConfigurationFileMap execonfigfilemap = new ExeConfigurationFileMap();
        execonfigfilemap.ExeConfigFilename = configfilepath;
        System.Configuration.Configuration config =
            ConfigurationManager.OpenMappedExeConfiguration(execonfigfilemap, ConfigurationUserLevel.None);
        string[] keylist = config.AppSettings.Settings.AllKeys;
        bool found = false;
        for (int i = 0; i < keylist.Length; i++) {
          if (string.Compare(keylist[i], key, true) == 0) {
            // Writes through the stored spelling of the key, so an existing "Timeout" is updated
            // rather than a second entry "timeout" being added.
            config.AppSettings.Settings[keylist[i]].Value = value;
            found = true;
            break;
          } // if
        } // for
        // The new entry keeps the spelling the caller gave.
        if (!found) {
          config.AppSettings.Settings.Add(key, value);
        }
        // Modified mode writes only the changed settings back to the file at configfilepath.
        config.Save(ConfigurationSaveMode.Modified);
      } catch (Exception ex) {
        C3Trace.Trace.LogException("Could not save specified key value to configuration settings - key = \"" + key + "\"", ex);
        throw;
      } // try/catch
    } // SetValue
  } // C3FileSettings
} // RENMETIX.Common.Configuration
