/*
 * Tests of the settings round trip: the panel each module shows in the settings window, the XML
 * files the panels are saved to under each login's folder, and the defaults written when those
 * files are missing. Find locates a control by name anywhere inside a panel, and Load deserializes
 * a settings file from the folder TestHost gives a login. The tests check that OK saves every
 * panel, that a new Host on the same login shows the saved values, and that two logins never
 * overwrite each other's files.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Connector.Common;
using Connector.Modules.MirerelSubscription.UI;
using Connector.Modules.Nordavo.UI;
using Connector.Modules.Talnerex.UI;
using ConnectorHost;
using Syletro.Eds.Api;
using Syletro.Eds.Core;
using Xunit;

namespace Connector.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// The search is recursive, and Single throws when the name is missing or repeated, so a
        /// renamed control fails the test at once.
        /// </summary>
        private static T Find<T>(Control panel, string name) where T : Control => (T)panel.Controls.Find(name, true).Single();

        private static T Load<T>(Host host, string file) where T : class => Utils.DeserializeFromFile<T>(Path.Combine(TestHost.Folder(host.Login), file));

        [Fact]
        public void SettingsWindow_ShowsEachPanel_AndOkSavesWhatTheyHold()
        {
            var server = new ComClient { Subscriptions = { new Subscription { Token = "partner" } } };
            using (var host = TestHost.Start(server))
            using (var window = host.SettingsWindow())
            {
                var pages = window.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().ToList();
                // There is one tab per module, titled with the module's Name and in the same order
                // as host.Modules, which is why the pages are addressed by index below.
                Assert.Equal(host.Modules.Select(m => m.Name), pages.Select(p => p.Text));
                // The assertions below tie page 0 to TalnerexSettings, page 1 to NordavoSettings
                // and page 2 to MirerelSettings.
                Find<CheckBox>(pages[0], "chbEnableProcess").Checked = true;
                Find<TextBox>(pages[0], "txtFolder").Text = "/tmp/tickets";
                Find<TextBox>(pages[0], "txtMask").Text = "{id}_{0}";
                Find<CheckBox>(pages[1], "chbEnableUpload").Checked = true;
                Find<TextBox>(pages[1], "txtFolder").Text = "/tmp/agreements";
                Find<CheckBox>(pages[2], "chbEnableProcess").Checked = true;
                Find<ComboBox>(pages[2], "SubscriptionList").SelectedItem = "partner";

                // PerformClick does nothing unless the button can be selected, which needs a
                // visible window, so Show must come first.
                window.Show();
                window.Controls.OfType<Button>().Single().PerformClick();

                Assert.False(window.Visible);
                // The Talnerex panel saves to HSettings.xml, a name that does not follow the
                // pattern of the other two files.
                var talnerex = Load<TalnerexSettings>(host, "HSettings.xml");
                Assert.Equal((true, "/tmp/tickets", "{id}_{0}"), (talnerex.EnableProcess, talnerex.DownLoadFilePath, talnerex.TicketNameMask));
                var nordavo = Load<NordavoSettings>(host, "NordavoSettings.xml");
                Assert.Equal((true, "/tmp/agreements"), (nordavo.EnableUploadAgreement, nordavo.SourceFilePath));
                var mirerel = Load<MirerelSettings>(host, "MirerelSettings.xml");
                Assert.Equal((true, "partner"), (mirerel.EnableProcess, mirerel.SubscriptionToken));

                // A second Host on the same login reads the saved files, so the values must
                // survive beyond the window that set them.
                using (var again = new Host(server, host.Login))
                {
                    Assert.Equal("{id}_{0}", Find<TextBox>(again.Modules[0].UserControl, "txtMask").Text);
                    Assert.True(Find<CheckBox>(again.Modules[1].UserControl, "chbEnableUpload").Checked);
                    Assert.Equal("partner", Find<ComboBox>(again.Modules[2].UserControl, "SubscriptionList").SelectedItem);
                }
            }
        }

        [Fact]
        public void Ok_SavesEachLoginsPanels_ToThatLoginsOwnFiles()
        {
            var server = new ComClient { Subscriptions = { new Subscription { Token = "first" }, new Subscription { Token = "second" } } };
            using (var first = TestHost.Start(server, new TalnerexSettings { TicketNameMask = "first" }, new NordavoSettings { SourceFilePath = "/first" }, new MirerelSettings { SubscriptionToken = "first" }))
            {
                // Creates the first login's panel controls before the second host starts, so both
                // logins have live panels at the same time.
                first.Modules.ForEach(module => module.UserControl.CreateControl());
                using (var second = TestHost.Start(server, new TalnerexSettings { TicketNameMask = "second" }, new NordavoSettings { SourceFilePath = "/second" }, new MirerelSettings { SubscriptionToken = "second" }))
                {
                    // The second login's pass and then the first login's EventProcessed each save
                    // settings; afterwards every file must still hold the value its own login
                    // started with.
                    second.Pass();
                    first.Modules.ForEach(module => module.EventProcessed());

                    foreach (var (host, name) in new[] { (first, "first"), (second, "second") })
                    {
                        Assert.Equal(name, Load<TalnerexSettings>(host, "HSettings.xml").TicketNameMask);
                        Assert.Equal("/" + name, Load<NordavoSettings>(host, "NordavoSettings.xml").SourceFilePath);
                        Assert.Equal(name, Load<MirerelSettings>(host, "MirerelSettings.xml").SubscriptionToken);
                    }
                }
            }
        }

        [Fact]
        public void MissingSettingsFiles_AreCreatedWithDefaults()
        {
            using (var host = TestHost.Start(new ComClient()))
            {
                // One pass with no events is enough to write all three files.
                host.Pass();

                Assert.False(Load<TalnerexSettings>(host, "HSettings.xml").EnableProcess);
                var nordavo = Load<NordavoSettings>(host, "NordavoSettings.xml");
                // Defaults are flags off and strings null, not empty strings.
                Assert.Equal((false, null), (nordavo.EnableUploadAgreement, nordavo.SourceFilePath));
                var mirerel = Load<MirerelSettings>(host, "MirerelSettings.xml");
                Assert.Equal((false, null), (mirerel.EnableProcess, mirerel.SubscriptionToken));
            }
        }
    }
}
