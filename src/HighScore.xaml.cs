using Microsoft.Phone.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Mogade;

namespace Dotty
{
    public partial class HighScore : PhoneApplicationPage
    {
        public HighScore()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // The page may come back on the same instance, so the rows shown before are cleared.
            // The three requests run independently, so their tables may fill in any order.
            Easy.Items.Clear();
            Medium.Items.Clear();
            Hard.Items.Clear();
            nactiZebricek(Leaderboards.Easy);
            nactiZebricek(Leaderboards.Medium);
            nactiZebricek(Leaderboards.Hard); 
        }

        /// <summary>
        /// Requests up to 50 overall entries for one level; the reply is marshalled through
        /// Dispatcher.BeginInvoke so the list boxes are only touched on the UI thread.
        /// </summary>
        private void nactiZebricek(Leaderboards obtiznost)
        {
            ((App)Application.Current).Mogade.GetLeaderboard(MogadeHelper.LeaderboardId(obtiznost), LeaderboardScope.Overall, nastaveniAplikace.NickName, 50, r => Dispatcher.BeginInvoke(() => LeaderboardOverallReceived(r, obtiznost)));
        }

        private void LeaderboardOverallReceived(Response<LeaderboardScores> r, Leaderboards obtiznost)
        {
            // A failed request shows one message per level and adds nothing to that level's list.
            if (!r.Success)
            {
                MessageBox.Show("Error", "Error", MessageBoxButton.OK);
                
                return;
            }

            for (int i = 0; i < r.Data.Scores.Count; i++)
            {
                ScoreRow sr = new ScoreRow(r.Data.Scores[i]);

                // Any value other than the three named levels adds nothing.
                if (obtiznost == Leaderboards.Easy)
                    Easy.Items.Add(sr);
                else if (obtiznost == Leaderboards.Medium)
                    Medium.Items.Add(sr);
                else if (obtiznost == Leaderboards.Hard)
                    Hard.Items.Add(sr);
            }

        }
    }

    /// <summary>
    /// Starts at 1, unlike Difficulty; these values are passed to MogadeHelper.LeaderboardId.
    /// </summary>
    public enum Leaderboards
    {
        Easy = 1, // easy
        Medium = 2, // medium
        Hard = 3 // hard
    }
}
