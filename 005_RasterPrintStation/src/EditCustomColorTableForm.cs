/*
 * Shows a dialog that edits a table of named CMYK colors kept in a text file in the config folder.
 * The constructor loads the file into a case-sensitive dictionary keyed by color name, then fills
 * the list view from it. Add, edit and delete change both the dictionary and the list view and set
 * a changed flag. OK writes the whole dictionary back only when that flag is set. The public
 * NoForm_ methods edit and save the same dictionary without showing this form; NoForm_SaveColor
 * must follow an edit for it to reach the file.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// Summary description for EditCustomColorTableForm.
	/// </summary>
	public class EditCustomColorTableForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listViewCustomColor;
		private System.Windows.Forms.ColumnHeader columnColor;
		private System.Windows.Forms.ColumnHeader columnC;
		private System.Windows.Forms.ColumnHeader columnM;
		private System.Windows.Forms.ColumnHeader columnY;
		private System.Windows.Forms.ColumnHeader columnB;
		private System.Windows.Forms.Button butAdd;
		private System.Windows.Forms.Button butEdit;
		private System.Windows.Forms.Button butDel;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public class ColorTableStruct
		{
			public string colorName = String.Empty;
			public float C = 0.0f;
			public float M = 0.0f;
			public float Y = 0.0f;
			public float K = 0.0f;
		}

		private string   colorTableFile;
		/// <summary>
		/// Keys are color names and values are ColorTableStruct entries; the list view mirrors it.
		/// </summary>
		private HybridDictionary ColorTable; // color table
		/// <summary>
		/// Set by every successful add, edit or delete so that OK and NoForm_SaveColor skip
		/// rewriting an unchanged file.
		/// </summary>
		private bool anyChanged = false;

		public EditCustomColorTableForm(string configFolder)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ColorTable = new HybridDictionary(false);
			// The file name is joined to the folder with a backslash, so configFolder should not
			// end in one.
			colorTableFile = configFolder + "\\" + "CslColorTable.tbe";
			ReadColorTable(colorTableFile);
			UpdateListView();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditCustomColorTableForm));
			this.listViewCustomColor = new System.Windows.Forms.ListView();
			this.columnColor = new System.Windows.Forms.ColumnHeader();
			this.columnC = new System.Windows.Forms.ColumnHeader();
			this.columnM = new System.Windows.Forms.ColumnHeader();
			this.columnY = new System.Windows.Forms.ColumnHeader();
			this.columnB = new System.Windows.Forms.ColumnHeader();
			this.butAdd = new System.Windows.Forms.Button();
			this.butEdit = new System.Windows.Forms.Button();
			this.butDel = new System.Windows.Forms.Button();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listViewCustomColor
			// 
			this.listViewCustomColor.AccessibleDescription = ((string)(resources.GetObject("listViewCustomColor.AccessibleDescription")));
			this.listViewCustomColor.AccessibleName = ((string)(resources.GetObject("listViewCustomColor.AccessibleName")));
			this.listViewCustomColor.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listViewCustomColor.Alignment")));
			this.listViewCustomColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listViewCustomColor.Anchor")));
			this.listViewCustomColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listViewCustomColor.BackgroundImage")));
			this.listViewCustomColor.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.columnColor,
																								   this.columnC,
																								   this.columnM,
																								   this.columnY,
																								   this.columnB});
			this.listViewCustomColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listViewCustomColor.Dock")));
			this.listViewCustomColor.Enabled = ((bool)(resources.GetObject("listViewCustomColor.Enabled")));
			this.listViewCustomColor.Font = ((System.Drawing.Font)(resources.GetObject("listViewCustomColor.Font")));
			this.listViewCustomColor.FullRowSelect = true;
			this.listViewCustomColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listViewCustomColor.ImeMode")));
			this.listViewCustomColor.LabelWrap = ((bool)(resources.GetObject("listViewCustomColor.LabelWrap")));
			this.listViewCustomColor.Location = ((System.Drawing.Point)(resources.GetObject("listViewCustomColor.Location")));
			this.listViewCustomColor.MultiSelect = false;
			this.listViewCustomColor.Name = "listViewCustomColor";
			this.listViewCustomColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listViewCustomColor.RightToLeft")));
			this.listViewCustomColor.Size = ((System.Drawing.Size)(resources.GetObject("listViewCustomColor.Size")));
			this.listViewCustomColor.TabIndex = ((int)(resources.GetObject("listViewCustomColor.TabIndex")));
			this.listViewCustomColor.Text = resources.GetString("listViewCustomColor.Text");
			this.listViewCustomColor.View = System.Windows.Forms.View.Details;
			this.listViewCustomColor.Visible = ((bool)(resources.GetObject("listViewCustomColor.Visible")));
			this.listViewCustomColor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewCustomColor_MouseDown);
			// 
			// columnColor
			// 
			this.columnColor.Text = resources.GetString("columnColor.Text");
			this.columnColor.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnColor.TextAlign")));
			this.columnColor.Width = ((int)(resources.GetObject("columnColor.Width")));
			// 
			// columnC
			// 
			this.columnC.Text = resources.GetString("columnC.Text");
			this.columnC.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnC.TextAlign")));
			this.columnC.Width = ((int)(resources.GetObject("columnC.Width")));
			// 
			// columnM
			// 
			this.columnM.Text = resources.GetString("columnM.Text");
			this.columnM.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnM.TextAlign")));
			this.columnM.Width = ((int)(resources.GetObject("columnM.Width")));
			// 
			// columnY
			// 
			this.columnY.Text = resources.GetString("columnY.Text");
			this.columnY.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnY.TextAlign")));
			this.columnY.Width = ((int)(resources.GetObject("columnY.Width")));
			// 
			// columnB
			// 
			this.columnB.Text = resources.GetString("columnB.Text");
			this.columnB.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnB.TextAlign")));
			this.columnB.Width = ((int)(resources.GetObject("columnB.Width")));
			// 
			// butAdd
			// 
			this.butAdd.AccessibleDescription = ((string)(resources.GetObject("butAdd.AccessibleDescription")));
			this.butAdd.AccessibleName = ((string)(resources.GetObject("butAdd.AccessibleName")));
			this.butAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("butAdd.Anchor")));
			this.butAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butAdd.BackgroundImage")));
			this.butAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("butAdd.Dock")));
			this.butAdd.Enabled = ((bool)(resources.GetObject("butAdd.Enabled")));
			this.butAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("butAdd.FlatStyle")));
			this.butAdd.Font = ((System.Drawing.Font)(resources.GetObject("butAdd.Font")));
			this.butAdd.Image = ((System.Drawing.Image)(resources.GetObject("butAdd.Image")));
			this.butAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butAdd.ImageAlign")));
			this.butAdd.ImageIndex = ((int)(resources.GetObject("butAdd.ImageIndex")));
			this.butAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("butAdd.ImeMode")));
			this.butAdd.Location = ((System.Drawing.Point)(resources.GetObject("butAdd.Location")));
			this.butAdd.Name = "butAdd";
			this.butAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("butAdd.RightToLeft")));
			this.butAdd.Size = ((System.Drawing.Size)(resources.GetObject("butAdd.Size")));
			this.butAdd.TabIndex = ((int)(resources.GetObject("butAdd.TabIndex")));
			this.butAdd.Text = resources.GetString("butAdd.Text");
			this.butAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butAdd.TextAlign")));
			this.butAdd.Visible = ((bool)(resources.GetObject("butAdd.Visible")));
			this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
			// 
			// butEdit
			// 
			this.butEdit.AccessibleDescription = ((string)(resources.GetObject("butEdit.AccessibleDescription")));
			this.butEdit.AccessibleName = ((string)(resources.GetObject("butEdit.AccessibleName")));
			this.butEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("butEdit.Anchor")));
			this.butEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butEdit.BackgroundImage")));
			this.butEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("butEdit.Dock")));
			this.butEdit.Enabled = ((bool)(resources.GetObject("butEdit.Enabled")));
			this.butEdit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("butEdit.FlatStyle")));
			this.butEdit.Font = ((System.Drawing.Font)(resources.GetObject("butEdit.Font")));
			this.butEdit.Image = ((System.Drawing.Image)(resources.GetObject("butEdit.Image")));
			this.butEdit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butEdit.ImageAlign")));
			this.butEdit.ImageIndex = ((int)(resources.GetObject("butEdit.ImageIndex")));
			this.butEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("butEdit.ImeMode")));
			this.butEdit.Location = ((System.Drawing.Point)(resources.GetObject("butEdit.Location")));
			this.butEdit.Name = "butEdit";
			this.butEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("butEdit.RightToLeft")));
			this.butEdit.Size = ((System.Drawing.Size)(resources.GetObject("butEdit.Size")));
			this.butEdit.TabIndex = ((int)(resources.GetObject("butEdit.TabIndex")));
			this.butEdit.Text = resources.GetString("butEdit.Text");
			this.butEdit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butEdit.TextAlign")));
			this.butEdit.Visible = ((bool)(resources.GetObject("butEdit.Visible")));
			this.butEdit.Click += new System.EventHandler(this.butEdit_Click);
			// 
			// butDel
			// 
			this.butDel.AccessibleDescription = ((string)(resources.GetObject("butDel.AccessibleDescription")));
			this.butDel.AccessibleName = ((string)(resources.GetObject("butDel.AccessibleName")));
			this.butDel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("butDel.Anchor")));
			this.butDel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butDel.BackgroundImage")));
			this.butDel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("butDel.Dock")));
			this.butDel.Enabled = ((bool)(resources.GetObject("butDel.Enabled")));
			this.butDel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("butDel.FlatStyle")));
			this.butDel.Font = ((System.Drawing.Font)(resources.GetObject("butDel.Font")));
			this.butDel.Image = ((System.Drawing.Image)(resources.GetObject("butDel.Image")));
			this.butDel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butDel.ImageAlign")));
			this.butDel.ImageIndex = ((int)(resources.GetObject("butDel.ImageIndex")));
			this.butDel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("butDel.ImeMode")));
			this.butDel.Location = ((System.Drawing.Point)(resources.GetObject("butDel.Location")));
			this.butDel.Name = "butDel";
			this.butDel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("butDel.RightToLeft")));
			this.butDel.Size = ((System.Drawing.Size)(resources.GetObject("butDel.Size")));
			this.butDel.TabIndex = ((int)(resources.GetObject("butDel.TabIndex")));
			this.butDel.Text = resources.GetString("butDel.Text");
			this.butDel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butDel.TextAlign")));
			this.butDel.Visible = ((bool)(resources.GetObject("butDel.Visible")));
			this.butDel.Click += new System.EventHandler(this.butDel_Click);
			// 
			// butOK
			// 
			this.butOK.AccessibleDescription = ((string)(resources.GetObject("butOK.AccessibleDescription")));
			this.butOK.AccessibleName = ((string)(resources.GetObject("butOK.AccessibleName")));
			this.butOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("butOK.Anchor")));
			this.butOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butOK.BackgroundImage")));
			this.butOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("butOK.Dock")));
			this.butOK.Enabled = ((bool)(resources.GetObject("butOK.Enabled")));
			this.butOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("butOK.FlatStyle")));
			this.butOK.Font = ((System.Drawing.Font)(resources.GetObject("butOK.Font")));
			this.butOK.Image = ((System.Drawing.Image)(resources.GetObject("butOK.Image")));
			this.butOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butOK.ImageAlign")));
			this.butOK.ImageIndex = ((int)(resources.GetObject("butOK.ImageIndex")));
			this.butOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("butOK.ImeMode")));
			this.butOK.Location = ((System.Drawing.Point)(resources.GetObject("butOK.Location")));
			this.butOK.Name = "butOK";
			this.butOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("butOK.RightToLeft")));
			this.butOK.Size = ((System.Drawing.Size)(resources.GetObject("butOK.Size")));
			this.butOK.TabIndex = ((int)(resources.GetObject("butOK.TabIndex")));
			this.butOK.Text = resources.GetString("butOK.Text");
			this.butOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butOK.TextAlign")));
			this.butOK.Visible = ((bool)(resources.GetObject("butOK.Visible")));
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.AccessibleDescription = ((string)(resources.GetObject("butCancel.AccessibleDescription")));
			this.butCancel.AccessibleName = ((string)(resources.GetObject("butCancel.AccessibleName")));
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("butCancel.Anchor")));
			this.butCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butCancel.BackgroundImage")));
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("butCancel.Dock")));
			this.butCancel.Enabled = ((bool)(resources.GetObject("butCancel.Enabled")));
			this.butCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("butCancel.FlatStyle")));
			this.butCancel.Font = ((System.Drawing.Font)(resources.GetObject("butCancel.Font")));
			this.butCancel.Image = ((System.Drawing.Image)(resources.GetObject("butCancel.Image")));
			this.butCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butCancel.ImageAlign")));
			this.butCancel.ImageIndex = ((int)(resources.GetObject("butCancel.ImageIndex")));
			this.butCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("butCancel.ImeMode")));
			this.butCancel.Location = ((System.Drawing.Point)(resources.GetObject("butCancel.Location")));
			this.butCancel.Name = "butCancel";
			this.butCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("butCancel.RightToLeft")));
			this.butCancel.Size = ((System.Drawing.Size)(resources.GetObject("butCancel.Size")));
			this.butCancel.TabIndex = ((int)(resources.GetObject("butCancel.TabIndex")));
			this.butCancel.Text = resources.GetString("butCancel.Text");
			this.butCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butCancel.TextAlign")));
			this.butCancel.Visible = ((bool)(resources.GetObject("butCancel.Visible")));
			// 
			// EditCustomColorTableForm
			// 
			this.AcceptButton = this.butOK;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.butCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.butCancel,
																		  this.butOK,
																		  this.butDel,
																		  this.butEdit,
																		  this.butAdd,
																		  this.listViewCustomColor});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "EditCustomColorTableForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion

		private void listViewCustomColor_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Edit and Delete are enabled only when the press lands on a row; a press on empty
			// space disables both again.
			bool enabled = (listViewCustomColor.GetItemAt(e.X, e.Y) != null);
			butEdit.Enabled = enabled;
			butDel.Enabled = enabled;
		}
		
		private void ReadColorTable(string colorFile)
		{
			ColorTable.Clear();

			string fileLine;
			TextReader tr;
			try
			{
				tr = new StreamReader(colorFile);
			}
			catch (FileNotFoundException)
			{
				// A missing file leaves the table empty; other open errors propagate to the
				// caller.
				return;
			}

			try
			{
				while( (fileLine = tr.ReadLine()) != null )
				{
					ColorTableStruct col = ParseColorValue(fileLine);
					if( col != null )
					{
						// Lines that fail to parse are skipped, and a later line with the same
						// name replaces the earlier entry.
						ColorTable[col.colorName] = col;
					}
				}
			}
			finally
			{
				tr.Close();
			}

		}

		private ColorTableStruct ParseColorValue(string colorstring)
		{
			// Expects "C M Y K (name)", e.g. "0.10 0.20 0.30 0.40 (Sky)" gives name "Sky" and four
			// values; any text after ')' is ignored.
			int indexName = colorstring.IndexOf('(');
			if( indexName == -1 )
				return null;

			int indexEndName = colorstring.IndexOf(')', indexName + 1);
			if( indexEndName == -1 )
				return null;

			string rawValue = colorstring.Substring(0, indexName).Trim();
			string name     = colorstring.Substring(indexName + 1, indexEndName - indexName - 1).Trim();

			// Values must be separated by single spaces: a double space yields an empty field, so
			// the count is not 4 and the line is rejected.
			string[] vals = rawValue.Split(' ');
			if( vals.Length != 4 )
				return null;

			float c, m, y, k;
			try
			{
				// Single.Parse uses the current culture, so the decimal separator must match the
				// one the file was written with.
				c = Single.Parse(vals[0]);
				m = Single.Parse(vals[1]);
				y = Single.Parse(vals[2]);
				k = Single.Parse(vals[3]);
			}
			catch
			{
				return null;
			}
			ColorTableStruct col = new ColorTableStruct();
			col.colorName = name;
			col.C = c;
			col.M = m;
			col.Y = y;
			col.K = k;
			return col;
		}

		// update list view according to the HybridDictionary
		private void UpdateListView()
		{
			listViewCustomColor.Items.Clear();

			// Rows appear in the dictionary's enumeration order, not necessarily file order.
			foreach(ColorTableStruct val in ColorTable.Values)
			{
				AddInListView(val);
			}
		}

		// add one item to ListViewItem
		private void AddInListView(ColorTableStruct color)
		{
			// Sub-item order matches the columns: name, then C, M, Y, K shown to two decimals.
			ListViewItem li = new ListViewItem(new string[]{
														color.colorName,
														color.C.ToString("F2"),
														color.M.ToString("F2"),
														color.Y.ToString("F2"),
														color.K.ToString("F2")
													  });
			listViewCustomColor.Items.Add(li);
		}
		private void butAdd_Click(object sender, System.EventArgs e)
		{
			using (AddCustomColorForm afc = new AddCustomColorForm(ColorTable, null))
			if( DialogResult.OK == afc.ShowDialog(this) )
			{
				ColorTableStruct cs = afc.ResultColorStruct;
				// HybridDictionary.Add throws if the name is already a key.
				ColorTable.Add(cs.colorName, cs);
				AddInListView(cs);
				anyChanged = true;
			}
		}

		private void butEdit_Click(object sender, System.EventArgs e)
		{
			if( listViewCustomColor.SelectedItems.Count == 1 )
			{
				// The row text is the name used as the dictionary key.
				string currentName = listViewCustomColor.SelectedItems[0].Text;
				ColorTableStruct cs = (ColorTableStruct)ColorTable[currentName];
				using (AddCustomColorForm afc = new AddCustomColorForm(ColorTable, cs))
				if( DialogResult.OK == afc.ShowDialog(this) )
				{
					ColorTableStruct newcs = afc.ResultColorStruct;
					ColorTable[currentName] = newcs;
					EditItemInListView(listViewCustomColor.SelectedItems[0], newcs);
					anyChanged = true;
				}
			}
		}

		// Edit item in ListViewItem
		private void EditItemInListView(ListViewItem item, ColorTableStruct color)
		{
			item.SubItems[0].Text = color.colorName;
			item.SubItems[1].Text = color.C.ToString("F2");
			item.SubItems[2].Text = color.M.ToString("F2");
			item.SubItems[3].Text = color.Y.ToString("F2");
			item.SubItems[4].Text = color.K.ToString("F2");
		}

		private void butDel_Click(object sender, System.EventArgs e)
		{
			if( listViewCustomColor.SelectedItems.Count == 1 )
			{
				ListViewItem li = listViewCustomColor.SelectedItems[0];
				listViewCustomColor.Items.Remove(li);
				ColorTable.Remove(li.Text);
				anyChanged = true;
			}
		}

		private void butOK_Click(object sender, System.EventArgs e)
		{
			if( anyChanged )
			{
				SaveColorTable(colorTableFile);
			}
			// Setting DialogResult closes the modal form.
			DialogResult = DialogResult.OK;
		}

		// Save .tbe filw
		private void SaveColorTable(string colorFile)
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager("Zalnoro.Rps2._ColorTable.EditCustomColorTableFormString",
				typeof(EditCustomColorTableForm).Assembly);

			string writeValue;

			TextWriter tw;
			try
			{
				// Opening with append false replaces the file's previous contents.
				tw = new StreamWriter(colorFile, false);
			}		
			catch
			{
				// The table stays in memory and the flag stays set, so a later save can retry.
				MessageBox.Show(this, resources.GetString("STR_CANNOT_SAVE"), resources.GetString("STR_ERR"));
				return;
			}

			try
			{
				foreach(ColorTableStruct val in ColorTable.Values)
				{
					// Written in the same layout ParseColorValue reads; values are rounded to two
					// decimals, so 0.125 and 0.13 both reload as 0.13.
					writeValue = val.C.ToString("F2") + " " + val.M.ToString("F2") + " " + val.Y.ToString("F2") + " "
						+ val.K.ToString("F2") + " (" + val.colorName + ")";
					tw.WriteLine(writeValue);
				}
			}
			finally
			{
				tw.Close();
			}

		}

		// No edit form
		public void NoForm_EditColorValue(string colorName, Control parent)
		{
			// The indexer returns null for an unknown name, which selects the new-entry path
			// below.
			ColorTableStruct cs = (ColorTableStruct)ColorTable[colorName];

			if( cs == null )
			{
				cs = new ColorTableStruct();
				cs.colorName = colorName;
				// K is still 0, so all four components start at 0.
				cs.C = cs.M = cs.Y = cs.K;

				using (AddCustomColorForm afc = new AddCustomColorForm(ColorTable, cs))
				if( DialogResult.OK == afc.ShowDialog(parent) )
				{
					ColorTableStruct newcs = afc.ResultColorStruct;
					// The list view is not updated here; only the dictionary and the changed flag
					// are.
					ColorTable.Add(newcs.colorName, newcs);
					anyChanged = true;
				}
			}
			else
			{
				using (AddCustomColorForm afc = new AddCustomColorForm(ColorTable, cs))
				if( DialogResult.OK == afc.ShowDialog(parent) )
				{
					ColorTableStruct newcs = afc.ResultColorStruct;
					ColorTable[colorName] = newcs;
					anyChanged = true;
				}
			}


		}
		public void NoForm_SaveColor()
		{
			// Writes the file only when an edit since loading or the last OK set the flag.
			if( anyChanged )
			{
				SaveColorTable(colorTableFile);
			}
		}
	}
}
