/*
 * Tests the Ini class by saving and rereading files in the temp folder, and by looking up keys,
 * sections and defaults. Each test builds its own file, so no test depends on the state another
 * leaves.
 */
using System;
using System.IO;
using Virtual_V_Tap_GUI;
using Xunit;

namespace VirtualVTapGUI.Tests
{
    public class IniTests
    {
        private static string NewFile(string text)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, text);
            return file;
        }

        [Fact]
        public void SavedValuesComeBackWithSectionsCommentsAndBlankLinesInOrder()
        {
            string file = NewFile("; top comment\r\n[server]\r\naddress=127.0.0.1\r\n\r\n; about the port\r\nport=2016\r\n[filter]\r\ntcpport=5060\r\n");
            Ini ini = new Ini(file);
            ini.WriteValue("port", "server", "2017");
            ini.WriteValue("udpport", "filter", "0");
            ini.WriteValue("enabled", "buffer", "true");
            ini.Save();

            // The expected text shows the save layout: a blank line follows the top comment and
            // ends each section, a new key goes at the end of its section, and a new section goes
            // at the end of the file. The line endings follow Environment.NewLine.
            Assert.Equal(("; top comment\r\n\r\n[server]\r\naddress=127.0.0.1\r\n\r\n; about the port\r\nport=2017\r\n\r\n" +
                         "[filter]\r\ntcpport=5060\r\nudpport=0\r\n\r\n[buffer]\r\nenabled=true\r\n\r\n").Replace("\r\n", Environment.NewLine), File.ReadAllText(file));
            Ini reread = new Ini(file);
            Assert.Equal("2017", reread.GetValue("port", "server"));
            Assert.Equal(new[] { "server", "filter", "buffer" }, reread.GetSections());
        }

        [Fact]
        public void RootKeysWrittenAfterASectionIntoANewFileStayOutsideIt()
        {
            // The path does not exist yet, so the Ini starts from a missing file.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Ini ini = new Ini(file);
            ini.WriteValue("port", "server", "2016");
            ini.WriteValue("version", "2");
            ini.Save();

            Ini reread = new Ini(file);
            // The key was written after a section but without one. It must come back as a root
            // key, and a lookup of it under server must fall back to the default.
            Assert.Equal("2", reread.GetValue("version"));
            Assert.Equal("none", reread.GetValue("version", "server", "none"));
            Assert.Equal("2016", reread.GetValue("port", "server"));
        }

        [Fact]
        public void LookupsIgnoreCaseAndSpacesSplitAtTheFirstEqualsAndFallBackToTheDefault()
        {
            Ini ini = new Ini(NewFile("[Server]\r\nAddress=a=b=c\r\nflag\r\nport = 2017\r\n"));

            Assert.Equal("a=b=c", ini.GetValue("address", "SERVER"));
            // flag has no '=', so it reads as an empty value instead of falling back to the
            // default.
            Assert.Equal("", ini.GetValue("flag", "server", "x"));
            Assert.Equal("2017", ini.GetValue("port", "server", "2016"));
            Assert.Equal("2016", ini.GetValue("tcpport", "server", "2016"));
            Assert.Equal("none", ini.GetValue("address", "filter", "none"));
            // A missing file gives an empty string when no default is passed.
            Assert.Equal("", new Ini(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).GetValue("address", "server"));
        }
    }
}
