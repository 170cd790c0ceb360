using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Wareneingang: die Positionen einer Lieferung (LieferungenDetails1). Lieferscheinnummer und
    /// -datum des Lieferanten stehen in jeder Position (liefernr, lieferdatum).
    /// </summary>
    public class GridWaren : GridArtikel
    {
        public new void Open(RvsTyp typ, long id)
        {
            Binden(typ, id, DBAccess.LieferungenDetails1SelectByLieferungenId(id, 0));
        }

        public string LieferNr
        {
            get { return details.Rows.Count > 0 ? Convert.ToString(details.Rows[0]["liefernr"]) : ""; }
        }

        /// <summary>
        /// Datum der ersten Position als Text; " " ohne Datum.
        /// </summary>
        public string LieferDatum
        {
            get
            {
                if (details.Rows.Count == 0 || details.Rows[0]["lieferdatum"] == DBNull.Value) return " ";
                return Convert.ToString(details.Rows[0]["lieferdatum"]);
            }
        }

        /// <summary>
        /// Überträgt Lieferung, Nummer und Datum in alle Positionen; geschrieben wird mit Save1. Die leere
        /// Zeile am Ende (ohne Artikel und Text) ist keine Position.
        /// </summary>
        public void Save(long id, string nr, string datum)
        {
            ((CurrencyManager)BindingContext[details]).EndCurrentEdit();
            for (int i = details.Rows.Count - 1; i >= 0; i--)
                if (details.Rows[i].RowState != DataRowState.Deleted && details.Rows[i]["ArtikelId"] == DBNull.Value
                    && Convert.ToString(details.Rows[i]["Text"]) == "")
                    details.Rows[i].Delete();
            foreach (DataRow row in details.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                row["LieferungId"] = id;
                row["liefernr"] = nr;
                row["lieferdatum"] = Convert.ToDateTime(datum);
            }
        }

        public void Save1(long id)
        {
            DBAccess.LieferungenDetails1UpdateTable(details);
            SetDirty(false);
        }

        /// <summary>
        /// Spaltenlayout je Lieferungsart; Lieferung übergibt beim Laden 1, beim Speichern 0.
        /// </summary>
        public void ColSettingsLoad(int art, int modus)
        {
            bool b;
            float f;
            foreach (DataGridViewColumn col in Columns)
            {
                if (TeldaTec.Logik.Einstellungen.Instance.Laden("Waren" + art + col.Name + "Visible", out b))
                {
                    col.Visible = b;
                    if (b && TeldaTec.Logik.Einstellungen.Instance.Laden("Waren" + art + col.Name + "Width", out f))
                        col.Width = Convert.ToInt32(f);
                }
            }
        }

        public void ColSettingsSave(int art, int modus)
        {
            foreach (DataGridViewColumn col in Columns)
            {
                if (col.Name == "colId" || col.Name == "colSetId") continue;
                TeldaTec.Logik.Einstellungen.Instance.Speichern("Waren" + art + col.Name + "Width", (float)col.Width);
                TeldaTec.Logik.Einstellungen.Instance.Speichern("Waren" + art + col.Name + "Visible", col.Visible);
            }
        }
    }
}
