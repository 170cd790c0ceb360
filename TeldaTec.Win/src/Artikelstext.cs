/*
 * Shows a multiline text box prefilled from the constructor argument and hands the edited text
 * back through Detail only when Schließen closes the form with DialogResult OK.
 */
using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
	public partial class Artikelstext : Form
	{
		/// <summary>
		/// Stays null until Schließen copies the text box into it or a caller sets Detail.
		/// </summary>
		private string detail = null;
		public Artikelstext(string h)
		{
			InitializeComponent();
			textBox1.Text = h;
		}
		#region properties
		public string Detail
		{
			get { return detail; }
			set { this.detail = value; }
		}
		#endregion

		private void tMenueClose_Click(object sender, EventArgs e)
		{
			detail = textBox1.Text;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void Artikelsuch_Activated(object sender, EventArgs e)
		{
			
		}

		private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == Convert.ToChar(13))
			{
				this.DialogResult = DialogResult.OK;

			}
		}

		private void dataGridView1_SelectionChanged(object sender, EventArgs e)
		{
		}

		private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void tKundeCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void Artikelstext_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Escape (27) closes without copying the text, and KeyPreview lets the form see this
			// key before the text box does.
			if (e.KeyChar == 27) this.Close();
		}
	}
}
