using Advantech.Win32.Driver;
using Xunit;

namespace GLToolbar.Tests
{
    public class DriverTests
    {
        static T Open<T>(string path) where T : CommFunction, new()
        {
            // The description is set before the device is created, so OpenDevice reads it.
            PanelPc.Use(PanelPc.Default);
            T device = new T();
            Assert.True(device.OpenDevice(path));
            return device;
        }

        [Fact]
        public void BrightnessIsReadSetAndReadBack()
        {
            Brightness brightness = Open<Brightness>(@"\\.\AdvBrightnessDev");
            Brightness.BRIGHTNESS_VALUES values = new Brightness.BRIGHTNESS_VALUES();
            Assert.True(brightness.GetBrightnessValue(ref values));
            // The expected values are the current, minimum and maximum brightness from
            // panelpc.txt.
            Assert.Equal(new uint[] { 80, 0, 100 }, new[] { values.CurrentValue, values.MinValue, values.MaxValue });

            Assert.True(brightness.SetBrightnessValue(35));
            Assert.True(brightness.GetBrightnessValue(ref values));
            Assert.Equal(35u, values.CurrentValue);
        }

        [Fact]
        public void AutoBrightnessConfigIsSetAndReadBack()
        {
            Brightness brightness = Open<Brightness>(@"\\.\AdvBrightnessDev");
            // The value starts at 7, so reading back 0 proves the call actually wrote it.
            uint id = (uint)Brightness.BRIGHTNESS_CONFIG_ID.BRIGHTNESS_ID_AUTO_BRIGHTNESS, value = 7;
            Assert.True(brightness.GetBrightnessConfig(id, ref value));
            Assert.Equal(0u, value);
            Assert.True(brightness.SetBrightnessConfig(id, 1));
            Assert.True(brightness.GetBrightnessConfig(id, ref value));
            Assert.Equal(1u, value);
        }

        [Fact]
        public void ConfigCallsFailOnADeviceNotOpen()
        {
            // The device is never opened, so every call must return false instead of throwing.
            Brightness brightness = new Brightness();
            uint value = 0;
            Assert.False(brightness.GetBrightnessConfig(1, ref value));
            Assert.False(brightness.SetBrightnessConfig(1, 1));
            Assert.False(brightness.OpenDevice(@"\\.\NoSuchDev"));
        }

        [Fact]
        public void ResourceTypeHasLabelsAndValues()
        {
            Lmsensor sensor = Open<Lmsensor>(@"\\.\AdvLmDev");
            uint voltage = (uint)Lmsensor.ResourceType.ResourceTypeVoltage;
            Assert.Equal(new[] { "VCORE", "+3.3V", "+5V", "+12V", "VBAT" }, sensor.GetLabels(voltage));
            // These are raw readings, not scaled: 112 stays 112.
            Assert.Equal(new[] { 112, 331, 502, 1208, 305 }, sensor.GetValues(voltage));
            Assert.Equal(new[] { "CPU", "System" }, sensor.GetLabels((uint)Lmsensor.ResourceType.ResourceTypeTemperature));
        }

        [Fact]
        public void ResourceTypeTheDeviceLacksGivesNull()
        {
            Lmsensor sensor = Open<Lmsensor>(@"\\.\AdvLmDev");
            // A resource type the device does not report gives null, not an empty array.
            Assert.Null(sensor.GetLabels((uint)Lmsensor.ResourceType.ResourceTypePower));
            Assert.Null(sensor.GetValues((uint)Lmsensor.ResourceType.ResourceTypePower));
        }

        [Fact]
        public void TemperatureAndVoltageLists()
        {
            Lmsensor sensor = Open<Lmsensor>(@"\\.\AdvLmDev");
            Lmsensor.TEMP_LIST temps = new Lmsensor.TEMP_LIST();
            Lmsensor.VOLT_LIST volts = new Lmsensor.VOLT_LIST();
            Assert.True(sensor.GetTemperature(ref temps));
            Assert.True(sensor.GetVoltage(ref volts));
            // The list has a fixed three slots, and the unused slot reads 0.
            Assert.Equal(new uint[] { 452, 381, 0 }, temps.Temps);
            Assert.Equal(new uint[] { 112, 331, 502, 1208, 305 }, volts.Volts);
        }

        [Fact]
        public void ChipInfoJoinsTheVoltageNames()
        {
            Lmsensor sensor = Open<Lmsensor>(@"\\.\AdvLmDev");
            Lmsensor.HWMON_CHIP_INFO info = new Lmsensor.HWMON_CHIP_INFO();
            Assert.True(sensor.GetChipInfo(ref info));
            Assert.Equal("Advantech EC AIM", info.ChipDesc);
            // VoltageList is a fixed-size field padded with '\0', so the padding is trimmed before
            // the labels are compared.
            Assert.Equal("VCORE/+3.3V/+5V/+12V/VBAT", info.VoltageList.TrimEnd('\0'));
        }
    }
}
