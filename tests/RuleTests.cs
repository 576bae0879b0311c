/*
 * Checks the dot's hit test and the settings' keep-the-lower rule directly, without driving the
 * screen.
 */
using Dotty;
using Microsoft.Xna.Framework;
using Mogade;
using StandIn;

namespace Tests
{
    /// <summary>The rules that the round and the menu rest on.</summary>
    public class RuleTests
    {
        [Fact]
        public void TheDotIsHitInsideItsCircleAndTheLastHitEndsTheRound()
        {
            var dot = new Dotty.Point();
            dot.LoadContent(120, 700, null, 2);
            dot.Position = new Vector2(0, 0);

            // The assertions treat the dot as a circle inside a 120-pixel square at 0,0. Its
            // centre is 60,60 and its radius 60, so 5,5 lies about 78 away (a miss) and 119,60
            // lies 59 away (a hit).
            Assert.False(dot.Kolize(new Vector2(5, 5))); // the square's corner
            Assert.True(dot.Kolize(new Vector2(60, 60)));
            Assert.False(dot.Hotovo);
            Assert.True(dot.Kolize(new Vector2(119, 60)));
            Assert.True(dot.Hotovo);
        }

        [Fact]
        public void TheBestTimeAndTheQueuedScoreKeepTheLowerValue()
        {
            // Clears a folder a PhoneTests constructor may have left set, since the environment is
            // shared by every test in the process.
            Environment.SetEnvironmentVariable("PHONE_STORAGE", null);
            new Phone();

            nastaveniAplikace.maxScoreHard = 5200;
            // 6000 does not replace 5200, but 4800 does; the queued score follows the same rule.
            nastaveniAplikace.maxScoreHard = 6000;
            Assert.Equal(5200, nastaveniAplikace.maxScoreHard);
            nastaveniAplikace.maxScoreHard = 4800;
            Assert.Equal(4800, nastaveniAplikace.maxScoreHard);

            nastaveniAplikace.SkoreHard = new SkoreKOdeslani(new Score { Points = 5200 }, Leaderboards.Hard);
            nastaveniAplikace.SkoreHard = new SkoreKOdeslani(new Score { Points = 6000 }, Leaderboards.Hard);
            Assert.Equal(5200, nastaveniAplikace.SkoreHard.Skore.Points);
            nastaveniAplikace.SkoreHard = new SkoreKOdeslani(new Score { Points = 4800 }, Leaderboards.Hard);
            Assert.Equal(4800, nastaveniAplikace.SkoreHard.Skore.Points);
        }
    }
}
