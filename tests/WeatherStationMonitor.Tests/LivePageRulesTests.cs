/*
 * Calls the static rule helpers of the live pages directly with boundary values. The helpers turn
 * wind speed into a level, rain into a named category, degrees into one of sixteen compass names,
 * and speed or rain into a colour. The cases sit on each side of a band edge. The last test shows
 * that each of these helpers parses its string and throws FormatException on text that is not a
 * number.
 */
using System;
using Xunit;
using Page = WeatherStationMonitor.iframe.monitorstatus;

namespace WeatherStationMonitor.Tests
{
    /// <summary>The rules the live pages colour and label their readings by, at their boundaries.</summary>
    public class LivePageRulesTests
    {
        [Theory]
        [InlineData("0.19", "0 级")]
        [InlineData("0.2", "1 级")]
        [InlineData("10.69", "5 级")]
        [InlineData("10.7", "6 级")]
        [InlineData("32.6", "12 级")]
        [InlineData("36.9", "12 级")]
        public void WindLevel_HalfOpenBands(string speed, string level)
        {
            // Bands are half-open: 0.19 is level 0 and 0.2 is level 1, 10.69 is level 5 and 10.7
            // is level 6, and 32.6 and above, such as 36.9, stays at level 12.
            Assert.Equal(level, Page.GetWindLevel(speed));
        }

        [Theory]
        [InlineData("0", " 无降雨")]
        [InlineData("2.5", "小雨")]
        [InlineData("2.51", "中雨")]
        [InlineData("16", "大雨")]
        [InlineData("16.1", "暴雨")]
        [InlineData("-1", " ")]
        public void RainRat_InclusiveUpperBounds(string rain, string name)
        {
            // Upper bounds are inclusive: 2.5 is still the lightest rain and 2.51 moves up, 16 is
            // still the third category and 16.1 the highest; a negative amount gives a single
            // space.
            Assert.Equal(name, Page.GetRainRAT(rain));
        }

        [Theory]
        [InlineData("0", "北")]
        [InlineData("44", "东北偏北")]
        [InlineData("45", "东北")]
        [InlineData("315", "西北")]
        [InlineData("359", "西北偏北")]
        public void WindDirection_SixteenPoints(string degrees, string name)
        {
            // 44 degrees is still short of the 45 point and gets the point before it, and 359
            // falls in the segment just before north.
            Assert.Equal(name, Page.GetWindGirect(degrees));
        }

        [Fact]
        public void WindDirectionAndTopLevel_AlikeOnEveryLivePage()
        {
            foreach (Func<string, string> direction in new Func<string, string>[] { Page.GetWindGirect, MainPage3.monitorstatus.GetWindGirect, MainPage4.monitorstatus.GetWindGirect, iframe.monitorwind.GetWindGirect })
            {
                // All four live pages must agree: 90 degrees maps to east, and 400 maps to north
                // like 0.
                Assert.Equal("东", direction("90"));
                Assert.Equal("北", direction("400"));
            }
            foreach (Func<string, string> level in new Func<string, string>[] { MainPage3.monitorstatus.GetWindLevel, MainPage4.monitorstatus.GetWindLevel, iframe.monitorwind.GetWindLevel })
            {
                // 40, above the level-12 start, must give level 12 on each page that has its own
                // copy of the rule.
                Assert.Equal("12 级", level("40"));
            }
        }

        [Theory]
        [InlineData("50", "Red")]
        [InlineData("49.9", "")]
        [InlineData("10", "Orange")]
        [InlineData("8", "Blue")]
        [InlineData("7.9", "")]
        public void WindColour_Bands(string speed, string colour)
        {
            // Red starts at 50 and Blue at 8; 49.9 and 7.9 fall outside any coloured band and give
            // an empty string.
            Assert.Equal(colour, Page.GetColor(speed));
        }

        [Theory]
        [InlineData("16", "Red")]
        [InlineData("15.9", " ")]
        public void RainColour_RedFromSixteen(string rain, string colour)
        {
            // Rain turns red from 16; just below it gives a single space, not an empty string.
            Assert.Equal(colour, Page.GetRainColor(rain));
        }

        [Fact]
        public void NonNumericReadings_Throw()
        {
            Assert.Throws<FormatException>(() => Page.GetWindLevel("n/a"));
            Assert.Throws<FormatException>(() => Page.GetRainRAT("n/a"));
            Assert.Throws<FormatException>(() => Page.GetWindGirect("n/a"));
            Assert.Throws<FormatException>(() => Page.GetColor("n/a"));
            Assert.Throws<FormatException>(() => Page.GetRainColor("n/a"));
        }
    }
}
