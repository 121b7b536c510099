/*
 * Covers the Setting type's text converter and property descriptors, and how setting collections
 * detect changes against an older collection and copy values into another collection of the same
 * type. The change checks compare settings by index, so they hold whether the older collection
 * holds the same objects or fresh ones.
 */
using System.ComponentModel;
using RENMETIX.Common;
using Xunit;

namespace RENMETIX.Tests
{
	public class ValueSettingsTests
	{
		[Fact]
		public void SettingConvertsToTextAndIsEditedThroughItsProperties()
		{
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(Setting));
			// The text is split at the pipe into index and value, and converting back gives the
			// same text.
			Setting setting = (Setting)converter.ConvertFrom("3|blue");
			Assert.Equal(3, setting.Index);
			Assert.Equal("blue", setting.Value);
			Assert.Equal("3|blue", converter.ConvertTo(setting, typeof(string)));
			Assert.Equal("RENMETIX.Common.Setting", TypeDescriptor.GetClassName(setting));
			// The type converter attribute names the nested converter by its assembly-qualified
			// name.
			Assert.Equal(typeof(Setting.C3SettingTypeConverter).AssemblyQualifiedName, ((TypeConverterAttribute)TypeDescriptor.GetAttributes(setting)[typeof(TypeConverterAttribute)]).ConverterTypeName);

			PropertyDescriptorCollection properties = setting.GetProperties();
			Assert.NotNull(properties["Index"]);
			// The descriptor is tied to this setting: the component passed in, here an unrelated
			// object and below null, is not what gets read or written.
			properties["Value"].SetValue(new object(), "red");
			Assert.Equal("red", setting.Value);
			Assert.Equal("red", properties["Value"].GetValue(null));
		}

		[Fact]
		public void CopyToMeMarksChangedWhenTheOldValueOfTheKeyDiffers()
		{
			Setting same = new Setting(2, "b");
			Setting edited = new Setting(1, "new");
			SettingsCollection old = new SettingsCollection();
			// Index 1 appears twice in the old collection, once with "old" and once as the edited
			// object itself.
			old.Add(new Setting(1, "old"));
			old.Add(edited);
			old.Add(same);
			same.SaveMode = SAVE_MODE.REPLACE;

			SettingsCollection unchanged = new SettingsCollection();
			unchanged.Add(same);
			unchanged.CopyToMe(old);
			// The same object under the same index with an unchanged value counts as no change.
			Assert.False(unchanged.Changed);

			SettingsCollection changed = new SettingsCollection();
			changed.Add(edited);
			changed.CopyToMe(old);
			Assert.True(changed.Changed);
			Assert.Equal(SAVE_MODE.REPLACE, edited.SaveMode);

			// The old collection holds other Setting objects of the same indexes, as a reload gives.
			SettingsCollection reloaded = new SettingsCollection();
			reloaded.Add(new Setting(2, "c"));
			reloaded.CopyToMe(old);
			// A fresh object holding "c" against "b" under index 2 is a change; the data
			// collection below must reach the same result.
			Assert.True(reloaded.Changed);
			DataSettingsCollection oldData = new DataSettingsCollection();
			oldData.Add(new Setting(2, "b"));
			DataSettingsCollection data = new DataSettingsCollection();
			data.Add(new Setting(2, "c"));
			data.CopyToMe(oldData);
			Assert.True(data.Changed);
		}

		[Fact]
		public void UpdateRelatedObjectCopiesIntoSameTypeAndRefusesAnother()
		{
			Setting shared = new Setting(1, "x");
			SettingsCollection source = new SettingsCollection();
			source.Add(shared);
			SettingsCollection target = new SettingsCollection();
			Setting first = new Setting(1, "y");
			target.Add(first);
			target.Add(shared);
			shared.Description = "copied";

			source.UpdateRelatedObject(target);
			// Settings are matched by index, so the target's first index-1 setting takes both the
			// source's value and its description.
			Assert.Equal("x", first.Value);
			Assert.Equal("copied", first.Description);
			DataSettingsCollection dataTarget = new DataSettingsCollection();
			dataTarget.Add(new Setting(1, "y"));
			DataSettingsCollection dataSource = new DataSettingsCollection();
			dataSource.Add(new Setting(1, "x"));
			dataSource.UpdateRelatedObject(dataTarget);
			// The data collection is read by key 1 here, not by position, since it holds a single
			// item.
			Assert.Equal("x", dataTarget[1].Value);

			// A target of another collection type is refused, with both type names in the message.
			C3Exception refused = Assert.Throws<C3Exception>(() => source.UpdateRelatedObject(new DataSettingsCollection()));
			Assert.Equal("RENMETIX.Common.SettingsCollection cannot update the object RENMETIX.Common.DataSettingsCollection: its type differs.", refused.Message);
		}
	}
}
