using System.Runtime.Serialization;
using System.Windows;
using Mogade;

namespace Dotty
{
    /// <summary>
    /// Contains a <see cref="Score"/> and enables us to save it with serialization
    /// Then send it to a serice when starting the Application
    /// </summary>
    [DataContract]
    public class SkoreKOdeslani
    {
        /// <summary>
        /// Both fields are reached through the [DataMember] properties below, which is how the
        /// settings store serializes them.
        /// </summary>
        Score skore;
        public Leaderboards zebricek;

        /// <summary>
        /// Score to send and the leaderboard that it will be send to (easy medium or hard)
        /// </summary>
        /// <param name="skore"></param>
        /// <param name="zebricek"></param>
        public SkoreKOdeslani(Score skore, Leaderboards zebricek)
        {
            this.skore = skore;
            this.zebricek = zebricek;
        }
        /// <summary>
        /// Without these attributes the score and its board would not survive serialization into
        /// ApplicationSettings.
        /// </summary>
        [DataMember]
        public Score Skore { get { return this.skore; } set { this.skore = value; } }
        [DataMember]
        public Leaderboards Zebricek { get { return this.zebricek; } set { this.zebricek = value; } }

        /// <summary>
        /// Try's to send the score on the internet and removes it from the storage if everything went well
        /// </summary>
        public void OdeslatScore()
        {
            (Application.Current as App).Mogade.SaveScore(MogadeHelper.LeaderboardId(zebricek), skore,
                r =>
                    scoreOdeslanoHandler(r, zebricek));
        }
        /// <summary>
        /// Only a response with Success set clears the stored entry. A null or failed response
        /// leaves it queued, so it is sent again the next time MainPage is shown.
        /// </summary>
        private void scoreOdeslanoHandler(Response<SavedScore> r,Leaderboards zebricek)
        {

            if (r != null && r.Success)
            {
                // Clears the slot named by the board the score was sent to, even if that slot now
                // holds a different score.
                if (zebricek == Leaderboards.Easy)
                {
                    nastaveniAplikace.SkoreEasy = null;
                }
                else
                    if (zebricek == Leaderboards.Medium)
                    {
                        nastaveniAplikace.SkoreMedium = null;
                    }
                else
                    if (zebricek == Leaderboards.Hard)
                    {
                        nastaveniAplikace.SkoreHard = null;
                    }
            }
        }
    }
}
