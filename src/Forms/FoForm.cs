using System.Windows.Forms;

namespace Ber
{
    public partial class FoForm : Form
    {
        public FoForm()
        {
            InitializeComponent();
            Text = "Bér 2022";
        }

        // az állapotsor szövege
        public string InfoSav
        {
            get { return infoSavLabel.Text; }
            set
            {
                infoSavLabel.Text = value;
                statusStrip.Refresh();
            }
        }
    }
}
