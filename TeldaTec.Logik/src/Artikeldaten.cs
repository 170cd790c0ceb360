/*
 * Keeps one shared instance holding lists of strings read from the database through DBAccess, for
 * use as lookup and pick lists. Each Load method raises ProcessStart, clears its list, adds one
 * column value per row of the returned DataTable, then raises ProcessEnd. The constructor fills
 * the text, article id, poskon and account lists; the postal code list stays empty until
 * LoadPosPlz is called. The properties hand out the lists themselves, so every caller sees the
 * same contents and any reload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TeldaTec.Db;


namespace TeldaTec.Logik
{
  public sealed class Artikeldaten
    {
       
        public event ProcessStartHandler ProcessStart;
      
        public event ProcessEndHandler ProcessEnd;
      
      
      
        /// <summary>
        /// Built when the type is first used, so the first read of Instance runs four database
        /// queries; no handler can be subscribed yet, so those loads raise no events.
        /// </summary>
        private static Artikeldaten instance = new Artikeldaten();

        private List<string> posTexte = new List<string>();
        private List<string> posKonto = new List<string>();
        /// <summary>
        /// Filled in the same loop as posKonto, so index i in both lists comes from the same row.
        /// </summary>
        private List<string> posKonto1 = new List<string>();
      
        /// <summary>
        /// Filled by a separate query from posTexte, and AddPosText adds only to posTexte, so the
        /// two lists can differ in length.
        /// </summary>
        private List<string> posTexteid = new List<string>();

        private List<string> posPlz = new List<string>();
       
        private List<string> poskon = new List<string>();

        private Artikeldaten()
        {
      
            LoadPosTexte();
            LoadPosTexteid();
            LoadPoskon();
            LoadPoskont();
        }

        public static Artikeldaten Instance
        {
            get
            {
                return instance;
            }
        }

      

        public void LoadPosPlz()
        {

            // The null check avoids a NullReferenceException when no handler is subscribed.
            if (ProcessStart != null)
                ProcessStart.Invoke(this, new EventArgs());

            posPlz.Clear();
            DataTable tab;
            tab = DBAccess.plzsuchen("");

            foreach (DataRow row in tab.Rows)
            {


                posPlz.Add(row["plz"].ToString());

            }
            if (ProcessEnd != null)
                ProcessEnd.Invoke(this, new EventArgs());

        }

          public void LoadPoskont()
        {

            if (ProcessStart != null)
                ProcessStart.Invoke(this, new EventArgs());

            posKonto.Clear();
            posKonto1.Clear();
            DataTable tab;
            // The year comes from the local clock, so the result set follows the current calendar
            // year.
            tab = DBAccess.fibukonto("", "98",DateTime.Now.Year);

            foreach (DataRow row in tab.Rows)
            {


                // Number and account name are joined with two spaces: nr 1200 and Konto "Bank"
                // give "1200  Bank".
                posKonto.Add(row["nr"].ToString()+"  "+row["Konto"].ToString());
                posKonto1.Add(row["Konto"].ToString());
            }
            if (ProcessEnd != null)
                ProcessEnd.Invoke(this, new EventArgs());

        }

           public void LoadPoskon()
        {

            if (ProcessStart != null)
                ProcessStart.Invoke(this, new EventArgs());

            poskon.Clear();
            DataTable tab;
            tab = DBAccess.kontsuchen();

            foreach (DataRow row in tab.Rows)
            {


                poskon.Add(row["Text"].ToString());

            }
            if (ProcessEnd != null)
                ProcessEnd.Invoke(this, new EventArgs());

        }

       
     
        public void LoadPosTexte()
        {

            if (ProcessStart != null)
                ProcessStart.Invoke(this, new EventArgs());

            posTexte.Clear();
            DataTable tab;
            tab = DBAccess.ArtikelSelectText(1, 0);

            foreach (DataRow row in tab.Rows)
            {


                posTexte.Add(row["Text"].ToString());

            }
            if (ProcessEnd != null)
                ProcessEnd.Invoke(this, new EventArgs());

        }

        public void LoadPosTexteid()
        {

            if (ProcessStart != null)
                ProcessStart.Invoke(this, new EventArgs());

            posTexteid.Clear();
            DataTable tab;
            tab = DBAccess.ArtikelSelectText(2, 0);

            foreach (DataRow row in tab.Rows)
            {


                posTexteid.Add(row["ArtikelId"].ToString());

            }
            if (ProcessEnd != null)
                ProcessEnd.Invoke(this, new EventArgs());

        }
      


        /// <summary>
        /// Skips text already in the list, using ordinal, case-sensitive equality; only the
        /// in-memory list changes and no database call is made.
        /// </summary>
        public void AddPosText(string text)
        {
            if (!posTexte.Contains(text))
            {
                posTexte.Add(text);
            }
        }

      

      

        public List<string> PosPlz
        {
            get { return posPlz; }
            // A replaced list is what the next LoadPosPlz clears and refills, including when the
            // caller still holds a reference to it.
            set { posPlz = value; }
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

        public List<string> PosTexte
        {
            get { return posTexte; }
            set { posTexte = value; }
        }

      

        public List<string> PosTexteid
        {
            get { return posTexteid; }
            set { posTexteid = value; }
        }

        public List<string> Poskon
        {
            get { return poskon; }
            set { poskon = value; }
        }

    
    }
}
