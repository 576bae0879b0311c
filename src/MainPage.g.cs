namespace Dotty
{
    public partial class MainPage : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.TextBlock btnStart;
        internal System.Windows.Controls.TextBlock btnDiffLeft;
        internal System.Windows.Controls.TextBlock btnDiffic;
        internal System.Windows.Controls.TextBlock btnDiffRight;
        internal System.Windows.Controls.TextBlock lblBestTime;
        internal System.Windows.Controls.TextBlock txtBlockBestTime;
        internal System.Windows.Controls.TextBlock lblYourTime;
        internal System.Windows.Controls.TextBlock txtBlockYourTime;
        internal Dotty.doselCasPanel doselCasPanel;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/Dotty;component/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.btnStart = ((System.Windows.Controls.TextBlock)(this.FindName("btnStart")));
            this.btnDiffLeft = ((System.Windows.Controls.TextBlock)(this.FindName("btnDiffLeft")));
            this.btnDiffic = ((System.Windows.Controls.TextBlock)(this.FindName("btnDiffic")));
            this.btnDiffRight = ((System.Windows.Controls.TextBlock)(this.FindName("btnDiffRight")));
            this.lblBestTime = ((System.Windows.Controls.TextBlock)(this.FindName("lblBestTime")));
            this.txtBlockBestTime = ((System.Windows.Controls.TextBlock)(this.FindName("txtBlockBestTime")));
            this.lblYourTime = ((System.Windows.Controls.TextBlock)(this.FindName("lblYourTime")));
            this.txtBlockYourTime = ((System.Windows.Controls.TextBlock)(this.FindName("txtBlockYourTime")));
            this.doselCasPanel = ((Dotty.doselCasPanel)(this.FindName("doselCasPanel")));
        }
    }
}
