using System.Windows.Forms;

namespace GalleLio.KOLKaP.Slowniki.Forms
{
    /// <summary>
    /// Okno edycji treści sekcji wzoru dokumentu (RTF) z podglądu wydruku; po OK treść jest w RTF.
    /// </summary>
    public class FormRapWzorDokumentuEdycja : Form
    {
        private readonly RichTextBox rtbTresc = new RichTextBox();

        public FormRapWzorDokumentuEdycja()
        {
            Text = "Edycja sekcji dokumentu";
            Width = 640;
            Height = 480;
            Button btnOk = new Button() { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button btnAnuluj = new Button() { Text = "Anuluj", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            rtbTresc.Dock = DockStyle.Fill;
            Controls.Add(rtbTresc);
            Controls.Add(btnAnuluj);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            CancelButton = btnAnuluj;
        }

        /// <summary>Wczytuje treść sekcji do edycji.</summary>
        public void Edytuj(string rtf)
        {
            rtbTresc.Rtf = rtf;
        }

        /// <summary>Treść sekcji po edycji.</summary>
        public string RTF
        {
            get { return rtbTresc.Rtf; }
        }
    }
}
