/*
 * Keeps all settings in memory, keyed by name, loads them once from the database when the
 * singleton is first used, and writes each change back row by row. Speichern updates the cached
 * entry through GetItem, which creates a blank entry for an unknown key, and then passes only the
 * changed slot to InsUpd with the other slots null. Laden reads only the cache and its bool
 * reports whether the key exists. ColSettingsSave and ColSettingsLoad keep DataGridView column
 * widths and visibility under keys built from a prefix, the column name and "Width" or "Visible".
 */
using System;
using System.Collections.Generic;
using System.Data;
using TeldaTec.Db;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace TeldaTec.Logik
{
    public sealed class Einstellungen
    {
        #region Singleton
        /// <summary>
        /// Created by the static field initializer, so the database is read the first time the type
        /// is used; an exception from the constructor surfaces as a TypeInitializationException.
        /// </summary>
        private static Einstellungen instance = new Einstellungen();
        public static Einstellungen Instance { get { return instance; } }
        #endregion

        /// <summary>
        /// Only the constructor and GetItem add to this cache, and keys are compared
        /// case-sensitively by the default string comparer.
        /// </summary>
        Dictionary<string, Einstellung> einstellungen = new Dictionary<string, Einstellung>();

        /// <summary>
        /// Singleton - einmal beim ersten Aufruf laden.
        /// </summary>
        private Einstellungen()
        {
            DataTable dt = null;
            dt = DBAccess.EinstellungenSelect();

            foreach (DataRow dr in dt.Rows)
            {
                // Each null column becomes the matching default, so a row with only ValueZahl set
                // yields "", its number, false and an empty array.
                string schlüssel = dr["Schluessel"].ToString();
                string strValue = "";
                if (dr["ValueString"] != System.DBNull.Value) strValue = dr["ValueString"].ToString();
                float flValue = 0;
                if (dr["ValueZahl"] != System.DBNull.Value) flValue = Convert.ToSingle(dr["ValueZahl"]);
                bool blValue = false;
                if (dr["ValueBool"] != System.DBNull.Value) blValue = Convert.ToBoolean(dr["ValueBool"]);
                byte[] bytValue = new byte[0];
                if (dr["ValueImage"] != System.DBNull.Value) bytValue = (byte[])dr["ValueImage"];

                // Dictionary.Add throws on a repeated key, so two rows with the same Schluessel
                // stop the load.
                einstellungen.Add(schlüssel, new Einstellung(schlüssel, strValue, flValue, blValue, bytValue));
            }
        }

        /// <summary>
        /// Returns the cached entry or creates and caches a blank one; once a blank entry exists,
        /// Laden finds the key and returns "", 0, false or an empty array instead of reporting it
        /// missing.
        /// </summary>
        public Einstellung GetItem(string schluessel)
        {
            Einstellung einstellung = null;    
                                             
            if (!einstellungen.TryGetValue(schluessel, out einstellung))
            {
                einstellung = new Einstellung(schluessel);          
                einstellungen.Add(schluessel, einstellung);        
            }
            return einstellung;                                     
        }
        /// <summary>
        /// Like reportladenr and reportladen below, this forwards to the database manager and does
        /// not touch the settings cache.
        /// </summary>
        public byte[] reportladenr_flxr(string value)
        {

            return DatabaseManager.Instance.Gutschrift.reportladenr_flxr(value);
        }
        public byte[] reportladenr(string value)
        {

            return DatabaseManager.Instance.User.reportladenr(value);
        }
      




        public string reportladen(string value)
        {
           
            return DatabaseManager.Instance.User.reportladen(value);
        }
        #region Speichern der Konfigurationswerte

        /// <summary>
        /// The cache is changed before the store is written, so the cached value stays changed even
        /// if InsUpd returns false.
        /// </summary>
        public bool Speichern(string schluessel, string value)
        {
            Einstellung einstellung = GetItem(schluessel);                  
            einstellung.ValueString = value;                                
            return DatabaseManager.Instance.Einstellungen.InsUpd(einstellung.Key,einstellung.ValueString,null,null,null);  
        }
        /// <summary>
        /// Same cache update as Speichern, but the row is written through
        /// DatabaseManager.Instance.User rather than .Einstellungen; both share the one in-memory
        /// cache.
        /// </summary>
        public bool Speichernuser(string schluessel, string value)
        {
            Einstellung einstellung = GetItem(schluessel);                  
            einstellung.ValueString = value;                               
            return DatabaseManager.Instance.User.InsUpd(einstellung.Key, einstellung.ValueString, null, null, null);  
        }
        public bool Speichern(string schluessel, float value)
        {
            Einstellung einstellung = GetItem(schluessel);                 
            einstellung.ValueFloat = value;
            return DatabaseManager.Instance.Einstellungen.InsUpd(einstellung.Key, null, einstellung.ValueFloat, null, null); 
        }

        public bool Speichern(string schluessel, bool value)
        {
            Einstellung einstellung = GetItem(schluessel);                  
            einstellung.ValueBool = value;                                 
            return DatabaseManager.Instance.Einstellungen.InsUpd(einstellung.Key, null, null, einstellung.ValueBool, null);  
        }

        public bool Speichern(string schluessel, byte[] value)
        {
            Einstellung einstellung = GetItem(schluessel);                 
            einstellung.ValueByte = value;                                 
            return DatabaseManager.Instance.Einstellungen.InsUpd(einstellung.Key, null, null, null, einstellung.ValueByte);  
        }

        /// <summary>
        /// Converts the image to bytes in the given format and stores them through the byte-array
        /// overload, so the Image form of Laden reads it back from the cached bytes.
        /// </summary>
        public bool Speichern(string schluessel, Image value, ImageFormat format)
        {
            try
            {
                byte[] image = Utils.ConvertImageToByteArray(value, format);  
                return Instance.Speichern(schluessel, image);                 
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region Laden der Konfigurationswerte

        /// <summary>
        /// Reads only the cache, never the database; a missing key gives "" and false.
        /// </summary>
        public bool Laden(string schluessel, out string value)
        {
            Einstellung einstellung = null;                                 
            if (einstellungen.TryGetValue(schluessel, out einstellung))     
            {
                value = einstellung.ValueString;                           
                return true;                                               
            }
            else
            {
                value = "";                                                 
                return false;                                              
            }
        }

        public bool Laden(string schluessel, out float value)
        {
            Einstellung einstellung = null;                                 
            if (einstellungen.TryGetValue(schluessel, out einstellung))     
            {
                value = einstellung.ValueFloat;                             
                return true;                                               
            }
            else
            {
                value = 0;                                               
                return false;
            }
        }

        public bool Laden(string schluessel, out bool value)
        {
            Einstellung einstellung = null;                                 
            if (einstellungen.TryGetValue(schluessel, out einstellung))     
            {
                value = einstellung.ValueBool;                              
                return true;                                                
            }
            else
            {
                value = false;                                             
                return false;
            }
        }

        /// <summary>
        /// A missing key gives null, while a key created by GetItem with nothing stored gives an
        /// empty array and true, so callers must handle both.
        /// </summary>
        public bool Laden(string schluessel, out byte[] value)
        {
            Einstellung einstellung = null;                                
            if (einstellungen.TryGetValue(schluessel, out einstellung))     
            {
                value = einstellung.ValueByte;                              
                return true;                                                
            }
            else
            {
                value = null;                                               
                return false;
            }
        }

        /// <summary>
        /// Converts the cached bytes on every call; a key whose bytes are empty still returns true
        /// and passes the empty array to the converter.
        /// </summary>
        public bool Laden(string schluessel, out Image value)
        {
            Einstellung einstellung = null;                                
            if (einstellungen.TryGetValue(schluessel, out einstellung))     
            {
                value = Utils.ConvertByteArrayToImage(einstellung.ValueByte);           
                return true;                                               
            }
            else
            {
                value = null;                                               
                return false;
            }
        }

        #endregion
        /// <summary>
        /// Saves two settings per column, each a separate database write; the int width converts
        /// implicitly to float, so the float Speichern overload stores it. Example: prefix "Pos"
        /// and column "colMenge" give the keys "PoscolMengeWidth" and "PoscolMengeVisible".
        /// </summary>
        public static void ColSettingsSave(DataGridView table, string prefix)
        {
            foreach (DataGridViewColumn dataGridViewColumn in table.Columns)
            {
                Einstellungen.Instance.Speichern(prefix + dataGridViewColumn.Name + "Width", Convert.ToInt32(dataGridViewColumn.Width));
                Einstellungen.Instance.Speichern(prefix + dataGridViewColumn.Name + "Visible", dataGridViewColumn.Visible);
            }
        }

        /// <summary>
        /// With pre true each column is restored from its saved settings; with pre false a fixed
        /// set of columns is shown and only widths come from the settings. t and tz bound a range
        /// of column indexes that the pre branch forces hidden.
        /// </summary>
        public static void ColSettingsLoad(DataGridView table, string prefix, bool pre, int t, int tz)
        {
            foreach (DataGridViewColumn dataGridViewColumn in table.Columns)
            {
                if (pre)
                {
                    bool visible;
                    // A column with no saved Visible key is left as it is, width included.
                    if (Einstellungen.Instance.Laden(prefix + dataGridViewColumn.Name + "Visible", out visible) == true)
                    {
                        // These two are hidden whatever was saved; the test compares prefix and
                        // column name joined as one string.
                        if (prefix + dataGridViewColumn.Name == "PosAuswPosdataGridViewTextBoxColumn8") visible = false;
                        if (prefix + dataGridViewColumn.Name == "PosAuswPosdataGridViewTextBoxColumn7") visible = false;

                        // Both bounds are exclusive: t = 2 and tz = 5 hide the columns at indexes
                        // 3 and 4.
                        if (dataGridViewColumn.Index > t && dataGridViewColumn.Index < tz)
                        {
                            visible = false;
                        }
                        dataGridViewColumn.Visible = visible;
                        // Hidden columns keep their current width; only visible ones take a saved
                        // width, rounded by Convert.ToInt32.
                        if (visible)
                        {
                            float width;
                            if (Einstellungen.Instance.Laden(prefix + dataGridViewColumn.Name + "Width", out width) == true)
                                dataGridViewColumn.Width = Convert.ToInt32(width);
                        }
                    }
                }
                else
                {
                    // Only these five column names, matched without the prefix, become visible;
                    // saved Visible settings are ignored here, while the width keys still use the
                    // prefix.
                    bool visible = false;
                    if (dataGridViewColumn.Name == "colPosition") visible = true;
                    if (dataGridViewColumn.Name == "colMenge") visible = true;
                    if (dataGridViewColumn.Name == "colArtNr") visible = true;
                    if (dataGridViewColumn.Name == "colEinheit") visible = true;
                    if (dataGridViewColumn.Name == "colText") visible = true;

                    dataGridViewColumn.Visible = visible;

                    if (visible)
                    {
                        float width;
                        if (Einstellungen.Instance.Laden(prefix + dataGridViewColumn.Name + "Width", out width) == true)
                            dataGridViewColumn.Width = Convert.ToInt32(width);
                    }
                   }
            }
        }
    }

    /// <summary>
    /// The ref forms of Einstellungen.Laden: a stored value replaces the caller's default, a
    /// missing key leaves it as it is.
    /// </summary>
    public static class EinstellungenLadenRef
    {
        public static bool Laden(this Einstellungen einstellungen, string schluessel, ref string value)
        {
            string stored;
            // A missing key returns before the assignment, so the caller's default stays; a key
            // that exists, even as a blank entry from GetItem, overwrites it. Example: value "A"
            // with no entry stays "A".
            if (!einstellungen.Laden(schluessel, out stored)) return false;
            value = stored;
            return true;
        }

        public static bool Laden(this Einstellungen einstellungen, string schluessel, ref float value)
        {
            float stored;
            // Same rule for numbers: value 10 stays 10 when the key is missing.
            if (!einstellungen.Laden(schluessel, out stored)) return false;
            value = stored;
            return true;
        }
    }
}
