// Stand-in for the Mogade leaderboard service and its Windows Phone client: the service is a
// folder (MOGADE_STORE) with a plain text file per leaderboard and a log file. Where the variable
// is unset or names no folder, every call fails, as with no connection. Callbacks run before the
// call returns.
namespace Mogade
{
    public class Score
    {
        public string UserName { get; set; }
        public int Points { get; set; }
    }

    public class SavedScore { }

    public class LeaderboardScores
    {
        public IList<Score> Scores { get; set; }
    }

    public enum LeaderboardScope { Overall }

    public class Response<T>
    {
        public bool Success { get; set; }
        public T Data { get; set; }
    }

    public enum UniqueIdStrategy { UserId }

    public interface IMogadeConfiguration
    {
        IMogadeConfiguration UsingUniqueIdStrategy(UniqueIdStrategy strategy);
    }

    public class MogadeConfiguration : IMogadeConfiguration
    {
        public static void Configuration(Action<IMogadeConfiguration> action) => action(new MogadeConfiguration());

        /// <summary>UserId, the one strategy here, is what SaveScore does: one row per user name.</summary>
        public IMogadeConfiguration UsingUniqueIdStrategy(UniqueIdStrategy strategy) => this;
    }

    public interface IMogadeClient
    {
        void LogApplicationStart();
        void LogError(string subject, string details);
        void SaveScore(string leaderboardId, Score score, Action<Response<SavedScore>> callback);
        void GetLeaderboard(string leaderboardId, LeaderboardScope scope, string userName, int records, Action<Response<LeaderboardScores>> callback);
    }
}

namespace Mogade.WindowsPhone
{
    public class MogadeClient : IMogadeClient
    {
        private readonly string store;

        private MogadeClient(string store) { this.store = store; }

        private bool Connected => !string.IsNullOrEmpty(store) && Directory.Exists(store);

        /// <summary>
        /// gameKey and secret are ignored here; the store comes only from MOGADE_STORE, read once
        /// when the client is made.
        /// </summary>
        public static IMogadeClient Initialize(string gameKey, string secret) =>
            new MogadeClient(Environment.GetEnvironmentVariable("MOGADE_STORE"));

        public void LogApplicationStart() => Log("start");

        public void LogError(string subject, string details) => Log("error " + subject + ": " + details);

        private void Log(string line)
        {
            if (Connected)
            {
                File.AppendAllLines(Path.Combine(store, "log.txt"), new[] { line });
            }
        }

        /// <summary>The lower points win: the score is a time.</summary>
        public void SaveScore(string leaderboardId, Score score, Action<Response<SavedScore>> callback)
        {
            if (!Connected)
            {
                callback(new Response<SavedScore>());
                return;
            }
            var rows = Rows(leaderboardId);
            var row = rows.FirstOrDefault(r => r.UserName == score.UserName);
            if (row == null)
            {
                rows.Add(new Score { UserName = score.UserName, Points = score.Points });
            }
            else
            {
                row.Points = Math.Min(row.Points, score.Points);
            }
            File.WriteAllLines(Board(leaderboardId), rows.Select(r => r.UserName + "\t" + r.Points));
            callback(new Response<SavedScore> { Success = true, Data = new SavedScore() });
        }

        /// <summary>
        /// scope, whose one value here is Overall, and userName are ignored: the result is the
        /// whole board, lowest points first, cut to the first records rows.
        /// </summary>
        public void GetLeaderboard(string leaderboardId, LeaderboardScope scope, string userName, int records, Action<Response<LeaderboardScores>> callback)
        {
            if (!Connected)
            {
                callback(new Response<LeaderboardScores>());
                return;
            }
            var scores = Rows(leaderboardId).OrderBy(r => r.Points).Take(records).ToList();
            callback(new Response<LeaderboardScores> { Success = true, Data = new LeaderboardScores { Scores = scores } });
        }

        private string Board(string leaderboardId) => Path.Combine(store, leaderboardId + ".txt");

        private List<Score> Rows(string leaderboardId) =>
            !File.Exists(Board(leaderboardId)) ? new List<Score>()
                : File.ReadAllLines(Board(leaderboardId)).Select(line => line.Split('\t'))
                    .Select(cells => new Score { UserName = cells[0], Points = int.Parse(cells[1]) }).ToList();
    }
}
