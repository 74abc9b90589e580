/*
 * Round-trips every int and short field of ScopeConfig through a 140-byte buffer, checking a few
 * known byte offsets along the way.
 */
using System.Reflection;
using ScopeConfigNS;
using Xunit;

namespace StepDirConfig.Tests
{
    public class ScopeConfigTests
    {
        [Fact]
        public void BufferGivesBackEveryField()
        {
            ScopeConfig c = new ScopeConfig();
            FieldInfo[] fields = typeof(ScopeConfig).GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
            int n = 0;
            foreach (FieldInfo fi in fields)
            {
                n++;
                // Giving each field a distinct value, scaled by its position, makes fields written
                // to the wrong offset or swapped show up as mismatches.
                if (fi.FieldType == typeof(int)) fi.SetValue(c, -1000003 * n);
                if (fi.FieldType == typeof(short)) fi.SetValue(c, (short)(-301 * n));
            }
            // These known patterns pin the layout: Latitude is written as two bytes at 62,
            // followed by four bytes at 64, each most significant byte first.
            c.Latitude = 0x1194;
            c.TicksPerRevScopeAz = 0x01020304;
            c.TicksPerRevMotorAl = 0x0A0B0C0D;
            byte[] b = new byte[140];
            c.VariablesToBuffer(b);
            Assert.Equal(new byte[] { 0x11, 0x94, 1, 2, 3, 4 }, new[] { b[62], b[63], b[64], b[65], b[66], b[67] });
            Assert.Equal(new byte[] { 0x0A, 0x0B, 0x0C, 0x0D }, new[] { b[76], b[77], b[78], b[79] });

            ScopeConfig d = new ScopeConfig();
            // A fresh instance read from the same buffer must match every int and short field of
            // the original.
            d.BufferToVars(b);
            foreach (FieldInfo fi in fields)
            {
                if (fi.FieldType == typeof(int) || fi.FieldType == typeof(short)) Assert.Equal(fi.GetValue(c), fi.GetValue(d));
            }
        }
    }
}
