/*
 * Holds one shared set of table wrapper objects, one per database table or lookup list, built
 * together when the type is first used and reached through the static Instance. The private
 * constructor fills every field with a TabXxx subclass or a plain BaseDataTable and passes each
 * one a name string. Callers then go through the matching property, such as
 * DatabaseManager.Instance.Kunden. Because there is only one instance, every field and the Benutz
 * string are state shared by all callers. Dispose walks through the fields and disposes the
 * objects they currently hold.
 */
using System;

namespace TeldaTec.Db
{
	/// <summary>
	/// Sealed, with a private constructor, so the static instance field holds the only object that
	/// can ever exist; IDisposable is implemented directly, with no finalizer.
	/// </summary>
	public sealed class DatabaseManager : IDisposable
	{
		#region Construct
		/// <summary>
		/// The static field initializer runs once, when the type is first initialized, and the
		/// runtime serializes type initialization across threads. If any table constructor throws,
		/// every later access to the type fails with TypeInitializationException.
		/// </summary>
		private static DatabaseManager instance = new DatabaseManager();

		/// <summary>
		/// Always returns the same object, because instance is assigned only by its initializer.
		/// This still holds after Dispose, so callers can keep receiving already disposed tables.
		/// </summary>
		public static DatabaseManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Each constructor call receives only a string, so no creation here depends on another,
		/// and the order of the statements does not matter. The string is the tableName argument of
		/// BaseDataTable; for example, the kunden wrapper is built with "Kunden".
		/// </summary>
		private DatabaseManager()
		{
			fibu = new TabFibu("Fibu");
			besamung = new TabBesamung("Besamung");
			besamungdetails = new TabBesamungDetails("BesamungDetails");
			bezeichnung = new TabBezeichnung("Bezeichnung");
			rechnungseingangsliste = new TabRechnungseingangsliste("Rechnungseingangsliste");
			rechnungseingang = new TabRechnungseingang("Rechnungseingang");
			kunden = new TabKunden("Kunden");
			import = new TabImport("Import");
            importdetails = new TabImportDetails("ImportDetails");
		    benutzerrecht = new TabBenutzerrecht("Benutzerrecht");
			serie = new TabSerie("Serie");
            zahler = new TabZahler("Zahler");
            zahlerstamm = new TabZahlerstamm("Zahlerstamm");
            lieferanten = new TabLieferanten("Lieferanten");
            artikellieferant = new TabArtikellieferant("Artikellieferant");

			serierechnung = new TabSerieRechnung("SerieRechnung");
			serierechnungdetails = new TabSerieRechnungDetails("SerieRechnungDetails");

			ansprechpartner = new TabAnsprechpartner("Ansprechpartner");
			artikel = new TabArtikel("Artikel");
			artikeldetails = new TabArtikelDetails("ArtikelDetails");
			artikeln = new TabArtikelSuchen("Artikeln");

			// These lists get a plain BaseDataTable rather than a derived class, so only the
			// members of the base type are available on them through their properties.
			einheiten = new BaseDataTable("Einheiten");
			lieferbedingungen = new BaseDataTable("Lieferbedingungen");
			maillisteSelect = new BaseDataTable("MaillisteSelect");
			sachbearbeiter = new TabSachbearbeiter("Sachbearbeiter");
			zahlungsarten = new BaseDataTable("Zahlungsarten");
			zahlungsbedingungen = new BaseDataTable("Zahlungsbedingungen");
			
			angebote = new TabAngebote("Angebote");
			angebotedetails = new TabAngeboteDetails("AngeboteDetails");
            einstellungen = new TabEinstellungen("Einstellungen");

            angebotestatus = new BaseDataTable("AngeboteStatus");
		    positionen = new TabPositionen("Positionen");

		    // The table name "User" is the one handed to TabUser, and the User property returns
		    // this object.
		    user = new TabUser("User");

		    telefon = new TabTelefon("Telefon");

            gutschriftdetails = new TabGutschriftDetails("GutschriftDetails");

			provision = new TabProvision("Provision");

            auftraege = new TabAuftraege("Auftraege");

			mitglied = new TabMitglied("Mitglied");

            auftraegedetails = new TabAuftraegeDetails("AuftraegeDetails");

            auftraegestatus = new BaseDataTable("AuftraegeStatus");
            
            rechnungendetails = new TabRechnungenDetails("RechnungenDetails");

		    artikelunterdetails = new TabArtikelunterDetails("Artikelunterdetails");

			rechnungen = new TabRechnungen("Rechnungen");

			gutschrift = new TabGutschrift("Gutschrift");

			bestellung = new TabBestellung("Bestellung");

			warmepreis = new TabWarmepreis("Warmepreis");

			rechnungenstatus = new BaseDataTable("RechnungenStatus");

            lieferscheindetails = new TabLieferscheinDetails("LieferscheinDetails");
            lieferschein = new TabLieferschein("Lieferschein");
            lieferscheinstatus = new BaseDataTable("LieferscheinStatus");

			lieferungen = new TabLieferungen("Lieferungen");
			lieferungendetails = new TabLieferungenDetails("LieferungenDetails");
			// LieferungenDetails1 is a separate type and a separate name from LieferungenDetails,
			// so the two are independent objects in separate fields.
			lieferungendetails1 = new TabLieferungenDetails1("LieferungenDetails1");

			lieferungenstatus = new BaseDataTable("LieferungenStatus");
			gutschriftstatus = new BaseDataTable("GutschriftStatus");

			document = new TabDocument("Document");

			mahnung = new TabMahnung("Mahnung");

			firma = new TabFirma("Firma");

			// The field benutzer holds a TabFirmaDetails built with the name "Benutzer"; the
			// Benutzer property returns it. It is unrelated to the Benutz string and to the
			// Benutzerrechte property.
			benutzer = new TabFirmaDetails("Benutzer");
		}

		/// <summary>
		/// Disposes whatever objects the fields hold at the moment of the call, including
		/// replacements assigned through the setters. If a setter has stored null in one of these
		/// fields, this method throws NullReferenceException at that field, and the fields after it
		/// are not disposed. The object remains reachable through Instance afterwards.
		/// </summary>
		public void Dispose()
		{
			besamung.Dispose();
			besamungdetails.Dispose();
			rechnungseingangsliste.Dispose();
			rechnungseingang.Dispose();
			bezeichnung.Dispose();
			fibu.Dispose();
			ansprechpartner.Dispose();
			// Goes through the ArtikelDetails property instead of the field; the getter returns
			// artikeldetails, so this disposes the same object.
			ArtikelDetails.Dispose();
			artikel.Dispose();
			import.Dispose();
			artikelunterdetails.Dispose();
			importdetails.Dispose();
			einheiten.Dispose();
			artikellieferant.Dispose();
			lieferbedingungen.Dispose();
            telefon.Dispose();
			benutzerrecht.Dispose();

			// The series invoice objects are disposed here in the order invoice, details, then
			// series; none of these calls takes a value from another.
			serierechnung.Dispose();
			serierechnungdetails.Dispose();
			serie.Dispose();

			sachbearbeiter.Dispose();
            zahlungsarten.Dispose();
            zahlungsbedingungen.Dispose();

            angebote.Dispose();
			angebotedetails.Dispose();
            einstellungen.Dispose();

            angebotestatus.Dispose();

			positionen.Dispose();

			provision.Dispose();
			user.Dispose();

			gutschrift.Dispose();

			lieferanten.Dispose();

			auftraege.Dispose();

            gutschriftdetails.Dispose();

            gutschriftstatus.Dispose();

            auftraegedetails.Dispose();

            auftraegestatus.Dispose();
            
            rechnungen.Dispose();

			bestellung.Dispose();

			rechnungendetails.Dispose();

            rechnungenstatus.Dispose();

            lieferschein.Dispose();
			maillisteSelect.Dispose();
            lieferscheindetails.Dispose();
            lieferscheinstatus.Dispose();

			lieferungen.Dispose();
			lieferungendetails.Dispose();

			lieferungenstatus.Dispose();

			zahler.Dispose();

			zahlerstamm.Dispose();

			warmepreis.Dispose();
			document.Dispose();

			mitglied.Dispose();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Every one of these fields is assigned in the constructor, so each is non-null until a
		/// caller overwrites it through its public setter.
		/// </summary>
		private TabKunden kunden;
		private TabFibu fibu;
		private TabImport import;
		private TabBesamung besamung;
		private TabBesamungDetails besamungdetails;
		private TabImportDetails importdetails;
		private TabSerie serie;
	    private TabBenutzerrecht benutzerrecht;
		private TabRechnungseingangsliste rechnungseingangsliste;
		private TabRechnungseingang rechnungseingang;
		private TabSerieRechnungDetails serierechnungdetails;
        private TabArtikelunterDetails artikelunterdetails;

		private TabSerieRechnung serierechnung;
		private TabAnsprechpartner ansprechpartner;

		private TabArtikelSuchen artikeln;
		private TabArtikellieferant artikellieferant;
		private TabDocument document;

		private BaseDataTable lieferbedingungen;
		private BaseDataTable maillisteSelect;
		private TabSachbearbeiter sachbearbeiter;
		private BaseDataTable zahlungsarten;
		private BaseDataTable zahlungsbedingungen;
		private BaseDataTable einheiten;

		private TabAngebote angebote;
		private TabGutschrift gutschrift;
		private TabGutschriftDetails gutschriftdetails;
		private TabAngeboteDetails angebotedetails;

		private TabLieferungen lieferungen;
	    private TabMitglied mitglied;
		private TabLieferungenDetails lieferungendetails;
        private TabLieferungenDetails1 lieferungendetails1;
		private BaseDataTable lieferungenstatus;
        private TabEinstellungen einstellungen;

		private BaseDataTable gutschriftstatus;
        private BaseDataTable angebotestatus;
        private TabPositionen positionen;

		private TabProvision provision;
		private TabZahler zahler;
		private TabZahlerstamm zahlerstamm;
		private TabUser user;
		private TabLieferanten lieferanten;
		private TabAuftraege auftraege;
		private TabArtikel artikel;
		private TabMahnung mahnung;
        private TabTelefon telefon;
		private TabFirma firma;
		private TabWarmepreis warmepreis;

        private TabArtikelDetails artikeldetails;
        private TabBezeichnung bezeichnung;

        private TabFirmaDetails benutzer;

		private TabAuftraegeDetails auftraegedetails;
		private BaseDataTable auftraegestatus;

        private TabLieferschein lieferschein;
        private TabLieferscheinDetails lieferscheindetails;
        private BaseDataTable lieferscheinstatus;

        private TabRechnungen rechnungen;

		private TabBestellung bestellung;

		private TabRechnungenDetails rechnungendetails;

	    private BaseDataTable rechnungenstatus;

		/// <summary>
		/// Has no initializer and is not set by the constructor or read by Dispose, so it stays
		/// null until a caller assigns Benutz.
		/// </summary>
		private string benutz;
		#endregion

		#region Get&Set
		/// <summary>
		/// Plain storage for a string shared by all callers of the singleton; it has no validation
		/// and no default value.
		/// </summary>
		public string Benutz
		{
			get { return benutz; }
			set { benutz = value; }
		}

        /// <summary>
        /// Every table property has a public setter. Because the manager is shared, a replacement
        /// is seen by every caller, and the setter does not dispose the object it replaces.
        /// </summary>
        public TabFibu Fibu
        {
            get { return fibu; }
            set { fibu = value; }
        }

        public TabBesamung Besamung
        {
            get { return besamung; }
            set { besamung = value; }
        }

        public TabBesamungDetails BesamungDetails
        {
            get { return besamungdetails; }
            set { besamungdetails = value; }
        }
        /// <summary>
        /// The property name is plural, but it returns the single benutzerrecht field.
        /// </summary>
        public TabBenutzerrecht Benutzerrechte
        {
            get { return benutzerrecht; }
            set { benutzerrecht = value; }
        }
        public TabArtikelunterDetails ArtikelunterDetails
        {
            get { return artikelunterdetails; }
            set { artikelunterdetails = value; }
        }
        /// <summary>
        /// Like the other properties, this one returns the constructor-built object unless a setter
        /// has replaced it.
        /// </summary>
        public TabRechnungseingangsliste Rechnungseingangsliste
		{
			get { return rechnungseingangsliste; }
			set { rechnungseingangsliste = value; }
		}

		public TabRechnungseingang Rechnungseingang
		{
			get { return rechnungseingang; }
			set { rechnungseingang = value; }
		}

		public TabArtikellieferant Artikellieferant
		{
			get { return artikellieferant; }
			set { artikellieferant = value; }
		}

		/// <summary>
		/// Gibt die Instanz der Klasse TabImport zurück.
		/// </summary>
		public TabImport Import
		{
			get { return import; }
			set { import = value; }
		}

		/// <summary>
		/// Gibt die Instanz der Klasse TabBezeichnung zurück.
		/// </summary>
		public TabBezeichnung Bezeichnung
		{
			get { return bezeichnung; }
			set { bezeichnung = value; }
		}

		/// <summary>
		/// Gibt die Instanz der Klasse TabImportDetails zurück.
		/// </summary>
		public TabImportDetails ImportDetails
		{
			get { return importdetails; }
			set { importdetails = value; }
		}
		public TabZahlerstamm Zahlerstamm
		{
			get { return zahlerstamm; }
			set { zahlerstamm = value; }
		}

		public TabZahler Zahler
		{
			get { return zahler; }
			set { zahler = value; }
		}

		/// <summary>
		/// The getter returns the object in the mitglied field, which is the last one that Dispose
		/// handles.
		/// </summary>
		public TabMitglied Mitglied
		{
			get { return mitglied; }
			set { mitglied = value; }
		}

		public TabWarmepreis Warmepreis
		{
			get { return warmepreis; }
			set { warmepreis = value; }
		}



		public TabKunden Kunden
		{
			get { return kunden; }
			set { kunden = value; }
		}

		/// <summary>
		/// Gibt die Instanz der Klasse TabArtikelSuchen zurück.
		/// </summary>
		public TabArtikelSuchen Artikeln
		{
			get { return artikeln; }
			set { artikeln = value; }
		}


		public TabSerie Serie
		{
			get { return serie; }
			set { serie = value; }
		}

		public TabSachbearbeiter Sachbearbeiter
		{
			get { return sachbearbeiter; }
			set { sachbearbeiter = value; }
		}  
        
        public TabTelefon Telefon
        {
            get { return telefon; }
            set { telefon = value; }
        }

        public TabSerieRechnung SerieRechnung
        {
            get { return serierechnung; }
            set { serierechnung = value; }
        }
        public TabSerieRechnungDetails SerieRechnungDetails
        {
            get { return serierechnungdetails; }
            set { serierechnungdetails = value; }
        }
        public TabDocument Document
        {
            get { return document; }
            set { document = value; }
        }

		/// <summary>
		/// Zahlungsarten, Zahlungsbedingungen, Lieferbedingungen, MaillisteSelect and Einheiten are
		/// typed as BaseDataTable, so callers see only the members of the base class.
		/// </summary>
		public BaseDataTable Zahlungsarten
		{
			get { return zahlungsarten; }
			set { zahlungsarten = value; }
		}

		public BaseDataTable Zahlungsbedingungen
		{
			get { return zahlungsbedingungen; }
			set { zahlungsbedingungen = value; }
		}


		public BaseDataTable Lieferbedingungen
		{
			get { return lieferbedingungen; }
			set { lieferbedingungen = value; }
		}

		public BaseDataTable MaillisteSelect
		{
			get { return maillisteSelect; }
			set { maillisteSelect = value; }
		}
        
        public BaseDataTable Einheiten
        {
            get { return einheiten; }
            set { einheiten = value; }
        }

		public TabAnsprechpartner Ansprechpartner
		{
			get { return ansprechpartner; }
			set { ansprechpartner = value; }
		}
		public TabAngebote Angebote
		{
			get { return angebote; }
			set { angebote = value; }
		}

		public TabGutschrift Gutschrift
		{
			get { return gutschrift; }
			set { gutschrift = value; }
		}

		public TabGutschriftDetails GutschriftDetails
		{
			get { return gutschriftdetails; }
			set { gutschriftdetails = value; }
		}

		public TabAngeboteDetails AngeboteDetails
		{
			get { return angebotedetails; }
			set { angebotedetails = value; }
		}
		
		/// <summary>
		/// Returns the TabFirmaDetails object stored in benutzer, even though the property name
		/// matches the "Benutzer" table name.
		/// </summary>
		public TabFirmaDetails Benutzer
		{
			get { return benutzer; }
			set { benutzer = value; }
		}

        public TabLieferschein Lieferschein
        {
            get { return lieferschein; }
            set { lieferschein = value; }
        }

        public TabLieferscheinDetails LieferscheinDetails
        {
            get { return lieferscheindetails; }
            set { lieferscheindetails = value; }
        }

		/// <summary>
		/// The same pattern of plain storage in a field, read and written by every user of the
		/// singleton.
		/// </summary>
		public TabAuftraege Auftraege
		{
			get { return auftraege; }
			set { auftraege = value; }
		}

		public TabArtikel Artikel
		{
			get { return artikel; }
			set { artikel = value; }
		}

		/// <summary>
		/// Gibt die Instanz der Klasse TabArtikelDetails zurück.
		/// </summary>
		public TabArtikelDetails ArtikelDetails
		{
			get { return artikeldetails; }
			set { artikeldetails = value; }
		}
		public TabAuftraegeDetails AuftraegeDetails
		{
			get { return auftraegedetails; }
			set { auftraegedetails = value; }
		}

        public TabRechnungen Rechnungen
        {
            get { return rechnungen; }
            set { rechnungen = value; }
        }

		public TabBestellung Bestellung
		{
			get { return bestellung; }
			set { bestellung = value; }
		}

		public TabLieferanten Lieferanten
		{
			get { return lieferanten; }
			set { lieferanten = value; }
		}

		public TabProvision Provision
		{
			get { return provision; }
			set { provision = value; }
		}

		public TabFirma Firma
		{
			get { return firma; }
			set { firma = value; }
		}

		public TabMahnung Mahnung
		{
			get { return mahnung; }
			set { mahnung = value; }
		}

		public TabRechnungenDetails RechnungenDetails
		{
			get { return rechnungendetails; }
			set { rechnungendetails = value; }
		}

		public TabLieferungen Lieferungen
		{
			get { return lieferungen; }
			set { lieferungen = value; }
		}

		public TabLieferungenDetails LieferungenDetails
		{
			get { return lieferungendetails; }
			set { lieferungendetails = value; }
		}

	    /// <summary>
	    /// The status lists exposed from here on are plain BaseDataTable objects, each created with
	    /// its own name, for example "RechnungenStatus".
	    /// </summary>
	    public BaseDataTable RechnungenStatus
	    {
	        get { return rechnungenstatus; }
	        set { rechnungenstatus = value; }
	    }

        public TabEinstellungen Einstellungen
        {
            get { return einstellungen; }
            set { einstellungen = value; }
        }
        
        public BaseDataTable AngeboteStatus
        {
            get { return angebotestatus; }
            set { angebotestatus = value; }
        }
        
	    public BaseDataTable GutschriftStatus
	    {
	        get { return gutschriftstatus; }
	        set { gutschriftstatus = value; }
	    }
        
        public BaseDataTable LieferungenStatus
        {
            get { return lieferungenstatus; }
            set { lieferungenstatus = value; }
        }

		/// <summary>
		/// Exposes the second delivery details object, whose type differs from that of
		/// LieferungenDetails.
		/// </summary>
		public TabLieferungenDetails1 LieferungenDetails1
		{
			get { return lieferungendetails1; }
			set { lieferungendetails1 = value; }
		}

	    public TabPositionen Positionen
	    {
	        get { return positionen; }
	        set { positionen = value; }
	    }

        public TabUser User
        {
            get { return user; }
            set { user = value; }
        }

	    public BaseDataTable AuftraegeStatus
	    {
	        get { return auftraegestatus; }
	        set { auftraegestatus = value; }
	    }

        /// <summary>
        /// The last property; like the others, it simply reads and writes its field.
        /// </summary>
        public BaseDataTable LieferscheinStatus
        {
            get { return lieferscheinstatus; }
            set { lieferscheinstatus = value; }
        }

        #endregion
    }
}
