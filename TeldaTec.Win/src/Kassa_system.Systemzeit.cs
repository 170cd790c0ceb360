/*
 * Declares str_Zeit inside Kassa_system, with eight short fields for a date and time down to
 * milliseconds.
 */
using System.Drawing.Imaging;
using System.Dynamic;
using System.IO.Ports;
using System.Net.Mail;
using System.Net.Mime;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace TeldaTec.Win
{
	public partial class Kassa_system : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		struct str_Zeit
		{
			public short Jahr;
			public short Monat;
			/// <summary>
			/// Holds the weekday separately from the day of the month in Tag.
			/// </summary>
			public short TagInDerWoche;
			public short Tag;
			public short Stunde;
			public short Minute;
			public short Sekunde;
			public short Millisekunde;
		}

	}
}
