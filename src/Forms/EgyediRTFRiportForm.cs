/*
 * Lets the user tick employment relationships and RTF list templates, preview each template filled
 * in for a relationship, and print or export them. When the form is shown, it reloads the base
 * tables, loads the relationship grid with selection turned on, and fills the template grid from
 * the EgyediListak table. Switching to the list tab either opens one editable preview or builds a
 * list of (template, relationship) pairs that the previous/next buttons and the E/K keys step
 * through. Printing sends each pair through one NyomtatasBeallitasForm and then joins the output.
 * Template rows are written back to the database when the grid is validated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Data.Objects;
using Ber.CustomControls;

namespace Ber
{
	public class EgyediRTFRiportForm : OsForm
	{
		/// <summary>
		/// Hides the base form's logger with one named after this class.
		/// </summary>
		private static new readonly log4net.ILog log = log4net.LogManager.GetLogger
				 (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		public delegate void BezarEventHandler();
		/// <summary>
		/// Raised by megseButton_Click just before the form closes.
		/// </summary>
		public event BezarEventHandler BezarEvent;

		public EgyediRTFRiportForm()
		{
			InitializeComponent();

			// Hands these buttons and the tab control to the base form's keyboard handling; the
			// button captions name the Esc, Ctrl-N and Ctrl-T shortcuts.
			BillentyukezelesOsFormon = true;
			EscGomb = megseButton;
			CtrlNyomtatGomb = nyomtatButton;
			CtrlTorlesGomb = TorlesButton;
			FoTabControl = tabControl;
		}

		/// <summary>
		/// Handler for the base form's MegjelentEvent; the wait cursor is set and DoEvents is
		/// pumped first so the cursor appears before the blocking database loads.
		/// </summary>
		private void EgyediRTFRiportForm_MegjelentEvent()
		{
			Cursor = Cursors.WaitCursor;
			Application.DoEvents();

			// hogy több gépen fusson egyszerre, mindíg újra beolvassuk az enumokat
			Adatbazis.DB.AlaptablakSzamfejtesekFrissitese(true);

			// Set before GridBetoltese because the designer leaves it false; the print and preview
			// paths read the ticked relationships through Kivalsztottjogviszonyok.
			JogviszonyGridView.Kivalasztas = true;
			JogviszonyGridView.GridBetoltese();

			EgyediListaGridFeltoltese();

			ActiveControl = JogviszonyGridView;
			Cursor = Cursors.Default;
		}

		private void nyomtatButton_Click(object sender, EventArgs e)
		{
			// The batch path needs at least one ticked relationship and one ticked template;
			// otherwise only the current template row is printed for the current relationship.
			if (JogviszonyGridView.Kivalsztottjogviszonyok().Count > 0 && KijeloltEgyediListakSzama() > 0)
			{
				// One settings form serves the whole batch: each pair adds its output to it, and
				// OsszefuzesElkeszit joins everything after the loop.
				NyomtatasBeallitasForm nyomt = new NyomtatasBeallitasForm(false, true);

				// Fájlnév alapból.

				nyomt.FileNev = Segedeszkoz.CegDatumosString("listak") + ".pdf";

				// The form stays disabled while the settings popup is open, and VarAmigKeszenlesz
				// waits for it to close; Cancel returns before anything is printed.
				Enabled = false;
				PopupFormBeallitas(nyomt, MegjelenitesiMod.Lentrol, false, true);
				nyomt.VarAmigKeszenlesz();
				Enabled = true;
				Focus();
				if (nyomt.DialogResult == DialogResult.Cancel) return;

				// The bar advances once per relationship, not once per template.
				Program.foForm.progressBar.Maximum = JogviszonyGridView.Kivalsztottjogviszonyok().Count;
				Program.foForm.progressBar.Value = 0;
				Program.foForm.progressBar.Visible = true;

				Cursor = Cursors.WaitCursor;

				foreach (int JogAzon in JogviszonyGridView.Kivalsztottjogviszonyok())
				{
					Program.foForm.progressBar.Value++;

					foreach (DataGridViewRow dgvr in EgyediListaGridView.Rows)
					{
						// The checkbox is column 0 (KIVALASZT); rows with no Tag, such as a new
						// row, are skipped.
						if ((bool)((DataGridViewCheckBoxCell)dgvr.Cells[0]).FormattedValue && dgvr.Tag != null)
						{
							string fileNev = ((EgyediListak)dgvr.Tag).FileNev;

							// Each pair is reloaded into the single shared RTFViewer and then
							// handed by ref to the printer, so what gets printed is whatever the
							// viewer has just rendered.
							RTFViewer.Clear();
							RTFRiportEgyszeru RiportEgyszeru = new RTFRiportEgyszeru(fileNev, JogAzon);
							RTFViewer.Riport = RiportEgyszeru;
							tabControl.SelectedTab = EgyediListaTabPage;
							RTFViewer.Betolt(true, false);

							// Example: template "C:\lists\berlap.rtf" gives the prefix "berlap_",
							// and the person's full name, an underscore and the tax id are then
							// appended.
							string prefix = NevFilenevbol(((EgyediListak)dgvr.Tag).FileNev);

							// személy név
							JOGVISZONY jog = Adatbazis.DB.DbForintBer.JOGVISZONY.FirstOrDefault(j => j.JOGAZON == JogAzon);
							if (jog != null) prefix += Segedeszkoz.TeljesNev(jog.SZEMELY) + "_" + jog.SZEMELY.ADOAZON;

							// A zero result becomes 1, so every ticked template prints at least
							// once.
							short kelleniPeldany = (short)Segedeszkoz.toDecimal(dgvr.Cells[PELDANY.Index].FormattedValue.ToString());
							if (kelleniPeldany == 0) kelleniPeldany = 1;

							nyomt.RiportNyomtatasElkeszit(ref RTFViewer, prefix, kelleniPeldany);
						}
					}
				}

				nyomt.OsszefuzesElkeszit();

				Cursor = Cursors.Default;
				Application.DoEvents();

				Program.foForm.progressBar.Visible = false;
			}
			else
				if (EgyediListaGridView.CurrentCell != null)
					if (JogviszonyGridView.AktualisJogviszony() != null)
					{
						// This path does not reload RTFViewer; it prints whatever the viewer holds
						// at the moment, normally the preview loaded by the tab switch.
						EgyediListak egyedilistak = (EgyediListak)EgyediListaGridView.Rows[EgyediListaGridView.CurrentCell.OwningRow.Index].Tag;
						if (egyedilistak == null)
							return;

						string prefix = NevFilenevbol(egyedilistak.FileNev);

						// személy név
						int jogAzon = JogviszonyGridView.AktualisJogviszony() ?? -1;
						JOGVISZONY jog = Adatbazis.DB.DbForintBer.JOGVISZONY.FirstOrDefault(j => j.JOGAZON == jogAzon);
						if (jog != null) prefix += Segedeszkoz.TeljesNev(jog.SZEMELY) + "_" + jog.SZEMELY.ADOAZON;

						// Unlike the batch path, the default file name here is the bare prefix
						// with no ".pdf" appended.
						NyomtatasBeallitasForm nyomt = new NyomtatasBeallitasForm(false, false);
						nyomt.FileNev = prefix;

						Enabled = false;
						PopupFormBeallitas(nyomt, MegjelenitesiMod.Lentrol, false, true);
						nyomt.VarAmigKeszenlesz();
						Enabled = true;
						Focus();
						if (nyomt.DialogResult == DialogResult.Cancel) return;

						tabControl.SelectedTab = EgyediListaTabPage;
						short kelleniPeldany = (short)Segedeszkoz.toDecimal(EgyediListaGridView.Rows[EgyediListaGridView.CurrentCell.OwningRow.Index].Cells[PELDANY.Index].FormattedValue.ToString());
						if (kelleniPeldany == 0) kelleniPeldany = 1;

						nyomt.RiportNyomtatasElkeszit(ref RTFViewer, prefix, kelleniPeldany);
					}
		}

		/// <summary>
		/// Returns the file name without its folder or extension, followed by "_" unless
		/// kellVegerealahuzas is false; for example, "C:\x\berlap.rtf" gives "berlap_". With no
		/// extension, Replace receives an empty old value and throws, and with null input the call
		/// on null throws; both cases fall back to "lista".
		/// </summary>
		private string NevFilenevbol(string fileNev, bool kellVegerealahuzas = true)
		{
			try
			{
				fileNev = System.IO.Path.GetFileName(fileNev);
				fileNev = fileNev.Replace(System.IO.Path.GetExtension(fileNev), "");
			}
			catch
			{
				fileNev = "lista";
			}

			return fileNev + (kellVegerealahuzas ? "_" : "");
		}

		private void EgyediListaGridFeltoltese()
		{
			// Each row's Tag holds its EgyediListak entity, which later saves and deletes act on;
			// a null Peldanyszam is shown as 1.
			EgyediListaGridView.Rows.Clear();
			foreach (EgyediListak eli in Adatbazis.DB.DbForintBer.EgyediListak.OrderBy(i => i.Megnevezes))
			{
				// Cell values in column order: unticked, name, path, browse caption, copy count.
				int sorIdx = EgyediListaGridView.Rows.Add(false, eli.Megnevezes, eli.FileNev, "...", (eli.Peldanyszam ?? 1).ToString());
				EgyediListaGridView.Rows[sorIdx].Tag = eli;
			}
		}

		private void megseButton_Click(object sender, EventArgs e)
		{
			if (BezarEvent != null)
				BezarEvent.Invoke();

			Close();
		}

		/// <summary>
		/// One (template, relationship) pair in the step-through preview list.
		/// </summary>
		struct JogviszonyLista
		{
			public EgyediListak egyediLista;
			public int JogAzon;
		};

		/// <summary>
		/// Built by tabControl_SelectedIndexChanged; the position is moved by the previous/next
		/// buttons and read by BetolteEgyediListaListarol.
		/// </summary>
		List<JogviszonyLista> JogviszonyListaLista;
		int JogviszonyListaListaPozicio;

		/// <summary>
		/// Only the single-preview branch sets this.
		/// </summary>
		int UtolsoKivJogviszony;
		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The viewer is read-only by default; only the single preview below makes it editable.
			RTFViewer.ReadOnly = true;

			// The else branch belongs to the inner if, so selecting the settings tab only resets
			// ReadOnly. The single preview is used when a template row and a relationship are
			// current and nothing is ticked in either grid.
			if (tabControl.SelectedTab == EgyediListaTabPage)
				if (EgyediListaGridView.CurrentCell != null
						 && JogviszonyGridView.AktualisJogviszony() != null
						 && JogviszonyGridView.Kivalsztottjogviszonyok().Count == 0
						 && KijeloltEgyediListakSzama() == 0
						 && !EgyediListaGridView.CurrentCell.OwningRow.IsNewRow)
				{
					UtolsoKivJogviszony = (int)JogviszonyGridView.AktualisJogviszony();

					EgyediListak egyedilistak = (EgyediListak)EgyediListaGridView.Rows[EgyediListaGridView.CurrentCell.OwningRow.Index].Tag;
					if (egyedilistak == null)
						return;

					string fileName = egyedilistak.FileNev;

					RTFViewer.ReadOnly = false;

					RTFViewer.Clear();
					RTFRiportEgyszeru RiportEgyszeru = new RTFRiportEgyszeru(fileName, UtolsoKivJogviszony);
					RTFViewer.Riport = RiportEgyszeru;
					RTFViewer.Betolt(true, true);
				}
				else
				{
					RTFViewer.Clear();

					// Built relationship by relationship: 2 ticked relationships and 3 ticked
					// templates give 6 entries, with the first relationship's three templates
					// first. If the list is empty, nothing is loaded and the viewer stays cleared.
					JogviszonyListaLista = new List<JogviszonyLista>();

					foreach (int JogAzon in JogviszonyGridView.Kivalsztottjogviszonyok())
						foreach (DataGridViewRow dgvr in EgyediListaGridView.Rows)
							if ((bool)((DataGridViewCheckBoxCell)dgvr.Cells[0]).FormattedValue && !dgvr.IsNewRow)
							{
								JogviszonyLista jogv;
								jogv.egyediLista = (EgyediListak)dgvr.Tag;

								if (jogv.egyediLista != null)
								{
									jogv.JogAzon = JogAzon;
									JogviszonyListaLista.Add(jogv);
								}

							}

					JogviszonyListaListaPozicio = 0;
					BetolteEgyediListaListarol();
				}
		}

		/// <summary>
		/// Counts ticked template rows, leaving out the grid's new row.
		/// </summary>
		private int KijeloltEgyediListakSzama()
		{
			int schk = 0;
			foreach (DataGridViewRow dgvr in EgyediListaGridView.Rows)
				if ((bool)((DataGridViewCheckBoxCell)dgvr.Cells[0]).FormattedValue && !dgvr.IsNewRow) schk++;
			return schk;
		}

		private void BetolteEgyediListaListarol()
		{
			// Keeps the position within 0..Count-1 and does nothing before the list has been
			// built.
			if (JogviszonyListaLista == null || JogviszonyListaListaPozicio < 0 || JogviszonyListaListaPozicio >= JogviszonyListaLista.Count) return;

			JogviszonyLista jogv = JogviszonyListaLista[JogviszonyListaListaPozicio];

			tabControl.SelectedTab = EgyediListaTabPage;
			Application.DoEvents();

			string fileName = jogv.egyediLista.FileNev;

			RTFViewer.ReadOnly = true;

			RTFViewer.Clear();
			RTFRiportEgyszeru RiportEgyszeru = new RTFRiportEgyszeru(fileName, jogv.JogAzon);
			RTFViewer.Riport = RiportEgyszeru;
			RTFViewer.Betolt(true, true);
		}

		private void elozoButton_Click(object sender, EventArgs e)
		{
			// Stops at the first entry; no wrap-around.
			if (JogviszonyListaLista != null && JogviszonyListaListaPozicio > 0)
			{
				JogviszonyListaListaPozicio--;
				BetolteEgyediListaListarol();
			}
		}

		private void kovButton_Click(object sender, EventArgs e)
		{
			// Stops at the last entry; no wrap-around.
			if (JogviszonyListaLista != null && JogviszonyListaListaPozicio < JogviszonyListaLista.Count - 1)
			{
				JogviszonyListaListaPozicio++;
				BetolteEgyediListaListarol();
			}
		}

		private void EgyediRTFRiportForm_KeyDown(object sender, KeyEventArgs e)
		{
			// Skipped when focus is in a text-like control, so typing E or K there is not taken as
			// navigation.
			if (e.Handled) return;

			if (EzTextBoxJellegu(ActiveControl)) return;

			if (e.KeyCode == Keys.E)
			{
				e.Handled = true;
				elozoButton.PerformClick();
				return;
			}

			if (e.KeyCode == Keys.K)
			{
				e.Handled = true;
				kovButton.PerformClick();
				return;
			}
		}

		private void TorlesButton_Click(object sender, EventArgs e)
		{
			if (EgyediListaGridView.CurrentRow != null && !EgyediListaGridView.CurrentRow.IsNewRow)
			{
				// The default button is the second one, so pressing Enter does not delete.
				if (MsgBox.Show("Biztosan törli?", "Törlés", MsgButtons.YesNo, MsgBoxIcon.Question, MessageBoxDefaultButton.Button2) != MsgBoxDialogResult.Yes) return;

				EgyediListak eli = (EgyediListak)EgyediListaGridView.CurrentRow.Tag;
				// A row with no Tag is only removed from the grid; the save still runs.
				if (eli != null) Adatbazis.DB.DbForintBer.DeleteObject(eli);

				Adatbazis.DB.SaveDB(true, true, false);

				EgyediListaGridView.Rows.Remove(EgyediListaGridView.CurrentRow);
			}
		}

		/// <summary>
		/// Non-admin users can add new rows (Tag null) but cannot change existing ones. Megnevezes
		/// is taken from the path without the underscore, a copy count of 0 is stored as 1, and
		/// each changed row is saved at once. Setting Tag ensures the next save updates this entity
		/// instead of inserting another.
		/// </summary>
		private void AdatokMentese()
		{
			foreach (DataGridViewRow dgvr in EgyediListaGridView.Rows)
				if (!dgvr.IsNewRow)
				{
					EgyediListak eli = (EgyediListak)dgvr.Tag;
					if (Globalis.Felhasznalo.Admin() || eli == null)
					{
						if (eli == null)
						{
							eli = new EgyediListak();
							Adatbazis.DB.DbForintBer.AddToEgyediListak(eli);
						}

						eli.Megnevezes = NevFilenevbol(dgvr.Cells[FILENEV.Index].FormattedValue.ToString(), false);
						eli.FileNev = dgvr.Cells[FILENEV.Index].FormattedValue.ToString();

						int megengedett = (int)Segedeszkoz.toDecimal(dgvr.Cells[PELDANY.Index].FormattedValue.ToString());
						if (megengedett == 0) megengedett = 1;
						eli.Peldanyszam = megengedett;

						Adatbazis.DB.SaveDB(true, true, false);

						dgvr.Tag = eli;
					}
				}
		}

		/// <summary>
		/// Leaving the grid writes every row back through AdatokMentese.
		/// </summary>
		private void EgyediListaGridView_Validated(object sender, EventArgs e)
		{
			AdatokMentese();
		}

		/// <summary>
		/// The BROWSE cell fills in both the path and the name. It then enters edit mode on the
		/// path cell, queues a space keystroke, pumps messages so the keystroke is processed, ends
		/// the edit, and clears the path error.
		/// </summary>
		private void EgyediListaGridView_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (BROWSE.Index == e.ColumnIndex && e.RowIndex >= 0)
			{
				if (openFileDialogRTF.ShowDialog() == DialogResult.OK)
				{
					EgyediListaGridView.Rows[e.RowIndex].Cells[FILENEV.Index].Value = openFileDialogRTF.FileName;
					EgyediListaGridView.Rows[e.RowIndex].Cells[NEV.Index].Value = NevFilenevbol(openFileDialogRTF.FileName, false);

					EgyediListaGridView.CurrentCell = EgyediListaGridView.Rows[e.RowIndex].Cells[FILENEV.Index];
					EgyediListaGridView.BeginEdit(false);
					SendKeys.Send(" ");
					Application.DoEvents();
					EgyediListaGridView.EndEdit();

					EgyediListaGridView.Rows[e.RowIndex].Cells[FILENEV.Index].ErrorText = "";
				}
			}
		}

		private void EgyediListaGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == FILENEV.Index)
			{
				DataGridViewCell bc = EgyediListaGridView.Rows[e.RowIndex].Cells[FILENEV.Index];

				string value = bc.FormattedValue.ToString();

				// An empty path is accepted; a non-empty path that does not exist on disk gets an
				// error mark.
				if (value != "" && !System.IO.File.Exists(value))
				{
					bc.ErrorText = "Érvénytelen állománynév!";
					return;
				}

				bc.ErrorText = "";
			}
		}

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The code reads cell 0 as the tick checkbox and looks up the other cells through the
		/// column objects, so KIVALASZT must stay the first column.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle listaCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle jogviszonyCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle browseCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.labelFH90 = new System.Windows.Forms.Label();
			this.beallitasokTabPage = new System.Windows.Forms.TabPage();
			this.groupBoxControl1 = new GroupBoxControl();
			this.TorlesButton = new System.Windows.Forms.Button();
			this.EgyediListaGridView = new GridViewControl();
			this.SzemelyekgroupBox = new GroupBoxControl();
			this.JogviszonyGridView = new Ber.CustomControls.JogviszonyGrid(this.components);
			this.nyomtatButton = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.EgyediListaTabPage = new System.Windows.Forms.TabPage();
			this.elozoButton = new System.Windows.Forms.Button();
			this.kovButton = new System.Windows.Forms.Button();
			this.RTFViewer = new Ber.CustomControls.RTFViewer();
			this.megseButton = new System.Windows.Forms.Button();
			this.openFileDialogRTF = new System.Windows.Forms.OpenFileDialog();
			this.KIVALASZT = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.NEV = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FILENEV = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.BROWSE = new System.Windows.Forms.DataGridViewButtonColumn();
			this.PELDANY = new System.Windows.Forms.DataGridViewComboBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).BeginInit();
			this.beallitasokTabPage.SuspendLayout();
			this.groupBoxControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.EgyediListaGridView)).BeginInit();
			this.SzemelyekgroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.JogviszonyGridView)).BeginInit();
			this.tabControl.SuspendLayout();
			this.EgyediListaTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelFH90
			// 
			this.labelFH90.BackColor = System.Drawing.Color.Transparent;
			this.labelFH90.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelFH90.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelFH90.Location = new System.Drawing.Point(0, 0);
			this.labelFH90.Name = "labelFH90";
			this.labelFH90.Size = new System.Drawing.Size(1003, 35);
			this.labelFH90.TabIndex = 8;
			this.labelFH90.Text = "Egyedi listák nyomtatása";
			this.labelFH90.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// beallitasokTabPage
			// 
			this.beallitasokTabPage.Controls.Add(this.groupBoxControl1);
			this.beallitasokTabPage.Controls.Add(this.SzemelyekgroupBox);
			this.beallitasokTabPage.Location = new System.Drawing.Point(4, 25);
			this.beallitasokTabPage.Name = "beallitasokTabPage";
			this.beallitasokTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.beallitasokTabPage.Size = new System.Drawing.Size(994, 551);
			this.beallitasokTabPage.TabIndex = 0;
			this.beallitasokTabPage.Text = "Beállítások";
			this.beallitasokTabPage.UseVisualStyleBackColor = true;
			// 
			// groupBoxControl1
			// 
			this.groupBoxControl1.BorderColor = System.Drawing.Color.Gray;
			this.groupBoxControl1.Controls.Add(this.TorlesButton);
			this.groupBoxControl1.Controls.Add(this.EgyediListaGridView);
			this.groupBoxControl1.GradientEndColor = System.Drawing.SystemColors.Control;
			this.groupBoxControl1.GradientStartColor = System.Drawing.Color.White;
			this.groupBoxControl1.HeaderBoxFill = false;
			this.groupBoxControl1.HeaderColor = System.Drawing.Color.LightCoral;
			this.groupBoxControl1.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.groupBoxControl1.HeaderMargin = new System.Drawing.Size(0, 0);
			this.groupBoxControl1.HeaderPosition = GroupBoxControl.HeaderPositioning.Left;
			this.groupBoxControl1.HeaderText = "Válassza ki a listákat";
			this.groupBoxControl1.Image = null;
			this.groupBoxControl1.ImageLocation = new System.Drawing.Point(4, 4);
			this.groupBoxControl1.IsInfoBox = false;
			this.groupBoxControl1.Location = new System.Drawing.Point(2, 264);
			this.groupBoxControl1.MinimumSize = new System.Drawing.Size(179, 25);
			this.groupBoxControl1.ModernStyle = true;
			this.groupBoxControl1.Name = "groupBoxControl1";
			this.groupBoxControl1.Size = new System.Drawing.Size(982, 281);
			this.groupBoxControl1.TabIndex = 1;
			// 
			// TorlesButton
			// 
			this.TorlesButton.BackColor = System.Drawing.Color.Transparent;
			this.TorlesButton.Location = new System.Drawing.Point(838, 247);
			this.TorlesButton.Name = "TorlesButton";
			this.TorlesButton.Size = new System.Drawing.Size(141, 27);
			this.TorlesButton.TabIndex = 5;
			this.TorlesButton.Text = "Törlés (Ctrl-T)";
			this.TorlesButton.UseVisualStyleBackColor = false;
			this.TorlesButton.Click += new System.EventHandler(this.TorlesButton_Click);
			// 
			// EgyediListaGridView
			// 
			this.EgyediListaGridView.AtugorjaNemolvashatoCellakat = false;
			this.EgyediListaGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.EgyediListaGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.EgyediListaGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.EgyediListaGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.KIVALASZT,
			this.NEV,
			this.FILENEV,
			this.BROWSE,
			this.PELDANY});
			this.EgyediListaGridView.ComboBoxLenyilik = false;
			this.EgyediListaGridView.CsakSzamTipusuMezok = false;
			listaCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			listaCellStyle.BackColor = System.Drawing.SystemColors.Window;
			listaCellStyle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			listaCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			listaCellStyle.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
			listaCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			listaCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.EgyediListaGridView.DefaultCellStyle = listaCellStyle;
			this.EgyediListaGridView.DynamicBackGround = true;
			this.EgyediListaGridView.errorProvider = null;
			this.EgyediListaGridView.KeresesEngedelyezett = true;
			this.EgyediListaGridView.Location = new System.Drawing.Point(7, 22);
			this.EgyediListaGridView.Name = "EgyediListaGridView";
			this.EgyediListaGridView.NemKellCombotNyitniLegkozelebb = false;
			this.EgyediListaGridView.RowHeadersWidth = 30;
			this.EgyediListaGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.EgyediListaGridView.Size = new System.Drawing.Size(972, 219);
			this.EgyediListaGridView.TabIndex = 0;
			this.EgyediListaGridView.UresCellabolEnterreKovetkezoCella = false;
			this.EgyediListaGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.EgyediListaGridView_CellClick);
			this.EgyediListaGridView.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.EgyediListaGridView_CellValidated);
			this.EgyediListaGridView.Validated += new System.EventHandler(this.EgyediListaGridView_Validated);
			// 
			// SzemelyekgroupBox
			// 
			this.SzemelyekgroupBox.BorderColor = System.Drawing.Color.Gray;
			this.SzemelyekgroupBox.Controls.Add(this.JogviszonyGridView);
			this.SzemelyekgroupBox.GradientEndColor = System.Drawing.SystemColors.Control;
			this.SzemelyekgroupBox.GradientStartColor = System.Drawing.Color.White;
			this.SzemelyekgroupBox.HeaderBoxFill = false;
			this.SzemelyekgroupBox.HeaderColor = System.Drawing.Color.LightCoral;
			this.SzemelyekgroupBox.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.SzemelyekgroupBox.HeaderMargin = new System.Drawing.Size(0, 0);
			this.SzemelyekgroupBox.HeaderPosition = GroupBoxControl.HeaderPositioning.Left;
			this.SzemelyekgroupBox.HeaderText = "Válassza ki a jogviszonyokat";
			this.SzemelyekgroupBox.Image = null;
			this.SzemelyekgroupBox.ImageLocation = new System.Drawing.Point(4, 4);
			this.SzemelyekgroupBox.IsInfoBox = false;
			this.SzemelyekgroupBox.Location = new System.Drawing.Point(5, 6);
			this.SzemelyekgroupBox.MinimumSize = new System.Drawing.Size(231, 25);
			this.SzemelyekgroupBox.ModernStyle = true;
			this.SzemelyekgroupBox.Name = "SzemelyekgroupBox";
			this.SzemelyekgroupBox.Size = new System.Drawing.Size(982, 252);
			this.SzemelyekgroupBox.TabIndex = 0;
			// 
			// JogviszonyGridView
			// 
			this.JogviszonyGridView.AtugorjaNemolvashatoCellakat = false;
			this.JogviszonyGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.JogviszonyGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.JogviszonyGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.JogviszonyGridView.ComboBoxLenyilik = false;
			this.JogviszonyGridView.CsakSzamTipusuMezok = false;
			jogviszonyCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			jogviszonyCellStyle.BackColor = System.Drawing.SystemColors.Window;
			jogviszonyCellStyle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			jogviszonyCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			jogviszonyCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			jogviszonyCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			jogviszonyCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.JogviszonyGridView.DefaultCellStyle = jogviszonyCellStyle;
			this.JogviszonyGridView.DynamicBackGround = true;
			this.JogviszonyGridView.errorProvider = null;
			this.JogviszonyGridView.KeresesEngedelyezett = true;
			this.JogviszonyGridView.Kivalasztas = false;
			this.JogviszonyGridView.Location = new System.Drawing.Point(4, 23);
			this.JogviszonyGridView.Megjegyzes = false;
			this.JogviszonyGridView.Name = "JogviszonyGridView";
			this.JogviszonyGridView.NemKellCombotNyitniLegkozelebb = false;
			this.JogviszonyGridView.Size = new System.Drawing.Size(975, 226);
			this.JogviszonyGridView.SzemelyFilter = null;
			this.JogviszonyGridView.TabIndex = 0;
			this.JogviszonyGridView.Tipus = null;
			this.JogviszonyGridView.UresCellabolEnterreKovetkezoCella = false;
			// 
			// nyomtatButton
			// 
			this.nyomtatButton.BackColor = System.Drawing.Color.Transparent;
			this.nyomtatButton.Location = new System.Drawing.Point(835, 523);
			this.nyomtatButton.Name = "nyomtatButton";
			this.nyomtatButton.Size = new System.Drawing.Size(156, 25);
			this.nyomtatButton.TabIndex = 2;
			this.nyomtatButton.Text = "Nyomtat (Ctrl-N)";
			this.nyomtatButton.UseVisualStyleBackColor = false;
			this.nyomtatButton.Click += new System.EventHandler(this.nyomtatButton_Click);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.beallitasokTabPage);
			this.tabControl.Controls.Add(this.EgyediListaTabPage);
			this.tabControl.Location = new System.Drawing.Point(0, 41);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(1002, 580);
			this.tabControl.TabIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// EgyediListaTabPage
			// 
			this.EgyediListaTabPage.Controls.Add(this.elozoButton);
			this.EgyediListaTabPage.Controls.Add(this.kovButton);
			this.EgyediListaTabPage.Controls.Add(this.nyomtatButton);
			this.EgyediListaTabPage.Controls.Add(this.RTFViewer);
			this.EgyediListaTabPage.Location = new System.Drawing.Point(4, 25);
			this.EgyediListaTabPage.Name = "EgyediListaTabPage";
			this.EgyediListaTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.EgyediListaTabPage.Size = new System.Drawing.Size(994, 551);
			this.EgyediListaTabPage.TabIndex = 5;
			this.EgyediListaTabPage.Text = "Lista";
			this.EgyediListaTabPage.UseVisualStyleBackColor = true;
			// 
			// elozoButton
			// 
			this.elozoButton.BackColor = System.Drawing.Color.Transparent;
			this.elozoButton.Location = new System.Drawing.Point(322, 523);
			this.elozoButton.Name = "elozoButton";
			this.elozoButton.Size = new System.Drawing.Size(185, 24);
			this.elozoButton.TabIndex = 4;
			this.elozoButton.Text = "Előző nyilatkozat (E)";
			this.elozoButton.UseVisualStyleBackColor = false;
			this.elozoButton.Click += new System.EventHandler(this.elozoButton_Click);
			// 
			// kovButton
			// 
			this.kovButton.BackColor = System.Drawing.Color.Transparent;
			this.kovButton.Location = new System.Drawing.Point(513, 523);
			this.kovButton.Name = "kovButton";
			this.kovButton.Size = new System.Drawing.Size(195, 24);
			this.kovButton.TabIndex = 3;
			this.kovButton.Text = "Következő nyilatkozat (K)";
			this.kovButton.UseVisualStyleBackColor = false;
			this.kovButton.Click += new System.EventHandler(this.kovButton_Click);
			// 
			// RTFViewer
			// 
			this.RTFViewer.BackColor = System.Drawing.Color.White;
			this.RTFViewer.Dock = System.Windows.Forms.DockStyle.Top;
			this.RTFViewer.DokumentumNev = "ElviTo Ber dokumentum";
			this.RTFViewer.Font = new System.Drawing.Font("Verdana", 9.75F);
			this.RTFViewer.jogviszony = null;
			this.RTFViewer.KulsoFiletHasznal = true;
			this.RTFViewer.Location = new System.Drawing.Point(3, 3);
			this.RTFViewer.Margin = new System.Windows.Forms.Padding(4);
			this.RTFViewer.Name = "RTFViewer";
			this.RTFViewer.ReadOnly = true;
			this.RTFViewer.Riport = null;
			this.RTFViewer.RiportFileNev = null;
			this.RTFViewer.Size = new System.Drawing.Size(988, 517);
			this.RTFViewer.szamfejt = null;
			this.RTFViewer.szemely = null;
			this.RTFViewer.TabIndex = 0;
			this.RTFViewer.vallalat = null;
			this.RTFViewer.ZoomPercent = 100;
			// 
			// megseButton
			// 
			this.megseButton.BackColor = System.Drawing.Color.Transparent;
			this.megseButton.Location = new System.Drawing.Point(8, 627);
			this.megseButton.Name = "megseButton";
			this.megseButton.Size = new System.Drawing.Size(139, 25);
			this.megseButton.TabIndex = 1;
			this.megseButton.Text = "Bezár (Esc)";
			this.megseButton.UseVisualStyleBackColor = false;
			this.megseButton.Click += new System.EventHandler(this.megseButton_Click);
			// 
			// openFileDialogRTF
			// 
			this.openFileDialogRTF.Filter = "RTF állományok (*.rtf)|*.rtf";
			this.openFileDialogRTF.RestoreDirectory = true;
			this.openFileDialogRTF.SupportMultiDottedExtensions = true;
			// 
			// KIVALASZT
			// 
			this.KIVALASZT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.KIVALASZT.HeaderText = " ";
			this.KIVALASZT.Name = "KIVALASZT";
			this.KIVALASZT.Width = 30;
			// 
			// NEV
			// 
			this.NEV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.NEV.HeaderText = "Név";
			this.NEV.Name = "NEV";
			this.NEV.ReadOnly = true;
			this.NEV.Width = 58;
			// 
			// FILENEV
			// 
			this.FILENEV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.FILENEV.HeaderText = "állomány elérési útja";
			this.FILENEV.Name = "FILENEV";
			this.FILENEV.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// BROWSE
			// 
			this.BROWSE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			browseCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			browseCellStyle.NullValue = "...";
			this.BROWSE.DefaultCellStyle = browseCellStyle;
			this.BROWSE.HeaderText = "";
			this.BROWSE.Name = "BROWSE";
			this.BROWSE.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.BROWSE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.BROWSE.Width = 30;
			// 
			// PELDANY
			// 
			this.PELDANY.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.PELDANY.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.PELDANY.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PELDANY.HeaderText = "Példányszám";
			this.PELDANY.Items.AddRange(new object[] {
			"1",
			"2",
			"3",
			"4",
			"5",
			"6",
			"7",
			"8",
			"9",
			"10"});
			this.PELDANY.Name = "PELDANY";
			this.PELDANY.Width = 98;
			// 
			// EgyediRTFRiportForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1003, 663);
			this.Controls.Add(this.megseButton);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.labelFH90);
			this.Megjelenites = OsForm.MegjelenitesiMod.Jobbrol;
			this.Name = "EgyediRTFRiportForm";
			this.Text = "EgyediRTFRiportForm";
			this.MegjelentEvent += new OsForm.MegjelentEventHandler(this.EgyediRTFRiportForm_MegjelentEvent);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EgyediRTFRiportForm_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).EndInit();
			this.beallitasokTabPage.ResumeLayout(false);
			this.groupBoxControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.EgyediListaGridView)).EndInit();
			this.SzemelyekgroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.JogviszonyGridView)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.EgyediListaTabPage.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label labelFH90;
		private System.Windows.Forms.TabPage beallitasokTabPage;
		private GroupBoxControl SzemelyekgroupBox;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.Button megseButton;
		private System.Windows.Forms.Button nyomtatButton;
		private Ber.CustomControls.JogviszonyGrid JogviszonyGridView;
		private System.Windows.Forms.TabPage EgyediListaTabPage;
		private Ber.CustomControls.RTFViewer RTFViewer;
		private GroupBoxControl groupBoxControl1;
		private GridViewControl EgyediListaGridView;
		private System.Windows.Forms.Button elozoButton;
		private System.Windows.Forms.Button kovButton;
		private System.Windows.Forms.Button TorlesButton;
		private System.Windows.Forms.OpenFileDialog openFileDialogRTF;
		private System.Windows.Forms.DataGridViewCheckBoxColumn KIVALASZT;
		private System.Windows.Forms.DataGridViewTextBoxColumn NEV;
		private System.Windows.Forms.DataGridViewTextBoxColumn FILENEV;
		private System.Windows.Forms.DataGridViewButtonColumn BROWSE;
		/// <summary>
		/// Offers the copy counts "1" to "10" as strings, which are parsed back with
		/// Segedeszkoz.toDecimal.
		/// </summary>
		private System.Windows.Forms.DataGridViewComboBoxColumn PELDANY;
	}
}
