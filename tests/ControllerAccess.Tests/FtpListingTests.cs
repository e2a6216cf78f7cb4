using System.Linq;
using LansaLin.DA.PeldaTra;
using Xunit;

namespace ControllerAccess.Tests
{
    public class FtpListingTests
    {
        [Fact]
        public void VxWorks55ListingGivesFilesAndDirectories()
        {
            const string listing =
                "drw-rw-rw- 1 ftp  ftp            0 Apr 12 16:58 mathworks\r\n" +
                "drw-rw-rw- 1 ftp  ftp            0 Apr 12 16:58 .\r\n" +
                "-rwxrwxrwx 1 ftp  ftp      3301256 Feb 05  2007 PEC_BuildJar.tar.gz\r\n" +
                "total 2\r\n";

            var files = FtpFileList.GetList(listing);

            Assert.Equal(new[] { "mathworks", "PEC_BuildJar.tar.gz" }, files.Select(f => f.Name));
            Assert.True(files[0].IsDirectory);
            Assert.False(files[1].IsDirectory);
            Assert.Equal(3301256, files[1].FileSize);
        }

        [Fact]
        public void VxWorks54ListingMarksDirectoriesByTheFifthField()
        {
            const string listing =
                "      302080 7-08-07   19:23 image.vxf\n" +
                "         512 7-08-07   19:23 config   <DIR>\n" +
                "  -rwxrwxrwx      302080 7-08-07   19:23 skipped.vxf\n";

            var files = FtpFileList.GetList(listing);

            Assert.Equal(new[] { "image.vxf", "config" }, files.Select(f => f.Name));
            Assert.Equal(302080, files[0].FileSize);
            Assert.True(files[1].IsDirectory);
        }
    }
}
