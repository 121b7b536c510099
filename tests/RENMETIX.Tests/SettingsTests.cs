/*
 * Writes settings through an XML file, isolated storage and a registry key, reading them back
 * through a new instance where the store persists. It also checks deletes and defaults, and the
 * errors raised for an unreadable file, a missing file name and a bad registry delete. The last
 * test covers the helper that reads and writes appSettings entries in a .config file. Unique
 * temporary names and a random registry key keep runs apart.
 */
using System;
using System.IO;
using Microsoft.Win32;
using RENMETIX.Common;
using RENMETIX.Common.Configuration;
using Xunit;

namespace RENMETIX.Tests
{
	public class SettingsTests
	{
		private static string TempFile(string extension) { return Path.Combine(Path.GetTempPath(), "RENMETIX.Tests." + Guid.NewGuid().ToString("N") + extension); }

		[Fact]
		public void XmlFileKeepsSectionsKeysAndEncryptedValues()
		{
			string path = TempFile(".xml");
			C3Settings settings = new C3Settings(path);
			settings.SetKeyValue("App", "Name", "Demo");
			settings.SetKeyValue("App", "Count", 3);
			// The trailing true stores the value encrypted, so the plain word must not appear in
			// the saved file.
			settings.SetKeyValue("App", "Secret", "hidden", true);
			settings.SetKeyValue("App\\Child", "Colour", "red");
			settings.SaveSettings();
			Assert.DoesNotContain("hidden", File.ReadAllText(path));

			C3Settings loaded = new C3Settings(path);
			// The store type is found from the path alone when the file is reopened.
			Assert.Equal(C3Settings.DataStoreTypes.XMLFile, loaded.DataStoreType);
			Assert.Equal("Demo", loaded.GetKeyValue("App", "Name", "none"));
			Assert.Equal(3, loaded.GetKeyValue("App", "Count", 0));
			Assert.Equal("hidden", loaded.GetKeyValue("App", "Secret", string.Empty));
			Assert.Equal("none", loaded.GetKeyValue("App", "Missing", "none"));
			Assert.Equal(7, loaded.GetKeyValue("Other", "Count", 7));
			// The stored text "Demo" is not a number, so an integer read gives 0 rather than the
			// default 7; the default applies only when the key is absent.
			Assert.Equal(0, loaded.GetKeyValue("App", "Name", 7));
			// Counts Name, Count and Secret; the child section is not a value of this section.
			Assert.Equal(3, loaded.GetSectionValues("App").Count);
			Assert.True(loaded.IsSectionNameDefined("App\\", "Child"));
			// Child section names map to their full path under the given prefix.
			Assert.Equal("App\\Child", loaded.GetSectionNames("App\\")["Child"]);

			loaded.DeleteKey("App", "Name", false);
			Assert.Equal("none", loaded.GetKeyValue("App", "Name", "none"));
			// A null key with the flag set removes the whole section, child included, leaving no
			// sections at the root.
			loaded.DeleteKey("App", null, true);
			Assert.Empty(loaded.GetSectionNames(string.Empty));

			// A file that cannot be read is refused, not taken for a new one and overwritten.
			File.WriteAllText(path, "<ApplicationSettings><App>");
			Assert.Throws<C3Exception>(() => new C3Settings(path));
			Assert.Equal("<ApplicationSettings><App>", File.ReadAllText(path));
		}

		[Fact]
		public void IsolatedStorageAndRegistryStoresKeepValues()
		{
			C3Settings isolated = new C3Settings();
			Assert.Equal(C3Settings.DataStoreTypes.IsolatedStorage, isolated.DataStoreType);
			string key = Guid.NewGuid().ToString("N");
			// The random key keeps this value apart from earlier runs sharing the same isolated
			// store.
			isolated.SetKeyValue("Tests", key, "kept");
			isolated.SaveSettings();
			Assert.Equal("kept", new C3Settings().GetKeyValue("Tests", key, "lost"));

			RegistryKey root = Registry.CurrentUser.CreateSubKey("Software\\RENMETIX.Tests\\" + key);
			C3Settings registry = new C3Settings(root);
			registry.SetKeyValue("Window", "Title", "Main");
			registry.SetKeyValue("Window", "Lines", "one\ntwo");
			registry.SetKeyValue("Window\\Size", "Width", 640);
			Assert.Equal("Main", registry.GetKeyValue("Window", "Title", string.Empty));
			Assert.Equal("one\ntwo", registry.GetKeyValue("Window", "Lines", string.Empty));
			Assert.Equal(640, registry.GetKeyValue("Window\\Size", "Width", 0));
			// A value with a line break is written as a multi-string registry value and read back
			// joined by the newline.
			Assert.Equal(RegistryValueKind.MultiString, root.OpenSubKey("Window").GetValueKind("Lines"));
			Assert.Equal(2, registry.GetSectionNames(string.Empty).Count);
			registry.DeleteKey("Window", "Title", false);
			Assert.Equal("gone", registry.GetKeyValue("Window", "Title", "gone"));
			// An empty section name makes the delete fail with a C3Exception.
			Assert.StartsWith("Error deleting the registry value", Assert.Throws<C3Exception>(() => registry.DeleteKey(string.Empty, "Title", false)).Message);
			// Removes the test key tree so nothing stays in the current user's registry.
			Registry.CurrentUser.DeleteSubKeyTree("Software\\RENMETIX.Tests\\" + key);
		}

		[Fact]
		public void SystemFolderStoreNeedsAFileName()
		{
			Assert.Equal("A file name is required.", Assert.Throws<C3Exception>(() => new C3Settings(Environment.SpecialFolder.ApplicationData, "RENMETIX.Tests", string.Empty)).Message);
		}

		[Fact]
		public void FileSettingsReadAddAndOverwriteAppSettings()
		{
			string path = TempFile(".config");
			File.WriteAllText(path, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"Port\" value=\"8080\"/></appSettings></configuration>");
			// Key lookup ignores case: "port" finds the entry added as "Port".
			Assert.Equal("8080", C3FileSettings.GetValue(path, "port", "80"));
			Assert.Equal("none", C3FileSettings.GetValue(path, "Host", "none"));
			C3FileSettings.SetValue(path, "Host", "localhost");
			C3FileSettings.SetValue(path, "Port", "9090");
			Assert.Equal("localhost", C3FileSettings.GetValue(path, "host", "none"));
			Assert.Equal("9090", C3FileSettings.GetValue(path, "Port", "80"));
			// A key differing only in case overwrites the existing entry instead of adding a
			// second one.
			C3FileSettings.SetValue(path, "port", "7070");
			Assert.Equal("7070", C3FileSettings.GetValue(path, "Port", "80"));
		}
	}
}
