/*
 * Builds the left-docked navigation pane of the main dock panel. The constructor reads the Rechte
 * setting, a string of '1'/'0' flags addressed by position, and adds OutlookBar bands and icons
 * only where the matching flag, and sometimes an app setting, allows. Every icon routes to
 * PanelEvent, which switches on the clicked icon's caption and calls one Open method. Most Open
 * methods keep one window per field, creating it when the field is null or the window is disposed
 * and docking it with Show(DockPanel), so a second click brings back the same window. The
 * accounting openers first call holenJahr to load the fiscal period into shared fields, and the
 * Load handler chooses between the start page and the till at startup.
 */
using System;
using System.Windows.Forms;
using System.Data;
using WeifenLuo.WinFormsUI.Docking;
using TeldaTec.Win.Artikelanlegen;
using TeldaTec.Win.Fibu;
using TeldaTec.Win.Tierarzt;

namespace TeldaTec.Win


{
    public partial class ToolNavigation : DockContent
    {
        DataTable usernr;
        private Rechnungseingangsliste rm;
        private UmfrageListe umfrage;
        String textvalue = "0";
        String textvalu = "0";
        String textvalugr = "0";
        /// <summary>
        /// Period start and end, filled by holenJahr from the stored Beginn and Ende texts; a field
        /// keeps its previous value, initially DateTime.MinValue, when its key cannot be loaded.
        /// </summary>
        DateTime beginn, ende;
        /// <summary>
        /// Year text set by holenJahr through its out parameter and handed to the accounting
        /// windows when they are created.
        /// </summary>
        String Jahr = "";
        private VPI vpi;
        private Inventur_Liste Inven;
        private ProduktionsListe produktionsListe;
        /// <summary>
        /// Created together with the navigation, so Load, FormClosing and startseite1 always have
        /// an instance to work on; Load closes this first instance before deciding what to open.
        /// </summary>
        private Startseite startseite = new Startseite();
        private Urlaubsplan urlaubsplan;
        Kunde mitarbeiter;
        private Impf impf;
        private Genossenschaft mitglieder;
        private Umsatzstatistik umsatzstatistik;
        private Berichte berichte;
        /// <summary>
        /// SollIst value read by holenJahr with Convert.ToInt16, passed to the accounting windows
        /// alongside year and period.
        /// </summary>
        int sollist = 0;
        private Fibu_Opanzeige Fibuop;
        private WExport wexport;
        private Weldator_Abgleich datenabgleich;
        private Fertigungsauftragsliste fertigungsauftrag;
        Timeliste buchungen;
        private Timeliste_1 timeliste;
        private Inventur inventur;
        private Einkaufliste preisanfrage;
        Kundenliste kunden;
        private RinderStamm rinderStamm;
        AuftraegerListe auftraeger;
        Weldator auftraegerb;
        /// <summary>
        /// A separate field from preisanfrage although both hold an Einkaufliste: the two are built
        /// with different second arguments, 1 and 2, and can be open at the same time.
        /// </summary>
        private Einkaufliste einkaufliste;
        Errinnerungen errinnerungen;
        SerieRechnungenListe serierechnungenliste;
        Angebotsliste angebote;
        private MonatsRechnungListeNeu monatsrechnunglisteneu;
        AuftraegeListe auftraege;
        MonatsRechnungListe monatsRechnungListe;
        Einstellungen einstellungen;
        EinstellungZeit einstellungenzeit;
        private EinstellungFibu einstellungenfibu;
        private Fibu_Buchen buchen;
        private Fibu_Konten fibu_Konten;
        private Fibu_Anlagenliste anlagen;
        private Fibu_Auswertung auswertung;
        Lieferantenliste lieferanten;
        RechnungenListe rechnungen;
        ChefRechnungenListe chefrechnungen;
        Lieferscheinliste lieferschein;
        Lieferscheinliste lieferschein1;
        /// <summary>
        /// Shared by OpenArtikelliste (argument 1) and OpenArtikelliste1 (argument -1); whichever
        /// creates it first decides which argument the open window was built with, and the other
        /// opener just shows that window until it is disposed.
        /// </summary>
        Artikelliste artikelliste;
        ArtikelSuchen artikelsuchen;
        Provisionliste provisionliste;
        Kassa_system kassa;
        SMS sms;
        AdminTool adminTool;
        MahnungenListe mahnungen;
        /// <summary>
        /// Shared by the Gutschrift and Gutschriftl icons, which differ only in the value of the
        /// gutschriftl setting they write before showing it.
        /// </summary>
        GutschriftListe gutschrift;
        Rechnungendrucken rechnungendrucken;
        private Monatsrechnungen monatsrechnungen;
        private PostionsAuswahl pos;
        private Bestellvorschlag bestellung;
        private Schedule vsliveagenda;
        /// <summary>
        /// Created eagerly; OpenVSLiveAgenda replaces it only once it has been disposed.
        /// </summary>
        private Schedule schedule = new Schedule();
        private Mitarbeiterliste mitarbeiterliste;

        /// <summary>
        /// Bands are added in this order: Stammdaten, Verkauf, Einkauf, Produktion, Finanzen,
        /// Zeiterfassung, Fibu and, with Heizwerk set, Wärme. A band whose gate flag is not '1' is
        /// skipped entirely, icons included.
        /// </summary>
        public ToolNavigation()
        {
            // Runs first so the designer properties (left docking, no close button, KeyPreview and
            // the event hookups) are in place before the bar is added.
            InitializeComponent();
            // create the outlookbar 
            OutlookBar ob = new OutlookBar();

            // set up the outlookbar to fill the docking panel
            ob.Dock = DockStyle.Fill;
            ob.BorderStyle = BorderStyle.FixedSingle;

            // add the outlookbar to the docking panel controls
            this.Controls.Add(ob);

            // Initialize is called after the bar is in Controls, and every band is added only
            // after that.
            ob.Initialize();
            // Each check below reads one position with Substring(i, 1) and compares it with "1",
            // so any other character at that position hides the feature.
            string recht = Properties.Settings.Default.Rechte;
            // The constructor reads positions up to 49, so a stored string shorter than 50
            // characters is replaced by the built-in default, and the default is saved so later
            // starts read it directly. For example a stored value "1" is discarded and the default
            // flags apply.
            if (recht.Length < 50)
            {
                recht = "111111111111111111111111111111111111111111111000000";
                Properties.Settings.Default.Rechte = recht;
                Properties.Settings.Default.Save();
            }
            if (recht.Length < 50) recht += "0";
            // Position 0 gates Stammdaten; Startseite is added whenever the band exists, every
            // other icon here needs its own flag.
            if (recht.Substring(0, 1) == "1")
            {
                // Create an IconPanel to add to the first band
                IconPanel panel1 = new IconPanel();
                // Add the IconPanel to the first band of the OutloolBar
                ob.AddBand("Stammdaten", panel1);
                panel1.AddIcon("Startseite", Properties.Resources.Startseite, new EventHandler(PanelEvent));
                // Kunden also appears in Verkauf when Grosstiere is off; both icons carry the
                // caption "Kunden" and therefore open the same kunden window.
                if (recht.Substring(1, 1) == "1") panel1.AddIcon("Kunden", Properties.Resources.Kunden, new EventHandler(PanelEvent));
                if (recht.Substring(2, 1) == "1") panel1.AddIcon("Lieferanten", Properties.Resources.Lieferanten, new EventHandler(PanelEvent));
                if (recht.Substring(3, 1) == "1") panel1.AddIcon("Einstellungen", Properties.Resources.Einstellungen, new EventHandler(PanelEvent));
                if (recht.Substring(4, 1) == "1") panel1.AddIcon("VSLiveAgenda", Properties.Resources.Kalender, new EventHandler(PanelEvent));
                if (recht.Substring(5, 1) == "1") panel1.AddIcon("SerieRechnung", Properties.Resources.Serienrechnungen_Vorlagen, new EventHandler(PanelEvent));
                // SMS needs the sms setting to be exactly the text "True" as well as flag 6.
                if (Properties.Settings.Default.sms == "True" && recht.Substring(6, 1) == "1") panel1.AddIcon("SMS", Properties.Resources.SMS, new EventHandler(PanelEvent));
                // Admin depends only on the rvs1 setting matching one fixed value, not on any
                // rights flag.
                if (Properties.Settings.Default.rvs1 == "rvs_alrevan") panel1.AddIcon("Admin", Properties.Resources.AdminInterface, new EventHandler(PanelEvent));
            }

            // Position 8 gates Verkauf. With Grosstiere set, flag 9 adds Grossrinder instead of
            // Kunden and flag 15 adds Datenabgleich instead of SerieRechnungen; Kleintiere only
            // swaps the picture of Auftraege.
            if (recht.Substring(8, 1) == "1")
            {
                IconPanel panel2 = new IconPanel();
                ob.AddBand("Verkauf", panel2);
                if (Properties.Settings.Default.Grosstiere)
                {
                    if (recht.Substring(9, 1) == "1") panel2.AddIcon("Grossrinder", Properties.Resources.Angeboteg, new EventHandler(PanelEvent));
                }
                else
                {
                    if (recht.Substring(1, 1) == "1") panel2.AddIcon("Kunden", Properties.Resources.Kunden, new EventHandler(PanelEvent));
                }
                // With Grosstiere on, flag 9 is read twice and adds both Grossrinder and
                // Artikelliste.
                if (recht.Substring(9, 1) == "1") panel2.AddIcon("Artikelliste", Properties.Resources.Artikel, new EventHandler(PanelEvent));
                if (Properties.Settings.Default.Grosstiere)
                {
                    // The caption stays "Angebote" in both branches; only the picture differs
                    // here, while OpenAngebote itself opens RinderStamm instead of Angebotsliste
                    // when Grosstiere is set.
                    if (recht.Substring(10, 1) == "1") panel2.AddIcon("Angebote", Properties.Resources.Behandlungsuchen, new EventHandler(PanelEvent));
                }
                else
                {
                    if (recht.Substring(10, 1) == "1") panel2.AddIcon("Angebote", Properties.Resources.Angebote, new EventHandler(PanelEvent));
                }

                if (Properties.Settings.Default.Kleintiere)
                {
                    if (recht.Substring(11, 1) == "1") panel2.AddIcon("Auftraege", Properties.Resources.Ordination, new EventHandler(PanelEvent));
                }
                else
                {
                    if (recht.Substring(11, 1) == "1") panel2.AddIcon("Auftraege", Properties.Resources.Auftraege, new EventHandler(PanelEvent));
                }

                if (recht.Substring(12, 1) == "1") panel2.AddIcon("Lieferscheine", Properties.Resources.Lieferscheine, new EventHandler(PanelEvent));
                // Errinnerung is tied to one rvs1 value, not to a flag.
                if (Properties.Settings.Default.rvs1 == "rvs_Tormetra") panel2.AddIcon("Errinnerung", Properties.Resources.Aufgaben, new EventHandler(PanelEvent));
                if (recht.Substring(13, 1) == "1") panel2.AddIcon("Rechnungen", Properties.Resources.Rechnungen, new EventHandler(PanelEvent));
                if (recht.Substring(14, 1) == "1") panel2.AddIcon("Gutschrift", Properties.Resources.Gutschriften, new EventHandler(PanelEvent));
                if (Properties.Settings.Default.Grosstiere)
                {
                    if (recht.Substring(15, 1) == "1") panel2.AddIcon("Datenabgleich", Properties.Resources.Datenabgleich, new EventHandler(PanelEvent));
                }
                else
                {
                    if (recht.Substring(15, 1) == "1") panel2.AddIcon("SerieRechnungen", Properties.Resources.Serien_Rechnungen, new EventHandler(PanelEvent));
                }
                // Flag 45 adds the Kassa icon; it is separate from position 47, which Load uses to
                // start straight into the till.
                if (recht.Substring(45, 1) == "1") panel2.AddIcon("Kassa", Properties.Resources.Kassa, new EventHandler(PanelEvent));
                // Impf, like Admin and Errinnerung, depends on an rvs1 value alone.
                if (Properties.Settings.Default.rvs1 == "rvs_selneren") panel2.AddIcon("Impf", Properties.Resources.kfilereplace, new EventHandler(PanelEvent));

            }
                // Position 16 gates Einkauf. Lieferanten and Gutschriftl reuse flags 2 and 14 of
                // the other bands; the "Gutschriftl" caption makes PanelEvent set gutschriftl to
                // true before showing the shared credit note list.
                if (recht.Substring(16, 1) == "1")
                {
                    IconPanel panel3 = new IconPanel();
                    ob.AddBand("Einkauf", panel3);
                    if (Properties.Settings.Default.Grosstiere)
                    {
                        // The "Artikelliste1" caption opens the shared article list, which is
                        // built with argument -1 if no list is open yet.
                        if (recht.Substring(9, 1) == "1") panel3.AddIcon("Artikelliste1", Properties.Resources.Artikel, new EventHandler(PanelEvent));
                    }
                    if (recht.Substring(2, 1) == "1") panel3.AddIcon("Lieferanten", Properties.Resources.Lieferanten, new EventHandler(PanelEvent));

                    // "Bestell-Liste" and "Bestellung" both map to OpenBestellung in PanelEvent,
                    // so either caption shows the same Bestellvorschlag window.
                    if (recht.Substring(17, 1) == "1") panel3.AddIcon("Bestell-Liste", Properties.Resources.Bestellvorschlag, new EventHandler(PanelEvent));
                    if (recht.Substring(18, 1) == "1") panel3.AddIcon("Preisanfrage", Properties.Resources.Preisanfrage, new EventHandler(PanelEvent));
                    if (recht.Substring(19, 1) == "1") panel3.AddIcon("Bestellung/Lieferung", Properties.Resources.Bestellung, new EventHandler(PanelEvent));
                    if (recht.Substring(20, 1) == "1") panel3.AddIcon("Artikel Suchen", Properties.Resources.Seriennummern, new EventHandler(PanelEvent));
                    if (recht.Substring(21, 1) == "1") panel3.AddIcon("Rechnungseingang", Properties.Resources.Eingangsrechnungen, new EventHandler(PanelEvent));
                    if (recht.Substring(14, 1) == "1") panel3.AddIcon("Gutschriftl", Properties.Resources.Gutschriften, new EventHandler(PanelEvent));
                }

                // Position 40 gates Produktion, whose icons use flags 41 to 44 and 49.
                if (recht.Substring(40, 1) == "1")
                {
                    IconPanel panel7 = new IconPanel();
                    ob.AddBand("Produktion", panel7);
                    // Same caption as in Verkauf, so both icons call OpenArtikelliste and share
                    // the article window.
                    if (recht.Substring(41, 1) == "1") panel7.AddIcon("Artikelliste", Properties.Resources.Artikel, new EventHandler(PanelEvent));
                    if (recht.Substring(42, 1) == "1") panel7.AddIcon("Fertigungsauftrag", Properties.Resources.Fertigungsaufträge, new EventHandler(PanelEvent));
                    // "Lieferscheine1" opens the list filtered to the clerk from the Sa setting,
                    // held apart from the unfiltered "Lieferscheine" window.
                    if (recht.Substring(49, 1) == "1") panel7.AddIcon("Lieferscheine1", Properties.Resources.Lieferscheine, new EventHandler(PanelEvent));
                    if (recht.Substring(43, 1) == "1") panel7.AddIcon("ProduktionsListe", Properties.Resources.Produktionsliste, new EventHandler(PanelEvent));
                    if (recht.Substring(44, 1) == "1") panel7.AddIcon("Inventur", Properties.Resources.Inventur, new EventHandler(PanelEvent));
                }
                // Position 22 gates Finanzen.
                if (recht.Substring(22, 1) == "1")
                {
                    IconPanel panel4 = new IconPanel();
                    ob.AddBand("Finanzen", panel4);
                    if (recht.Substring(23, 1) == "1") panel4.AddIcon("Rechnungendruck", Properties.Resources.Rechnungendruck, new EventHandler(PanelEvent));
                    if (recht.Substring(24, 1) == "1") panel4.AddIcon("Umsatzstatistik", Properties.Resources.Auswertungen, new EventHandler(PanelEvent));
                    if (recht.Substring(25, 1) == "1") panel4.AddIcon("Chefübersicht", Properties.Resources.Chefübersicht, new EventHandler(PanelEvent));

                    if (recht.Substring(26, 1) == "1") panel4.AddIcon("Provision", Properties.Resources.Provision, new EventHandler(PanelEvent));
                    if (recht.Substring(27, 1) == "1") panel4.AddIcon("Berichte", Properties.Resources.Berichte, new EventHandler(PanelEvent));
                    // Flag 48 gates both VPI and Inventure.
                    if (recht.Substring(48, 1) == "1") panel4.AddIcon("VPI", Properties.Resources.VPI_Überwachung, new EventHandler(PanelEvent));
                    if (recht.Substring(48, 1) == "1") panel4.AddIcon("Inventure", Properties.Resources.Inventur, new EventHandler(PanelEvent));



                }
                // Position 28 gates Zeiterfassung; flags 29 to 32 are read again by the Wärme
                // band.
                if (recht.Substring(28, 1) == "1")
                {
                    IconPanel panel5 = new IconPanel();
                    ob.AddBand("Zeiterfassung", panel5);
                    if (recht.Substring(29, 1) == "1") panel5.AddIcon("EinstellungenZeit", Properties.Resources.Einstellungen, new EventHandler(PanelEvent));

                    if (recht.Substring(30, 1) == "1") panel5.AddIcon("Mitarbeiter", Properties.Resources.Mitarbeiter, new EventHandler(PanelEvent));
                    if (recht.Substring(31, 1) == "1") panel5.AddIcon("Urlaubsplaner", Properties.Resources.Urlaub, new EventHandler(PanelEvent));
                    if (recht.Substring(32, 1) == "1") panel5.AddIcon("Buchungen", Properties.Resources.Zeitbuchungen, new EventHandler(PanelEvent));
                    // Umfrage appears only for one rvs1 value.
                    if (Properties.Settings.Default.rvs1 == "rvs_rentavel") panel5.AddIcon("Umfrage", Properties.Resources.Umfrage, new EventHandler(PanelEvent));
                    string rvs = TeldaTec.Win.Properties.Settings.Default.rvs;
                }

                // Position 34 gates Fibu. Buchen, Anlagen and Auswertungfibu receive year, period
                // and SollIst from holenJahr, Fibu_Konten only the year.
                if (recht.Substring(34, 1) == "1")
                {
                    IconPanel panel8 = new IconPanel();
                    ob.AddBand("Fibu", panel8);
                    if (recht.Substring(35, 1) == "1") panel8.AddIcon("Anlagen", Properties.Resources.Anlagenverzeichnis, new EventHandler(PanelEvent));
                    if (recht.Substring(36, 1) == "1") panel8.AddIcon("Buchen", Properties.Resources.buchen, new EventHandler(PanelEvent));
                    if (recht.Substring(37, 1) == "1") panel8.AddIcon("Auswertungfibu", Properties.Resources.Auswert, new EventHandler(PanelEvent));
                    if (recht.Substring(38, 1) == "1") panel8.AddIcon("Fibu_Konten", Properties.Resources.Konten, new EventHandler(PanelEvent));
                    // Flag 38 adds both Fibu_Konten and Fibu_Op.
                    if (recht.Substring(38, 1) == "1") panel8.AddIcon("Fibu_Op", Properties.Resources.Op, new EventHandler(PanelEvent));
                    if (recht.Substring(39, 1) == "1") panel8.AddIcon("Fibueinstellungen", Properties.Resources.Einstellungen, new EventHandler(PanelEvent));



                }

            string Weldator = "c://Alrevan//Temp";

            // The Wärme band depends on the Heizwerk setting instead of a band flag and reuses the
            // Zeiterfassung flags: slot 29 adds WExport, slot 30 Mitglieder.
            if ((TeldaTec.Win.Properties.Settings.Default.Heizwerk))
            {
                IconPanel panel9 = new IconPanel();

                ob.AddBand("Wärme", panel9);
                if (recht.Substring(29, 1) == "1") panel9.AddIcon("WExport", Properties.Resources.Einstellungen, new EventHandler(PanelEvent));

                if (recht.Substring(30, 1) == "1") panel9.AddIcon("Mitglieder", Properties.Resources.Mitarbeiter, new EventHandler(PanelEvent));
                // Same captions as in Zeiterfassung, so these icons open the same Urlaubsplan and
                // Buchungen windows.
                if (recht.Substring(31, 1) == "1") panel9.AddIcon("Urlaubsplaner", Properties.Resources.Urlaub, new EventHandler(PanelEvent));
                if (recht.Substring(32, 1) == "1") panel9.AddIcon("Buchungen", Properties.Resources.Zeitbuchungen, new EventHandler(PanelEvent));
                IconPanel panel10 = new IconPanel();




            }
                string Vsl = TeldaTec.Win.Properties.Settings.Default.sms;


            // set the outlookbar to display the 1 'panel'
            ob.SelectBand(1);


        }

        /// <summary>
        /// Shared click handler for every icon added by the constructor. It relies on the sender
        /// being a Control whose Tag holds the PanelIcon that was clicked.
        /// </summary>
        public void PanelEvent(object sender, EventArgs e)
        {

            Control clickedControl = (Control)sender;
            PanelIcon icon = clickedControl.Tag as PanelIcon;
            // The case labels mirror the captions passed to AddIcon. A caption that matches no
            // case, or "offene Rechnungen", whose case is empty, leaves the click without effect.
            switch (icon.Caption)
            {

                case "Urlaubsplaner": OpenUrlaubsplaner();
                    break;
                case "Errinnerung": OpenErrinnerung();
                    break;
                case "Mitglieder": OpenMitglieder();
                    break;
                case "Admin": OpenAdmin();
                    break;
                case "Impf": OpenImpf();
                    break;
                case "WExport": OpenWExport();
                    break;
                case "Inventur": OpenInventur();
                    break;
                case "Inventure": OpenInventure();
                    break;
                case "Kassa": OpenKassa();
                    break;
                case "Mitarbeiter": OpenMitarbeiter();
                    break;
                case "Buchungen": OpenBuchungen();
                    break;
                case "Berichte": OpenBerichte();
                    break;
                case "VPI": OpenVPI();
                    break;
                case "Fertigungsauftrag": OpenFertigungsauftrag();
                    break;
                case "Umfrage": OpenUmfrage();
                    break;
                case "SMS": OpenSMS();
                    break;

                case "Fibueinstellungen": OpenFibueinstellungen();
                    break;
                case "Buchen": OpenBuchen();
                    break;

                case "Auswertungfibu": OpenAuswertungfibu();
                    break;

                case "Anlagen": OpenAnlagen();
                    break;
                case "Fibu_Konten": OpenFibu_Konten();
                    break;
                case "Fibu_Op": OpenFibu_Op();
                    break;
                case "Preisanfrage": OpenPreisanfrage();
                    break;
                case "Startseite": OpenStartseite();
                    break;
                case "Kunden": OpenKunden();
                    break;
                case "SerieRechnung": OpenSerieRechnung();
                    break;

                case "VSLiveAgenda": OpenVSLiveAgenda();
                    break;
                case "Positionsauswahl": OpenPostionsAuswahl();
                    break;
                case "Artikelliste": OpenArtikelliste();
                    break;

                case "Artikelliste1": OpenArtikelliste1();
                    break;
                case "Lieferanten": OpenLieferanten();
                    break;
                case "Grossrinder": OpenGrossrinder();
                    break;
                case "Angebote": OpenAngebote();
                    break;
                case "Lieferscheine": OpenLieferschein();
                    break;

                case "Lieferscheine1": OpenLieferschein1();
                    break;

                case "Auftraege": OpenAuftraege();
                    break;
                case "Einstellungen": OpenEinstellungen();
                    break;
                case "EinstellungenZeit": OpenEinstellungenZeit();
                    break;

                case "ProduktionsListe": OpenproduktionsListe();
                    break;
                case "Rechnungen": OpenRechnungen();
                    break;
                case "Bestellung/Lieferung": OpenBestellungL();
                    break;
                case "Gutschrift": OpenGutschrift();
                    break;
                case "Gutschriftl": OpenGutschriftl();
                    break;
                case "Artikel Suchen": OpenArtikelsuchen();
                    break;
                case "Mahnungen": OpenMahnungen();
                    break;
                case "offene Rechnungen":
                    break;
                case "Monatsrechnungen": OpenMonatsrechnungen();
                    break;
                case "Rechnungendruck": OpenRechnungendruck();
                    break;
                case "Umsatzstatistik": OpenUmsatzstatistik();
                    break;
                case "Chefübersicht": OpenChefübersicht();
                    break;
                case "Provision": OpenProvision();
                    break;

                case "Bestell-Liste": OpenBestellung();
                    break;
                case "Bestellung": OpenBestellung();
                    break;

                case "SerieRechnungen": OpenSerieRechnungen();
                    break;
                case "Datenabgleich": OpenDatenabgleich();
                    break;
                case "Rechnungseingang":
                    OpenRechnungseingang();
                    break;
            }
        }

        /// <summary>
        /// Loads the fiscal settings into Jahr, beginn, ende and sollist. When Jahr cannot be
        /// loaded or is empty, a fixed default year is written together with its first and last day
        /// and SollIst "0", so the reads at the end find values. Beginn and Ende are stored as
        /// day.month.year text and parsed by Convert.ToDateTime with the current culture; a
        /// non-numeric SollIst makes Convert.ToInt16 throw.
        /// </summary>
        void holenJahr()
        {
            string saldovon = "";
            // A false result from Laden and an empty year lead to the same defaults being written.
            if (TeldaTec.Logik.Einstellungen.Instance.Laden("Jahr", out Jahr))
            {
                if (Jahr == "")
                {
                    Jahr = "2013";
                    TeldaTec.Logik.Einstellungen.Instance.Speichern("Beginn", "01.01.2013");
                    TeldaTec.Logik.Einstellungen.Instance.Speichern("Ende", "31.12.2013");
                    TeldaTec.Logik.Einstellungen.Instance.Speichern("Jahr", "2013");
                    TeldaTec.Logik.Einstellungen.Instance.Speichern("SollIst", "0");
                }
            }
            else
            {
                Jahr = "2013";
                TeldaTec.Logik.Einstellungen.Instance.Speichern("Beginn", "01.01.2013");
                TeldaTec.Logik.Einstellungen.Instance.Speichern("Ende", "31.12.2013");
                TeldaTec.Logik.Einstellungen.Instance.Speichern("Jahr", "2013");
                TeldaTec.Logik.Einstellungen.Instance.Speichern("SollIst", "0");
            }
            // Each read is independent: a key whose Laden fails leaves its field at the value from
            // an earlier call.
            if (TeldaTec.Logik.Einstellungen.Instance.Laden("Beginn", out saldovon)) beginn = Convert.ToDateTime(saldovon);
            if (TeldaTec.Logik.Einstellungen.Instance.Laden("SollIst", out saldovon)) sollist = Convert.ToInt16(saldovon);
            if (TeldaTec.Logik.Einstellungen.Instance.Laden("Ende", out saldovon)) ende = Convert.ToDateTime(saldovon);
        }
        /// <summary>
        /// Opens the calendar only when no docked content already has a tab text starting with
        /// "Kale", treating such a tab as the calendar. Every TabText must be at least four
        /// characters long for Substring(0, 4), and the empty finally block catches nothing.
        /// </summary>
        void OpenVSLiveAgenda()
        {
            int i = 0;
            bool voh = false;
            try
            {
                while (i < DockPanel.Contents.Count)
                {
                    // The loop keeps scanning after a match; voh only records that some tab
                    // matched.
                    if (DockPanel.Contents[i].DockHandler.TabText.Substring(0, 4) == "Kale")
                    {
                        voh = true;
                    }
                    i++;
                }
            }
            finally
            {
            }

            if (!voh)
            {
                // The eager instance from the field initializer is reused until it has been
                // disposed.
                if (schedule == null || schedule.IsDisposed)
                {
                    schedule = new Schedule();
                }
                schedule.Show(DockPanel);
            }
        }
        void OpenImpf()
        {
            if (impf == null || impf.IsDisposed)
            {
                impf = new Impf(0);
            }
            impf.Show(DockPanel);
        }
        void OpenBuchen()
        {
            // holenJahr runs on every click, but its values only reach a newly created
            // Fibu_Buchen; an open window keeps the period it was built with.
            holenJahr();
            if (buchen == null || buchen.IsDisposed)
            {
                buchen = new Fibu_Buchen(Jahr, beginn, ende, sollist);
            }
            buchen.Show(DockPanel);
        }

        void OpenErrinnerung()
        {
            if (errinnerungen == null || errinnerungen.IsDisposed)
            {
                errinnerungen = new Errinnerungen();
            }
            errinnerungen.Show(DockPanel);
        }
        /// <summary>
        /// Each new till gets its own Main(1) instance as first argument, together with -1 and 0,
        /// the same call Load makes in till mode.
        /// </summary>
        void OpenKassa()
        {
            if (kassa == null || kassa.IsDisposed)
            {
                Main f = new Main(1);

                kassa = new Kassa_system(f,-1,0);
            }
            kassa.Show(DockPanel);
        }

        void OpenAnlagen()
        {
            // Same order as OpenBuchen: period first, so a new Fibu_Anlagenliste is built with
            // current settings.
            holenJahr();
            if (anlagen == null || anlagen.IsDisposed)
            {
                anlagen = new Fibu_Anlagenliste(Jahr, beginn, ende, sollist);
            }
            anlagen.Show(DockPanel);
        }
        void OpenFibu_Konten()
        {
            holenJahr();
            if (fibu_Konten == null || fibu_Konten.IsDisposed)
            {
                // Built with "%", "0", 2 and only the year; beginn, ende and sollist are loaded
                // but not passed.
                fibu_Konten = new Fibu_Konten("%", "0", 2, Jahr);
            }
            fibu_Konten.Show(DockPanel);
        }
        void OpenFibu_Op()
        {
            // holenJahr runs here for its side effects, writing defaults when needed, although
            // Fibu_Opanzeige takes no arguments.
            holenJahr();
            if (Fibuop == null || Fibuop.IsDisposed)
            {
                Fibuop = new Fibu_Opanzeige();
            }
            Fibuop.Show(DockPanel);
        }
        void OpenAuswertungfibu()
        {
            holenJahr();
            if (auswertung == null || auswertung.IsDisposed)
            {
                auswertung = new Fibu_Auswertung(Jahr, beginn, ende, sollist);
            }
            auswertung.Show(DockPanel);
        }
        /// <summary>
        /// No holenJahr call here, unlike the other Fibu openers.
        /// </summary>
        void OpenFibueinstellungen()
        {

            if (einstellungenfibu == null || einstellungenfibu.IsDisposed)
            {
                einstellungenfibu = new EinstellungFibu();
            }
            einstellungenfibu.Show(DockPanel);
        }
        void OpenInventur()
        {
            if (inventur == null || inventur.IsDisposed)
            {
                inventur = new Inventur();
            }
            inventur.Show(DockPanel);
        }
        void OpenproduktionsListe()
        {
            if (produktionsListe == null || produktionsListe.IsDisposed)
            {
                produktionsListe = new ProduktionsListe();
            }
            produktionsListe.Show(DockPanel);
        }
        /// <summary>
        /// Unlike the other openers this always builds a new Weldator_Abgleich and shows it with
        /// Show() instead of Show(DockPanel), so it opens undocked, and the field holds only the
        /// latest one.
        /// </summary>
        void OpenDatenabgleich()
        {
            datenabgleich = new Weldator_Abgleich();
            datenabgleich.Show();
        }
        void OpenUmfrage()
        {
            if (umfrage == null || umfrage.IsDisposed)
            {
                umfrage = new UmfrageListe();
            }
            umfrage.Show(DockPanel);
        }
        void OpenWExport()
        {
            if (wexport == null || wexport.IsDisposed)
            {
                wexport = new WExport();
            }
            wexport.Show(DockPanel);
        }

        void OpenUrlaubsplaner()
        {
            if (urlaubsplan == null || urlaubsplan.IsDisposed)
            {
                urlaubsplan = new Urlaubsplan();
            }
            urlaubsplan.Show(DockPanel);
        }
        void OpenFertigungsauftrag()
        {
            if (fertigungsauftrag == null || fertigungsauftrag.IsDisposed)
            {
                fertigungsauftrag = new Fertigungsauftragsliste(0);
            }
            fertigungsauftrag.Show(DockPanel);
        }
        void OpenInventure()
        {
            if (Inven == null || Inven.IsDisposed)
            {
                Inven = new Inventur_Liste();
            }
            Inven.Show(DockPanel);
        }
        void OpenMitglieder()
        {
            if (mitglieder == null || mitglieder.IsDisposed)
            {
                mitglieder = new Genossenschaft();
            }
            mitglieder.Show(DockPanel);
        }
        void OpenAdmin()
        {
            if (adminTool == null || adminTool.IsDisposed)
            {
                adminTool = new AdminTool();
            }
            adminTool.Show(DockPanel);
        }
        /// <summary>
        /// The timesp setting, read through Convert.ToBoolean, chooses between Timeliste_1 and
        /// Timeliste; each type has its own field, so changing the setting while one is open can
        /// leave both open.
        /// </summary>
        void OpenBuchungen()
        {
            if ((Convert.ToBoolean(TeldaTec.Win.Properties.Settings.Default.timesp)))
            {
                if (timeliste == null || timeliste.IsDisposed)
                {
                    timeliste = new Timeliste_1();
                }
                timeliste.Show(DockPanel);
            }
            else
            {
                if (buchungen == null || buchungen.IsDisposed)
                {
                    buchungen = new Timeliste();
                }
                buchungen.Show(DockPanel);
            }
        }
        void OpenMitarbeiter()
        {
            if (mitarbeiterliste == null || mitarbeiterliste.IsDisposed)
            {
                mitarbeiterliste = new Mitarbeiterliste();
            }
            mitarbeiterliste.Show(DockPanel);
        }



        void OpenVPI()
        {
            if (vpi == null || vpi.IsDisposed)
            {
                vpi = new VPI();
            }
            vpi.Show(DockPanel);
        }
        void OpenBerichte()
        {
            if (berichte == null || berichte.IsDisposed)
            {
                berichte = new Berichte();
            }
            berichte.Show(DockPanel);
        }
        void OpenRechnungseingang()
        {
            if (rm == null || rm.IsDisposed)
            {
                rm = new Rechnungseingangsliste();
            }
            rm.Show(DockPanel);
        }
        void OpenSMS()
        {
            if (sms == null || sms.IsDisposed)
            {
                sms = new SMS("");
            }
            sms.Show(DockPanel);
        }
        void OpenSerieRechnung()
        {
            if (serierechnungenliste == null || serierechnungenliste.IsDisposed)
            {
                serierechnungenliste = new SerieRechnungenListe();
            }
            serierechnungenliste.Show(DockPanel);
        }
        void OpenSerieRechnungen()
        {
            if (monatsrechnunglisteneu == null || monatsrechnunglisteneu.IsDisposed)
            {
                // Built with a fixed year, month 12 and two fixed dates rather than with values
                // from holenJahr.
                monatsrechnunglisteneu = new MonatsRechnungListeNeu("2010", 12, Convert.ToDateTime("01.12.2010"), Convert.ToDateTime("01.01.2011"));
            }
            monatsrechnunglisteneu.Show(DockPanel);
        }
        void OpenChefübersicht()
        {
            if (chefrechnungen == null || chefrechnungen.IsDisposed)
            {
                chefrechnungen = new ChefRechnungenListe(true);
            }
            chefrechnungen.Show(DockPanel);
        }

        /// <summary>
        /// Same Einkaufliste type as OpenBestellungL but with second argument 1 and its own field.
        /// </summary>
        void OpenPreisanfrage()
        {
            if (preisanfrage == null || preisanfrage.IsDisposed)
            {
                preisanfrage = new Einkaufliste(0,1);
            }
            preisanfrage.Show(DockPanel);
        }
        /// <summary>
        /// Second argument 2 distinguishes this list from the Preisanfrage one.
        /// </summary>
        void OpenBestellungL()
        {
            if (einkaufliste == null || einkaufliste.IsDisposed)
            {
                einkaufliste = new Einkaufliste(0,2);
            }
            einkaufliste.Show(DockPanel);
        }
        void OpenBestellung()
        {
            if (bestellung == null || bestellung.IsDisposed)
            {
                bestellung = new Bestellvorschlag();
            }
            bestellung.Show(DockPanel);
        }
        /// <summary>
        /// Also used by Load when the till flag at position 47 is not set.
        /// </summary>
        void OpenStartseite()
        {
            if (startseite == null || startseite.IsDisposed)
            {
                startseite = new Startseite();
            }
            startseite.Show(DockPanel);
        }
        void OpenEinstellungenZeit()
        {
            if (einstellungenzeit == null || einstellungenzeit.IsDisposed)
            {
                einstellungenzeit = new EinstellungZeit();
            }
            einstellungenzeit.Show(DockPanel);
        }
        void OpenEinstellungen()
        {
            if (einstellungen == null || einstellungen.IsDisposed)
            {
                einstellungen = new Einstellungen();
            }
            einstellungen.Show(DockPanel);
        }

        void OpenUmsatzstatistik()
        {
            if (umsatzstatistik == null || umsatzstatistik.IsDisposed)
            {
                umsatzstatistik = new Umsatzstatistik();
            }
            umsatzstatistik.Show(DockPanel);
        }
        void OpenLieferanten()
        {
            if (lieferanten == null || lieferanten.IsDisposed)
            {
                lieferanten = new Lieferantenliste(0);
            }
            lieferanten.Show(DockPanel);
        }
        void OpenPostionsAuswahl()
        {
            if (pos == null || pos.IsDisposed)
            {
                pos = new PostionsAuswahl(0);
            }
            pos.Show(DockPanel);
        }
        void OpenKunden()
        {
            if (kunden == null || kunden.IsDisposed)
            {
                kunden = new Kundenliste(0);
            }
            kunden.Show(DockPanel);
        }
        /// <summary>
        /// Does nothing when Grosstiere is off; the constructor adds the Grossrinder icon only with
        /// it on. The Return key in ToolNavigation_KeyDown opens an AuftraegerListe the same way.
        /// </summary>
        void OpenGrossrinder()
        {
            if (Properties.Settings.Default.Grosstiere)
            {
                // Directory of the running assembly's first module, so Weldator.ini is looked up
                // next to the executable, not in the working directory.
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (System.IO.File.Exists(path + "//Weldator.ini"))
                {
                    // These locals hide the fields of the same names, so every click opens a new
                    // window and the fields stay unset. A Weldator.ini next to the executable selects
                    // Weldator instead of AuftraegerListe.
                    Weldator auftraegerb = new Weldator(-1, 0);

                    auftraegerb.Show(DockPanel);
                }
                else
                {
                    AuftraegerListe auftraeger = new AuftraegerListe(0);
                    auftraeger.Show(DockPanel);
                }
            }
        }

        /// <summary>
        /// With Grosstiere set, each click creates and docks a new RinderStamm and overwrites the
        /// field; without it the single Angebotsliste is reused.
        /// </summary>
        void OpenAngebote()
        {
            if (Properties.Settings.Default.Grosstiere)
            {
                rinderStamm = new RinderStamm();
                rinderStamm.Show(DockPanel);
            }
            else
            {
                if (angebote == null || angebote.IsDisposed)
                {
                    angebote = new Angebotsliste(0);
                }
                angebote.Show(DockPanel);
            }
        }
        /// <summary>
        /// Public, and also reached through F7 in ToolNavigation_KeyDown. It passes an empty second
        /// argument, where OpenLieferschein1 passes a where clause.
        /// </summary>
        public void OpenLieferschein()
        {
            if (lieferschein == null || lieferschein.IsDisposed)
            {
                lieferschein = new Lieferscheinliste(0,"");
            }
            lieferschein.Show(DockPanel);
        }
        void OpenLieferschein1()
        {
            if (lieferschein1 == null || lieferschein1.IsDisposed)
            {
                long sachbearbeiterId;
                long.TryParse(Convert.ToString(TeldaTec.Win.Properties.Settings.Default.Sa), out sachbearbeiterId);
                // The clerk's own list, apart from OpenLieferschein's. The id is appended as a number, so
                // only digits reach the filter text, and an unparsable Sa setting leaves it at 0.
                lieferschein1 = new Lieferscheinliste(0," where   Lieferscheine.SachbearbeiterId = " + sachbearbeiterId);
            }
            lieferschein1.Show(DockPanel);
        }
        void OpenAuftraege()
        {
            if (auftraege == null || auftraege.IsDisposed)
            {
                auftraege = new AuftraegeListe(0,"");
            }
            auftraege.Show(DockPanel);
        }
        void OpenRechnungen()
        {
            if (rechnungen == null || rechnungen.IsDisposed)
            {
                rechnungen = new RechnungenListe(false, 0, "");
            }
            rechnungen.Show(DockPanel);
        }

        /// <summary>
        /// Writes gutschriftl = false before the shared credit note window is created or shown; if
        /// that window is already open, only the setting changes and the open window is shown
        /// again.
        /// </summary>
        void OpenGutschrift()
        {
            Properties.Settings.Default.gutschriftl = false;
            if (gutschrift == null || gutschrift.IsDisposed)
            {
                gutschrift = new GutschriftListe(0);
            }
            gutschrift.Show(DockPanel);
        }
        /// <summary>
        /// Counterpart for the Einkauf band: sets gutschriftl = true, then reuses or creates the
        /// same gutschrift window.
        /// </summary>
        void OpenGutschriftl()
        {
            Properties.Settings.Default.gutschriftl = true;
            if (gutschrift == null || gutschrift.IsDisposed)
            {
                gutschrift = new GutschriftListe(0);
            }
            gutschrift.Show(DockPanel);
        }
        void OpenMahnungen()
        {
            if (mahnungen == null || mahnungen.IsDisposed)
            {
                // Built with the argument 10.
                mahnungen = new MahnungenListe(10);
            }
            mahnungen.Show(DockPanel);
        }
        void OpenMonatsrechnungen()
        {
            if (monatsRechnungListe == null || monatsRechnungListe.IsDisposed)
            {
                monatsRechnungListe = new MonatsRechnungListe();
            }
            monatsRechnungListe.Show(DockPanel);
        }
        void OpenRechnungendruck()
        {
            if (rechnungendrucken == null || rechnungendrucken.IsDisposed)
            {
                rechnungendrucken = new Rechnungendrucken();
            }
            rechnungendrucken.Show(DockPanel);
        }

        void OpenProvision()
        {
            if (provisionliste == null || provisionliste.IsDisposed)
            {
                provisionliste = new Provisionliste();
            }
            provisionliste.Show(DockPanel);
        }
        /// <summary>
        /// Without Grosstiere, docks the shared article list built with 1. With Grosstiere, opens a
        /// new maximized ArtikelT through ShowDialog, which blocks this handler until that dialog
        /// closes.
        /// </summary>
        void OpenArtikelliste()
        {
            if ((!TeldaTec.Win.Properties.Settings.Default.Grosstiere))
            {
                if (artikelliste == null || artikelliste.IsDisposed)
                {
                    artikelliste = new Artikelliste(1);
                }
                artikelliste.Show(DockPanel);
            }
            else
            {
                ArtikelT at = new ArtikelT(0, "");
                at.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                at.ShowDialog();
            } 
        }
        /// <summary>
        /// Builds the shared list with -1 when none is open; an open list built by OpenArtikelliste
        /// with 1 is shown unchanged.
        /// </summary>
        void OpenArtikelliste1()
        {

            if (artikelliste == null || artikelliste.IsDisposed)
            {
                artikelliste = new Artikelliste(-1);
            }
            artikelliste.Show(DockPanel);

        }
        void OpenArtikelsuchen()
        {
            if (artikelsuchen == null || artikelsuchen.IsDisposed)
            {
                // Built with a single space and 0.
                artikelsuchen = new ArtikelSuchen(" ", 0);
            }
            artikelsuchen.Show(DockPanel);
        }
    

        /// <summary>
        /// Runs when the pane loads. It first closes the start page created with the field, then
        /// branches on the con setting.
        /// </summary>
        private void ToolNavigation_Load(object sender, EventArgs e)
        {
  
            startseite.Close();
            string con= 
            TeldaTec.Win.Properties.Settings.Default.con;
            string recht = TeldaTec.Win.Properties.Settings.Default.Rechte;
            string Weldator = "c://Alrevan//Temp";
            // Without a connection string, only a fresh start page is opened. With one, a Weldator.ini
            // next to the executable skips the till mode check.
            if (Properties.Settings.Default.con != "")
            {
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (System.IO.File.Exists(path + "//Weldator.ini"))
                {
                    // The ini file object is created and nothing else happens in this branch, so
                    // neither a start page nor the till is opened here.
                    Ini.IniFile RVS = new Ini.IniFile(path + "//Weldator.ini");
                }
                else
                {
                    // Pads a short rights string by one "0" before position 47 is read; a '1' at
                    // position 47 means till mode.
                    if (recht.Length < 47) recht += "0";
                    if (recht.Length > 46) if (recht.Substring(47, 1) == "1")
                        {
                            // Till mode: the start page is closed, a new Kassa_system with a fresh
                            // Main(1) is docked, and the navigation pane itself is closed.
                            startseite.Close();
                            Main f = new Main(1);
                            Kassa_system kassa = new Kassa_system(f,-1,0);
                            kassa.Show(DockPanel);
                            // Turns the close button back on, which the designer switched off,
                            // just before this pane closes.
                            CloseButton = true;
                            this.Close();


                        }
                    else
                    {
                        // Till flag off: the start page is created anew if the field holds a
                        // disposed one, then docked.
                        OpenStartseite();
                    }
                }
            }
            else
            {
                // Without a connection string a new Startseite replaces the field and is docked
                // directly.
                startseite = new Startseite();
                startseite.Show(DockPanel);
            }

        }

        /// <summary>
        /// Public entry that calls st on the start page the field holds at call time; Load and
        /// OpenStartseite may have replaced the original instance by then.
        /// </summary>
        public void startseite1()
        {
            startseite.st();
        }
        /// <summary>
        /// When position 47 is set, closing the navigation also closes the start page held in the
        /// field.
        /// </summary>
        private void ToolNavigation_FormClosing(object sender, FormClosingEventArgs e)
        {
            string recht = TeldaTec.Win.Properties.Settings.Default.Rechte;
            if (recht.Length > 46) if (recht.Substring(47, 1) == "1") startseite.Close();
        }

        private void ToolNavigation_Shown(object sender, EventArgs e)
        {
        }

        private void ToolNavigation_Activated(object sender, EventArgs e)
        {

        }

        private void ToolNavigation_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Receives keys before child controls because the designer sets KeyPreview. Return opens a
        /// new AuftraegerListe on each press when Grosstiere is set, without reusing a field; F7
        /// opens the delivery note list through OpenLieferschein.
        /// </summary>
        private void ToolNavigation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (TeldaTec.Win.Properties.Settings.Default.Grosstiere)
                {
                    AuftraegerListe auftraeger = new AuftraegerListe(0);
                    auftraeger.Show(DockPanel);
                }
            }
            if (e.KeyCode == Keys.F7)
            {
                OpenLieferschein();
            }
        }


    }
}
