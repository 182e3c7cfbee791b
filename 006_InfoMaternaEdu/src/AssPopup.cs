/*
 * Dialog that hosts an activity editor above Save and Cancel buttons; setSchedaTipo loads a data
 * set into that editor and then asks it to select row 0.
 */
using System.Windows.Forms;
using InfoNido;
using System.Data;

namespace InfoMaterna_Edu
{
    public partial class AssPopup : Form
    {
        attivita attivita;

        public AssPopup()
        {
            InitializeComponent();
        }

        public void setSchedaTipo(DataSet scheda, TipoEdit tipo, bool dragDropEnable)
        {
            attivita.setSchedaETipo(scheda, tipo, dragDropEnable);
            attivita.selRow(0); // seleziona 1 rige se esiste
        }

        


    }
}
