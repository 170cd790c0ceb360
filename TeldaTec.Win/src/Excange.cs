/*
 * Moves appointments and contacts between an Exchange mailbox, reached through the EWS Managed
 * API, and the application's database. Each Exchange-facing method reads the mailbox domain, user
 * and password from the EmailDomain, EmailBenutzer and EmailPasswort columns of
 * Positionsdaten.Instance.SaRowId and builds its own ExchangeService against a fixed EWS URL. Data
 * read from Exchange goes to the database through DBAccess as SQL text built with nullein and
 * SqlText, while customer data goes to Exchange from DataRow columns. A contact is tied to its
 * customer record in two directions: the contact's JobTitle holds the customer id, and the
 * kunden.Excange column holds the Exchange item id. Most methods catch every exception and return
 * true whatever happened; Excangekontaktaktu is the only one that can return false.
 */
using System;
using System.Data;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Net.Mail;
using TeldaTec.Logik;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Win32;

namespace TeldaTec.Win
{
    /// <summary>
    /// Holds no fields, so every call sets up its own ExchangeService and calls do not depend on
    /// each other, except that findex expects the contact it searches for to be saved already.
    /// </summary>
    class Excange
    {
        /// <summary>
        /// Copies calendar appointments into the database. The window starts at d and ends at
        /// midnight of today plus tage days, so the end is counted from today, not from d: with
        /// tage = 7 the window always closes at 00:00 seven days after today. Each appointment is
        /// handed to the procedure named outlook with its id, subject, location, start, end and
        /// plain-text body. The three settings are not checked for emptiness here, so empty values
        /// reach Exchange and the resulting error ends in the catch. True is returned in every
        /// case.
        /// </summary>
        public bool Excangeterminaktu(DateTime d, int tage)
        {
            try
            {
                string e_benutzer, e_pass, e_domaine = "";
                // A DBNull value in a settings column gives an empty string, while a missing
                // column throws and ends the method in the catch below.
                e_domaine = Positionsdaten.Instance.SaRowId["EmailDomain"].ToString();
                e_benutzer = Positionsdaten.Instance.SaRowId["EmailBenutzer"].ToString();
                e_pass = Positionsdaten.Instance.SaRowId["EmailPasswort"].ToString();

                // Exchange2010_SP2 fixes the EWS schema version for all requests, and the URL is
                // set directly, so Autodiscover is not involved.
                ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                service.Credentials = new WebCredentials(e_benutzer, e_pass, e_domaine);
                service.Url = new Uri("https://exchange.example/EWS/Exchange.asmx");
                // A CalendarView expands recurring series, so each occurrence inside the window
                // arrives as its own appointment and becomes its own row.
                CalendarView cview = new CalendarView(d, DateTime.Today.AddDays(tage));
                FindItemsResults<Appointment> appointments = service.FindAppointments(WellKnownFolderName.Calendar, cview);
                foreach (Appointment a in appointments)
                {
                    // FindAppointments returns only summary properties; Load fetches the full item
                    // so that Body can be read.
                    a.Load();
                    string body = "";
                    // An appointment without body text is stored with an empty body; any other
                    // body goes through ConvertHtmlToText.
                    if ((a).Body.Text != null)
                        body = ConvertHtmlToText(a.Body.Text);
                    // Text values have their apostrophes doubled by SqlText before being wrapped
                    // in quotes. Start and End are written with DateTime.ToString in the current
                    // culture, so the database must accept that format.
                    DBAccess.StatusSp(" outlook '" + SqlText(a.Id) + "','" + SqlText(a.Subject) + "','" + SqlText(a.Location) + "','" + a.Start + "','" + a.End + "','" + SqlText(body) + "'");
                }
            }
            catch (System.Exception xep)
            {
            }
            // Reached both after success and after a caught exception.
            return true;
        }


        /// <summary>
        /// Creates a new appointment in the default calendar with subject Art, location art1, start
        /// d1, end d2 and the given body. SendToNone stores it without sending any meeting
        /// requests. When any of the three settings is empty nothing is created and true is still
        /// returned. The new item's id is not returned, so the item can only be found again by its
        /// subject and start, as Excangetimrdelete does.
        /// </summary>
        public bool Excangeterminsp(string Art, string art1, DateTime d1, DateTime d2, string em, string body)
        {
            try
            {
                string e_benutzer, e_pass, e_domaine = "";
                e_domaine = Positionsdaten.Instance.SaRowId["EmailDomain"].ToString();
                e_benutzer = Positionsdaten.Instance.SaRowId["EmailBenutzer"].ToString();
                e_pass = Positionsdaten.Instance.SaRowId["EmailPasswort"].ToString();

                // All three settings must be non-empty before any connection is made; the same
                // guard appears in the other methods below.
                if (e_benutzer != "" && e_pass != "" && e_domaine != "")
                {
                    ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                    service.Credentials = new WebCredentials(e_benutzer, e_pass, e_domaine);
                    service.Url = new Uri("https://exchange.example/EWS/Exchange.asmx");
                    Appointment appointment = new Appointment(service);
                    appointment.Subject = Art;
                    appointment.Location = art1;
                    appointment.Start = d1;
                    appointment.End = d2;
                    appointment.Body = body;
                    appointment.Save(SendInvitationsMode.SendToNone);
                }
            }
            catch (System.Exception xep)
            {
            }
            return true;
        }


        /// <summary>
        /// Turns an HTML body into plain text through a fixed chain of regex replacements whose
        /// order matters. Source line breaks and tabs are removed first, so every later \r or \t
        /// comes from a tag. Head, script and style blocks are normalised and then cut out, block
        /// tags become \r or \t, all remaining tags are dropped, a few named entities are mapped
        /// and other short entities deleted, and finally whitespace runs are tidied. Example:
        /// "&lt;p&gt;Hi&amp;nbsp;there&lt;/p&gt;" becomes "\r\rHi there". A null source throws at
        /// the first Replace, so callers check for null first.
        /// </summary>
        public static string ConvertHtmlToText(string source)
        {
            // Line breaks become spaces rather than vanishing, so words split across lines stay
            // apart. This also puts the whole text on one line, which lets the later .* patterns
            // span a complete head, script or style block.
            string result = source.Replace("\r", " ");
            result = result.Replace("\n", " ");
            // Tabs are removed outright, so any tab that appears later marks a table cell.
            result = result.Replace("\t", string.Empty);

            // Collapses any run of spaces to one, e.g. "a   b" becomes "a b".
            string result2 =
            System.Text.RegularExpressions.Regex.Replace(result, "( )+", " ");

            // Rewrites opening head tags that carry attributes or extra spaces, such as "< head
            // lang=x>", to a bare <head> so the removal pattern below can find them.
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "<( )*head([^>])*>", "<head>",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Normalises closing tags such as "< / head >" to </head> in the same way.
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "(<( )*(/)( )*head( )*>)", "</head>",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Greedy .* removes everything from the first <head> to the last </head>, both tags
            // included.
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "(<head>).*(</head>)", string.Empty,
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // Script blocks, and style blocks after them, go through the same three steps as head:
            // normalise the opening tag, normalise the closing tag, then cut the whole block.
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "<( )*script([^>])*>", "<script>",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "(<( )*(/)( )*script( )*>)", "</script>",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                     "(<script>).*(</script>)", string.Empty,
                     System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "<( )*style([^>])*>", "<style>",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "(<( )*(/)( )*style( )*>)", "</style>",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "(<style>).*(</style>)", string.Empty,
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // Each opening table cell becomes a tab; closing </td> tags are removed later by the
            // general tag removal.
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "<( )*td([^>])*>", "\t",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // Only <br> and <li> without attributes or a slash match, so "<br/>" adds no break and
            // is simply removed with the other tags.
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "<( )*br( )*>", "\r",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "<( )*li( )*>", "\r",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // div, tr and p openings each add two \r, giving a blank line between blocks.
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "<( )*div([^>])*>", "\r\r",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                "<( )*tr([^>])*>", "\r\r",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "<( )*p([^>])*>", "\r\r",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // Any tag still left, all closing tags included, is deleted here, so the entity
            // mapping below only sees text.
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "<[^>]*>", string.Empty,
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // Named entities are mapped one by one before the catch-all further down deletes the
            // rest; &amp; and numeric forms such as &#39; reach that catch-all and disappear
            // instead of being decoded.
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "&nbsp;", " ",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "&bull;", " * ",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "&lsaquo;", "<",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "&rsaquo;", ">",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "&trade;", "(tm)",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "&frasl;", "/",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "&lt;", "<",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "&gt;", ">",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "&copy;", "(c)",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "&reg;", "(r)",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Deletes an ampersand followed by two to six characters and a semicolon, the
            // remaining entities from the list above.
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "&(.{2,6});", string.Empty,
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // Turns any line feed into \r, so the cleanup below only has to deal with \r.
            result2 = result2.Replace("\n", "\r");

            // Spaces between two breaks or tabs are dropped, e.g. "\r  \r" becomes "\r\r", so a
            // line of spaces counts as empty.
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "(\r)( )+(\r)", "\r\r",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "(\t)( )+(\t)", "\t\t",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "(\t)( )+(\r)", "\t\r",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "(\r)( )+(\t)", "\r\t",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // A line made only of tabs between two breaks becomes an empty line.
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "(\r)(\t)+(\r)", "\r\r",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // Several tabs right after a break shrink to one, e.g. "\r\t\t\t" becomes "\r\t".
            result2 = System.Text.RegularExpressions.Regex.Replace(result2,
                 "(\r)(\t)+", "\r\t",
                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // change empty rows to completely empty
            string breaks = "\r\r\r";
            string tabs = "\t\t\t\t\t";
            // Each pass replaces the current pattern, three breaks or five tabs at first and one
            // character longer on every later pass, with two breaks or four tabs. String.Replace
            // scans left to right without rescanning its output; for example "\r\r\r" becomes
            // "\r\r" on the first pass. The loop bound is re-read from the shrinking string on
            // every pass.
            for (int index = 0; index < result2.Length; index++)
            {
                result2 = result2.Replace(breaks, "\r\r");
                result2 = result2.Replace(tabs, "\t\t\t\t");
                breaks = breaks + "\r";
                tabs = tabs + "\t";
            }

            string final = result2;
            return final;
        }
        /// <summary>
        /// Deletes calendar items whose subject equals subject and whose start equals begin, moving
        /// them to Deleted Items. The server-side filter only narrows the search to items starting
        /// on or after midnight of begin's day; the exact match is checked in the loop. Results are
        /// read in pages of 20, and each matching item is bound again before deletion. True is
        /// returned whether or not anything was deleted.
        /// </summary>
        public bool Excangetimrdelete(DateTime begin, string subject)
        {
            try
            {
                string e_benutzer, e_pass, e_domaine = "";
                e_domaine = Positionsdaten.Instance.SaRowId["EmailDomain"].ToString();
                e_benutzer = Positionsdaten.Instance.SaRowId["EmailBenutzer"].ToString();
                e_pass = Positionsdaten.Instance.SaRowId["EmailPasswort"].ToString();
                if (e_benutzer != "" && e_pass != "" && e_domaine != "")
                {
                    ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                    service.Credentials = new WebCredentials(e_benutzer, e_pass, e_domaine);
                    service.Url = new Uri("https://exchange.example/EWS/Exchange.asmx");
                    SearchFilter.SearchFilterCollection searchFilter = new SearchFilter.SearchFilterCollection();
                    // The names do not match their values, but the constructor still receives
                    // year, month and day in that order, so it builds midnight of begin's date: a
                    // begin of 14:30 gives 00:00 of the same day.
                    int month = begin.Year;
                    int day = begin.Month;
                    int year = begin.Day;
                    searchFilter.Add(new SearchFilter.IsGreaterThanOrEqualTo(AppointmentSchema.Start, new DateTime(month, day, year)));
                    // Pages of 20 items; after each page the offset moves forward for as long as
                    // MoreAvailable reports further items.
                    ItemView iv1 = new ItemView(20);
                    FindItemsResults<Item> findResults;
                    do
                    {
                        findResults = service.FindItems(WellKnownFolderName.Calendar, searchFilter, iv1);
                        foreach (Item items in findResults.Items)
                        {
                            // The cast to Appointment is needed to read Start, which the base Item
                            // type does not expose.
                            Appointment Items = items as Appointment;
                            string sabject = items.Subject;
                            DateTime start = Items.Start;
                            string id = items.Id.ToString();
                            // Binding by id loads the full appointment so that Delete can be
                            // called on it.
                            Appointment appointment = Appointment.Bind(service, new ItemId(id));
                            // The start must match to the tick, seconds included, so begin has to
                            // be the exact start the appointment was saved with.
                            if (sabject == subject && start == begin)
                                appointment.Delete(DeleteMode.MoveToDeletedItems);
                        }
                        if (findResults.NextPageOffset.HasValue)
                            iv1.Offset = findResults.NextPageOffset.Value;
                    } while (findResults.MoreAvailable);
                }
            }
            catch (System.Exception xep)
            {
            }
            return true;
        }


        /// <summary>
        /// Overwrites subject, location, start and end of the appointment with id appointmentId;
        /// the body is left as it is. AlwaysOverwrite applies the changes even if the item was
        /// changed on the server after it was bound. For a meeting the update goes to all attendees
        /// and a copy is kept, while a plain appointment sends nothing. When the id no longer
        /// exists, Bind throws and the catch hides it, still returning true.
        /// </summary>
        public bool Excangeterminupdate(string Art, string art1, DateTime d1, DateTime d2, string em, string appointmentId)
        {
            try
            {
                string e_benutzer, e_pass, e_domaine = "";
                e_domaine = Positionsdaten.Instance.SaRowId["EmailDomain"].ToString();
                e_benutzer = Positionsdaten.Instance.SaRowId["EmailBenutzer"].ToString();
                e_pass = Positionsdaten.Instance.SaRowId["EmailPasswort"].ToString();
                if (e_benutzer != "" && e_pass != "" && e_domaine != "")
                {
                    ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                    service.Credentials = new WebCredentials(e_benutzer, e_pass, e_domaine);
                    service.Url = new Uri("https://exchange.example/EWS/Exchange.asmx");
                    Appointment appointment = Appointment.Bind(service, new ItemId(appointmentId));

                    string e_subjectold = appointment.Subject;
                    appointment.Subject = Art;
                    appointment.Location = art1;
                    appointment.Start = d1;
                    appointment.End = d2;

                    var cancelMode = appointment.IsMeeting ? SendInvitationsOrCancellationsMode.SendToAllAndSaveCopy : SendInvitationsOrCancellationsMode.SendToNone;

                    appointment.Update(ConflictResolutionMode.AlwaysOverwrite, cancelMode);
                }
            }
            catch (System.Exception xep)
            {
            }
            return true;
        }


        /// <summary>
        /// Pulls contacts changed in Exchange since the last run into the customer table. The
        /// last-run time comes from the exchangedatum setting and is written again only after the
        /// whole loop has finished, so a failed run is retried from the old time. For each changed
        /// contact it reads body, phones, e-mails and home address, fills empty phone slots from
        /// spare numbers and calls UpdatekundenEXcange. A contact without JobTitle first gets a new
        /// customer number, and a positive result from the procedure is written back into the
        /// contact's JobTitle.
        /// </summary>
        public bool Excangekontaktaktu()
        {
            try
            {
                string e_benutzer, e_pass, e_domaine = "";
                e_domaine = Positionsdaten.Instance.SaRowId["EmailDomain"].ToString();
                e_benutzer = Positionsdaten.Instance.SaRowId["EmailBenutzer"].ToString();
                e_pass = Positionsdaten.Instance.SaRowId["EmailPasswort"].ToString();
                if (e_benutzer != "" && e_pass != "" && e_domaine != "")
                {
                    ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                    service.Credentials = new WebCredentials(e_benutzer, e_pass, e_domaine);
                    service.Url = new Uri("https://exchange.example/EWS/Exchange.asmx");
                    // Only TotalCount is requested for the folder; the item view is sized to that
                    // count, so usually every contact arrives in a single page.
                    var contactsfolder = ContactsFolder.Bind(service, WellKnownFolderName.Contacts, new PropertySet(FolderSchema.TotalCount));
                    int anzahl = contactsfolder.TotalCount;
                    ItemView view = new ItemView(anzahl);
                    string exchangeID, exchangeIDnew = "", l;

                    if (Einstellungen.Instance.Laden("exchangedatum", out l))
                    {
                    }
                    // An empty stored value is replaced by a fixed timestamp, which then serves as
                    // the lower bound on the first run.
                    if (l == "")
                        l = "26.02.2013 08:23:22";

                    // The listing fetches only LastModifiedTime, with the id coming along with
                    // every item; full data is loaded later, and only for contacts that changed.
                    view.PropertySet = new PropertySet(ItemSchema.LastModifiedTime);
                    FindItemsResults<Item> contacts;
                    do
                    {
                        contacts = service.FindItems(WellKnownFolderName.Contacts, view);
                        foreach (var item in contacts)
                        {
                            // Items in the Contacts folder that are not of type Contact, such as
                            // contact groups, are skipped.
                            if (item is Contact)
                            {
                                // The stored timestamp is parsed with the current culture for
                                // every item; contacts changed at or after it are processed.
                                if (item.LastModifiedTime >= Convert.ToDateTime(l))
                                {
                                    exchangeID = item.Id.ToString();
                                    Contact contact = Contact.Bind(service, new ItemId(item.Id.ToString()));
                                    string tel1 = "", tel11 = "", tel22 = "", fax = "", mail11 = "", mail22 = "", homefax = "";
                                    string strasse11 = "", ort11 = "", plz11 = "";
                                    string tel = "", mobiltel = "", tel33 = "", businessfax = "";
                                    // HTML in Text umwandeln
                                    try
                                    {
                                        // The body is passed on as it is unless it starts with
                                        // "<html>", in which case it is converted to plain text. A
                                        // body shorter than six characters makes Substring throw,
                                        // and the catch then keeps the raw text already assigned.
                                        exchangeIDnew = contact.Body.Text;
                                        if (exchangeIDnew != null)
                                        {
                                            if (exchangeIDnew.Substring(0, 6) == "<html>")
                                                exchangeIDnew = ConvertHtmlToText(exchangeIDnew);
                                        }
                                    }
                                    catch (System.Exception) { }
                                    // Each lookup has its own try, so a failing lookup leaves only
                                    // that variable at its initial empty string and the contact is
                                    // still processed.
                                    try
                                    {
                                        tel1 = contact.PhoneNumbers[PhoneNumberKey.MobilePhone];
                                    }
                                    catch (System.Exception)
                                    { }
                                    try
                                    {
                                        tel11 = contact.PhoneNumbers[PhoneNumberKey.BusinessPhone];
                                    }
                                    catch (System.Exception)
                                    { }
                                    try
                                    {
                                        tel22 = contact.PhoneNumbers[PhoneNumberKey.HomePhone];
                                    }
                                    catch (System.Exception)
                                    { }
                                    try
                                    {
                                        tel = contact.PhoneNumbers[PhoneNumberKey.BusinessPhone2];
                                    }
                                    catch (System.Exception)
                                    { }
                                    try
                                    {
                                        mobiltel = contact.PhoneNumbers[PhoneNumberKey.HomePhone2];
                                    }
                                    catch (System.Exception)
                                    { }
                                    try
                                    {
                                        tel33 = contact.PhoneNumbers[PhoneNumberKey.OtherTelephone];
                                    }
                                    catch (System.Exception)
                                    { }
                                    try
                                    {
                                        businessfax = contact.PhoneNumbers[PhoneNumberKey.PrimaryPhone];
                                    }
                                    catch (System.Exception)
                                    { }
                                    try
                                    {
                                        fax = contact.PhoneNumbers[PhoneNumberKey.BusinessFax];
                                    }
                                    catch (System.Exception)
                                    { }
                                    try
                                    {
                                        homefax = contact.PhoneNumbers[PhoneNumberKey.HomeFax];
                                    }
                                    catch (System.Exception)
                                    { }
                                    try
                                    {
                                        mail11 = contact.EmailAddresses[EmailAddressKey.EmailAddress1].Address.ToString();
                                    }
                                    catch (System.Exception)
                                    { }
                                    try
                                    {
                                        mail22 = contact.EmailAddresses[EmailAddressKey.EmailAddress2].Address.ToString();
                                    }
                                    catch (System.Exception)
                                    { }
                                    try
                                    {
                                        strasse11 = contact.PhysicalAddresses[PhysicalAddressKey.Home].Street;
                                    }
                                    catch (System.Exception)
                                    { }
                                    try
                                    {
                                        plz11 = contact.PhysicalAddresses[PhysicalAddressKey.Home].City;
                                    }
                                    catch (System.Exception)
                                    { }
                                    try
                                    {
                                        ort11 = contact.PhysicalAddresses[PhysicalAddressKey.Home].PostalCode;
                                    }
                                    catch (System.Exception)
                                    { }
                                    // Fallback chain: each of the five slots tel1, tel11, tel22,
                                    // fax and homefax, when empty, takes the first non-empty value
                                    // among tel, mobiltel, tel33 and businessfax, and that source
                                    // is then cleared, so one spare number fills at most one slot.
                                    // Example: with tel1 and tel11 empty, tel = "111" and tel33 =
                                    // "333", tel1 gets "111" and tel11 gets "333".
                                    if (tel1 == "")
                                    {
                                        if (tel != "")
                                        {
                                            tel1 = tel;
                                            tel = "";
                                        }
                                        if (tel1 == "" && mobiltel != "")
                                        {
                                            tel1 = mobiltel;
                                            mobiltel = "";
                                        }
                                        if (tel1 == "" && tel33 != "")
                                        {
                                            tel1 = tel33;
                                            tel33 = "";
                                        }

                                        if (tel1 == "" && businessfax != "")
                                        {
                                            tel1 = businessfax;
                                            businessfax = "";
                                        }
                                    }

                                    // The same chain for tel11, working with whatever spares tel1
                                    // did not take.
                                    if (tel11 == "")
                                    {
                                        if (tel != "")
                                        {
                                            tel11 = tel;
                                            tel = "";
                                        }
                                        if (tel11 == "" && mobiltel != "")
                                        {
                                            tel11 = mobiltel;
                                            mobiltel = "";
                                        }
                                        if (tel11 == "" && tel33 != "")
                                        {
                                            tel11 = tel33;
                                            tel33 = "";
                                        }

                                        if (tel11 == "" && businessfax != "")
                                        {
                                            tel11 = businessfax;
                                            businessfax = "";
                                        }
                                    }

                                    if (tel22 == "")
                                    {
                                        if (tel != "")
                                        {
                                            tel22 = tel;
                                            tel = "";
                                        }
                                        if (tel22 == "" && mobiltel != "")
                                        {
                                            tel22 = mobiltel;
                                            mobiltel = "";
                                        }
                                        if (tel22 == "" && tel33 != "")
                                        {
                                            tel22 = tel33;
                                            tel33 = "";
                                        }

                                        if (tel22 == "" && businessfax != "")
                                        {
                                            tel22 = businessfax;
                                            businessfax = "";
                                        }
                                    }

                                    // fax and homefax draw from the same spares, so a voice number
                                    // can land in a fax column when earlier slots left spares
                                    // over.
                                    if (fax == "")
                                    {
                                        if (tel != "")
                                        {
                                            fax = tel;
                                            tel = "";
                                        }
                                        if (fax == "" && mobiltel != "")
                                        {
                                            fax = mobiltel;
                                            mobiltel = "";
                                        }
                                        if (fax == "" && tel33 != "")
                                        {
                                            fax = tel33;
                                            tel33 = "";
                                        }

                                        if (fax == "" && businessfax != "")
                                        {
                                            fax = businessfax;
                                            businessfax = "";
                                        }
                                    }

                                    if (homefax == "")
                                    {
                                        if (tel != "")
                                        {
                                            homefax = tel;
                                            tel = "";
                                        }
                                        if (homefax == "" && mobiltel != "")
                                        {
                                            homefax = mobiltel;
                                            mobiltel = "";
                                        }
                                        if (homefax == "" && tel33 != "")
                                        {
                                            homefax = tel33;
                                            tel33 = "";
                                        }

                                        if (homefax == "" && businessfax != "")
                                        {
                                            homefax = businessfax;
                                            businessfax = "";
                                        }
                                    }



                                    try
                                    {
                                        Int64 naktdnr = 0;
                                        string akt_dnr = " ";
                                        // A contact without JobTitle is not yet linked to a
                                        // customer. The next number is the current maximum plus
                                        // one, formatted by Utils.CreateKNummer together with the
                                        // current time; a maximum of 41 gives 42 as input. Linked
                                        // contacts keep akt_dnr as a single space, which nullein
                                        // sends as ' '.
                                        if (contact.JobTitle == null || contact.JobTitle == "")
                                        {
                                            naktdnr = Convert.ToInt64(DBAccess.KundenSelectMaxNr(0)) + 1;

                                            akt_dnr = Utils.CreateKNummer(naktdnr, DateTime.Now);
                                        }

                                        // Parameter order for UpdatekundenEXcange: number,
                                        // JobTitle, given name, surname, company, street, plz11,
                                        // ort11, the five phone slots, two e-mails, the Exchange
                                        // id and the body text. nullein turns empty values into
                                        // SQL Null, while the id and the body are always sent as
                                        // quoted strings.
                                        string sql = "UpdatekundenEXcange "
                                           + nullein(akt_dnr) + ","
                                           + nullein(contact.JobTitle) + ","
                                           + nullein(contact.GivenName) + ","
                                            + nullein(contact.Surname) + ","
                                            + nullein(contact.CompanyName) + ","
                                            + nullein(strasse11) + ","
                                            + nullein(plz11) + ","
                                            + nullein(ort11) + ","
                                             + nullein(tel1) + ","
                                             + nullein(tel11) + ","
                                            + nullein(tel22) + ","
                                             + nullein(fax) + ","
                                             + nullein(homefax) + ","
                                            + nullein(mail11) + ","
                                             + nullein(mail22) + ",'"
                                            + SqlText(item.Id) + "','"
                                            + SqlText(exchangeIDnew) + "'";
                                        // A positive result is written into JobTitle of a freshly
                                        // bound copy of the contact. JobTitle is the field
                                        // Excangekontaktneu fills with the customer Id, so later
                                        // runs treat the contact as linked.
                                        long erg = DBAccess.SQLEx(sql);
                                        if (erg > 0)
                                        {
                                            Contact contact1 = Contact.Bind(service, new ItemId(item.Id.ToString()));
                                            contact1.JobTitle = erg.ToString();
                                            contact1.Update(ConflictResolutionMode.AlwaysOverwrite);
                                        }
                                    }
                                    catch (System.Exception xep) { }
                                }
                            }

                        }
                        // More than one page is needed only when the folder holds more items than
                        // the view size read at the start.
                        if (contacts.NextPageOffset.HasValue)
                        {
                            view.Offset = contacts.NextPageOffset.Value;
                        }

                    } while (contacts.MoreAvailable);
                }
            }
            catch (System.Exception xep)
            {
                // The contacts not yet taken over are looked at again on the next run.
                return false;
            }
            // Written only on success. The stored text is the current time in current-culture
            // format and is parsed back with Convert.ToDateTime on the next run.
            Einstellungen.Instance.Speichern("exchangedatum", Convert.ToString(DateTime.Now));

            return true;

        }
        /// <summary>
        /// Builds a SQL literal: null or empty input gives the bare word Null, and anything else is
        /// quoted with apostrophes doubled, e.g. "it's" gives 'it''s'. A single space is not empty
        /// and becomes ' '.
        /// </summary>
        public string nullein(string j)
        {
            string absaetzeAndern = "Null";
            string t2 = Convert.ToString(j);
            if (t2 == null)
                t2 = "";
            if (t2 != "")
                absaetzeAndern = "'" + t2.Replace("'", "''") + "'";

            return absaetzeAndern;
        }
        /// <summary>
        /// Only doubles apostrophes; the caller adds the surrounding quotes. A null value becomes
        /// an empty string, and objects such as ItemId are turned into text with ToString first.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        /// <summary>
        /// Creates an Exchange contact from a customer row and puts the customer Id into JobTitle,
        /// which links the contact back to the row. After Save, findex searches for the contact by
        /// that JobTitle and writes its Exchange id into kunden.Excange. An empty Land becomes
        /// Österreich. Any failure, including one raised inside findex, is swallowed and true is
        /// returned.
        /// </summary>
        public bool Excangekontaktneu(DataRow row)
        {
            try
            {
                string e_benutzer, e_pass, e_domaine = "";
                e_domaine = Positionsdaten.Instance.SaRowId["EmailDomain"].ToString();
                e_benutzer = Positionsdaten.Instance.SaRowId["EmailBenutzer"].ToString();
                e_pass = Positionsdaten.Instance.SaRowId["EmailPasswort"].ToString();

                if (e_benutzer != "" && e_pass != "" && e_domaine != "")
                {
                    ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                    service.Credentials = new WebCredentials(e_benutzer, e_pass, e_domaine);
                    service.Url = new Uri("https://exchange.example/EWS/Exchange.asmx");

                    Contact contact = new Contact(service);
                    contact.GivenName = row["Vorname"].ToString();
                    contact.Surname = row["Name1"].ToString();
                    contact.Body = row["Anmerkung"].ToString();
                    contact.FileAsMapping = FileAsMapping.GivenNameSpaceSurname;
                    contact.CompanyName = row["Name2"].ToString();
                    contact.DisplayName = row["Name1"].ToString() + " " + row["Vorname"].ToString();
                    contact.JobTitle = row["Id"].ToString();
                    string Strasse = row["Strasse"].ToString();
                    PhysicalAddressEntry physicalAddressEntry = new PhysicalAddressEntry();
                    physicalAddressEntry.Street = row["Strasse"].ToString();
                    physicalAddressEntry.City = row["Ort"].ToString();
                    string Land;
                    if (row["Land"].ToString() == "")
                        Land = "Österreich";
                    else Land = row["Land"].ToString();
                    physicalAddressEntry.PostalCode = row["Plz"].ToString();
                    physicalAddressEntry.CountryOrRegion = Land;
                    contact.PhysicalAddresses[PhysicalAddressKey.Home] = physicalAddressEntry;
                    contact.PhoneNumbers[PhoneNumberKey.BusinessPhone] = row["Telefon2"].ToString();
                    contact.PhoneNumbers[PhoneNumberKey.HomePhone] = row["Telefon3"].ToString();
                    contact.PhoneNumbers[PhoneNumberKey.MobilePhone] = row["Telefon1"].ToString();
                    contact.PhoneNumbers[PhoneNumberKey.BusinessFax] = row["Fax1"].ToString();
                    contact.PhoneNumbers[PhoneNumberKey.HomeFax] = row["Fax2"].ToString();
                    // The two addresses carry Work and Home as their display names.
                    EmailAddress email1 = new EmailAddress("Work", row["Email1"].ToString());
                    EmailAddress email2 = new EmailAddress("Home", row["Email2"].ToString());
                    contact.EmailAddresses[EmailAddressKey.EmailAddress1] = email1;
                    contact.EmailAddresses[EmailAddressKey.EmailAddress2] = email2;
                    contact.Save();
                    // Has to run after Save, because findex looks for the contact on the server by
                    // JobTitle. If several contacts share this Id, each is written in turn and the
                    // last one found is what the row keeps.
                    findex(row["Id"].ToString());
                    // Writes the string "0" as value Excange under the HKEY_CURRENT_USER key given
                    // in the call, once the contact has been saved.
                    Registry.SetValue(@"HKEY_CURRENT_USER\RegistrySetValueExample", "Excange", "0", RegistryValueKind.ExpandString);
                }

            }
            catch (System.Exception xep)
            {

            }
            return true;
        }
        /// <summary>
        /// Scans the Contacts folder for contacts whose JobTitle equals h and stores each one's
        /// Exchange id in the Excange column of the kunden row with id h. Pages hold at most 1000
        /// items and are advanced by offset. There is no try here, so errors go to the caller.
        /// </summary>
        void findex(string h)
        {
            string e_benutzer, e_pass, e_domaine = "";
            e_domaine = Positionsdaten.Instance.SaRowId["EmailDomain"].ToString();
            e_benutzer = Positionsdaten.Instance.SaRowId["EmailBenutzer"].ToString();
            e_pass = Positionsdaten.Instance.SaRowId["EmailPasswort"].ToString();
            if (e_benutzer != "" && e_pass != "" && e_domaine != "")
            {
                ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                service.Credentials = new WebCredentials(e_benutzer, e_pass, e_domaine);
                service.Url = new Uri("https://exchange.example/EWS/Exchange.asmx");
                var contactsfolder = ContactsFolder.Bind(service, WellKnownFolderName.Contacts);
                int anzahl = contactsfolder.TotalCount < 1000 ? contactsfolder.TotalCount : 1000;
                ItemView view = new ItemView(anzahl);

                // Only JobTitle is requested besides the id, which is all the comparison needs.
                view.PropertySet = new PropertySet(ContactSchema.JobTitle);
                FindItemsResults<Item> contacts;
                do
                {
                    contacts = service.FindItems(WellKnownFolderName.Contacts, view);
                    foreach (var item in contacts)
                    {
                        if (item is Contact)
                        {
                            Contact contact1 = item as Contact;
                            string n = contact1.JobTitle;
                            if (n == h)
                            {

                                // n is placed into the statement unquoted, so h has to be the
                                // numeric customer id.
                                long i3 = DBAccess.SQLEx(" update  kunden set Excange = '" + SqlText(item.Id) + "' where  id = " + n);
                            }
                        }

                    }
                    if (contacts.NextPageOffset.HasValue)
                    {
                        view.Offset = contacts.NextPageOffset.Value;
                    }

                } while (contacts.MoreAvailable);
            }
        }
        /// <summary>
        /// Reads the Exchange contact with id h and pushes it into the customer table through
        /// UpdatekundenEXcange, passing a single space as the number so no new customer number is
        /// drawn. Phone slots are filled by the same fallback chain as in Excangekontaktaktu.
        /// Unlike there, the body text is passed without HTML conversion and the result is not
        /// written back to the contact. The settings are read outside the try, so a missing
        /// settings column reaches the caller.
        /// </summary>
        public bool Excangekontaktsuche(DataRow row, string h)
        {
            string e_benutzer, e_pass, e_domaine = "";
            e_domaine = Positionsdaten.Instance.SaRowId["EmailDomain"].ToString();
            e_benutzer = Positionsdaten.Instance.SaRowId["EmailBenutzer"].ToString();
            e_pass = Positionsdaten.Instance.SaRowId["EmailPasswort"].ToString();
            if (e_benutzer != "" && e_pass != "" && e_domaine != "")
            {
                try
                {
                    ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                    service.Credentials = new WebCredentials(e_benutzer, e_pass, e_domaine);
                    service.Url = new Uri("https://exchange.example/EWS/Exchange.asmx");
                    Contact contact = Contact.Bind(service, new ItemId(h));
                    string tel1 = "", tel11 = "", tel22 = "", fax = "", homefax = "", mail11 = "", mail22 = "";
                    string strasse11 = "", ort11 = "", plz11 = "";
                    string tel = "", mobiltel = "", tel33 = "", businessfax = "";
                    try
                    {
                        tel1 = contact.PhoneNumbers[PhoneNumberKey.MobilePhone];
                    }
                    catch (System.Exception)
                    { }
                    try
                    {
                        tel11 = contact.PhoneNumbers[PhoneNumberKey.BusinessPhone];
                    }
                    catch (System.Exception)
                    { }
                    try
                    {
                        tel22 = contact.PhoneNumbers[PhoneNumberKey.HomePhone];
                    }
                    catch (System.Exception)
                    { }
                    try
                    {
                        tel = contact.PhoneNumbers[PhoneNumberKey.BusinessPhone2];
                    }
                    catch (System.Exception)
                    { }
                    try
                    {
                        mobiltel = contact.PhoneNumbers[PhoneNumberKey.HomePhone2];
                    }
                    catch (System.Exception)
                    { }
                    try
                    {
                        tel33 = contact.PhoneNumbers[PhoneNumberKey.OtherTelephone];
                    }
                    catch (System.Exception)
                    { }
                    try
                    {
                        businessfax = contact.PhoneNumbers[PhoneNumberKey.PrimaryPhone];
                    }
                    catch (System.Exception)
                    { }
                    try
                    {
                        fax = contact.PhoneNumbers[PhoneNumberKey.BusinessFax];
                    }
                    catch (System.Exception)
                    { }
                    try
                    {
                        homefax = contact.PhoneNumbers[PhoneNumberKey.HomeFax];
                    }
                    catch (System.Exception)
                    { }
                    try
                    {
                        mail11 = contact.EmailAddresses[EmailAddressKey.EmailAddress1].Address.ToString();
                    }
                    catch (System.Exception)
                    { }
                    try
                    {
                        mail22 = contact.EmailAddresses[EmailAddressKey.EmailAddress2].Address.ToString();
                    }
                    catch (System.Exception)
                    { }
                    try
                    {
                        strasse11 = contact.PhysicalAddresses[PhysicalAddressKey.Home].Street;
                    }
                    catch (System.Exception)
                    { }
                    try
                    {
                        plz11 = contact.PhysicalAddresses[PhysicalAddressKey.Home].City;
                    }
                    catch (System.Exception)
                    { }
                    try
                    {
                        ort11 = contact.PhysicalAddresses[PhysicalAddressKey.Home].PostalCode;
                    }
                    catch (System.Exception)
                    { }

                    if (tel1 == "")
                    {
                        if (tel != "")
                        {
                            tel1 = tel;
                            tel = "";
                        }
                        if (tel1 == "" && mobiltel != "")
                        {
                            tel1 = mobiltel;
                            mobiltel = "";
                        }
                        if (tel1 == "" && tel33 != "")
                        {
                            tel1 = tel33;
                            tel33 = "";
                        }

                        if (tel1 == "" && businessfax != "")
                        {
                            tel1 = businessfax;
                            businessfax = "";
                        }
                    }

                    if (tel11 == "")
                    {
                        if (tel != "")
                        {
                            tel11 = tel;
                            tel = "";
                        }
                        if (tel11 == "" && mobiltel != "")
                        {
                            tel11 = mobiltel;
                            mobiltel = "";
                        }
                        if (tel11 == "" && tel33 != "")
                        {
                            tel11 = tel33;
                            tel33 = "";
                        }

                        if (tel11 == "" && businessfax != "")
                        {
                            tel11 = businessfax;
                            businessfax = "";
                        }
                    }

                    if (tel22 == "")
                    {
                        if (tel != "")
                        {
                            tel22 = tel;
                            tel = "";
                        }
                        if (tel22 == "" && mobiltel != "")
                        {
                            tel22 = mobiltel;
                            mobiltel = "";
                        }
                        if (tel22 == "" && tel33 != "")
                        {
                            tel22 = tel33;
                            tel33 = "";
                        }

                        if (tel22 == "" && businessfax != "")
                        {
                            tel22 = businessfax;
                            businessfax = "";
                        }
                    }

                    if (fax == "")
                    {
                        if (tel != "")
                        {
                            fax = tel;
                            tel = "";
                        }
                        if (fax == "" && mobiltel != "")
                        {
                            fax = mobiltel;
                            mobiltel = "";
                        }
                        if (fax == "" && tel33 != "")
                        {
                            fax = tel33;
                            tel33 = "";
                        }

                        if (fax == "" && businessfax != "")
                        {
                            fax = businessfax;
                            businessfax = "";
                        }
                    }

                    if (homefax == "")
                    {
                        if (tel != "")
                        {
                            homefax = tel;
                            tel = "";
                        }
                        if (homefax == "" && mobiltel != "")
                        {
                            homefax = mobiltel;
                            mobiltel = "";
                        }
                        if (homefax == "" && tel33 != "")
                        {
                            homefax = tel33;
                            tel33 = "";
                        }

                        if (homefax == "" && businessfax != "")
                        {
                            homefax = businessfax;
                            businessfax = "";
                        }
                    }
                    // Same parameter order as in Excangekontaktaktu, with the literal ' ' as the
                    // first argument and h in the Exchange id position.
                    string sql = "UpdatekundenEXcange ' ',"
                       + nullein(contact.JobTitle) + ","
                       + nullein(contact.GivenName) + ","
                        + nullein(contact.Surname) + ","
                        + nullein(contact.CompanyName) + ","
                        + nullein(strasse11) + ","
                        + nullein(plz11) + ","
                        + nullein(ort11) + ","
                         + nullein(tel1) + ","
                         + nullein(tel11) + ","
                        + nullein(tel22) + ","
                         + nullein(fax) + ","
                         + nullein(homefax) + ","
                        + nullein(mail11) + ","
                         + nullein(mail22) + ",'"
                        + SqlText(h) + "'," + nullein(contact.Body.Text);
                    long erg = DBAccess.SQLEx(sql);

                }
                catch (System.Exception xep)
                {

                }
            }
            return true;
        }

        /// <summary>
        /// Overwrites the existing contact with id h with the name, company, home address, phone
        /// and e-mail columns of row, then saves with AlwaysOverwrite. Body and JobTitle are left
        /// unchanged, and an empty Land becomes Österreich.
        /// </summary>
        public bool Excangekontaktsuche1(DataRow row, string h)
        {
            try
            {
                string e_benutzer, e_pass, e_domaine = "";
                e_domaine = Positionsdaten.Instance.SaRowId["EmailDomain"].ToString();
                e_benutzer = Positionsdaten.Instance.SaRowId["EmailBenutzer"].ToString();
                e_pass = Positionsdaten.Instance.SaRowId["EmailPasswort"].ToString();
                if (e_benutzer != "" && e_pass != "" && e_domaine != "")
                {
                    ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                    service.Credentials = new WebCredentials(e_benutzer, e_pass, e_domaine);
                    service.Url = new Uri("https://exchange.example/EWS/Exchange.asmx");
                    Contact contact = Contact.Bind(service, new ItemId(h));
                    contact.GivenName = row["Vorname"].ToString();
                    contact.Surname = row["Name1"].ToString();
                    contact.FileAsMapping = FileAsMapping.GivenNameSpaceSurname;
                    contact.CompanyName = row["Name2"].ToString();
                    contact.DisplayName = row["Name1"].ToString() + " " + row["Vorname"].ToString();
                    string Strasse = row["Strasse"].ToString();
                    PhysicalAddressEntry physicalAddressEntry = new PhysicalAddressEntry();
                    physicalAddressEntry.Street = row["Strasse"].ToString();
                    physicalAddressEntry.City = row["Ort"].ToString();
                    string Land;
                    if (row["Land"].ToString() == "")
                        Land = "Österreich";
                    else Land = row["Land"].ToString();
                    physicalAddressEntry.PostalCode = row["Plz"].ToString();
                    physicalAddressEntry.CountryOrRegion = Land;
                    contact.PhysicalAddresses[PhysicalAddressKey.Home] = physicalAddressEntry;
                    contact.PhoneNumbers[PhoneNumberKey.BusinessPhone] = row["Telefon2"].ToString();
                    contact.PhoneNumbers[PhoneNumberKey.HomePhone] = row["Telefon3"].ToString();
                    contact.PhoneNumbers[PhoneNumberKey.MobilePhone] = row["Telefon1"].ToString();
                    contact.PhoneNumbers[PhoneNumberKey.BusinessFax] = row["Fax1"].ToString();
                    contact.PhoneNumbers[PhoneNumberKey.HomeFax] = row["Fax2"].ToString();
                    // Both e-mail entries are labelled with the display name built just above,
                    // surname first.
                    EmailAddress email1 = new EmailAddress(contact.DisplayName, row["Email1"].ToString());
                    EmailAddress email2 = new EmailAddress(contact.DisplayName, row["Email2"].ToString());
                    contact.EmailAddresses[EmailAddressKey.EmailAddress1] = email1;
                    contact.EmailAddresses[EmailAddressKey.EmailAddress2] = email2;
                    contact.Update(ConflictResolutionMode.AlwaysOverwrite);
                }
            }
            catch (System.Exception xep)
            {

            }
            return true;
        }
        /// <summary>
        /// Changes one field of contact h, chosen by z. Cases 1 to 4 set name fields and 6 to 10
        /// set phone numbers from row1, while 5 rebuilds the home address and 11 and 12 the e-mails
        /// from row. Any other z saves the contact unchanged. Each call binds the contact afresh
        /// and then updates it.
        /// </summary>
        private static void UpdateContact(ExchangeService service, string h, int z, string row1, DataRow row)
        {
            try
            {
                Contact contact = Contact.Bind(service, new ItemId(h));
                switch (z)
                {
                    case 1:
                        contact.GivenName = row1;
                        break;

                    case 2:
                        contact.Surname = row1;
                        break;
                    case 3:
                        contact.CompanyName = row1;
                        break;
                    case 4:
                        contact.DisplayName = row1;
                        break;
                    case 5:
                        PhysicalAddressEntry physicalAddressEntry = new PhysicalAddressEntry();
                        physicalAddressEntry.Street = row["Strasse"].ToString();
                        physicalAddressEntry.City = row["Ort"].ToString();
                        string Land;
                        if (row["Land"].ToString() == "")
                            Land = "Österreich";
                        else Land = row["Land"].ToString();
                        physicalAddressEntry.PostalCode = row["Plz"].ToString();
                        physicalAddressEntry.CountryOrRegion = Land;
                        contact.PhysicalAddresses[PhysicalAddressKey.Home] = physicalAddressEntry;
                        break;

                    case 6:
                        contact.PhoneNumbers[PhoneNumberKey.BusinessPhone] = row1;
                        break;
                    case 7:
                        contact.PhoneNumbers[PhoneNumberKey.HomePhone] = row1;
                        break;
                    case 8:
                        contact.PhoneNumbers[PhoneNumberKey.MobilePhone] = row1;
                        break;
                    case 9:
                        contact.PhoneNumbers[PhoneNumberKey.BusinessFax] = row1;
                        break;
                    case 10:
                        contact.PhoneNumbers[PhoneNumberKey.HomeFax] = row1;
                        break;

                    case 11:
                        EmailAddress email1 = new EmailAddress("Work", row["Email1"].ToString());

                        contact.EmailAddresses[EmailAddressKey.EmailAddress1] = email1;
                        break;
                    case 12:
                        EmailAddress email2 = new EmailAddress("Home", row["Email2"].ToString());
                        contact.EmailAddresses[EmailAddressKey.EmailAddress2] = email2;
                        break;


                }
                contact.Update(ConflictResolutionMode.AlwaysOverwrite);

            }
            catch (System.Exception xep)
            {

            }
        }
        private bool IsEmail(string text)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(text, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
        }
        /// <summary>
        /// Updates contact h from a customer row field by field, each in its own try, so one
        /// failing column does not stop the rest. Name and address fields are set only when their
        /// column passes a value check, phones and faxes whenever the column is not DBNull, and
        /// e-mails only when IsEmail finds an address. Anmerkung is stored as HTML through
        /// TextToHtml. A single Update at the end saves everything, its failure is swallowed, and
        /// then the registry value is written.
        /// </summary>
        public bool Excangekontaktandern(DataRow row, string h)
        {
            try
            {
                string e_benutzer, e_pass, e_domaine = "";
                e_domaine = Positionsdaten.Instance.SaRowId["EmailDomain"].ToString();
                e_benutzer = Positionsdaten.Instance.SaRowId["EmailBenutzer"].ToString();
                e_pass = Positionsdaten.Instance.SaRowId["EmailPasswort"].ToString();
                if (e_benutzer != "" && e_pass != "" && e_domaine != "")
                {
                    ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                    service.Credentials = new WebCredentials(e_benutzer, e_pass, e_domaine);
                    service.Url = new Uri("https://exchange.example/EWS/Exchange.asmx");

                    Contact contact = Contact.Bind(service, new ItemId(h));
                    string Strasse, Land;
                    try
                    {
                        if (row["Vorname"] != System.DBNull.Value && row["Vorname"] != "" && row["Vorname"] != " ")
                            contact.GivenName = row["Vorname"].ToString();
                    }
                    catch (System.Exception) { }
                    try
                    {
                        if (row["Anmerkung"] != System.DBNull.Value && row["Anmerkung"] != "" && row["Anmerkung"] != " ")
                        {
                               contact.Body =
                                  TextToHtml(
                                      Convert.ToString(row["Anmerkung"]));
                        }
                    }
                    catch (System.Exception) { }

                    try
                    {
                        if (row["Name1"] != System.DBNull.Value && row["Name1"] != "" && row["Name1"] != " ")
                            contact.Surname = row["Name1"].ToString();
                    }
                    catch (System.Exception) { }
                    try
                    {
                        if (row["Name1"] != System.DBNull.Value && row["Name1"] != "" && row["Name1"] != " ")
                            contact.FileAsMapping = FileAsMapping.GivenNameSpaceSurname;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        if (row["Name2"] != System.DBNull.Value && row["Name2"] != "" && row["Name2"] != " ")
                            contact.CompanyName = row["Name2"].ToString();
                    }
                    catch (System.Exception) { }
                    try
                    {
                        if (row["Vorname"] != System.DBNull.Value && row["Vorname"] != "" && row["Vorname"] != " ")
                            contact.DisplayName = row["Name1"].ToString() + " " + row["Vorname"].ToString();
                    }
                    catch (System.Exception) { }
                    try
                    {
                        // If setting the street on the Home address fails, for example when the
                        // contact has no home address, the catch rebuilds every field from the
                        // row, JobTitle included, and saves at once. The steps below then run on
                        // top of that new address and save again.
                        if (row["Strasse"] != System.DBNull.Value && row["Strasse"] != "" && row["Strasse"] != "")
                            contact.PhysicalAddresses[PhysicalAddressKey.Home].Street = row["Strasse"].ToString();
                    }
                    catch (System.Exception)
                    {
                        contact.GivenName = row["Vorname"].ToString();
                        contact.Surname = row["Name1"].ToString();
                        contact.Body = row["Anmerkung"].ToString();
                        contact.FileAsMapping = FileAsMapping.GivenNameSpaceSurname;
                        contact.CompanyName = row["Name2"].ToString();
                        contact.DisplayName = row["Name1"].ToString() + " " + row["Vorname"].ToString();
                        contact.JobTitle = row["Id"].ToString();
                        Strasse = row["Strasse"].ToString();
                        PhysicalAddressEntry physicalAddressEntry = new PhysicalAddressEntry();
                        physicalAddressEntry.Street = row["Strasse"].ToString();
                        physicalAddressEntry.City = row["Ort"].ToString();
                        if (row["Land"].ToString() == "")
                            Land = "Österreich";
                        else Land = row["Land"].ToString();
                        physicalAddressEntry.PostalCode = row["Plz"].ToString();
                        physicalAddressEntry.CountryOrRegion = Land;
                        contact.PhysicalAddresses[PhysicalAddressKey.Home] = physicalAddressEntry;
                        contact.PhoneNumbers[PhoneNumberKey.BusinessPhone] = row["Telefon2"].ToString();
                        contact.PhoneNumbers[PhoneNumberKey.HomePhone] = row["Telefon3"].ToString();
                        contact.PhoneNumbers[PhoneNumberKey.MobilePhone] = row["Telefon1"].ToString();
                        contact.PhoneNumbers[PhoneNumberKey.BusinessFax] = row["Fax1"].ToString();
                        contact.PhoneNumbers[PhoneNumberKey.HomeFax] = row["Fax2"].ToString();
                        EmailAddress email1 = new EmailAddress("Work", row["Email1"].ToString());
                        EmailAddress email2 = new EmailAddress("Home", row["Email2"].ToString());
                        contact.EmailAddresses[EmailAddressKey.EmailAddress1] = email1;
                        contact.EmailAddresses[EmailAddressKey.EmailAddress2] = email2;
                        contact.Update(ConflictResolutionMode.AlwaysOverwrite);
                    }
                    try
                    {
                        if (row["Ort"] != System.DBNull.Value && row["Ort"] != "" && row["Ort"] != " ")
                            contact.PhysicalAddresses[PhysicalAddressKey.Home].City = row["Ort"].ToString();
                    }
                    catch (System.Exception) { }
                    try
                    {
                        if (row["Plz"] != System.DBNull.Value && row["Plz"] != "" && row["Plz"] != " ")
                            contact.PhysicalAddresses[PhysicalAddressKey.Home].PostalCode = row["Plz"].ToString();
                    }
                    catch (System.Exception) { }
                    // Land falls back to Österreich here, but it is applied only when the Land
                    // column passes the check below.
                    Strasse = row["Strasse"].ToString();
                    if (row["Land"].ToString() == "")
                        Land = "Österreich";
                    else Land = row["Land"].ToString();
                    try
                    {
                        if (row["Land"] != System.DBNull.Value && row["Land"] != "" && row["Land"] != " ")
                            contact.PhysicalAddresses[PhysicalAddressKey.Home].CountryOrRegion = Land;
                    }
                    catch (System.Exception) { }
                    try
                    {
                        // Only DBNull is filtered out, so an empty string in the column is written
                        // as the new number.
                        if (row["Telefon2"] != System.DBNull.Value)

                            contact.PhoneNumbers[PhoneNumberKey.BusinessPhone] = row["Telefon2"].ToString();
                    }
                    catch (System.Exception) { }
                    try
                    {
                        if (row["Telefon3"] != System.DBNull.Value)
                            contact.PhoneNumbers[PhoneNumberKey.HomePhone] = row["Telefon3"].ToString();
                    }
                    catch (System.Exception) { }
                    try
                    {
                        if (row["Telefon1"] != System.DBNull.Value)
                            contact.PhoneNumbers[PhoneNumberKey.MobilePhone] = row["Telefon1"].ToString();
                    }
                    catch (System.Exception) { }
                    try
                    {
                        if (row["Fax1"] != System.DBNull.Value)
                            contact.PhoneNumbers[PhoneNumberKey.BusinessFax] = row["Fax1"].ToString();
                    }
                    catch (System.Exception) { }
                    try
                    {
                        if (row["Fax2"] != System.DBNull.Value)
                            contact.PhoneNumbers[PhoneNumberKey.HomeFax] = row["Fax2"].ToString();
                    }
                    catch (System.Exception) { }
                    string email = Convert.ToString(row["Email1"]);
                    string Email = Convert.ToString(row["Email2"]);
                    // Convert.ToString turns DBNull into an empty string, which IsEmail rejects,
                    // so the DBNull check inside is reached only with text.
                    if (IsEmail(email) == true)
                    {
                        try
                        {
                            // The display name set earlier becomes the label of the address.
                            EmailAddress Restemail1 = new EmailAddress(contact.DisplayName, row["Email1"].ToString());
                            if (row["Email1"] != System.DBNull.Value)
                                contact.EmailAddresses[EmailAddressKey.EmailAddress1] = Restemail1;
                        }
                        catch (System.Exception) { }
                    }
                    if (IsEmail(Email) == true)
                    {
                        try
                        {
                            EmailAddress Restemail2 = new EmailAddress(contact.DisplayName, row["Email2"].ToString());
                            if (row["Email2"] != System.DBNull.Value)
                                contact.EmailAddresses[EmailAddressKey.EmailAddress2] = Restemail2;
                        }
                        catch (System.Exception) { }
                    }
                    // Single save point for all the changes above; AlwaysOverwrite replaces any
                    // server-side changes made since Bind.
                    try
                    {
                        contact.Update(ConflictResolutionMode.AlwaysOverwrite);
                    }
                    catch (System.Exception) { }
                    Registry.SetValue(@"HKEY_CURRENT_USER\RegistrySetValueExample", "Excange", "0", RegistryValueKind.ExpandString);
                }
            }

            catch (System.Exception xep)
            {

            }
            return true;
        }
        /// <summary>
        /// Turns plain text into HTML for a contact body. HtmlEncode runs first so the &lt;br&gt;
        /// tags added afterwards are not escaped. \r\n and lone \n are first reduced to \r, so
        /// every line break yields exactly one "&lt;br&gt;\r\n". Pairs of spaces become "
        /// &amp;nbsp;" so runs of spaces survive HTML rendering. Example: "a\r\nb  c" becomes
        /// "a&lt;br&gt;\r\nb &amp;nbsp;c".
        /// </summary>
        public static string TextToHtml(string text)
        {
            text = System.Web.HttpUtility.HtmlEncode(text);
            text = text.Replace("\r\n", "\r");
            text = text.Replace("\n", "\r");
            text = text.Replace("\r", "<br>\r\n");
            text = text.Replace("  ", " &nbsp;");
            return text;
        }
    }
}
