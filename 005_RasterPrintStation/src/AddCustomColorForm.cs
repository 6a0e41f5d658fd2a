/*
 * Fills a name box and four 0 to 100 percentage spinners from an optional ColorTableStruct,
 * locking the name when it is already a key of the HybridDictionary table. OK validates the
 * trimmed name, builds a new struct for ResultColorStruct and sets DialogResult. After Cancel,
 * ResultColorStruct stays null.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// Adds a named CMYK colour to the custom colour table, or edits one (its name then stays).
	/// </summary>
	public class AddCustomColorForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtColorName;
		private System.Windows.Forms.NumericUpDown[] numValues = new NumericUpDown[4];
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;

		private HybridDictionary ColorTable;
		private EditCustomColorTableForm.ColorTableStruct resultColor;

		public AddCustomColorForm(HybridDictionary colorTable, EditCustomColorTableForm.ColorTableStruct color)
		{
			InitializeComponent();

			ColorTable = colorTable;
			if( color != null )
			{
				txtColorName.Text = color.colorName;
				// A locked name means edit mode: CheckColorName then skips the duplicate check,
				// since the name is the table's own key.
				txtColorName.ReadOnly = ColorTable.Contains(color.colorName);
				// NumericUpDown throws when a value lies outside 0 to 100.
				numValues[0].Value = (decimal)color.C;
				numValues[1].Value = (decimal)color.M;
				numValues[2].Value = (decimal)color.Y;
				numValues[3].Value = (decimal)color.K;
				Text = txtColorName.ReadOnly ? "Edit Custom Color" : Text;
			}
		}

		public EditCustomColorTableForm.ColorTableStruct ResultColorStruct
		{
			get { return resultColor; }
		}

		private void InitializeComponent()
		{
			string[] names = { "Cyan (%):", "Magenta (%):", "Yellow (%):", "Black (%):" };

			this.Text = "Add Custom Color";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(260, 192);

			Label lblName = new Label();
			lblName.Text = "Color name:";
			lblName.SetBounds(12, 15, 90, 18);
			this.Controls.Add(lblName);
			this.txtColorName = new TextBox();
			this.txtColorName.SetBounds(104, 12, 144, 20);
			this.txtColorName.MaxLength = 64;
			this.Controls.Add(this.txtColorName);
			for( int i = 0; i < 4; i++ )
			{
				Label lbl = new Label();
				lbl.Text = names[i];
				lbl.SetBounds(12, 45 + i * 28, 90, 18);
				this.Controls.Add(lbl);
				this.numValues[i] = new NumericUpDown();
				this.numValues[i].DecimalPlaces = 2;
				this.numValues[i].Maximum = 100;
				this.numValues[i].SetBounds(104, 42 + i * 28, 80, 20);
				this.Controls.Add(this.numValues[i]);
			}

			this.butOK = new Button();
			this.butOK.Text = "OK";
			this.butOK.SetBounds(86, 158, 75, 24);
			this.butOK.Click += new EventHandler(this.butOK_Click);
			this.butCancel = new Button();
			this.butCancel.Text = "Cancel";
			this.butCancel.SetBounds(173, 158, 75, 24);
			this.butCancel.DialogResult = DialogResult.Cancel;
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.AcceptButton = this.butOK;
			this.CancelButton = this.butCancel;
		}

		private void butOK_Click(object sender, System.EventArgs e)
		{
			string name = txtColorName.Text.Trim();
			string msg = CheckColorName(name);
			if( msg != null )
			{
				MessageBox.Show(this, msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				txtColorName.Focus();
				return;
			}

			resultColor = new EditCustomColorTableForm.ColorTableStruct();
			resultColor.colorName = name;
			resultColor.C = (float)numValues[0].Value;
			resultColor.M = (float)numValues[1].Value;
			resultColor.Y = (float)numValues[2].Value;
			resultColor.K = (float)numValues[3].Value;
			// Setting DialogResult closes the modal form. The OK button has no DialogResult of its
			// own, so a rejected name keeps the form open.
			DialogResult = DialogResult.OK;
		}

		// null if the name can be used; the table file keeps the name within "(" and ")"
		private string CheckColorName(string name)
		{
			// Checked after Trim, so "   " counts as blank and "Red (2)" is refused.
			if( name == "" || name.IndexOf('(') >= 0 || name.IndexOf(')') >= 0 )
				return "Please enter a color name without \"(\" and \")\".";
			if( !txtColorName.ReadOnly && ColorTable.Contains(name) )
				return "The color \"" + name + "\" already exists in the color table.";
			return null;
		}
	}
}
