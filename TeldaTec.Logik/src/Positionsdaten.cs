/*
 * Holds lookup data loaded from the database as string lists plus a few rows and strings, shared
 * through one singleton instance. Each Load method raises ProcessStart, clears and refills its
 * data from DBAccess and then raises ProcessEnd; if a database call throws, ProcessEnd is not
 * raised. The lists stay in memory until the next load, and callers reach them through properties
 * that return the live list objects.
 */
using System;
using System.Collections.Generic;
using System.Data;


namespace TeldaTec.Logik
{
    public sealed class Positionsdaten
    {
        /// <summary>
        /// Raised at the start and end of every Load method, on the caller's thread, so a listener
        /// can bracket each load.
        /// </summary>
        public event ProcessStartHandler ProcessStart;
        public event ProcessEndHandler ProcessEnd;

        #region Singleton
        private static Positionsdaten instance = new Positionsdaten();
        public static Positionsdaten Instance { get { return instance; } }
        #endregion

        private List<string> posTexteid     = new List<string>();

        private string Email;


        private string Filter1;
        DataTable usernr;

        DataTable filter_;
        DataRow sarowid;
        DataRow rowid;
        /// <summary>
        /// Fixed at 39 entries, all null until a caller fills them through PosFilter.
        /// </summary>
        string[] posfilter = new string[39];

        private List<string> posTexte       = new List<string>();
        private List<string> posVorname     = new List<string>();
        private List<string> poskon         = new List<string>();
        private List<string> posKonto = new List<string>();
        private List<string> posKonto1 = new List<string>();

        private List<string> posName        = new List<string>();
        private List<string> posName2        = new List<string>();

        private List<string> posMail        = new List<string>();
        private List<string> posPlz         = new List<string>();
        private List<string> posOrtPlz      = new List<string>();
        private List<string> posStrasse      = new List<string>();

        private Positionsdaten()
        {
        }
        public void LoadFilter(string userid)
        {
            if (ProcessStart != null) ProcessStart(this, new EventArgs());
            filter_ = DBAccess.filtersuchen("");
            // Example: rows "pdf" and "doc" give "Dokument | *pdf;*doc"; with no rows the string
            // stays "Dokument | ".
            Filter1 = "Dokument | " ;
                foreach (DataRow artikelRow in filter_.Rows)
                {
                    // The first row is detected by comparing with the bare prefix, so only that
                    // row is added without a leading semicolon.
                    if (Filter1 == "Dokument | ")Filter1 = Filter1 + "*" + artikelRow["Filter"].ToString();
                    else Filter1 = Filter1 + ";*" + artikelRow["Filter"].ToString();

                }

            if (ProcessEnd != null) ProcessEnd(this, new EventArgs());
        }
        public void Loadsachbearbeiter(long userid)
        {
            if (ProcessStart != null) ProcessStart(this, new EventArgs());
            // For userid 0 or below nothing is queried and usernr and sarowid keep their earlier
            // values; otherwise the first row is taken, and an empty result throws at Rows[0].
            if (userid > 0)
            {
                usernr = DBAccess.SachSelectbyid(userid);
                sarowid = usernr.Rows[0];
            }
            if (ProcessEnd != null) ProcessEnd(this, new EventArgs());
        }

        public void LoadPosTexte()
        {
            if (ProcessStart != null) ProcessStart(this, new EventArgs());
            // The list is refilled from scratch, so texts added earlier through AddPosText are
            // gone unless the database returns them.
            posTexte.Clear();


            DataTable texteTable = DBAccess.ArtikelSelectText(1,0);
                foreach (DataRow artikelRow in texteTable.Rows)
                {
                    posTexte.Add(artikelRow["Text"].ToString());
               
                }
            if (ProcessEnd != null) ProcessEnd(this, new EventArgs());
        }
        public void LoadPosTexteid()
        {
            if (ProcessStart != null) ProcessStart(this, new EventArgs());
            posTexteid.Clear();


            DataTable texteTable = DBAccess.ArtikelSelectText(2,0);
            foreach (DataRow artikelRow in texteTable.Rows)
            {
                posTexteid.Add(artikelRow["ArtikelId"].ToString()); //id

            }
            if (ProcessEnd != null) ProcessEnd(this, new EventArgs());
        }


        public void Loadko()
        {
            if (ProcessStart != null) ProcessStart(this, new EventArgs());
            poskon.Clear();

            DataTable texteTable = DBAccess.kontsuchen();
            foreach (DataRow artikelRow in texteTable.Rows)
            {
                poskon.Add(artikelRow["Text"].ToString());
            }
            if (ProcessEnd != null) ProcessEnd(this, new EventArgs());
        }

        public void LoadPoskont()
        {
            if (ProcessStart != null) ProcessStart(this, new EventArgs());
            posKonto.Clear();
            posKonto1.Clear();
            // Queried for the current calendar year at the time of the call.
            DataTable texteTable = DBAccess.fibukonto("", "98", System.DateTime.Now.Year);

            foreach (DataRow artikelRow in texteTable.Rows)
            {
                // posKonto and posKonto1 are filled in step, so one index refers to the same row
                // in both; nr 4400 and Konto "X" give "4400  X" (two spaces) and "X".
                posKonto.Add(artikelRow["nr"].ToString() + "  " + artikelRow["Konto"].ToString()  );
                posKonto1.Add(artikelRow["Konto"].ToString() );

            }
            if (ProcessEnd != null) ProcessEnd(this, new EventArgs());
        }



        /// <summary>
        /// Besides the postal codes, this also reloads first names, second names, names, mail
        /// entries and streets, so one call refreshes seven lists.
        /// </summary>
        public void LoadPosPlz()
        {
            if (ProcessStart != null) ProcessStart(this, new EventArgs());
            posPlz.Clear();

            posOrtPlz.Clear();

            DataTable texteTable = DBAccess.plzsuchen("");
            foreach (DataRow artikelRow in texteTable.Rows)
            {
                // Each place goes into both lists in opposite order, e.g. plz 1010 and Gemnam "A"
                // give "1010 A" and "A 1010".
                posPlz.Add(artikelRow["plz"].ToString() + " " + artikelRow["Gemnam"].ToString());
                posOrtPlz.Add(artikelRow["Gemnam"].ToString() + " " + artikelRow["plz"].ToString());
            }



            posVorname.Clear();

            // Every one of these queries is read from the column "name", whatever list it fills.
            texteTable = DBAccess.MaillisteSelect("KundeNamevSelect");
            foreach (DataRow artikelRow in texteTable.Rows)
            {
                posVorname.Add(artikelRow["name"].ToString());
            }

            posName2.Clear();

            texteTable = DBAccess.MaillisteSelect("KundeName2Select");
            foreach (DataRow artikelRow in texteTable.Rows)
            {
                posName2.Add(artikelRow["name"].ToString());
            }

            posName.Clear();

            texteTable = DBAccess.MaillisteSelect("KundeNameSelect");
            foreach (DataRow artikelRow in texteTable.Rows)
            {
                posName.Add(artikelRow["name"].ToString());
            }

            posMail.Clear();

            texteTable = DBAccess.MaillisteSelect("MaillisteSelect");
            foreach (DataRow artikelRow in texteTable.Rows)
            {
                posMail.Add(artikelRow["name"].ToString());
            }

            posStrasse.Clear();

            texteTable = DBAccess.MaillisteSelect1("KundeStrasseSelect","");
            foreach (DataRow artikelRow in texteTable.Rows)
            {
                posStrasse.Add(artikelRow["name"].ToString());
            }

            if (ProcessEnd != null) ProcessEnd(this, new EventArgs());
        }


        /// <summary>
        /// Appends only texts not yet present; the check is an exact, case-sensitive linear search.
        /// </summary>
        public void AddPosText(string text)
        {
            if (!posTexte.Contains(text))
            {
                posTexte.Add(text);
            }
        }







        /// <summary>
        /// Holds the string built by LoadFilter; a value set here lasts until the next LoadFilter.
        /// </summary>
        public string Filter_
        {
            get { return Filter1; }
            set { Filter1 = value; }
        }

        public DataTable Filter1_
        {
            get { return filter_; }
            set { filter_ = value; }
        }

        /// <summary>
        /// Nothing in this class assigns rowid except this setter.
        /// </summary>
        public DataRow RowId { get { return rowid; } set { rowid = value; } }

        /// <summary>
        /// Also set by Loadsachbearbeiter to the first row of its query.
        /// </summary>
        public DataRow SaRowId { get { return sarowid; } set { sarowid = value; } }

        public string[] PosFilter
        {
            get { return posfilter; }
            set { posfilter = value; }
        }

        /// <summary>
        /// Getters return the live list, so callers holding it see later loads; a setter replaces
        /// the list, and the next load clears and refills the replacement.
        /// </summary>
        public List<string> PosTexte
        {
            get { return posTexte; }
            set { posTexte = value; }
        }

        public List<string> Poskon
        {
            get { return poskon; }
            set { poskon = value; }
        }

        public List<string> PosKonto
        {
            get { return posKonto; }
            set { posKonto = value; }
        }

        public List<string> PosKonto1
        {
            get { return posKonto1; }
            set { posKonto1 = value; }
        }

        public string email
        {
            get { return Email; }
            set { Email = value; }
        }

        public List<string> PosPlz
        {
            get { return posPlz; }
            set { posPlz = value; }
        }
        public List<string> PosOrtPlz
        {
            get { return posOrtPlz; }
            set { posOrtPlz = value; }
        }
        public List<string> PosMail
        {
            get { return posMail; }
            set { posMail = value; }
        }
        public List<string> PosName
        {
            get { return posName; }
            set { posName = value; }
        }

        public List<string> PosName2
        {
            get { return posName2; }
            set { posName2 = value; }
        }

        public List<string> PosVorname
        {
            get { return posVorname; }
            set { posVorname = value; }
        }
        public List<string> PosStrasse
        {
            get { return posStrasse; }
            set { posStrasse = value; }
        }
    }
}
