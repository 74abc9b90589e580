/*
 * Checks two MyUtil helpers: signed, padded number formatting where rounding carries into the
 * integer part, and key=value file updates.
 */
using System.IO;
using MyUtils;
using Xunit;

namespace StepDirConfig.Tests
{
    public class MyUtilTests
    {
        [Fact]
        public void FixNumStrCarriesAFractionThatRoundsUp()
        {
            // 2.999 rounded to two decimals carries up to +3.00, and the sign always appears.
            Assert.Equal("  +3.00", MyUtil.FixNumStr(2.999, 4, 2));
            Assert.Equal("  -1.25", MyUtil.FixNumStr(-1.25, 4, 2));
            Assert.Equal("+2.00001", MyUtil.FixNumStr(2.00001, 2, 5));
        }

        [Fact]
        public void WriteIntToFileKeepsTheOtherSettings()
        {
            string fn = Path.GetTempFileName();
            File.WriteAllLines(fn, new[] { "a=1", "Speed=5", "Gain=10" });
            // An existing key is overwritten in place, and a new key such as b is appended after
            // the last line.
            MyUtil.WriteIntToFile(7, "Speed", fn);
            MyUtil.WriteIntToFile(3, "b", fn);
            Assert.Equal(new[] { "a=1", "Speed=7", "Gain=10", "b=3" }, File.ReadAllLines(fn));
            File.Delete(fn);
        }
    }
}
