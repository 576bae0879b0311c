/*
 * Creates the Mogade client and maps each difficulty leaderboard to the ID string the service
 * expects. App calls CreateInstance when the app launches and again when it is activated, and
 * SkoreKOdeslani uses LeaderboardId when it saves a score.
 */
using System;
using System.Collections.Generic;
using Mogade;
using Mogade.WindowsPhone;

namespace Dotty
{
    public class MogadeHelper
    {


        private const string _gameKey = "YOUR_GAME_KEY";
        private const string _secret = "YOUR_GAME_SECRET";



        /// <summary>
        /// Získání id leaderboardu.
        /// </summary>
        /// <param name="leaderboard"></param>
        /// <returns>Vráti ID pro leaderboard</returns>
        public static string LeaderboardId(Leaderboards leaderboard)
        {
            // The dictionary indexer throws KeyNotFoundException for any Leaderboards value that
            // is not in the table below.
            return _leaderboardLookup[leaderboard];
        }
        /// <summary>
        /// ID pro leaderboards
        /// </summary>
        private static readonly IDictionary<Leaderboards, string> _leaderboardLookup = new Dictionary<Leaderboards, string>
        {
            { Leaderboards.Easy, "EASY_LEADERBOARD_ID"},
            { Leaderboards.Medium , "MEDIUM_LEADERBOARD_ID"},
            { Leaderboards.Hard, "HARD_LEADERBOARD_ID" }
        };
        /// <summary>
        /// Konfigurační klient 
        /// </summary>
        static Action<IMogadeConfiguration> konfigurace;

        /// <summary>
        /// Vytváří instanci klienta.
        /// </summary>
        /// <returns></returns>
        public static IMogadeClient CreateInstance()
        {
            // The global configuration is set before Initialize, so the client created there
            // identifies players by user ID. Because App calls this on both launch and activation,
            // it runs each time the app starts or returns.
            MogadeConfiguration.Configuration(c => c.UsingUniqueIdStrategy(UniqueIdStrategy.UserId));
            return MogadeClient.Initialize(_gameKey, _secret);
        }

    }
}
