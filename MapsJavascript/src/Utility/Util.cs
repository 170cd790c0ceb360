using System;
using System.Collections;
using System.Net.Sockets;

namespace Utility
{
	/// <summary>
	/// Common useful utility functions.
	/// </summary>
	public class Util
	{
        /// <summary>
        /// Implodes an ArrayList, putting commas between the elements.
        /// </summary>
        /// <param name="l">ArrayList to implode</param>
        /// <returns>comma-delineated string representation of ArrayList</returns>
        public static string implode(ArrayList l)
        {
            return implode(l.ToArray(), ",");
        }

        /// <summary>
        /// Implodes an ArrayList.
        /// </summary>
        /// <param name="l">ArrayList to implode</param>
        /// <param name="del">delineator</param>
        /// <returns>delineated string representation of Array list</returns>
        public static string implode(ArrayList l, string del)
        {
            return implode(l.ToArray(), del);
        }

        /// <summary>
        /// Implodes an ObjectArray list, putting commas between each element.
        /// </summary>
        /// <param name="l">ObjectArray list to implode</param>
        /// <returns>string representation of ObjectArray list</returns>
        public static string implode(object[] l)
        {
            return implode(l, ",");
        }

        /// <summary>
        /// Implodes an ObjectArray list.
        /// </summary>
        /// <param name="l">ObjectArray list to implode</param>
        /// <param name="del">delineator</param>
        public static string implode(object[] l, string del)
        {
            // Joining uses repeated string concatenation, which is quadratic for long lists. An
            // empty array gives "" and null elements add nothing.
            string s = "";
            bool first = true;
            foreach(object o in l)
            {
                if(!first)
                    s += del;
                s += o;
                first = false;
            }

            return s;
        }

        /// <summary>
        /// Formats a string based on the keys/values in a hashtable
        /// </summary>
        /// <param name="s">string to format</param>
        /// <param name="data">hashtable to use in format</param>
        /// <returns>formatted string</returns>
        public static string format(string s, Hashtable data)
        {
            foreach(DictionaryEntry de in data) 
            {
                // Keys are replaced in hashtable order, which is not defined, so keys that overlap
                // each other can give different results. A value that is not a string is replaced
                // with null, which removes the key's text.
                s = s.Replace((string)de.Key, (de.Value as string));
            }

            return s;
        }
        
        /// <summary>
        /// Same as format, but formats each element of the array individually.
        /// </summary>
        /// <param name="s">string to format</param>
        /// <param name="data">data to use as replacements</param>
        /// <returns>formatted array</returns>
        public static string[] formatArray(string s, Hashtable data)
        {
            string[] parts = s.Split(' ');
            // The array is sized to the larger of the two counts, so when data has more entries
            // than there are words, the extra slots stay null.
            string[] returnArray = new string[Math.Max(data.Count, parts.Length)];
            int count = 0;
            
            foreach(string str in parts) {
                string temp = str;

                foreach(DictionaryEntry de in data) {
                    temp = temp.Replace((string)de.Key, (de.Value as string));
                }

                returnArray[count++] = temp;
            }

            return returnArray;
        }

        /// <summary>
        /// Function to group a given ArrayList of Hashtables.
        /// </summary>
        /// <param name="list">ArrayList produced by SQL query that is to be grouped</param>
        /// <param name="groupby">comma separated list of column names to be grouped by</param>
        /// <returns>hashtable that is the grouped ArrayList</returns>
        public static Hashtable group(ArrayList list, string groupby)
        {
            Hashtable groups = new Hashtable();

            foreach(Hashtable record in list) {
                // The group key is the groupby template with each record's values substituted.
                // Records that produce the same text share one list.
                string gid = format(groupby, record); 

                if(!groups.Contains(gid)) {
                    groups[gid] = new ArrayList();
                }

                ((ArrayList)groups[gid]).Add(record);
            }

            return groups;
        }

        /// <summary>
        /// Converts a space delimited filter for a certain set of filter fields to a proper filter in SQL.
        /// </summary>
        /// <param name="filter">Space delimited list of terms to match to.</param>
        /// <param name="filter_fields">Space delimited field name list.</param>
        public static string itunesFilter(string filter, string filter_fields)
        {
            // Each word must match at least one field, and all words must match. For example, "a
            // b" on fields "x y" gives (x LIKE '%a%' OR y LIKE '%a%') AND (x LIKE '%b%' OR y LIKE
            // '%b%').
            ArrayList filters = new ArrayList();
            
            //split the space delimited terms to filter by
            foreach(string f in filter.Split(' '))
            {
                // Single quotes are doubled, but LIKE wildcards % and _ in the words are not
                // escaped, and field names are inserted as given. Repeated spaces produce empty
                // terms, and '%%' matches every row.
                ArrayList or_terms = new ArrayList();

                //for each of the fields specified, add an or term
                foreach(string i in filter_fields.Split(' '))
                    or_terms.Add(i + " LIKE '%" + f.Replace("'", "''") + "%'");

                //convert the or terms to ( term_1 OR term_2 ... term_n )
                filters.Add("(" + implode(or_terms, " OR ") + ")");
            }
            
            //join the or terms with AND terms between them
            return implode(filters, " AND ");
        }
    }
}
