namespace Dotty
{
    public partial class HighScore : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.ListBox Hard;
        internal System.Windows.Controls.ListBox Medium;
        internal System.Windows.Controls.ListBox Easy;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/Dotty;component/HighScore.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.Hard = ((System.Windows.Controls.ListBox)(this.FindName("Hard")));
            this.Medium = ((System.Windows.Controls.ListBox)(this.FindName("Medium")));
            this.Easy = ((System.Windows.Controls.ListBox)(this.FindName("Easy")));
        }
    }
}
