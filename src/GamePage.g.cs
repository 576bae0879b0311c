namespace Dotty
{
    public partial class GamePage : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/Dotty;component/GamePage.xaml", System.UriKind.Relative));
        }
    }
}
