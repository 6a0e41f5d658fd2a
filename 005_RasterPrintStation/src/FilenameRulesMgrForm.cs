/*
 * Edits filename rule sets and each set's rules in memory, and writes them to the rules folder
 * only on OK. The list box and _ruleSets stay parallel by index, and SelectedRuleSet maps the
 * selection to the set that every handler works on. GetRules reads a set's rules the first time
 * that set is needed and caches the list in _rules. Edits therefore land on the same FilenameRule
 * objects that btnOK_Click later saves, and deleted sets are only remembered until then.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Zalnoro.Rps2
{
	/// <summary>
	/// Setup > Filename Rules: the filename rule sets (Rules\FilenameRuleSets.cxf) and the rules of each set
	/// (Rules\[set id].fxf). On OK, the sets and the rules of the sets shown are saved.
	/// </summary>
	public class FilenameRulesMgrForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstRuleSets;
		private System.Windows.Forms.TextBox txtRuleSetName;
		private System.Windows.Forms.Button btnAddRuleSet;
		private System.Windows.Forms.Button btnRenameRuleSet;
		private System.Windows.Forms.Button btnDeleteRuleSet;
		private System.Windows.Forms.ListView lvwRules;
		private System.Windows.Forms.TextBox txtRule;
		private System.Windows.Forms.TextBox txtColorName;
		private System.Windows.Forms.Button btnAddRule;
		private System.Windows.Forms.Button btnChangeRule;
		private System.Windows.Forms.Button btnDeleteRule;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private string _rulesFolder;
		private ArrayList _ruleSets = new ArrayList();		// AppData: Id, Name, Description ([Id].fxf)
		private Hashtable _rules = new Hashtable();			// set Id -> ArrayList of FilenameRule, for the sets shown
		/// <summary>
		/// Their rule files stay on disk until OK, so Cancel keeps them.
		/// </summary>
		private ArrayList _deletedRuleSets = new ArrayList();

		/// <summary>
		/// Item i of the list box is always the name of _ruleSets[i]; selecting item 0 fires the
		/// selection handler, which shows that set's name and rules.
		/// </summary>
		public FilenameRulesMgrForm(string rulesFolder)
		{
			InitializeComponent();
			_rulesFolder = rulesFolder;

			if (File.Exists(_rulesFolder + FilenameRule.cfgFilenameRuleSets))
				FilenameRule.LoadXmlFilenameRuleSets(_rulesFolder + FilenameRule.cfgFilenameRuleSets, _ruleSets);
			foreach (AppData appData in _ruleSets)
				lstRuleSets.Items.Add(appData.Name);
			if (lstRuleSets.Items.Count > 0)
				lstRuleSets.SelectedIndex = 0;
		}

		private void InitializeComponent()
		{
			this.lstRuleSets = new System.Windows.Forms.ListBox();
			this.txtRuleSetName = new System.Windows.Forms.TextBox();
			this.btnAddRuleSet = new System.Windows.Forms.Button();
			this.btnRenameRuleSet = new System.Windows.Forms.Button();
			this.btnDeleteRuleSet = new System.Windows.Forms.Button();
			this.lvwRules = new System.Windows.Forms.ListView();
			this.txtRule = new System.Windows.Forms.TextBox();
			this.txtColorName = new System.Windows.Forms.TextBox();
			this.btnAddRule = new System.Windows.Forms.Button();
			this.btnChangeRule = new System.Windows.Forms.Button();
			this.btnDeleteRule = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();

			AddLabel("Rule sets:", 8, 8);
			AddControl(this.lstRuleSets, "lstRuleSets", 8, 26, 160, 200);
			this.lstRuleSets.SelectedIndexChanged += new System.EventHandler(this.lstRuleSets_SelectedIndexChanged);
			AddLabel("Rule set name:", 8, 232);
			AddControl(this.txtRuleSetName, "txtRuleSetName", 8, 250, 160, 20);
			AddButton(this.btnAddRuleSet, "btnAddRuleSet", "Add", 8, new System.EventHandler(this.btnAddRuleSet_Click));
			AddButton(this.btnRenameRuleSet, "btnRenameRuleSet", "Rename", 62, new System.EventHandler(this.btnRenameRuleSet_Click));
			AddButton(this.btnDeleteRuleSet, "btnDeleteRuleSet", "Delete", 116, new System.EventHandler(this.btnDeleteRuleSet_Click));

			AddLabel("Rules:", 180, 8);
			AddControl(this.lvwRules, "lvwRules", 180, 26, 332, 200);
			this.lvwRules.View = System.Windows.Forms.View.Details;
			this.lvwRules.FullRowSelect = true;
			this.lvwRules.HideSelection = false;
			this.lvwRules.MultiSelect = false;
			this.lvwRules.Columns.Add("Filename rule", 210, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvwRules.Columns.Add("Colour name", 116, System.Windows.Forms.HorizontalAlignment.Left);
			this.lvwRules.SelectedIndexChanged += new System.EventHandler(this.lvwRules_SelectedIndexChanged);
			AddLabel("Filename rule:", 180, 232);
			AddControl(this.txtRule, "txtRule", 180, 250, 190, 20);
			AddLabel("Colour name:", 378, 232);
			AddControl(this.txtColorName, "txtColorName", 378, 250, 134, 20);
			AddButton(this.btnAddRule, "btnAddRule", "Add", 180, new System.EventHandler(this.btnAddRule_Click));
			AddButton(this.btnChangeRule, "btnChangeRule", "Change", 234, new System.EventHandler(this.btnChangeRule_Click));
			AddButton(this.btnDeleteRule, "btnDeleteRule", "Delete", 288, new System.EventHandler(this.btnDeleteRule_Click));
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(392, 306);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(56, 20);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.Controls.Add(this.btnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(456, 306);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(56, 20);
			this.btnCancel.Text = "Cancel";
			this.Controls.Add(this.btnCancel);
			// 
			// FilenameRulesMgrForm
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(520, 334);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FilenameRulesMgrForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Filename Rules";
			this.ResumeLayout(false);
		}

		private void AddLabel(string text, int x, int y)
		{
			Label lbl = new Label();
			lbl.Location = new System.Drawing.Point(x, y);
			lbl.Size = new System.Drawing.Size(130, 16);
			lbl.Text = text;
			this.Controls.Add(lbl);
		}

		private void AddControl(Control ctrl, string name, int x, int y, int width, int height)
		{
			ctrl.Location = new System.Drawing.Point(x, y);
			ctrl.Name = name;
			ctrl.Size = new System.Drawing.Size(width, height);
			this.Controls.Add(ctrl);
		}

		private void AddButton(Button btn, string name, string text, int x, System.EventHandler click)
		{
			AddControl(btn, name, x, 276, 52, 20);
			btn.Text = text;
			btn.Click += click;
		}

		#region rule sets
		private AppData SelectedRuleSet
		{
			get
			{
				if (lstRuleSets.SelectedIndex < 0)
					return null;
				return (AppData)_ruleSets[lstRuleSets.SelectedIndex];
			}
		}

		// the rules of a set, read from its file the first time
		private ArrayList GetRules(AppData ruleSet)
		{
			// Keyed by set Id. A missing file gives an empty list, and later calls return that
			// same list. A set never selected or added gets no entry, so OK leaves its file
			// untouched.
			if (_rules.Contains(ruleSet.Id) == false)
			{
				ArrayList rules = new ArrayList();
				if (File.Exists(_rulesFolder + "\\" + ruleSet.Description))
					FilenameRule.LoadXmlFilenameRules(_rulesFolder + "\\" + ruleSet.Description, rules);
				_rules[ruleSet.Id] = rules;
			}
			return (ArrayList)_rules[ruleSet.Id];
		}

		// a new set id (FilenameRuleSet1, 2, ...) that no set and no rule file uses
		private string GetNewRuleSetID()
		{
			// With FilenameRuleSet1 listed and no FilenameRuleSet2 file, i = 1 is taken and i = 2
			// is returned. A set deleted this session is out of _ruleSets, so its id comes back if
			// its file was never written.
			for (int i = 1; ; i++)
			{
				string id = FilenameRule.DEFAULT_FILENAMERULE_NAME + i.ToString();
				bool bUsed = File.Exists(_rulesFolder + "\\" + id + FilenameRule.STR_FILENAMERULE_EXT);
				foreach (AppData appData in _ruleSets)
					bUsed |= (appData.Id == id);
				if (bUsed == false)
					return id;
			}
		}

		private bool CheckRuleSetName(string name, AppData ruleSet)
		{
			// ruleSet is skipped so that renaming a set to its own name passes; Add passes null to
			// compare with every set, by exact, case-sensitive string equality.
			string errMsg = "";
			if (name == "")
				errMsg = "The rule set name cannot be blank!";
			foreach (AppData appData in _ruleSets)
				if (appData != ruleSet && appData.Name == name)
					errMsg = "A rule set of this name already exists!";
			if (errMsg != "")
			{
				MessageBox.Show(this, errMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				txtRuleSetName.Focus();
				return false;
			}
			return true;
		}

		private void lstRuleSets_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (SelectedRuleSet != null)
				txtRuleSetName.Text = SelectedRuleSet.Name;
			// -1 selects no rule row, so the rule text boxes keep their text.
			ShowRules(-1);
		}

		private void btnAddRuleSet_Click(object sender, System.EventArgs e)
		{
			string name = txtRuleSetName.Text.Trim();
			if (CheckRuleSetName(name, null) == false)
				return;
			AppData ruleSet = new AppData();
			ruleSet.Id = GetNewRuleSetID();
			ruleSet.Name = name;
			ruleSet.Description = ruleSet.Id + FilenameRule.STR_FILENAMERULE_EXT;
			_ruleSets.Add(ruleSet);
			// Replaces any list still cached under a reused id, such as a deleted set's, and keeps
			// GetRules from reading a file for the new set.
			_rules[ruleSet.Id] = new ArrayList();
			lstRuleSets.SelectedIndex = lstRuleSets.Items.Add(name);
		}

		private void btnRenameRuleSet_Click(object sender, System.EventArgs e)
		{
			AppData ruleSet = SelectedRuleSet;
			string name = txtRuleSetName.Text.Trim();
			if (ruleSet == null || CheckRuleSetName(name, ruleSet) == false)
				return;
			ruleSet.Name = name;
			// The Id, and so the rule file named in Description, stays the same.
			lstRuleSets.Items[lstRuleSets.SelectedIndex] = name;
		}

		private void btnDeleteRuleSet_Click(object sender, System.EventArgs e)
		{
			int index = lstRuleSets.SelectedIndex;
			if (index < 0)
				return;
			_deletedRuleSets.Add(_ruleSets[index]);
			_ruleSets.RemoveAt(index);
			lstRuleSets.Items.RemoveAt(index);
			// Deleting index 2 of 3 selects 1, and deleting the only set gives -1. Name and rules
			// are then refreshed directly, since the index can keep its value, as when index 0 of
			// several goes.
			lstRuleSets.SelectedIndex = Math.Min(index, lstRuleSets.Items.Count - 1);
			txtRuleSetName.Text = (SelectedRuleSet != null) ? SelectedRuleSet.Name : "";
			ShowRules(-1);
		}
		#endregion

		#region rules of the selected set
		/// <summary>
		/// Row i is always rules[i]; selecting a row fires lvwRules_SelectedIndexChanged, which
		/// copies that rule back into the text boxes.
		/// </summary>
		private void ShowRules(int select)
		{
			lvwRules.Items.Clear();
			if (SelectedRuleSet == null)
				return;
			foreach (FilenameRule rule in GetRules(SelectedRuleSet))
				lvwRules.Items.Add(new ListViewItem(new string[] { rule.FilenameRuleStr, rule.ColorName }));
			if (select >= 0)
				lvwRules.Items[select].Selected = true;
		}

		private bool CheckRule()
		{
			// The colour name may be blank.
			if (txtRule.Text.Trim() == "")
			{
				MessageBox.Show(this, "The filename rule cannot be blank!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				txtRule.Focus();
				return false;
			}
			return true;
		}

		private void lvwRules_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The event also fires when a row is deselected.
			if (lvwRules.SelectedIndices.Count == 0)
				return;
			FilenameRule rule = (FilenameRule)GetRules(SelectedRuleSet)[lvwRules.SelectedIndices[0]];
			txtRule.Text = rule.FilenameRuleStr;
			txtColorName.Text = rule.ColorName;
		}

		private void btnAddRule_Click(object sender, System.EventArgs e)
		{
			if (SelectedRuleSet == null || CheckRule() == false)
				return;
			ArrayList rules = GetRules(SelectedRuleSet);
			FilenameRule rule = new FilenameRule();
			rule.RuleID = SelectedRuleSet.Id;
			rule.FilenameRuleStr = txtRule.Text.Trim();
			rule.ColorName = txtColorName.Text.Trim();
			rules.Add(rule);
			// The new rule is last, so its row is the one selected.
			ShowRules(rules.Count - 1);
		}

		private void btnChangeRule_Click(object sender, System.EventArgs e)
		{
			if (lvwRules.SelectedIndices.Count == 0 || CheckRule() == false)
				return;
			int index = lvwRules.SelectedIndices[0];
			FilenameRule rule = (FilenameRule)GetRules(SelectedRuleSet)[index];
			// Edited in place in the cached list, which OK writes out.
			rule.FilenameRuleStr = txtRule.Text.Trim();
			rule.ColorName = txtColorName.Text.Trim();
			ShowRules(index);
		}

		private void btnDeleteRule_Click(object sender, System.EventArgs e)
		{
			if (lvwRules.SelectedIndices.Count == 0)
				return;
			GetRules(SelectedRuleSet).RemoveAt(lvwRules.SelectedIndices[0]);
			ShowRules(-1);
		}
		#endregion

		/// <summary>
		/// The button's DialogResult closes the form after this returns; Cancel has no handler, so
		/// nothing is written. Every set with a cached list gets its rule file written, even when
		/// the list is empty.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			FilenameRule.SaveXmlFilenameRuleSets(_rulesFolder + FilenameRule.cfgFilenameRuleSets, _ruleSets);
			foreach (AppData ruleSet in _deletedRuleSets)	// first: a set added after a delete may reuse its id and file
				if (File.Exists(_rulesFolder + "\\" + ruleSet.Description))
					File.Delete(_rulesFolder + "\\" + ruleSet.Description);
			foreach (AppData ruleSet in _ruleSets)
				if (_rules.Contains(ruleSet.Id))
					FilenameRule.SaveXmlFilenameRules(_rulesFolder + "\\" + ruleSet.Description, (ArrayList)_rules[ruleSet.Id]);
		}
	}
}
