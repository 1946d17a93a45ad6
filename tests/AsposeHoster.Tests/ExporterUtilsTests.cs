/*
 * Checks that ExporterUtils.GetIniValue reads convertor.ini beside the test assembly, picking a
 * key from its own section.
 */
using System.IO;
using Xunit;

namespace AsposeHoster.Tests
{
    public class ExporterUtilsTests
    {
        [Fact]
        public void GetIniValue_ReadsTheKeyUnderItsSectionAndZeroWhenMissing()
        {
            string szIni = Path.Combine(Path.GetDirectoryName(typeof(ExporterUtils).Assembly.Location), "convertor.ini");
            // Scale also sits under Other with 3, and the Export line has spaces and a comment
            // before it, so 7 must come from Export.
            File.WriteAllText(szIni, "[Other]\nScale=3\n\n[Export]\n; comment\nScale = 7\n");
            try
            {
                Assert.Equal(7, ExporterUtils.GetIniValue("Scale", "Export"));
                Assert.Equal(0, ExporterUtils.GetIniValue("Missing", "Export"));
            }
            finally
            {
                File.Delete(szIni);
            }
        }
    }
}
