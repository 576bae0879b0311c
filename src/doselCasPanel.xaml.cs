/*
 * A swivelling panel that asks for a nickname, with OK and Cancel buttons. The constructor fills
 * its texts from Resource, gives doselCas a PlaneProjection and parses two storyboards from XAML
 * strings. Show clears the OK and Cancel subscribers, makes the panel visible and plays the
 * swivel-in. Either button raises its event and then calls Close, which plays the swivel-out and
 * collapses the panel when it completes. When the name field loses focus, the name is checked for
 * length and, if rejected, reset to the saved nickname.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using Dotty.Languages;

namespace Dotty
{
    public partial class doselCasPanel : UserControl
    {
        /// <summary>
        /// Show animation: centre of rotation goes to half height at once, RotationX eases from -30
        /// to 0 over 0.35 s with an exponential ease-out, and opacity is 1 from the start.
        /// </summary>
        private static readonly string SwivelInStoryboard =
            @"<Storyboard xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"">
            <DoubleAnimation BeginTime=""0:0:0"" Duration=""0"" 
                             Storyboard.TargetProperty=""(UIElement.Projection).(PlaneProjection.CenterOfRotationY)"" 
                             Storyboard.TargetName=""LayoutRoot""
                             To="".5""/>
            <DoubleAnimationUsingKeyFrames Storyboard.TargetProperty=""(UIElement.Projection).(PlaneProjection.RotationX)"" Storyboard.TargetName=""doselCas"">
                <EasingDoubleKeyFrame KeyTime=""0"" Value=""-30""/>
                <EasingDoubleKeyFrame KeyTime=""0:0:0.35"" Value=""0"">
                    <EasingDoubleKeyFrame.EasingFunction>
                        <ExponentialEase EasingMode=""EaseOut"" Exponent=""6""/>
                    </EasingDoubleKeyFrame.EasingFunction>
                </EasingDoubleKeyFrame>
            </DoubleAnimationUsingKeyFrames>
            <DoubleAnimationUsingKeyFrames Storyboard.TargetProperty=""(UIElement.Opacity)""
                                           Storyboard.TargetName=""doselCas"">
                <DiscreteDoubleKeyFrame KeyTime=""0"" Value=""1"" />
            </DoubleAnimationUsingKeyFrames>
        </Storyboard>";

        /// <summary>
        /// Hide animation: RotationX eases from 0 to 45 over 0.25 s with an ease-in, and opacity
        /// drops to 0 at 0.267 s, just after the tilt ends.
        /// </summary>
        private static readonly string SwivelOutStoryboard =
            @"<Storyboard xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"">
            <DoubleAnimation BeginTime=""0:0:0"" Duration=""0"" 
                             Storyboard.TargetProperty=""(UIElement.Projection).(PlaneProjection.CenterOfRotationY)"" 
                             Storyboard.TargetName=""LayoutRoot""
                             To="".5""/>
            <DoubleAnimationUsingKeyFrames Storyboard.TargetProperty=""(UIElement.Projection).(PlaneProjection.RotationX)"" Storyboard.TargetName=""doselCas"">
                <EasingDoubleKeyFrame KeyTime=""0"" Value=""0""/>
                <EasingDoubleKeyFrame KeyTime=""0:0:0.25"" Value=""45"">
                    <EasingDoubleKeyFrame.EasingFunction>
                        <ExponentialEase EasingMode=""EaseIn"" Exponent=""6""/>
                    </EasingDoubleKeyFrame.EasingFunction>
                </EasingDoubleKeyFrame>
            </DoubleAnimationUsingKeyFrames>
            <DoubleAnimationUsingKeyFrames Storyboard.TargetProperty=""(UIElement.Opacity)""
                                           Storyboard.TargetName=""doselCas"">
                <DiscreteDoubleKeyFrame KeyTime=""0"" Value=""1"" />
                <DiscreteDoubleKeyFrame KeyTime=""0:0:0.267"" Value=""0"" />
            </DoubleAnimationUsingKeyFrames>
        </Storyboard>";

        private Storyboard _showStoryboard;
        private Storyboard _hideStoryboard;

        public event RoutedEventHandler Ok_Click;
        public event RoutedEventHandler Cancel_Click;
        public event RoutedEventHandler Name_LostFocus;

        public StackPanel StackPanel
        {
            get { return doselCas; }
        }


        public doselCasPanel()
        {
            InitializeComponent();
            knc_Nadpis.Text = Resource.dcNadpis;
            kncAltText.Text = Resource.dcNickNameAltDelka;
            knc_Text.Text = Resource.dcText;
            // Needed before either storyboard runs, because both animate properties on a
            // PlaneProjection through the Projection path.
            doselCas.Projection = new System.Windows.Media.PlaneProjection();
            _hideStoryboard = XamlReader.Load(SwivelOutStoryboard) as Storyboard;
            _showStoryboard = XamlReader.Load(SwivelInStoryboard) as Storyboard;
        }

        /// <summary>
        /// Handlers run before Close starts the hide animation, so they can still read NickName
        /// from the visible panel.
        /// </summary>
        private void knc_OK_Click(object sender, RoutedEventArgs e)
        {
            if (Ok_Click != null)
            {
                Ok_Click(sender, e);
            }
            Close();
        }

        private void knc_Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (Cancel_Click != null)
            {
                Cancel_Click(sender, e);
            }
            Close();
        }

        private void knc_Name_LostFocus(object sender, RoutedEventArgs e)
        {
            // Accepts 2 to 10 characters; e.g. "A" (1) or an 11-character name fails, and the hint
            // text turns to the accent colour.
            if ((this.NickName.Length > 1) && (this.NickName.Length < 11))
            {
                kncAltText.Foreground = (System.Windows.Application.Current.Resources["PhoneForegroundBrush"] as System.Windows.Media.Brush);
            }
            else
            {
                // A rejected name is replaced by the stored nickname, not cleared.
                this.NickName = nastaveniAplikace.NickName;
                kncAltText.Foreground = (System.Windows.Application.Current.Resources["PhoneAccentBrush"] as System.Windows.Media.Brush);
            }
            // Raised whether or not the name was accepted, after any reset, so subscribers see the
            // final text.
            if (Name_LostFocus != null)
            {
                Name_LostFocus(sender, e);
            }
        }

        public string NickName
        {
            get { return this.knc_Name.Text; }
            set { this.knc_Name.Text = value; }
        }

        public string Text
        {
            get { return this.knc_Text.Text; }
            set { this.knc_Text.Text = value; }
        }


        public void Show()
        {
            // Clears the OK and Cancel subscribers, so callers must subscribe after Show;
            // Name_LostFocus subscribers are kept.
            Cancel_Click = null;
            Ok_Click = null;
            // Stopping both storyboards first keeps an unfinished hide from running on after the
            // show starts.
            _showStoryboard.Stop();
            _hideStoryboard.Stop();

            // Ties each timeline directly to doselCas, since the storyboards are parsed on their
            // own rather than as part of this control's markup.
            foreach (Timeline timeLine in _showStoryboard.Children)
            {
                Storyboard.SetTarget(timeLine, this.doselCas);
            }

            this.Visibility = Visibility.Visible;

            _showStoryboard.Begin();
        }

        public void Close()
        {
            _showStoryboard.Stop();
            _hideStoryboard.Stop();

            foreach (Timeline timeLine in _hideStoryboard.Children)
            {
                Storyboard.SetTarget(timeLine, this.doselCas);
            }

            // Collapsing waits for the hide animation to finish; the handler removes itself when
            // it runs.
            _hideStoryboard.Completed += HideStoryboard_Complete;
            _hideStoryboard.Begin();
        }

        private void HideStoryboard_Complete(object sender, System.EventArgs e)
        {
            if (_hideStoryboard != null)
            {
                // Removing the handler each time stops subscriptions from piling up over repeated
                // Show and Close cycles.
                _hideStoryboard.Completed -= HideStoryboard_Complete;
            }

            this.Visibility = Visibility.Collapsed;
        }
    }
}
