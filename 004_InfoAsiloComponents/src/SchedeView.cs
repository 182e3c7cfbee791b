/*
 * Shows one child's daily sheet for a chosen date as coloured rich text, and prints it as a PDF.
 * setDatabase must be called before setForm, because setForm, getNomeBimbo and schedaStamp use the
 * database without checking it for null. setForm stores the child id, adds the name to the title
 * and loads the sheet for the database's current date. setData writes the Italian date into the
 * toolbar and rebuilds the text through schedaStamp. The navigation buttons shift viewData and
 * call setData again. The print button turns a stored template into a PDF and shows it in a Stampe
 * window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using InfoNido;
using InfoAsiloStamp;

namespace InfoAsiloComponents
{
  public partial class SchedeView : Form
  {
    private Font fontNormal = new Font("Verdana", 11, FontStyle.Regular);

    private InfoNidoDB database;
    /// <summary>
    /// Off-screen buffer where the styled text is built. Its Rtf is then copied to RtfBox in one
    /// assignment, so the visible box changes all at once.
    /// </summary>
    private RichTextBox richTextBox = new RichTextBox();

    private string viewBimboID;
    /// <summary>
    /// Date currently shown. It is shared by the navigation handlers, which shift it, and by the
    /// print handler, which prints it.
    /// </summary>
    private DateTime viewData;

    public SchedeView()
    {
      InitializeComponent();

      headerSchedeUC.setPicture(SchedeGiornaliere.SchedeViewResource.SchedeGiornaliere);
      headerSchedeUC.setTitle("Schede giornaliere");
      headerSchedeUC.setInfo("Visione delle schede giornaliere del bambino");
    }

    public void setDatabase(InfoNidoDB db)
    {
      database = db;

      // The database is kept even when the connection check fails; only a message is shown.
      if (!database.isConnect())
      {
        MessageBox.Show(SchedeGiornaliere.SchedeViewResource.databaseConnectionError, "Presenze",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    public void setForm(string bimboID)
    {
      viewBimboID = bimboID;

      // The designer title ends with "[", so this gives "Schede giornaliere [Cognome Nome]". Each
      // further call appends another name.
      this.Text = this.Text + getNomeBimbo(bimboID) + "]";

      object o = database.getCurrentTime();
      // With no server time, nothing is loaded: RtfBox stays empty and the date box keeps its
      // designer text.
      if (o == null)
        return;

      viewData = (DateTime)o;

      setData(viewData);
    }

    public void setData(DateTime date)
    {
      viewData = date;
      string dw = "";
      switch (date.DayOfWeek)
      {
        case DayOfWeek.Monday:
          dw = "Lunedì ";
          break;
        case DayOfWeek.Tuesday:
          dw = "Martedì ";
          break;
        case DayOfWeek.Wednesday:
          dw = "Mercoledì ";
          break;
        case DayOfWeek.Thursday:
          dw = "Giovedì ";
          break;
        case DayOfWeek.Friday:
          dw = "Venerdì ";
          break;
        case DayOfWeek.Saturday:
          dw = "Sabato ";
          break;
        case DayOfWeek.Sunday:
          dw = "Domenica ";
          break;
      }
      // Example: Monday 14 April 2008 gives "Lunedì 14 Aprile 2008".
      dataTSTBox.Text = dw + date.Day.ToString() + " " + getMonth(date) + " " + date.Year.ToString();

      schedaStamp();
    }

    private void schedaStamp()
    {
      RtfBox.Clear();

      richTextBox.Clear();
      richTextBox.AppendText("\r\n");

      string testo = SchedeUtils.schedaBimboView(database, viewBimboID, null,
                                                  viewData, false);
      // A null result from SchedeUtils counts as a loading failure and is shown as a red message.
      if (testo == null)
      {
        richTextBox.SelectionFont = fontNormal;
        richTextBox.SelectionColor = Color.Red;
        richTextBox.AppendText("Si è verificato un errore durante il caricamento della scheda.");
        richTextBox.AppendText("\r\n");
        richTextBox.AppendText("\r\n");
        richTextBox.AppendText("Provare a ripetere l'operazione.");

        RtfBox.Rtf = richTextBox.Rtf;

        return;
      }

      // %%%nl becomes a line break and the image and other markers are removed. %%%imgsm and
      // %%%imgsp are replaced before %%%imgs; otherwise the shorter marker would match first and
      // leave a stray "m" or "p".
      testo = testo.Replace("%%%nl", "\r\n");
      testo = testo.Replace("%%%imge", "");
      testo = testo.Replace("%%%imgo", "");
      testo = testo.Replace("%%%imga", "");
      testo = testo.Replace("%%%imgsm", "");
      testo = testo.Replace("%%%imgp", "");
      testo = testo.Replace("%%%imgsp", "");
      testo = testo.Replace("%%%imgc", "");
      testo = testo.Replace("%%%imgr", "");
      testo = testo.Replace("%%%imgs", "");
      testo = testo.Replace("%%%lms", "");
      testo = testo.Replace("%%%lmt", "");

      // Text outside %%%ds…%%%dt pairs is appended in black, and text inside them in MediumBlue.
      // Both markers are 5 characters long, hence j + 5. The font and colour are set before each
      // AppendText so the new text takes them. Example: "Pasto: %%%dsTutto%%%dt" gives "Pasto: "
      // in black and "Tutto" in blue.
      int i = 0;
      while (i < testo.Length)
      {
        richTextBox.SelectionFont = fontNormal;
        richTextBox.SelectionColor = Color.Black;

        int j = testo.IndexOf("%%%ds", i);
        if (j < 0)
        {
          richTextBox.AppendText(testo.Substring(i));
          break;
        }
        richTextBox.AppendText(testo.Substring(i, j - i));

        i = j + 5;

        richTextBox.SelectionFont = fontNormal;
        richTextBox.SelectionColor = Color.MediumBlue;

        j = testo.IndexOf("%%%dt", i);
        richTextBox.AppendText(testo.Substring(i, j - i));

        i = j + 5;
      }

      RtfBox.Rtf = richTextBox.Rtf;
    }

    private string getMonth(DateTime dateTime)
    {
      switch (dateTime.Month)
      {
        case 1:
          return "Gennaio";
        case 2:
          return "Febbraio";
        case 3:
          return "Marzo";
        case 4:
          return "Aprile";
        case 5:
          return "Maggio";
        case 6:
          return "Giugno";
        case 7:
          return "Luglio";
        case 8:
          return "Agosto";
        case 9:
          return "Settembre";
        case 10:
          return "Ottobre";
        case 11:
          return "Novembre";
        case 12:
          return "Dicembre";
      }
      return "";
    }

    /// <summary>
    /// Returns "cognome nome". It returns an empty string for a null id or when the query does not
    /// give exactly one row.
    /// </summary>
    private string getNomeBimbo(string bimboID)
    {
      if (bimboID == null)
        return "";

      MySqlCommand cmd = new MySqlCommand("SELECT cognome, nome FROM bimbi WHERE ID=?bimboID");
      cmd.Parameters.AddWithValue("?bimboID", bimboID);
      InfoNidoResult result = database.getResult(cmd);
      if (result.dataTable.Rows.Count != 1)
        return "";

      return result.dataTable.Rows[0]["cognome"].ToString() + " " + result.dataTable.Rows[0]["nome"].ToString();
    }

    /// <summary>
    /// Each navigation handler shifts viewData and reloads the sheet through setData.
    /// </summary>
    private void piuGiornoTSButton_Click(object sender, EventArgs e)
    {
      setData(viewData.AddDays(1));
    }

    private void menoGiornoTSButton_Click(object sender, EventArgs e)
    {
      setData(viewData.AddDays(-1));
    }

    private void piùSettTSButton_Click(object sender, EventArgs e)
    {
      setData(viewData.AddDays(7));
    }

    private void menoSettTSButton_Click(object sender, EventArgs e)
    {
      setData(viewData.AddDays(-7));
    }

    private void piùMeseTSButton_Click(object sender, EventArgs e)
    {
      // AddMonths clamps to the month's last day, so 31 January plus one month gives 28 or 29
      // February.
      setData(viewData.AddMonths(1));
    }

    private void menoMeseTSButton_Click(object sender, EventArgs e)
    {
      setData(viewData.AddMonths(-1));
    }

    private void oggiTSButton_Click(object sender, EventArgs e)
    {
      // The database clock is preferred; the local clock is used only when the database returns
      // null.
      DateTime timeNow = DateTime.Now;
      object o = database.getCurrentTime();
      if (o != null)
        timeNow = (DateTime)o;
      setData(timeNow);
    }

    private void stampaButton_Click(object sender, EventArgs e)
    {
      // The wait window is refreshed so it paints before the blocking query and PDF work. Both
      // exit paths below close it.
      Attesa attesa = new Attesa();
      attesa.Show();
      attesa.Refresh();

      MySqlCommand cmd = new MySqlCommand("SELECT rtf, attributi FROM stampe WHERE categoria=?categoria AND tipo=?tipo " +
                                          "AND nome=?nome AND asilo=?asilo");
      cmd.Parameters.AddWithValue("?categoria", Stamp.SchedaDiario.ToString());
      cmd.Parameters.AddWithValue("?tipo", "Stampa singola");
      cmd.Parameters.AddWithValue("?nome", "Scheda giornaliera");
      // The template is looked up by category, type, name and school kind. Admin and edu versions
      // use "Nido"; every other version uses "Materna".
      if (SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_ADMIN || SoftwareUtils.checkVersion() == SoftwareUtils.VER_INFONIDO_EDU)
        cmd.Parameters.AddWithValue("?asilo", "Nido");
      else
        cmd.Parameters.AddWithValue("?asilo", "Materna");
      InfoNidoResult result = database.getResult(cmd);
      // Unless exactly one template matches, the handler returns without any message.
      if (result.dataTable.Rows.Count != 1)
      {
        attesa.Close();
        return;
      }

      string rtf = result.dataTable.Rows[0]["rtf"].ToString();
      string attr = result.dataTable.Rows[0]["attributi"].ToString();

      ParserRtf parser;
      string fileTitle = getNomeBimbo(viewBimboID) + " " + viewData.ToShortDateString();

      parser = new ParserRtf(Stamp.SchedaDiario, rtf, attr, database);
      // If the parser was not created, nothing is shown apart from closing the wait window.
      if (parser.parserCreated)
      {
        string pdfFileName;
        if ((pdfFileName = parser.getPdf(new SchedaDiarioParam(viewBimboID, viewData, null))) != null)
        {
          // ha generato il pdf - visualizzo in anteprima
          bool stampaFound = false;
          // Every open Stampe window is restored, activated and given the PDF, because the loop
          // does not stop at the first match. A new window is opened only when none exists.
          foreach (Form form in Application.OpenForms)
          {
            if (form is Stampe)
            {
              form.WindowState = FormWindowState.Normal;
              form.Activate();

              Stampe stampe = (Stampe)form;
              stampe.openFile(pdfFileName, fileTitle);
              stampaFound = true;
            }
          }
          if (!stampaFound)
          {
            Stampe stampe = new Stampe();
            stampe.openFile(pdfFileName, fileTitle);
            stampe.Show();
          }
        }
        else
          MessageBox.Show(SchedeGiornaliere.SchedeViewResource.StampaSchedaGiornalieraError, "Schede giornaliere",
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
      }

      attesa.Close();
    }
  }
}
