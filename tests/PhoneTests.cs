using System.Text.RegularExpressions;
using Dotty;
using StandIn;

// The platform stand-in has static state, as the phone has one app at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The app's jobs, driven through the stand-in phone as a user drives it.</summary>
    public class PhoneTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh, empty folder and
        /// Dispose removes it afterwards.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;

        private string Store => Path.Combine(folder, "mogade");

        public PhoneTests()
        {
            Directory.CreateDirectory(Store);
            // Both variables are set in the constructor, before a test creates its Phone, and they
            // stay set for the rest of the process; RuleTests clears PHONE_STORAGE itself for that
            // reason.
            Environment.SetEnvironmentVariable("MOGADE_STORE", Store);
            Environment.SetEnvironmentVariable("PHONE_STORAGE", Path.Combine(folder, "phone"));
        }

        public void Dispose() => Directory.Delete(folder, true);

        /// <summary>Taps Start, or does the given command, and touches the dot's centre each time it
        /// shows; gives the number of touches.</summary>
        private static int PlayRound(Phone phone, string start = "tap btnStart")
        {
            phone.Do(start);
            // Twenty milliseconds is longer than the timers' default interval of 166666 ticks
            // (about 16.7 ms), so at least one update and draw happen before the screen is read.
            phone.Do("wait 20");
            var touches = 0;
            Match dot;
            // The pattern matches SpriteBatch's "sprite name x,y WxH" line. For "sprite dot
            // 100,200 120x120", half is 60 and the touch goes to 160 260. The loop ends once no
            // sprite is drawn.
            while ((dot = Regex.Match(phone.Screen(), @"sprite \w+ (\d+),(\d+) (\d+)x")).Success)
            {
                var half = int.Parse(dot.Groups[3].Value) / 2;
                phone.Do($"touch {int.Parse(dot.Groups[1].Value) + half} {int.Parse(dot.Groups[2].Value) + half}");
                phone.Do("wait 20");
                touches++;
            }
            return touches;
        }

        /// <summary>A started phone back on the menu after one round on medium.</summary>
        private static Phone AfterARound()
        {
            var phone = new Phone();
            PlayRound(phone);
            // The round-end test reads the end screen before this wait and the menu after it, so
            // 2100 ms is what brings the phone back to the menu.
            phone.Do("wait 2100");
            return phone;
        }

        /// <summary>
        /// Truncates to tenths of a second: 65300 gives "65.3", 9900 gives "9.9" and 61000 gives
        /// "61.0". This matches the app's time text exactly.
        /// </summary>
        private static string Seconds(int ms) => ms / 1000 + "." + ms % 1000 / 100;

        [Fact]
        public void StartShowsTheMenuOnMediumAndLogsOneStart()
        {
            var screen = new Phone().Screen();

            // Each control shows on the screen as "name text" followed by a newline, so the
            // trailing \n pins the whole value.
            Assert.Contains("btnDiffic střední\n", screen);
            Assert.Contains("lblBestTime (Best)\n", screen);
            Assert.Contains("lblYourTime (Your)\n", screen);
            Assert.Contains("appbar seznam nejlepších\n", screen);
            Assert.DoesNotContain("knc_", screen);
            Assert.Equal(new[] { "start" }, File.ReadAllLines(Path.Combine(Store, "log.txt")));
        }

        [Fact]
        public void ArrowsWrapBothWaysShowingTheLevelsTimesAndBackCloses()
        {
            var phone = new Phone();
            // These are set after the menu is shown, so only the labels redrawn by the arrow taps
            // reflect them.
            nastaveniAplikace.yourScoreEasy = 65300;
            nastaveniAplikace.maxScoreEasy = 61000;
            nastaveniAplikace.yourScoreHard = 9900;

            var seen = new[] { "tap btnDiffRight", "tap btnDiffRight", "tap btnDiffRight", "tap btnDiffLeft", "tap btnDiffLeft" }
                .Select(command =>
                {
                    phone.Do(command);
                    var screen = phone.Screen();
                    return Regex.Match(screen, "btnDiffic (.*)").Groups[1].Value + " "
                        + Regex.Match(screen, "txtBlockBestTime (.*)").Groups[1].Value + " "
                        + Regex.Match(screen, "txtBlockYourTime (.*)").Groups[1].Value;
                });

            // Starting on medium, right goes to hard, then easy, then wraps to medium. Left from
            // there goes back to easy and then to hard.
            Assert.Equal(new[] { "obtížné 0.0 9.9", "snadné 61.0 65.3", "střední 0.0 0.0", "snadné 61.0 65.3", "obtížné 0.0 9.9" }, seen);
            phone.Do("back");
            Assert.True(phone.Closed);
        }

        [Fact]
        public void RoundEndsOnTheLastHitShowsTheTimeAndBackOnTheMenuQueuesTheScore()
        {
            var phone = new Phone();

            Assert.Equal(20, PlayRound(phone));
            var endScreen = phone.Screen();
            phone.Do("wait 2100");

            var ms = nastaveniAplikace.yourScoreMed;
            Assert.True(ms > 0);
            // The end screen holds exactly one text line, at y 400, and no sprite.
            Assert.Matches($@"^text '{Regex.Escape(Seconds(ms))} sekundy' \d+,400\n$", endScreen);
            Assert.Equal(ms, nastaveniAplikace.maxScoreMed);
            Assert.Equal(ms, nastaveniAplikace.SkoreMedium.Skore.Points);
            Assert.Equal(Leaderboards.Medium, nastaveniAplikace.SkoreMedium.Zebricek);
            var screen = phone.Screen();
            Assert.Contains($"txtBlockBestTime {Seconds(ms)}\n", screen);
            Assert.Contains("knc_OK OK\n", screen);
            Assert.DoesNotContain("appbar", screen);

            // Back closes the panel, then goes back to the game page for a new round, whose time shows too.
            phone.Do("back");
            // Back from the menu returns to the game page, which starts a new round without
            // tapping Start.
            Assert.Equal(20, PlayRound(phone, "back"));
            Assert.Matches(@"^text '\d+\.\d sekundy' \d+,400\n$", phone.Screen());
        }

        [Fact]
        public void OkSendsTheQueuedScoreAndHighScoreListsIt()
        {
            // Seeds the easy list with one entry so the high-score page shows a list that this
            // test did not send.
            File.WriteAllText(Path.Combine(Store, "EASY_LEADERBOARD_ID.txt"), "Ann\t65300\n");
            var phone = AfterARound();
            var ms = nastaveniAplikace.yourScoreMed;

            phone.Do("type knc_Name B");
            // A one-letter name leaves the field showing Implicit, so only the later "Bob" becomes
            // the nickname.
            Assert.Contains("knc_Name Implicit\n", phone.Screen());
            phone.Do("type knc_Name Bob");
            phone.Do("tap knc_OK");

            Assert.Null(nastaveniAplikace.SkoreMedium);
            Assert.Equal("Bob", nastaveniAplikace.NickName);
            Assert.Equal(new[] { "Bob\t" + ms }, File.ReadAllLines(Path.Combine(Store, "MEDIUM_LEADERBOARD_ID.txt")));
            phone.Do("tap seznam nejlepších");
            Assert.Equal($"Hard\nMedium\n  Bob {Seconds(ms)}\nEasy\n  Ann 65.3\n", phone.Screen());

            // Coming back to the same list page fetches the lists again without doubling them.
            phone.App.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            phone.Do("back");
            Assert.Equal($"Hard\nMedium\n  Bob {Seconds(ms)}\nEasy\n  Ann 65.3\n", phone.Screen());
        }

        [Fact]
        public void WithNoStoreTheSendFailsKeepingTheScoreAndHighScoreShowsThreeErrors()
        {
            // Points the store at a folder that is never created, so sending fails. All three
            // lists fail too, one error each.
            Environment.SetEnvironmentVariable("MOGADE_STORE", Path.Combine(folder, "missing"));
            var phone = AfterARound();

            phone.Do("tap knc_OK");
            Assert.Equal("Implicit", nastaveniAplikace.SkoreMedium.Skore.UserName);
            phone.Do("tap seznam nejlepších");

            Assert.Equal(3, Regex.Matches(phone.Screen(), "message Error\n").Count);
        }

        [Fact]
        public void BackClosesThePanelKeepingTheQueueAndCancelDropsIt()
        {
            var phone = AfterARound();

            // The first back only closes the name panel; the app stays open and the score stays
            // queued.
            phone.Do("back");
            Assert.False(phone.Closed);
            Assert.DoesNotContain("knc_", phone.Screen());
            Assert.NotNull(nastaveniAplikace.SkoreMedium);

            phone.Do("tap seznam nejlepších");
            phone.Do("back");
            Assert.Contains("knc_Cancel Cancel\n", phone.Screen());
            phone.Do("type knc_Name Ann");
            phone.Do("tap knc_Cancel");

            Assert.Null(nastaveniAplikace.SkoreMedium);
            Assert.Equal("Ann", nastaveniAplikace.NickName);
            Assert.False(File.Exists(Path.Combine(Store, "MEDIUM_LEADERBOARD_ID.txt")));
        }

        [Fact]
        public void AFailedNavigationIsLogged()
        {
            var phone = new Phone();

            // Navigate reports false for a page that does not exist, and the app writes an error
            // line to log.txt.
            Assert.False(phone.App.RootFrame.Navigate(new Uri("/Missing.xaml", UriKind.Relative)));

            Assert.Contains("error nagivation failed: /Missing.xaml", File.ReadAllLines(Path.Combine(Store, "log.txt")));
        }

        [Fact]
        public void TimesAndTheQueuedScoreSurviveARestart()
        {
            var phone = AfterARound();
            var ms = nastaveniAplikace.yourScoreMed;
            // The new Phone below reads the times and the queued score back from the PHONE_STORAGE
            // folder.
            phone.Close();

            var screen = new Phone().Screen();

            Assert.Contains($"txtBlockYourTime {Seconds(ms)}\n", screen);
            Assert.Contains($"txtBlockBestTime {Seconds(ms)}\n", screen);
            Assert.Contains("knc_OK OK\n", screen);
            Assert.Equal(ms, nastaveniAplikace.SkoreMedium.Skore.Points);
        }
    }
}
