/*
 * Runs the whole export end to end. Each test saves a changed copy of the demo project, points
 * E3_PROJECT at it and swaps a recording IOutput into the global Autofac container. It then runs
 * ExportCsv while a timer answers every dialog, and checks the CSV rows by semicolon column index
 * along with the lines the host printed. E3_PROJECT is read when the host Application object is
 * built, so it must be set before that object is made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Autofac;
using Xunit;

namespace E3_WPC_report.Tests
{
    /// <summary>
    /// The export through WpcReport.ExportCsv, against the host stand-in serving a copy of the demo
    /// project; the output is a test IOutput registered as Program.Main registers FormOutput.
    /// </summary>
    public class ExportTests
    {
        /// <summary>
        /// Records what the export hands to its output instead of showing forms or writing files.
        /// </summary>
        private class TestOutput : IOutput
        {
            /// <summary>
            /// WriteCsv returns this as the file the CSV went to, and the export's info line must
            /// name it.
            /// </summary>
            public string FileName;
            /// <summary>
            /// Stays null until WriteCsv is called; Export uses this to tell that nothing was
            /// written.
            /// </summary>
            public string Csv;
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// Export fails the test if anything lands here.
            /// </summary>
            public readonly List<Exception> Errors = new List<Exception>();

            public void WriteOutput(string message)
            {
            }

            public string WriteCsv(string content)
            {
                Csv = content;
                return FileName;
            }

            public void ShowError(Exception ex)
            {
                Errors.Add(ex);
            }

            public void ShowMessage(string message)
            {
                Messages.Add(message);
            }
        }

        /// <summary>
        /// Each Export call sets these; xUnit makes a new instance for each test, so they never
        /// carry over between tests.
        /// </summary>
        private TestOutput _output;
        private string _host;

        /// <summary>
        /// Exports a copy of the demo project, changed by the test, or with no project open; the
        /// dynamic-cable question and any other box get the answer.
        /// </summary>
        private string[] Export(DialogResult answer = DialogResult.Yes, string settings = null, Action<XElement> change = null, string history = null, bool open = true)
        {
            // The settings text goes to SettingsTests.WorkFolder, and both the project copy and
            // the output name live in the folder it returns.
            string folder = SettingsTests.WorkFolder(settings);
            string demo = AppDomain.CurrentDomain.BaseDirectory;
            XElement project = XElement.Load(Path.Combine(demo, "demo.xml"));
            // Points the configuration database at the demo SQLite file next to the test binaries,
            // which is where cross-sections come from.
            project.SetAttributeValue("database", "Data Source=" + Path.Combine(demo, "demo.db"));
            // Runs after the database is set and before saving, so a test can alter any part of
            // the copy.
            change?.Invoke(project);
            project.Save(Path.Combine(folder, "project.xml"));
            if (history != null)
            {
                File.WriteAllText(Path.Combine(folder, @"C:\ProgramData\Zuken\E3.Series\Plugins\E3.WiringCockpit\History\History_EN.txt"), history);
            }
            // A null value removes the variable, so Project.Load returns null and the export sees
            // no open project.
            Environment.SetEnvironmentVariable("E3_PROJECT", open ? Path.Combine(folder, "project.xml") : null);

            _output = new TestOutput { FileName = Path.Combine(folder, "wires.E3WPC") };
            ContainerBuilder builder = new ContainerBuilder();
            builder.RegisterInstance(_output).As<IOutput>();
            // Replaces the global container, so the export resolves this TestOutput.
            AFContainer.Container = builder.Build();
            _host = Answered(answer, () => new WpcReport().ExportCsv());
            // Any exception reported through ShowError fails the test here, before any rows are
            // checked.
            Assert.Empty(_output.Errors);
            // Drops empty lines, such as the one after a trailing newline; null means WriteCsv was
            // never called.
            return _output.Csv == null ? null : _output.Csv.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Runs the action with every box it opens answered, and returns what the host printed.
        /// </summary>
        private static string Answered(DialogResult answer, Action action)
        {
            // Saved so that the real console comes back even when the action throws.
            TextWriter console = Console.Out;
            var host = new StringWriter();
            // A Windows Forms timer ticks on the message loop that a modal dialog runs, so it
            // fires while a box waits, answering all open forms every 100 ms.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // Copied to a list first, because setting DialogResult closes a modal form and so
                // changes OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.DialogResult = answer;
                }
            };
            // E3Host.Application writes its messages with Console.WriteLine, so they are caught
            // here.
            Console.SetOut(host);
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
                Console.SetOut(console);
            }
            return host.ToString();
        }

        private static string Row(string[] rows, string sourcePin)
        {
            // Skips the header; Single throws when no row, or more than one row, has this source
            // pin in column 10.
            return rows.Skip(1).Single(r => r.Split(';')[10] == sourcePin);
        }

        [Fact]
        public void DemoProjectGivesHeaderAndOneRowPerExportedWire()
        {
            string[] rows = Export(settings: "Insulation;1,13;2,-10;C;S;O;U");

            // The last field is 0, the version given when no history text is written.
            Assert.Equal("Demo;" + DateTime.UtcNow.ToString("yyyy-MM-dd") + ";2025-25.10 (stand-in);v.0.1;0", rows[0]);
            Assert.Equal(";=A1;;+C1;-X1;;1200;1;1.50;BK;:1;=A1+C1-X1:1;;;=A1;+C1;-K1;;:A1;=A1+C1-K1:A1;MK-100;;;8;C;O;;;;;{00000000-0000-0000-0000-000000000010};24V;X1;K1;N;;1200;", rows[1]);
            // Nine wires, in this order by source pin.
            Assert.Equal(new[] { ":1", ":2", ":11", ":14", ":12", ":3", ":4", ":6", ":PE2" }, rows.Skip(1).Select(r => r.Split(';')[10]));
            // Lengths use a comma as the decimal separator.
            Assert.Equal("850,5", Row(rows, ":2").Split(';')[6]);
            Assert.Equal(new[] { "S", "S" }, Row(rows, ":14").Split(';').Skip(24).Take(2));
            Assert.Equal(new[] { "U", "O" }, Row(rows, ":3").Split(';').Skip(24).Take(2));
            Assert.Contains("Info: 9 wires exported to " + _output.FileName, _host);
        }

        [Fact]
        public void NoLeavesTheDynamicCableOut()
        {
            // Answering No to the dynamic-cable question drops the wire with source pin :6.
            string[] rows = Export(DialogResult.No);

            // The header plus eight wires, one fewer than with Yes.
            Assert.Equal(9, rows.Length);
            Assert.DoesNotContain(rows.Skip(1), r => r.Split(';')[10] == ":6");
        }

        [Fact]
        public void InchProjectMultipliesTheLengthBy25_4()
        {
            string[] rows = Export(change: p => p.SetAttributeValue("measure", "INCH"));

            // The same wire's 850.5 times 25.4 gives 21602.7.
            Assert.Equal("21602,7", Row(rows, ":2").Split(';')[6]);
        }

        [Fact]
        public void WireChecksGiveWarningsAndErrorCodeSums()
        {
            string[] rows = Export();

            // Column 29 holds each wire's error code sum.
            Assert.Equal("16", Row(rows, ":2").Split(';')[29]);
            Assert.Equal(new[] { "", "12" }, new[] { Row(rows, ":14").Split(';')[20], Row(rows, ":14").Split(';')[29] });
            Assert.Equal(new[] { "9", "32" }, new[] { Row(rows, ":12").Split(';')[23], Row(rows, ":12").Split(';')[29] });
            Assert.Equal(new[] { "", "2" }, new[] { Row(rows, ":3").Split(';')[9], Row(rows, ":3").Split(';')[29] });
            Assert.Equal(new[] { "0", "64" }, new[] { Row(rows, ":4").Split(';')[6], Row(rows, ":4").Split(';')[29] });
            Assert.Equal("384", Row(rows, ":PE2").Split(';')[29]);
            foreach (string warning in new[]
            {
                "Different Insulation-Entries are defined: C2",
                "Has more than one marker is defined: C4",
                "Different markers are defined: C4",
                "Insulation is only defined at End1: C5",
                "Not a valid color code: C6",
                "Connection has length 0 mm: C7",
                "Connection is invalid: C12",
                "Connection has no length: C13",
                "Has no core, can't get core data: C13",
            })
            {
                // The newline makes each warning match a whole line of host output.
                Assert.Contains("Warning: " + warning + Environment.NewLine, _host);
            }
        }

        [Fact]
        public void CrossSectionComesFromTheConfigurationDatabase()
        {
            string[] rows = Export();

            // Column 8 gives the cross-section with two decimals, and column 34 gives a Y or N
            // flag.
            Assert.Equal(new[] { "1.50", "N" }, new[] { Row(rows, ":1").Split(';')[8], Row(rows, ":1").Split(';')[34] });
            Assert.Equal(new[] { "2.50", "Y" }, new[] { Row(rows, ":11").Split(';')[8], Row(rows, ":11").Split(';')[34] });
            Assert.Equal("0.00", Row(rows, ":4").Split(';')[8]);
            Assert.Contains("Warning: Not a valid Cross-Section: C7", _host);
        }

        [Fact]
        public void FirstCableOfTheIgnoredTypeIsLeftOut()
        {
            string[] rows = Export(change: p =>
            {
                // Moves the -W2 element in front of every other cable, so it becomes the first
                // cable in document order.
                XElement ignored = p.Elements("cable").Single(c => (string)c.Attribute("name") == "-W2");
                ignored.Remove();
                p.Element("cable").AddBeforeSelf(ignored);
            });

            // The header plus nine wires, still with no row for source pin :5.
            Assert.Equal(10, rows.Length);
            Assert.DoesNotContain(rows.Skip(1), r => r.Split(';')[10] == ":5");
        }

        /// <summary>
        /// With spaces around it, the text between the dashes becomes the version; "---2.3---" has
        /// no spaces and gives 0.
        /// </summary>
        [Theory]
        [InlineData("History\n--- 2.3 build ---\n", "2.3 build")]
        [InlineData("History\n---2.3---\n", "0")]
        public void HeaderGivesTheWiringCockpitVersion(string history, string version)
        {
            string[] rows = Export(history: history);

            Assert.EndsWith(";v.0.1;" + version, rows[0]);
        }

        [Fact]
        public void NoProjectOpenedWritesNothing()
        {
            string[] rows = Export(open: false);

            Assert.Null(rows);
            // With no project, WriteCsv is never called and this is the only message.
            Assert.Equal(new[] { "No project opened!" }, _output.Messages);
        }

        [Fact]
        public void ShowErrorForwardsTheMessageToTheHost()
        {
            // Registers the host application, so that ShowError sends its text there once output
            // to the host is switched on.
            E3Util.CreateE3Util(new E3Host.Application());
            E3Util.GetE3Util().SetOutputToE3(true);

            string host = Answered(DialogResult.OK, () => new FormOutput().ShowError(new InvalidOperationException("boom")));
            // Cleared before the asserts, so no later test finds it.
            E3Util.DeleteE3Util();

            Assert.Equal("Exporting Csv has error: boom" + Environment.NewLine, host);
        }
    }
}
