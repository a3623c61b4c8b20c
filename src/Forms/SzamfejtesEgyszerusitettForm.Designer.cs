namespace Ber
{
    partial class SzamfejtesEgyszerusitettForm
    {
        System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected System.Windows.Forms.Label label5;
        protected System.Windows.Forms.MaskedTextBox kilepesTextBox;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.MaskedTextBox belepesTextBox;
        protected System.Windows.Forms.Label KotelezoFizBerLabel;
        protected System.Windows.Forms.Label label3;

        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.belepesTextBox = new System.Windows.Forms.MaskedTextBox();
            this.kilepesTextBox = new System.Windows.Forms.MaskedTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.KotelezoFizBerLabel = new System.Windows.Forms.Label();
            this.adatokTabPage.SuspendLayout();
            this.MaganszamelyGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).BeginInit();
            this.SuspendLayout();
            // 
            // kifnapTextBox
            // 
            this.kifnapTextBox.Location = new System.Drawing.Point(242, 37);
            // 
            // kifnapLabel
            // 
            this.kifnapLabel.Location = new System.Drawing.Point(123, 40);
            // 
            // adatokTabPage
            // 
            this.adatokTabPage.Controls.Add(this.KotelezoFizBerLabel);
            this.adatokTabPage.Controls.Add(this.label3);
            this.adatokTabPage.Controls.Add(this.label5);
            this.adatokTabPage.Controls.Add(this.kilepesTextBox);
            this.adatokTabPage.Controls.Add(this.label2);
            this.adatokTabPage.Controls.Add(this.belepesTextBox);
            this.adatokTabPage.Controls.SetChildIndex(this.AdomentesOsszegCalcBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.AdomentesOsszegLabel, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.kifnapTextBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.kifnapLabel, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.betSzabKorrCalcBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.label15, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.nemRendszLabel, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.betSzabKorrLabel, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.tbEllatasokLabel, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.LevonasokOszesenLabel, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.egyebJuttOsszegTextBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.nemRendszTextBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.tbEllatasokTextBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.levonasokOsszegTextBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.NaptarButton, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.FizTavolNapLabel, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.tavolletFTextBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.tavolletNFTextBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.NemFizTavolNapLabel, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.FizetettTavolletButton, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.NemFizetettTavolletButton, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.LedolgozottOrakLabel, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.LedolgozottOrakCalcBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.LedolgozottNapokLabel, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.LedolgozottNapokCalcBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.EgyebJuttatasokButton, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.NemRendszeresJovedelmekButton, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.TBEllatasokButton, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.LevonasokButton, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.tavolletFOraTextBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.FizTavoOraLabel, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.NaptarLabel, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.BetegszabadsagraJaroDijCalcBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.BetegszabadsagraJaroDijLabel, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.betSzabKorrNapCalcBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.betSzabKorrNapLabel, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.JogviszonyButton, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.AdokotelesOsszegCalcBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.AdokotelesOsszegLabel, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.belepesTextBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.label2, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.kilepesTextBox, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.label5, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.label3, 0);
            this.adatokTabPage.Controls.SetChildIndex(this.KotelezoFizBerLabel, 0);
            // 
            // tavolletFTextBox
            // 
            this.tavolletFTextBox.Location = new System.Drawing.Point(240, 66);
            // 
            // FizTavolNapLabel
            // 
            this.FizTavolNapLabel.Location = new System.Drawing.Point(83, 69);
            // 
            // tavolletNFTextBox
            // 
            this.tavolletNFTextBox.Location = new System.Drawing.Point(240, 95);
            // 
            // NemFizTavolNapLabel
            // 
            this.NemFizTavolNapLabel.Location = new System.Drawing.Point(53, 98);
            // 
            // FizetettTavolletButton
            // 
            this.FizetettTavolletButton.Location = new System.Drawing.Point(376, 66);
            // 
            // NemFizetettTavolletButton
            // 
            this.NemFizetettTavolletButton.Location = new System.Drawing.Point(291, 95);
            // 
            // FizTavoOraLabel
            // 
            this.FizTavoOraLabel.Location = new System.Drawing.Point(289, 69);
            // 
            // tavolletFOraTextBox
            // 
            this.tavolletFOraTextBox.Location = new System.Drawing.Point(326, 66);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(72, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 16);
            this.label2.TabIndex = 51;
            this.label2.Text = "Jogviszony időtartama:";
            // 
            // belepesTextBox
            // 
            this.belepesTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.belepesTextBox.Location = new System.Drawing.Point(240, 7);
            this.belepesTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.belepesTextBox.Mask = "0000\\.00\\.00";
            this.belepesTextBox.Name = "belepesTextBox";
            this.belepesTextBox.ReadOnly = true;
            this.belepesTextBox.Size = new System.Drawing.Size(83, 23);
            this.belepesTextBox.TabIndex = 0;
            this.belepesTextBox.TabStop = false;
            // 
            // kilepesTextBox
            // 
            this.kilepesTextBox.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.kilepesTextBox.Location = new System.Drawing.Point(348, 7);
            this.kilepesTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.kilepesTextBox.Mask = "0000\\.00\\.00";
            this.kilepesTextBox.Name = "kilepesTextBox";
            this.kilepesTextBox.ReadOnly = true;
            this.kilepesTextBox.Size = new System.Drawing.Size(83, 23);
            this.kilepesTextBox.TabIndex = 1;
            this.kilepesTextBox.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(328, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 16);
            this.label5.TabIndex = 53;
            this.label5.Text = "-";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(546, 264);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(178, 16);
            this.label3.TabIndex = 56;
            this.label3.Text = "Kötelezően fizetendő bér:";
            // 
            // KotelezoFizBerLabel
            // 
            this.KotelezoFizBerLabel.AutoSize = true;
            this.KotelezoFizBerLabel.BackColor = System.Drawing.Color.Transparent;
            this.KotelezoFizBerLabel.Location = new System.Drawing.Point(725, 264);
            this.KotelezoFizBerLabel.Name = "KotelezoFizBerLabel";
            this.KotelezoFizBerLabel.Size = new System.Drawing.Size(0, 16);
            this.KotelezoFizBerLabel.TabIndex = 57;
            // 
            // SzamfejtesEgyszerusitettForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1003, 663);
            this.Name = "SzamfejtesEgyszerusitettForm";
            this.Text = "SzamfejtesEgyszerusitettForm";
            this.MegjelentEvent += new Ber.OsForm.MegjelentEventHandler(this.SzamfejtesEgyszerusitettForm_MegjelentEvent);
            this.adatokTabPage.ResumeLayout(false);
            this.adatokTabPage.PerformLayout();
            this.MaganszamelyGroupBox.ResumeLayout(false);
            this.MaganszamelyGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
