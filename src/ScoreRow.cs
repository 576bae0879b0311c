/*
 * Builds a two-column grid row for one leaderboard score. The user name sits on the left in a
 * column that takes the remaining width, and the score sits right-aligned on the right as seconds
 * with one digit of tenths.
 */
using System;
using System.Windows.Controls;
using Mogade;
using System.Windows;

namespace Dotty
{
    public class ScoreRow:Grid
    {
        public ScoreRow(Score score)
        {
            Width = 450;

            var columns = ColumnDefinitions;
            columns.Add(new ColumnDefinition());
            // This auto-width column sizes to the time text, so the name column gets whatever is
            // left of the 450 width.
            columns.Add(new ColumnDefinition { Width = GridLength.Auto });

            var nickname = new TextBlock { Text = score.UserName, FontSize=30 };
            nickname.SetValue(Grid.ColumnProperty, 0);

            // Points are read as milliseconds.
            TimeSpan time = new TimeSpan(0,0,0,0, score.Points);
            // Whole seconds and tenths are shown (65300 shows "65.3"); the tenths are truncated, not
            // rounded.
            string text = ((int)time.TotalSeconds).ToString() + "." + (time.Milliseconds / 100).ToString();

            var cas = new TextBlock { Text = text, TextAlignment = TextAlignment.Right, FontSize = 30 };
            cas.SetValue(Grid.ColumnProperty, 1);

            Children.Add(nickname);
            Children.Add(cas);
        }
    }
}
