/*
 * Runs one round of a tap game: on navigation it reads the difficulty from the query string,
 * builds a fresh Point with that difficulty's size, stay time and hit count, and starts a
 * GameTimer that drives OnUpdate and OnDraw. OnUpdate sends new touches to bod and advances its
 * clock. Once bod reports done, a further wait of game time runs, then the final time is written
 * to nastaveniAplikace for that difficulty and the page navigates to MainPage. OnDraw shows the
 * dot while playing and the centred final time once bod is done. The graphics device is switched
 * to XNA sharing on entry and back on every exit path.
 */
using System;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Dotty.Languages;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Dotty
{
    public partial class GamePage : PhoneApplicationPage
    {
        ContentManager contentManager;
        GameTimer timer;
        SpriteBatch spriteBatch;
        SpriteFont konecnyCasFont;


        /// <summary>
        /// Replaced with a new Point on every navigation to this page, so hit count, elapsed time
        /// and the done flag never carry over between rounds.
        /// </summary>
        Point bod;
        Texture2D texDot;
        Difficulty obtiznost;
        /// <summary>
        /// Game time, in whole milliseconds, counted only after bod is done; when it passes
        /// cekatPoHotovo the round ends.
        /// </summary>
        private TimeSpan jizHotovo;

        private TimeSpan cekatPoHotovo;

        public GamePage()
        {
            InitializeComponent();

            contentManager = (Application.Current as App).Content;
            timer = new GameTimer();
            // 166666 ticks is 16.6666 ms, so Update is requested about 60 times per second.
            timer.UpdateInterval = TimeSpan.FromTicks(166666);
            timer.Update += OnUpdate;
            timer.Draw += OnDraw;

            cekatPoHotovo = new TimeSpan(0, 0, 0, 0, 2000);

        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Hands the shared device to XNA rendering for this page; OnNavigatedFrom and the end
            // of the round both switch it back.
            SharedGraphicsDeviceManager.Current.GraphicsDevice.SetSharingMode(true);
            spriteBatch = new SpriteBatch(SharedGraphicsDeviceManager.Current.GraphicsDevice);

            bod = new Point();
            // Set here, not in the constructor: the page may come back on the same instance (back
            // from the menu), so the end delay starts again with each round. It starts at 1 ms
            // instead of zero. The comparison is strict, so the end delay is a little over 2
            // seconds of game time after the last hit.
            jizHotovo = new TimeSpan(0, 0, 0, 0, 1);
            // Must run before the difficulty branches below, which read obtiznost to pick the
            // texture and the Point settings.
            zjistiJakyJeTypHry();
            konecnyCasFont = contentManager.Load<SpriteFont>("SpriteFont");
            
            // Settings per difficulty as (size px, stay ms, hits): hard 120, 700, 20; medium 150,
            // 1200, 20; easy 220, 2100, 16. Any other obtiznost value falls to easy here.
            if (obtiznost == Difficulty.hard)
            {
                this.texDot = contentManager.Load<Texture2D>("dotHard");
                this.bod.LoadContent(120, 700, texDot, 20);
            }
            else if (obtiznost == Difficulty.medium)
            {
                this.texDot = contentManager.Load<Texture2D>("dotMedium");
                this.bod.LoadContent(150, 1200, texDot, 20);

            }
            else
            {
                this.texDot = contentManager.Load<Texture2D>("dotEasy");
                this.bod.LoadContent(220, 2100, texDot, 16);

            }

            // Started only after spriteBatch, the font and bod are ready, since the first Update
            // or Draw uses all of them.
            timer.Start();



            base.OnNavigatedTo(e);
        }

        /// <summary>
        /// Maps the diff query value to obtiznost: "easy" and "medium" match exactly, and any other
        /// value becomes hard. If the key is absent, obtiznost keeps whatever value it already had.
        /// </summary>
        void zjistiJakyJeTypHry()
        {
            string typHry = string.Empty;
            if (NavigationContext.QueryString.TryGetValue("diff", out typHry))
            {
                if (typHry == "easy")
                {
                    obtiznost = Difficulty.easy;
                }
                else if (typHry == "medium")
                {
                    obtiznost = Difficulty.medium;
                }
                else
                {
                    obtiznost = Difficulty.hard;
                }
            }
        }


        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            // Stops Update and Draw before the page leaves so nothing draws after the device
            // returns to non-XNA mode.
            timer.Stop();
            SharedGraphicsDeviceManager.Current.GraphicsDevice.SetSharingMode(false);

            base.OnNavigatedFrom(e);
        }


        private void OnUpdate(object sender, GameTimerEventArgs e)
        {
            
            // Passed to bod.Update as float milliseconds, so bod's total keeps fractions that
            // jizHotovo below drops.
            float elapsedTime = (float)e.ElapsedTime.TotalMilliseconds;
            TouchCollection touchCollection = TouchPanel.GetState();

            if (touchCollection.Count > 0)
            {
                for (int i = 0; i < touchCollection.Count; i++)
                {
                    TouchLocation touchLocation = touchCollection[i];
                    // Only Pressed counts, so a finger held down scores at most one hit; several
                    // new touches in one frame are each tested.
                    if (touchLocation.State == TouchLocationState.Pressed)
                    {
                        Vector2 vectorPoint = touchLocation.Position;
                        if (bod.Kolize(vectorPoint))
                        {
                            // Moving right after a hit means any later touch in the same frame is
                            // tested against the new position.
                            bod.ZmenPozici();

                        }
                    }
                }
            }

              if (bod.Update(elapsedTime))
             {

                 // Truncated per frame: a 16.67 ms frame adds 16 ms, so the 2000 ms wait takes a
                 // few frames more than the raw elapsed time would suggest.
                 jizHotovo += new TimeSpan(0, 0, 0, 0, (int)e.ElapsedTime.TotalMilliseconds);

                 if (jizHotovo > cekatPoHotovo)
                 {
                     // Stopping the timer and releasing the device before navigating keeps this
                     // block from running again on the next tick.
                     timer.Stop();
                     SharedGraphicsDeviceManager.Current.GraphicsDevice.SetSharingMode(false);

                     // The same truncated millisecond total goes into all three settings for the
                     // current difficulty; a lower total is a better time.
                     if (obtiznost == Difficulty.easy) //nastaveni score
                     {
                         nastaveniAplikace.SkoreEasy = new SkoreKOdeslani(new Mogade.Score { Points = (int)bod.TotalMiliseconds }, Leaderboards.Easy);
                         nastaveniAplikace.yourScoreEasy = (int)bod.TotalMiliseconds;
                         nastaveniAplikace.maxScoreEasy = (int)bod.TotalMiliseconds;
                     }
                     else if (obtiznost == Difficulty.medium)
                     {
                         nastaveniAplikace.SkoreMedium = new SkoreKOdeslani(new Mogade.Score { Points = (int)bod.TotalMiliseconds }, Leaderboards.Medium);
                         nastaveniAplikace.yourScoreMed = (int)bod.TotalMiliseconds;
                         nastaveniAplikace.maxScoreMed = (int)bod.TotalMiliseconds;
                     }
                     else if (obtiznost == Difficulty.hard)
                     {
                         nastaveniAplikace.SkoreHard = new SkoreKOdeslani(new Mogade.Score { Points = (int)bod.TotalMiliseconds }, Leaderboards.Hard);
                         nastaveniAplikace.yourScoreHard = (int)bod.TotalMiliseconds;
                         nastaveniAplikace.maxScoreHard = (int)bod.TotalMiliseconds;
                     }
                     // A relative navigation; OnNavigatedFrom then stops the timer and resets
                     // sharing mode again.
                     this.NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));

                 }
             }

        }

        private void OnDraw(object sender, GameTimerEventArgs e)
        {
            SharedGraphicsDeviceManager.Current.GraphicsDevice.Clear(Color.Black);
            // Begin and End bracket both branches, so exactly one of the result text or the dot is
            // drawn each frame.
            spriteBatch.Begin();

            if (bod.Hotovo)
            {
                TimeSpan time = new TimeSpan(0, 0, 0, 0, (int)bod.TotalMiliseconds);
                // Formats whole seconds and tenths, e.g. 12345 ms gives 12 and 345 / 100 = 3, so
                // "12.3" followed by Resource.seconds.
                string text = ((int)time.TotalSeconds).ToString() + "." + (time.Milliseconds / 100).ToString() + " " + Resource.seconds;
                float textW = konecnyCasFont.MeasureString(text).X;
                // Centres the text on x = 240, half of a 480 px wide screen, at a fixed y of 400.
                spriteBatch.DrawString(konecnyCasFont, text, new Vector2((240 - (textW / 2)), 400), Color.White);
            }
            else
            {
             bod.Draw(spriteBatch);
        }

            spriteBatch.End();
        }

    }
}
