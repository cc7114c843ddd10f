/*
 * Checks that a value written by one IniReadWrite reads back through a fresh one, that rewriting a
 * key replaces its value, and that section names ignore case.
 */
using System.IO;
using Xunit;

namespace RenlaNex.Tests
{
    [Collection("Program")]
    public class IniReadWriteTests
    {
        [Fact]
        public void WrittenValueReadsBackFromANewReaderAndSectionsIgnoreCase()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "LoginSetting.ini");
            new IniReadWrite(path).IniYaz("ComPort", "Port", "/dev/ttyUSB9");
            new IniReadWrite(path).IniYaz("ComPort", "Port", "COM3");
            new IniReadWrite(path).IniYaz("Database", "Db_Name", "PLU.mdb");

            var ini = new IniReadWrite(path);
            Assert.Equal("COM3", ini.IniOku("Comport", "Port"));
            Assert.Equal("PLU.mdb", ini.IniOku("Database", "Db_Name"));
            // A key that was never written, and a file that does not exist, both read as an empty
            // string.
            Assert.Equal("", ini.IniOku("ComPort", "BaoudRate"));
            Assert.Equal("", new IniReadWrite(path + ".missing").IniOku("ComPort", "Port"));
        }
    }
}
