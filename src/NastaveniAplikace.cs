/*
 * Static access to IsolatedStorageSettings.ApplicationSettings. It holds the nickname, the last
 * and best time for each difficulty, and at most one score per difficulty that still waits to be
 * uploaded. Every property reads or writes its own key on each access, so the classes that use it
 * share this state through the store rather than through fields. MainPage displays the times and
 * starts uploads of the pending scores, and SkoreKOdeslani clears a slot after the service
 * confirms a save. InternetKDispozici is the one member that reads the network state instead of
 * storage.
 */
using System.IO.IsolatedStorage;
using System.Net.NetworkInformation;
using Mogade;

namespace Dotty
{
    public class nastaveniAplikace
    {
        public static string NickName
        {
            // The getter has a side effect: when the key is missing, it stores "Implicit" and
            // returns it, so every later read finds a value.
            get
            {
                if (IsolatedStorageSettings.ApplicationSettings.Contains("NickName"))
                    return (string)IsolatedStorageSettings.ApplicationSettings["NickName"];
                else
                {
                    IsolatedStorageSettings.ApplicationSettings.Add("NickName", "Implicit");
                    return "Implicit";
                }

            }
            set
            {
                // Adds the key on the first write and overwrites it after that.
                if (!IsolatedStorageSettings.ApplicationSettings.Contains("NickName"))
                    IsolatedStorageSettings.ApplicationSettings.Add("NickName", value);
                else
                    IsolatedStorageSettings.ApplicationSettings["NickName"] = value;
            }
        }
        public static int yourScoreEasy
        {
            // Last time in milliseconds, as MainPage formats it. It returns 0 while nothing is
            // stored.
            get
            {
                if (IsolatedStorageSettings.ApplicationSettings.Contains("yourScoreEasy"))
                    return (int)IsolatedStorageSettings.ApplicationSettings["yourScoreEasy"];
                else
                {
                    
                    return 0;
                }
            }
            set
            {
                // Stores every value unconditionally, unlike the best-time setters below.
                if (!IsolatedStorageSettings.ApplicationSettings.Contains("yourScoreEasy"))
                    IsolatedStorageSettings.ApplicationSettings.Add("yourScoreEasy", value);
                else
                    IsolatedStorageSettings.ApplicationSettings["yourScoreEasy"] = value;
            }
        }
        /// <summary>
        /// Same rules as yourScoreEasy, under the key yourScoreMed.
        /// </summary>
        public static int yourScoreMed
        {
            get
            {
                if (IsolatedStorageSettings.ApplicationSettings.Contains("yourScoreMed"))
                    return (int)IsolatedStorageSettings.ApplicationSettings["yourScoreMed"];
                else
                {
                    
                    return 0;
                }
            }
            set
            {
                if (!IsolatedStorageSettings.ApplicationSettings.Contains("yourScoreMed"))
                    IsolatedStorageSettings.ApplicationSettings.Add("yourScoreMed", value);
                else
                    IsolatedStorageSettings.ApplicationSettings["yourScoreMed"] = value;
            }
        }
        /// <summary>
        /// Same rules as yourScoreEasy, under the key yourScoreHard.
        /// </summary>
        public static int yourScoreHard
        {
            get
            {
                if (IsolatedStorageSettings.ApplicationSettings.Contains("yourScoreHard"))
                    return (int)IsolatedStorageSettings.ApplicationSettings["yourScoreHard"];
                else
                {
                    return 0;
                }
            }
            set
            {
                if (!IsolatedStorageSettings.ApplicationSettings.Contains("yourScoreHard"))
                    IsolatedStorageSettings.ApplicationSettings.Add("yourScoreHard", value);
                else
                    IsolatedStorageSettings.ApplicationSettings["yourScoreHard"] = value;
            }
        }
        /// <summary>
        /// Best time in milliseconds. It reads 0 until the first write.
        /// </summary>
        public static int maxScoreEasy
        {
            get
            {
                if (IsolatedStorageSettings.ApplicationSettings.Contains("maxScoreEasy"))
                    return (int)IsolatedStorageSettings.ApplicationSettings["maxScoreEasy"];
                else
                {
                    return 0;
                }
            }
            set
            {
                // The first write is stored as it is, even if it is larger than later ones.
                if (!IsolatedStorageSettings.ApplicationSettings.Contains("maxScoreEasy"))
                    IsolatedStorageSettings.ApplicationSettings.Add("maxScoreEasy", value);
                else
                {
                    // Only a smaller value replaces the stored one. For example, with 70000
                    // stored, 65000 is saved, while 80000 is ignored.
                    if (value < (int)IsolatedStorageSettings.ApplicationSettings["maxScoreEasy"])
                        IsolatedStorageSettings.ApplicationSettings["maxScoreEasy"] = value;
                }
            }
        }
        /// <summary>
        /// Same keep-the-smaller rule as maxScoreEasy, under the key maxScoreMed.
        /// </summary>
        public static int maxScoreMed
        {
            get
            {
                if (IsolatedStorageSettings.ApplicationSettings.Contains("maxScoreMed"))
                    return (int)IsolatedStorageSettings.ApplicationSettings["maxScoreMed"];
                else
                {
                   
                    return 0;
                }
            }
            set
            {
                if (!IsolatedStorageSettings.ApplicationSettings.Contains("maxScoreMed"))
                    IsolatedStorageSettings.ApplicationSettings.Add("maxScoreMed", value);
                else
                {
                    if(value < (int)IsolatedStorageSettings.ApplicationSettings["maxScoreMed"])
                        IsolatedStorageSettings.ApplicationSettings["maxScoreMed"] = value;
                }
            }
        }
        /// <summary>
        /// Same keep-the-smaller rule as maxScoreEasy, under the key maxScoreHard.
        /// </summary>
        public static int maxScoreHard
        {
            get
            {
                if (IsolatedStorageSettings.ApplicationSettings.Contains("maxScoreHard"))
                    return (int)IsolatedStorageSettings.ApplicationSettings["maxScoreHard"];
                else
                {
                   
                    return 0;
                }
            }
            set
            {
                if (!IsolatedStorageSettings.ApplicationSettings.Contains("maxScoreHard"))
                    IsolatedStorageSettings.ApplicationSettings.Add("maxScoreHard", value);
                else
                {
                    if (value < (int)IsolatedStorageSettings.ApplicationSettings["maxScoreHard"])
                        IsolatedStorageSettings.ApplicationSettings["maxScoreHard"] = value;
                }
            }
        }
        public static bool InternetKDispozici
        {
            get
            {
                // Reports only whether some network connection exists, not whether the score
                // service can be reached.
                return NetworkInterface.GetIsNetworkAvailable();
            }
        }

        /// <summary>
        /// Sets and gets the easy score that is waiting to be sent to the leaderboard
        /// </summary>
        /// <returns>Scoreinfo</returns>
        public static SkoreKOdeslani SkoreEasy
        {
            get
            {

                // Returns the stored object cast back to SkoreKOdeslani, or null when no easy
                // score is waiting.
                if (IsolatedStorageSettings.ApplicationSettings.Contains("SkoreEasy"))
                    return (SkoreKOdeslani)IsolatedStorageSettings.ApplicationSettings["SkoreEasy"];
                else
                {
                   
                    return null;
                }
            }
            set
            {
                // Null clears the slot. Cancel on MainPage and the success callback in
                // SkoreKOdeslani both use this.
                if (value == null)
                {
                    if (IsolatedStorageSettings.ApplicationSettings.Contains("SkoreEasy"))
                        IsolatedStorageSettings.ApplicationSettings.Remove("SkoreEasy");
                    return;
                }
                if (IsolatedStorageSettings.ApplicationSettings.Contains("SkoreEasy"))
                {
                    // Reads the current entry through the getter and replaces it only when the new
                    // score has fewer Points. For example, with 5000 stored, 4200 replaces it and
                    // 6000 is dropped, so the slot keeps the lowest pending score.
                    if (SkoreEasy.Skore.Points > value.Skore.Points)
                        IsolatedStorageSettings.ApplicationSettings["SkoreEasy"] = value;
                }
                else
                    IsolatedStorageSettings.ApplicationSettings.Add("SkoreEasy", value);
            }
        }
        /// <summary>
        /// Same rules as SkoreEasy, under the key SkoreMedium.
        /// </summary>
        public static SkoreKOdeslani SkoreMedium
        {
            get
            {

                if (IsolatedStorageSettings.ApplicationSettings.Contains("SkoreMedium"))
                    return (SkoreKOdeslani)IsolatedStorageSettings.ApplicationSettings["SkoreMedium"];
                else
                {
                    
                    return null;
                }
            }
            set
            {
                if (value == null)
                {
                    if (IsolatedStorageSettings.ApplicationSettings.Contains("SkoreMedium"))
                        IsolatedStorageSettings.ApplicationSettings.Remove("SkoreMedium");
                    return;
                }
                if (IsolatedStorageSettings.ApplicationSettings.Contains("SkoreMedium"))
                {
                    if (SkoreMedium.Skore.Points > value.Skore.Points)
                        IsolatedStorageSettings.ApplicationSettings["SkoreMedium"] = value;
                }
                else
                    IsolatedStorageSettings.ApplicationSettings.Add("SkoreMedium", value);
            }
        }
        /// <summary>
        /// Same rules as SkoreEasy, under the key SkoreHard.
        /// </summary>
        public static SkoreKOdeslani SkoreHard
        {
            get
            {
                if (IsolatedStorageSettings.ApplicationSettings.Contains("SkoreHard"))
                    return (SkoreKOdeslani)IsolatedStorageSettings.ApplicationSettings["SkoreHard"];
                else
                {
                    return null;
                }
            }
            set
            {
                if (value == null)
                {
                    if (IsolatedStorageSettings.ApplicationSettings.Contains("SkoreHard"))
                        IsolatedStorageSettings.ApplicationSettings.Remove("SkoreHard");
                    return;
                }
                if (IsolatedStorageSettings.ApplicationSettings.Contains("SkoreHard"))
                {
                    if (SkoreHard.Skore.Points > value.Skore.Points)
                        IsolatedStorageSettings.ApplicationSettings["SkoreHard"] = value;
                }
                else
                    IsolatedStorageSettings.ApplicationSettings.Add("SkoreHard", value);
            }
        }
    }
}
