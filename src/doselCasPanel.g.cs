namespace Dotty
{
    public partial class doselCasPanel : System.Windows.Controls.UserControl
    {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.Canvas sedyCanvas;
        internal System.Windows.Controls.StackPanel doselCas;
        internal System.Windows.Controls.TextBlock knc_Nadpis;
        internal System.Windows.Controls.TextBlock knc_Text;
        internal System.Windows.Controls.TextBox knc_Name;
        internal System.Windows.Controls.TextBlock kncAltText;
        internal System.Windows.Controls.Button knc_Cancel;
        internal System.Windows.Controls.Button knc_OK;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/Dotty;component/doselCasPanel.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.sedyCanvas = ((System.Windows.Controls.Canvas)(this.FindName("sedyCanvas")));
            this.doselCas = ((System.Windows.Controls.StackPanel)(this.FindName("doselCas")));
            this.knc_Nadpis = ((System.Windows.Controls.TextBlock)(this.FindName("knc_Nadpis")));
            this.knc_Text = ((System.Windows.Controls.TextBlock)(this.FindName("knc_Text")));
            this.knc_Name = ((System.Windows.Controls.TextBox)(this.FindName("knc_Name")));
            this.kncAltText = ((System.Windows.Controls.TextBlock)(this.FindName("kncAltText")));
            this.knc_Cancel = ((System.Windows.Controls.Button)(this.FindName("knc_Cancel")));
            this.knc_OK = ((System.Windows.Controls.Button)(this.FindName("knc_OK")));
        }
    }
}
