/*
 * Start page of the app. The player cycles through the difficulties and sees the last and best
 * time for the chosen one, starts the game with it, or opens the leaderboard from the app bar.
 * Each time the page is navigated to, it checks the three pending scores held in
 * nastaveniAplikace. Those that have a user name are uploaded at once; if any lacks one, the
 * nickname panel opens and the app bar is hidden. OK stores the nickname, fills it into unnamed
 * scores and uploads them; Cancel stores the nickname but drops every pending score.
 */
using System;
using System.ComponentModel;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Mogade;
using Dotty.Languages;

namespace Dotty
{
    public partial class MainPage : PhoneApplicationPage
    {

        /// <summary>
        /// Selected difficulty. It starts at medium and decides both the labels shown and the diff
        /// parameter passed to the game page.
        /// </summary>
        private Difficulty momentalniObtiznost;

        // Konstruktor
        public MainPage()
        {
            InitializeComponent();
            // Wires the OK and Cancel buttons of the nickname panel to this page's handlers.
            doselCasPanel.knc_OK.Click += new RoutedEventHandler(doselCasPanel_Ok_Click);
            doselCasPanel.knc_Cancel.Click += knc_Cancel_Click;
            momentalniObtiznost = Difficulty.medium;
            // Fills the difficulty and time labels for medium before the page is first shown.
            aktualizujTextObtiznosti();
            // The app bar is built in code so that its button text can come from the localized
            // Resource class.
            zakresliAppBar();
            
        }
        private void zakresliAppBar()
        {
            // A new bar replaces whatever bar was there, so calling this again does not duplicate
            // the button.
            this.ApplicationBar = new ApplicationBar();
            ApplicationBarIconButton ikonaZebricek = new ApplicationBarIconButton(new Uri("/appbar.game.achievements.rest.png", UriKind.Relative));
            ikonaZebricek.Text = Resource.leaderBoard;
            ikonaZebricek.Click += new EventHandler(appBarButtonZebricek_Click);
            this.ApplicationBar.Buttons.Add(ikonaZebricek);
            this.ApplicationBar.IsVisible = true;
        }
        private void appBarButtonZebricek_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/HighScore.xaml", UriKind.Relative));
        }


        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // Runs on every arrival at this page, not only the first one, so pending scores are
            // checked again whenever the player comes back.
            jeNecoUlozeno();
        }

        /// <summary>
        /// Kontroluje zda-li je něco uloženo v storage.Poté nabídne doplnění přezdívky pokud jsou tam nějakého skóre.
        /// </summary>
        private void jeNecoUlozeno()
        {


            if (nastaveniAplikace.SkoreEasy != null || nastaveniAplikace.SkoreMedium != null || nastaveniAplikace.SkoreHard != null)
            {
                // Set when at least one pending score has no user name, which means a nickname
                // must be asked for.
                bool bylPohar = false;

                if (nastaveniAplikace.SkoreEasy != null)
                {
                    
                    if (nastaveniAplikace.SkoreEasy.Skore.UserName != null) // Kontroluji jestli není název null, pokud není odesílám ho.
                    {
                        // The slot is cleared only by the upload callback in SkoreKOdeslani after
                        // the service reports success, so a failed upload stays stored and is
                        // retried on the next visit.
                        nastaveniAplikace.SkoreEasy.OdeslatScore();
                    }
                    else
                        bylPohar = true;

                }
                if (nastaveniAplikace.SkoreMedium != null)
                {
                    
                    if (nastaveniAplikace.SkoreMedium.Skore.UserName != null)
                    {
                        nastaveniAplikace.SkoreMedium.OdeslatScore();
                    }
                    else
                        bylPohar = true;

                }

                if (nastaveniAplikace.SkoreHard != null)
                {
                    if (nastaveniAplikace.SkoreHard.Skore.UserName != null)
                    {
                        nastaveniAplikace.SkoreHard.OdeslatScore();
                    }
                    else
                        bylPohar = true;

                }


                if (bylPohar)
                {


                    // Prefills the stored nickname. On the very first read the getter stores and
                    // returns "Implicit".
                    this.doselCasPanel.knc_Name.Text = nastaveniAplikace.NickName;
                    doselCasPanel.Show();
                    // The bar stays hidden while the panel is open; OK, Cancel and the back key
                    // all show it again.
                    ApplicationBar.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Zpráva že se má doplnit jméno.
        /// Poté co je klíknuto na tlačítko přidá score do noveho score a odesílá na server
        /// Doplní na stranku nejlepších score
        /// </summary>
        private void doselCasPanel_Ok_Click(object sender, RoutedEventArgs e)
        {
            ApplicationBar.IsVisible = true;
            // The typed text is stored as it is, with no check of its length or of whether it is
            // empty.
            nastaveniAplikace.NickName = doselCasPanel.knc_Name.Text;
            if (nastaveniAplikace.SkoreEasy != null)
            {
                // Only unnamed scores receive the nickname, so a name set earlier is kept. Every
                // non-null slot is then uploaded.
                if(nastaveniAplikace.SkoreEasy.Skore.UserName == null)
                    nastaveniAplikace.SkoreEasy.Skore.UserName = nastaveniAplikace.NickName;
                nastaveniAplikace.SkoreEasy.OdeslatScore();
            }
            if (nastaveniAplikace.SkoreMedium != null)
            {
                if (nastaveniAplikace.SkoreMedium.Skore.UserName == null)
                    nastaveniAplikace.SkoreMedium.Skore.UserName = nastaveniAplikace.NickName;
                nastaveniAplikace.SkoreMedium.OdeslatScore();
            }
            if (nastaveniAplikace.SkoreHard != null)
            {
                if (nastaveniAplikace.SkoreHard.Skore.UserName == null)
                    nastaveniAplikace.SkoreHard.Skore.UserName = nastaveniAplikace.NickName;
                nastaveniAplikace.SkoreHard.OdeslatScore();
            }
        }

        /// <summary>
        /// Pokud bylo kliknuto na cancel v této části je vymazáno skore a není zasílano na server
        /// </summary>
        private void knc_Cancel_Click(object sender, RoutedEventArgs e)
        {
            ApplicationBar.IsVisible = true;
            // Cancel still keeps whatever nickname was typed.
            nastaveniAplikace.NickName = doselCasPanel.knc_Name.Text;

            // Assigning null makes each setter remove its key from storage, so these scores are
            // never uploaded.
            if (nastaveniAplikace.SkoreEasy != null)
                nastaveniAplikace.SkoreEasy = null;
            if (nastaveniAplikace.SkoreMedium != null)
                nastaveniAplikace.SkoreMedium = null;
            if (nastaveniAplikace.SkoreHard != null)
                nastaveniAplikace.SkoreHard = null;
        }

        private void btnDiffRight_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Wraps around: after hard comes easy. Any other value steps to the next one in the
            // enum's numeric order.
            if (momentalniObtiznost == Difficulty.hard)
            {
                momentalniObtiznost = Difficulty.easy;
            }
            else
            {
                momentalniObtiznost = momentalniObtiznost + 1;
            }

            aktualizujTextObtiznosti();
        }

        private void btnDiffLeft_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Mirror of the right button: from easy it wraps to hard, otherwise it steps one value
            // back.
            if (momentalniObtiznost == Difficulty.easy)
            {
                momentalniObtiznost = Difficulty.hard;
            }
            else
            {
                momentalniObtiznost = momentalniObtiznost - 1;
            }

            aktualizujTextObtiznosti();
        }
        private void aktualizujTextObtiznosti()
        {
            String obtiznost;
            int yourScore;
            int maxScore;
            // Chooses the localized label and the two stored times for the difficulty. The final
            // else covers hard and any value not matched above.
            if (momentalniObtiznost == Difficulty.easy)
            {
                obtiznost = Resource.easy;
                yourScore = nastaveniAplikace.yourScoreEasy;
                maxScore = nastaveniAplikace.maxScoreEasy;

            }
            else if (momentalniObtiznost == Difficulty.medium)
            {
                obtiznost = Resource.medium;
                yourScore = nastaveniAplikace.yourScoreMed;
                maxScore = nastaveniAplikace.maxScoreMed;
            }
            else
            {
                obtiznost = Resource.hard;
                yourScore = nastaveniAplikace.yourScoreHard;
                maxScore = nastaveniAplikace.maxScoreHard;
            }


            this.btnDiffic.Text = obtiznost;

            // The int is taken as milliseconds, shown as whole seconds and tenths. For example,
            // 65300 ms shows as "65.3".
            TimeSpan pomocnyTimeSpan = new TimeSpan(0, 0, 0, 0, yourScore);
            this.txtBlockYourTime.Text = (int)pomocnyTimeSpan.TotalSeconds + "." + (pomocnyTimeSpan.Milliseconds / 100);

            pomocnyTimeSpan = new TimeSpan(0, 0, 0, 0, maxScore);
            // The best time uses the same format. When nothing is stored the getter returns 0,
            // which shows as "0.0".
            this.txtBlockBestTime.Text = (int)pomocnyTimeSpan.TotalSeconds + "." + (pomocnyTimeSpan.Milliseconds / 100);
        }

        private void btnStart_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Concatenating an enum inserts its name, so for example medium gives
            // "/GamePage.xaml?diff=medium".
            NavigationService.Navigate(new System.Uri("/GamePage.xaml?diff=" + momentalniObtiznost, UriKind.Relative));
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // While the nickname panel is open, Back only closes it. Cancelling the event keeps
            // the app on this page and leaves the pending scores untouched.
            if (doselCasPanel.Visibility == Visibility.Visible)
            {
                doselCasPanel.Close();
                e.Cancel = true;
                ApplicationBar.IsVisible = true;
                
            }

            // The base call is made in both cases; it does not undo the Cancel set above.
            base.OnBackKeyPress(e);
        }
    }
}
