/*
 * Tests that E3Types.LoadSetting reads an openssl-encrypted app.cfg from the current folder into
 * E3Types.AppSetting, and falls back to defaults when the file is short, malformed or absent. Each
 * test calls WorkFolder first, which writes the file into a fresh temp folder and makes that
 * folder current. The current folder and AppSetting are shared by the whole process, so parallel
 * test runs are turned off.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using E3_WPC_report;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace E3_WPC_report.Tests
{
    /// <summary>
    /// The settings job: E3Types.LoadSetting reads app.cfg from the working folder.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// Makes a working folder whose app.cfg holds the text, encrypted by the README's command.
        /// </summary>
        internal static string WorkFolder(string settings)
        {
            // A random name gives each call an empty folder, so a null argument leaves no app.cfg
            // at all.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            if (settings != null)
            {
                // openssl reads the plain text from standard input and writes app.cfg relative to
                // WorkingDirectory, so it must be on the PATH.
                var psi = new ProcessStartInfo("openssl", "enc -aes-256-cbc -K b284e259e62a9a83cc2fec689e095aa31855deb845d57409956c8e78419eee9a -iv 004771d1ad1e01909249a25e6073a024 -out app.cfg")
                {
                    WorkingDirectory = folder,
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                };
                using (Process openssl = Process.Start(psi))
                {
                    openssl.StandardInput.Write(settings);
                    // Closing standard input ends openssl's input; without it, WaitForExit would
                    // block.
                    openssl.StandardInput.Close();
                    openssl.WaitForExit();
                }
            }
            Directory.SetCurrentDirectory(folder);
            return folder;
        }

        [Fact]
        public void EncryptedFileGivesItsValues()
        {
            // Seven semicolon fields: the attribute, the crimp list, the strip list, then four
            // export codes; " 4" with its space is expected to read as 4.
            WorkFolder("Strip;1, 4,13;-5,2;C;S;O;U");
            E3Types.LoadSetting();
            Setting setting = E3Types.AppSetting;

            Assert.Equal("Strip", setting.StrippingLengthAttr);
            Assert.Equal(new List<int> { 1, 4, 13 }, setting.CrimpConnectionTypes);
            Assert.Equal(new List<int> { -5, 2 }, setting.StripConnectionTypes);
            Assert.Equal(new[] { "C", "S", "O", "U" }, new[] { setting.CrimpTypeExport, setting.StripTypeExport, setting.OtherTypeExport, setting.UnknownTypeExport });
        }

        /// <summary>
        /// The rows cover six fields instead of seven, a non-integer "x" in a list, and no file.
        /// </summary>
        [Theory]
        [InlineData("Strip;1;2;C;S;O")]
        [InlineData("Strip;1,x;2;C;S;O;U")]
        [InlineData(null)]
        public void ShortInvalidOrMissingFileGivesDefaults(string settings)
        {
            WorkFolder(settings);
            E3Types.LoadSetting();
            Setting setting = E3Types.AppSetting;

            Assert.Equal(E3Types.INSULATION_ATTR, setting.StrippingLengthAttr);
            // Same checks that the default list objects themselves are used, not lists with equal
            // contents.
            Assert.Same(E3Types.LIST_CRIMP_CON_TYPES, setting.CrimpConnectionTypes);
            Assert.Same(E3Types.LIST_STRIP_CON_TYPES, setting.StripConnectionTypes);
            Assert.Equal(new[] { "1", "2", "0", "0" }, new[] { setting.CrimpTypeExport, setting.StripTypeExport, setting.OtherTypeExport, setting.UnknownTypeExport });
        }
    }
}
