// Stand-in for Silverlight's brushes, projections and storyboards (System.Windows.Media and
// .Animation). Nothing animates: a storyboard ends as soon as it begins.
namespace System.Windows.Media
{
    public class Brush { }

    public class Projection { }

    public class PlaneProjection : Projection { }
}

namespace System.Windows.Media.Animation
{
    public class Timeline : DependencyObject
    {
        public event EventHandler Completed;

        internal void RaiseCompleted() => Completed?.Invoke(this, EventArgs.Empty);
    }

    public class Storyboard : Timeline
    {
        public List<Timeline> Children { get; } = new List<Timeline>();

        /// <summary>Nothing animates, so a timeline needs no target.</summary>
        public static void SetTarget(Timeline timeline, DependencyObject value) { }

        public void Begin() => RaiseCompleted();

        /// <summary>A storyboard has always ended already, so there is nothing to stop.</summary>
        public void Stop() { }
    }

    public class DoubleAnimation : Timeline { }

    public class DoubleAnimationUsingKeyFrames : Timeline
    {
        public List<DoubleKeyFrame> KeyFrames { get; } = new List<DoubleKeyFrame>();
    }

    public class DoubleKeyFrame : DependencyObject { }

    public class EasingDoubleKeyFrame : DoubleKeyFrame { }

    public class DiscreteDoubleKeyFrame : DoubleKeyFrame { }
}
