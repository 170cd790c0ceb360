/*
 * Starts the main window with the navigation for a given Rechte flag string and checks what the
 * navigation and the DockPanel show. Each test sets Settings.Default.Rechte through Start, either
 * to the full string or to a copy with one flag changed by Recht. The tests then read the
 * OutlookBar's bands and entries, or the documents docked in the DockPanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Win;
using TeldaTec.Win.Properties;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace TeldaTec.Tests.Win
{
    /// <summary>
    /// The program's start as Program.Main joins it (main window, navigation docked in its
    /// DockPanel), under Xvfb and against the database stand-in.
    /// </summary>
    [Collection("Database")]
    public class StartTests
    {
        /// <summary>
        /// Holds 51 flags: positions 0 to 44 are '1' and positions 45 to 50 are '0'. It is also the
        /// value that a too short Rechte string is replaced by.
        /// </summary>
        const string Alle = "111111111111111111111111111111111111111111111000000";

        /// <summary>
        /// Replaces a single flag and keeps the length; for example, Recht(13, '0') returns Alle
        /// with only position 13 turned to '0'.
        /// </summary>
        static string Recht(int position, char flag)
        {
            return Alle.Substring(0, position) + flag + Alle.Substring(position + 1);
        }

        static Main Start(string rechte, out ToolNavigation nav)
        {
            // Rechte is set before Main is built so that the start reads these flags. DoEvents
            // then lets pending window messages run before the tests look at the controls.
            Settings.Default.Rechte = rechte;
            Main main = new Main(0);
            nav = new ToolNavigation();
            nav.Show(main.dockPanel);
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>The band captions, each with the captions of its entries.</summary>
        static Dictionary<string, List<string>> Bands(ToolNavigation nav)
        {
            OutlookBar bar = nav.Controls.OfType<OutlookBar>().Single();
            var bands = new Dictionary<string, List<string>>();
            string band = null;
            foreach (Control c in bar.Controls)
            {
                // A band's caption control comes before its IconPanel. If an IconPanel came first,
                // band would still be null and the dictionary indexer would throw.
                if (c is IconPanel)
                    bands[band] = c.Controls.Cast<Control>().Select(b => ((PanelIcon)b.Tag).Caption).ToList();
                else
                    band = c.Text;
            }
            return bands;
        }

        static IEnumerable<IDockContent> Documents(Main main)
        {
            // Only Document contents are counted, so the navigation docked left is never among
            // them.
            return main.dockPanel.Contents.Where(c => c.DockHandler.DockState == DockState.Document);
        }

        [Fact]
        public void Start_shows_the_navigation_docked_left_and_the_start_page()
        {
            ToolNavigation nav;
            using (Main main = Start(Alle, out nav))
            {
                Assert.Equal(DockState.DockLeft, nav.DockState);
                Assert.IsType<Startseite>(Assert.Single(Documents(main)));
            }
        }

        [Fact]
        public void Navigation_follows_the_Rechte_flags()
        {
            ToolNavigation nav;
            using (Start(Recht(13, '0'), out nav))
            {
                var bands = Bands(nav);
                // With flag 13 off, Verkauf stays but loses Rechnungen and Kassa. With flag 8 off,
                // the whole Verkauf band disappears.
                Assert.Equal(new[] { "Stammdaten", "Verkauf", "Einkauf", "Produktion", "Finanzen", "Zeiterfassung", "Fibu" }, bands.Keys);
                Assert.Contains("Kunden", bands["Verkauf"]);
                Assert.DoesNotContain("Rechnungen", bands["Verkauf"]);
                Assert.DoesNotContain("Kassa", bands["Verkauf"]);
            }
            using (Start(Recht(8, '0'), out nav))
                Assert.DoesNotContain("Verkauf", Bands(nav).Keys);
        }

        [Fact]
        public void A_short_Rechte_string_is_replaced_by_the_default_and_saved()
        {
            ToolNavigation nav;
            using (Start("1", out nav))
            {
                // The one-character string is overwritten in the settings with the full default,
                // so all entries come back.
                Assert.Equal(Alle, Settings.Default.Rechte);
                Assert.Contains("Rechnungen", Bands(nav)["Verkauf"]);
            }
        }

        [Fact]
        public void Till_mode_opens_the_till_instead_of_the_navigation()
        {
            ToolNavigation nav;
            using (Main main = Start(Recht(47, '1'), out nav))
            {
                // Flag 47, which is '0' in Alle, switches the start to the till: the navigation is
                // disposed and the till is the only document.
                Assert.True(nav.IsDisposed);
                Assert.IsType<Kassa_system>(Assert.Single(Documents(main)));
            }
        }

        [Fact]
        public void Every_entry_of_the_navigation_opens_without_an_error()
        {
            var fehler = new List<string>();
            // Errors that Windows Forms routes to ThreadException are collected, so one failing
            // entry does not stop the loop. The handler is removed in finally so that it does not
            // reach later tests.
            System.Threading.ThreadExceptionEventHandler melden = (s, e) => fehler.Add(e.Exception.Message);
            Application.ThreadException += melden;
            try
            {
                ToolNavigation nav;
                using (Start(Alle, out nav))
                    foreach (Button eintrag in nav.Controls.OfType<OutlookBar>().Single().Controls.OfType<IconPanel>()
                        .SelectMany(p => p.Controls.Cast<Button>()).ToList())
                    {
                        // PanelEvent is called with the button as sender, as a click would call
                        // it. ToList takes the buttons first, so windows that open during the loop
                        // do not disturb the enumeration.
                        nav.PanelEvent(eintrag, EventArgs.Empty);
                        Application.DoEvents();
                    }
            }
            finally { Application.ThreadException -= melden; }
            Assert.Empty(fehler);
        }

        [Fact]
        public void A_click_on_an_entry_opens_its_window_in_the_DockPanel()
        {
            ToolNavigation nav;
            using (Main main = Start(Alle, out nav))
            {
                Button kunden = nav.Controls.OfType<OutlookBar>().Single().Controls.OfType<IconPanel>()
                    .SelectMany(p => p.Controls.Cast<Button>()).First(b => ((PanelIcon)b.Tag).Caption == "Kunden");
                nav.PanelEvent(kunden, EventArgs.Empty);
                Application.DoEvents();
                Assert.Contains(Documents(main), c => c is Kundenliste);
            }
        }
    }
}
