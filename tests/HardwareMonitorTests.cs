/*
 * Feeds HWMData an emulated board through PanelPc. Each test builds it with a null helper for the
 * SUSI EAPI path, or with an ECHelper for the IAG sensor path. It then checks item counts, names,
 * enable flags, scaled values and the running minimum and maximum. Every test resets the static
 * state first, because HWMData keeps that state between instances.
 */
using System.Reflection;
using Advantech.Win32.Driver;
using HMI;
using iManager.Library;
using Xunit;

namespace GLToolbar.Tests
{
    public class HardwareMonitorTests
    {
        /// <summary>
        /// Each line has the form eapi|id|reading, seven readings in all.
        /// </summary>
        const string Board =
            "eapi|0x20000|45\neapi|0x20002|38\neapi|0x21004|1120\neapi|0x21010|305\neapi|0x2101C|12080\n" +
            "eapi|0x22001|2400\neapi|0x23000|1500\n";

        // HWMData keeps its state in static fields, and the first ECHelper it is given for good.
        internal static void ResetHWMData()
        {
            // Clearing the private static helper lets the next constructor take a new one.
            typeof(HWMData).GetField("p_ECHelper", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            HWMData.VaildVoltCount = HWMData.VaildTempCount = HWMData.VaildFanCount = HWMData.VaildOtherCount = 0;
        }

        static void AssertItem(HWMItemParameter item, string name, double value, double min, double max)
        {
            Assert.True(item.Enable);
            Assert.Equal(name, item.Name);
            // Comparing the three values as one array reports all of them when any one differs.
            Assert.Equal(new[] { value, min, max }, new[] { item.Value, item.ValueMin, item.ValueMax });
        }

        [Fact]
        public void SusiPathEnablesAndNamesTheItemsTheBoardHas()
        {
            ResetHWMData();
            PanelPc.Use(Board);
            new HWMData(null);
            // Eight items are counted from seven board lines; the second Other item has no line of
            // its own.
            Assert.Equal(new[] { 3, 2, 1, 2 }, new[] { HWMData.VaildVoltCount, HWMData.VaildTempCount, HWMData.VaildFanCount, HWMData.VaildOtherCount });
            Assert.Equal(new[] { true, false, false, true, false, false, true, false, false, false, false, false },
                System.Array.ConvertAll(HWMData.VoltageItems, item => item.Enable));
            Assert.Equal(new[] { "CPU Core", "CMOS Battery", "12V" },
                new[] { HWMData.VoltageItems[0].Name, HWMData.VoltageItems[3].Name, HWMData.VoltageItems[6].Name });
            Assert.Equal(new[] { "CPU", null, "System" }, System.Array.ConvertAll(HWMData.TemperatureItems, item => item.Name));
            Assert.Equal(new[] { null, "System", null }, System.Array.ConvertAll(HWMData.FanItems, item => item.Name));
            Assert.Equal(new[] { "Input current", "Power consumption" }, System.Array.ConvertAll(HWMData.OtherItems, item => item.Name));
        }

        [Fact]
        public void SusiPathReadsValuesAndKeepsMinAndMax()
        {
            ResetHWMData();
            PanelPc.Use(Board);
            new HWMData(null);
            HWMData.GetVoltageValue();
            HWMData.GetTemperatureValue();
            HWMData.GetFanSpeedValue();
            HWMData.GetOtherValue();
            // Raw 305 is expected as 0.305, and 12080 as 12.08; after a single read, value,
            // minimum and maximum are equal.
            AssertItem(HWMData.VoltageItems[3], "CMOS Battery", 0.305, 0.305, 0.305);
            AssertItem(HWMData.VoltageItems[6], "12V", 12.08, 12.08, 12.08);
            AssertItem(HWMData.TemperatureItems[2], "System", 38, 38, 38);
            AssertItem(HWMData.FanItems[1], "System", 2400, 2400, 2400);
            AssertItem(HWMData.OtherItems[0], "Input current", 1.5, 1.5, 1.5);
            // The expected 18.12 is the 1.5 input current times the 12.08 volts.
            AssertItem(HWMData.OtherItems[1], "Power consumption", 18.12, 18.12, 18.12);

            // A new description file swaps in changed readings without rebuilding HWMData, so the
            // next reads update the existing items.
            PanelPc.Use(Board.Replace("0x20000|45", "0x20000|52").Replace("0x21004|1120", "0x21004|1080"));
            HWMData.GetTemperatureValue();
            HWMData.GetVoltageValue();
            // 45 then 52: the maximum follows the new reading and the minimum keeps 45.
            AssertItem(HWMData.TemperatureItems[0], "CPU", 52, 45, 52);
            // 1.12 then 1.08: the minimum drops and the maximum keeps 1.12.
            AssertItem(HWMData.VoltageItems[0], "CPU Core", 1.08, 1.08, 1.12);
        }

        [Fact]
        public void IagPathNamesFromLabelsAndFiltersZeroReadings()
        {
            ResetHWMData();
            // Sensor lines carry a type, a label and a raw reading in hundredths; type 1 lines
            // land in voltage items and type 4 lines in temperature items, each named from its
            // label.
            string board = "device|\\\\.\\AdvLmDev\nsensor|1|VCORE|112\nsensor|1|+12V|1208\nsensor|4|CPU|452\nsensor|4|System|0\n" +
                           "sensor|1|+3.3V|331\nsensor|1|+5V|502\nsensor|1|VBAT|305\nsensor|1|DC|1900\nsensor|4|Board|401\n";
            PanelPc.Use(board);
            new HWMData(new ECHelper());
            // System's zero reading still counts among the three temperatures, but it leaves that
            // slot uninitialised.
            Assert.Equal(new[] { 6, 3 }, new[] { HWMData.VaildVoltCount, HWMData.VaildTempCount });
            AssertItem(HWMData.VoltageItems[0], "VCORE", 1.12, 1.12, 1.12);
            // DC is the sixth type 1 line, so it is at index 5; 1900 hundredths gives 19.
            AssertItem(HWMData.VoltageItems[5], "DC", 19, 19, 19);
            AssertItem(HWMData.TemperatureItems[0], "CPU", 45.2, 45.2, 45.2);
            Assert.False(HWMData.TemperatureItems[1].Initialed);
            AssertItem(HWMData.TemperatureItems[2], "Board", 40.1, 40.1, 40.1);

            PanelPc.Use(board.Replace("|112", "|0").Replace("|452", "|468").Replace("System|0", "System|390"));
            HWMData.GetVoltageValue();
            HWMData.GetTemperatureValue();
            // The zero reading is ignored, so VCORE keeps its last value and range.
            AssertItem(HWMData.VoltageItems[0], "VCORE", 1.12, 1.12, 1.12);
            AssertItem(HWMData.TemperatureItems[0], "CPU", 46.8, 45.2, 46.8);
            // The slot skipped before is now initialised by its first nonzero reading.
            AssertItem(HWMData.TemperatureItems[1], "System", 39, 39, 39);
        }

        [Fact]
        public void ECHelperReadsAndSetsTheBacklightAndClosesTheDevices()
        {
            // Only the brightness device is present, so the sensor device is not ready; the
            // backlight line lists current, minimum and maximum.
            PanelPc.Use("device|\\\\.\\AdvECBrightnessDev\nbacklight|60|10|90\n");
            ECHelper helper = new ECHelper();
            Assert.False(helper.IsLmsensorReady());
            Brightness.BRIGHTNESS_VALUES values = new Brightness.BRIGHTNESS_VALUES();
            Assert.True(helper.SetBrightnessValue(20));
            Assert.True(helper.GetBrightnessData(ref values));
            // The current value reflects the 20 just set, while the minimum and maximum stay at 10
            // and 90.
            Assert.Equal(new uint[] { 20, 10, 90 }, new[] { values.CurrentValue, values.MinValue, values.MaxValue });

            // Brightness calls made after closing report failure.
            helper.CloseECDevice();
            Assert.False(helper.IsBrightnessReady());
            Assert.False(helper.GetBrightnessData(ref values));
        }

        [Fact]
        public void EapiBacklightLevelIsSetAndReadBack()
        {
            PanelPc.Use("backlight|60|0|100\n");
            uint level = 0;
            // Zero is the success status for these EAPI calls.
            Assert.Equal(0u, SUSI_EC_VGA.EApiVgaSetBacklightLevel(SUSI_EC_VGA.EAPI_ID_BACKLIGHT_1, 25));
            Assert.Equal(0u, SUSI_EC_VGA.EApiVgaGetBacklightLevel(SUSI_EC_VGA.EAPI_ID_BACKLIGHT_1, ref level));
            Assert.Equal(25u, level);
            // An id other than the first backlight returns a nonzero status.
            Assert.NotEqual(0u, SUSI_EC_VGA.EApiVgaGetBacklightLevel(SUSI_EC_VGA.EAPI_ID_BACKLIGHT_3, ref level));
        }
    }
}
