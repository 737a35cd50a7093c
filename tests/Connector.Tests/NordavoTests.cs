/*
 * Tests of the Nordavo upload pass, which reads spreadsheets from a source folder, fills the
 * agreement.htm template from each row that passes its checks and queues the result as a signed
 * PDF delayed dispatch to the matching company. Each test gets its own temporary source folder,
 * which Start fills and Dispose removes. The fake server knows three companies: two with INN and
 * KPP, and one with a 12-character INN and no KPP. The tests fix which rows are sent, that the
 * sources are deleted only after a successful pass, and that a disabled module touches nothing.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Connector.Modules.Nordavo.UI;
using ConnectorHost;
using Syletro.Eds.Api;
using Syletro.Eds.Core;
using Xunit;

namespace Connector.Tests
{
    public class NordavoTests : IDisposable
    {
        /// <summary>
        /// Written as agreement.htm; the first test expects the row's INN to appear in the rendered
        /// PDF, so the INN field of this text must be filled in.
        /// </summary>
        private const string Template = "<html><body><p>ПокупательНаименование ИНН ПокупательИНН КПП ПокупательКПП по договору ПокупательДоговор</p></body></html>";
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own path; the folder
        /// itself is created in Start.
        /// </summary>
        private readonly string _source = TestHost.TempFolder();

        public void Dispose()
        {
            // The delete is recursive; every test calls Start, which always creates the folder, so
            // it exists by the time this runs.
            Directory.Delete(_source, true);
        }

        /// <summary>
        /// Copies the spreadsheet from data/ (and the template, when asked) into the source folder
        /// and starts the host on a server that knows three companies.
        /// </summary>
        private Host Start(bool enable, string spreadsheet, bool template = true)
        {
            Directory.CreateDirectory(_source);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", spreadsheet), Path.Combine(_source, spreadsheet));
            // Passing template: false leaves no agreement.htm, which is how the failing pass is
            // produced.
            if (template)
                File.WriteAllText(Path.Combine(_source, "agreement.htm"), Template);
            var server = new ComClient
            {
                Companies =
                {
                    new Company { Id = 1, Inn = "7700000001", Kpp = "770001001" },
                    new Company { Id = 2, Inn = "7700000002", Kpp = "770002001" },
                    new Company { Id = 3, Inn = "770000000012" }
                }
            };
            // EnableUploadAgreement is the switch the last test turns off; SourceFilePath points
            // the module at this test's folder.
            return TestHost.Start(server, new NordavoSettings { EnableUploadAgreement = enable, SourceFilePath = _source });
        }

        [Fact]
        public void Pass_QueuesAPdfAgreementForTheRow_AndDeletesTheSources()
        {
            using (var host = Start(true, "clients.xlsx"))
            {
                host.Pass();

                var dispatch = Assert.Single(host.Server.DelayedDispatches);
                Assert.Equal("Agreement_Cooperation", dispatch.TypeCode);
                Assert.True(dispatch.IsNeedSign);
                var receiver = Assert.Single(dispatch.Receivers);
                Assert.Equal(("7700000001", "770001001"), (receiver.Inn, receiver.Kpp));
                string pdf = Encoding.ASCII.GetString(dispatch.Content);
                Assert.StartsWith("%PDF", pdf);
                Assert.Contains("7700000001", pdf);
                // The spreadsheet and agreement.htm are both removed after a successful pass.
                Assert.Empty(Directory.GetFiles(_source));
            }
        }

        [Fact]
        public void Pass_SkipsEachRowThatFailsACheck_AndSendsTheRest()
        {
            // rows.xls: a valid row; a 9-character INN; a 10-character INN without KPP; a
            // 12-character INN without KPP (valid); a company the server does not know; no contract.
            using (var host = Start(true, "rows.xls"))
            {
                host.Pass();

                // Only the valid row and the row with the 12-character INN come through, in the
                // order they appear in the file; a row that fails a check is skipped without
                // stopping the others.
                Assert.Equal(new[] { "7700000001", "770000000012" }, host.Server.DelayedDispatches.Select(d => d.Receivers[0].Inn));
            }
        }

        [Fact]
        public void Pass_SendsTheRowsOfEverySpreadsheet_AndDeletesThemAll()
        {
            using (var host = Start(true, "clients.xlsx"))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "rows.xls"), Path.Combine(_source, "rows.xls"));
                host.Pass();

                // clients.xlsx contributes 7700000001, and rows.xls contributes 7700000001 and
                // 770000000012. The INNs are sorted ordinally, so the test does not depend on the
                // order the files are read. The 12-character INN comes first because its tenth
                // character is '0', against '1' in 7700000001.
                Assert.Equal(new[] { "770000000012", "7700000001", "7700000001" },
                    host.Server.DelayedDispatches.Select(d => d.Receivers[0].Inn).OrderBy(inn => inn, StringComparer.Ordinal));
                Assert.Empty(Directory.GetFiles(_source));
            }
        }

        [Fact]
        public void Pass_DoesNotSendEarlierRowsAgain_WhenALaterPassFindsOnlyATemplate()
        {
            using (var host = Start(true, "clients.xlsx"))
            {
                host.Pass();
                // The second pass finds only a fresh template and no spreadsheet, and it must not
                // resend the row from the already deleted clients.xlsx.
                File.WriteAllText(Path.Combine(_source, "agreement.htm"), Template);
                host.Pass();

                Assert.Single(host.Server.DelayedDispatches);
            }
        }

        [Fact]
        public void Pass_KeepsTheSourcesWhenItFails()
        {
            using (var host = Start(true, "clients.xlsx", template: false))
            {
                host.Pass();

                Assert.Empty(host.Server.DelayedDispatches);
                // Without the template the pass fails, and the spreadsheet stays for a later pass.
                Assert.True(File.Exists(Path.Combine(_source, "clients.xlsx")));
            }
        }

        [Fact]
        public void Pass_WithUploadOff_LeavesTheFolderAlone()
        {
            using (var host = Start(false, "clients.xlsx"))
            {
                host.Pass();

                Assert.Empty(host.Server.DelayedDispatches);
                // Both the spreadsheet and the template are still there.
                Assert.Equal(2, Directory.GetFiles(_source).Length);
            }
        }
    }
}
