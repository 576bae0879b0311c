// Stand-in for the XNA Framework on the phone and its Silverlight interop (Microsoft.Xna.Framework
// and .Content, .Graphics, .Input.Touch). The phone steps time; a frame is recorded as text lines
// instead of being rendered.
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y) { X = x; Y = y; }
    }

    public struct Rectangle
    {
        public int X, Y, Width, Height;

        public Rectangle(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }
    }

    public struct Color
    {
        private readonly uint packedValue;

        private Color(uint packedValue) { this.packedValue = packedValue; }

        public static Color Black => new Color(0xFF000000);
        public static Color White => new Color(0xFFFFFFFF);
    }

    public class GameTimerEventArgs : EventArgs
    {
        public GameTimerEventArgs(TimeSpan elapsedTime) { ElapsedTime = elapsedTime; }
        public TimeSpan ElapsedTime { get; }
    }

    /// <summary>Runs on phone time: every running timer gets FrameAction, Update and Draw once per UpdateInterval.</summary>
    public class GameTimer
    {
        internal static readonly List<GameTimer> Running = new List<GameTimer>();
        private static TimeSpan now;
        private TimeSpan due;

        public TimeSpan UpdateInterval { get; set; } = TimeSpan.FromTicks(166666);

        public event EventHandler<EventArgs> FrameAction;
        public event EventHandler<GameTimerEventArgs> Update;
        public event EventHandler<GameTimerEventArgs> Draw;

        public void Start()
        {
            if (!Running.Contains(this))
            {
                due = now + UpdateInterval;
                Running.Add(this);
            }
        }

        public void Stop() => Running.Remove(this);

        /// <summary>The phone's time goes on by the given span; each timer fires when it is due, in order.</summary>
        internal static void Advance(TimeSpan span)
        {
            var end = now + span;
            GameTimer next;
            while ((next = Running.Where(t => t.due <= end).OrderBy(t => t.due).FirstOrDefault()) != null)
            {
                now = next.due;
                next.due += next.UpdateInterval;
                var e = new GameTimerEventArgs(next.UpdateInterval);
                next.FrameAction?.Invoke(next, EventArgs.Empty);
                next.Update?.Invoke(next, e);
                if (Running.Contains(next))
                {
                    next.Draw?.Invoke(next, e);
                }
            }
            now = end;
        }
    }

    /// <summary>Listed in App.xaml; holds the phone's one graphics device.</summary>
    public class SharedGraphicsDeviceManager : IGraphicsDeviceService
    {
        public SharedGraphicsDeviceManager() { Current = this; }

        public static SharedGraphicsDeviceManager Current { get; private set; }

        public GraphicsDevice GraphicsDevice { get; } = new GraphicsDevice();
    }

    public static class FrameworkDispatcher
    {
        /// <summary>On the phone this pumps XNA's sound and media events; the stand-in has none.</summary>
        public static void Update() { }
    }
}

namespace Microsoft.Xna.Framework.Graphics
{
    public interface IGraphicsDeviceService
    {
        GraphicsDevice GraphicsDevice { get; }
    }

    public class GraphicsDevice
    {
        /// <summary>True while XNA has the screen.</summary>
        internal bool SharingMode;

        /// <summary>The current frame, one line a draw.</summary>
        internal List<string> Frame = new List<string>();

        public void SetSharingMode(bool enabled)
        {
            SharingMode = enabled;
            Frame = new List<string>();
        }

        public void Clear(Color color) => Frame = new List<string>();
    }

    public class Texture2D
    {
        internal Texture2D(string name) { Name = name; }

        public string Name { get; set; }
    }

    public class SpriteFont
    {
        internal SpriteFont() { }

        /// <summary>A width of 10 pixels a character and one line's height.</summary>
        public Vector2 MeasureString(string text) => new Vector2(10 * text.Length, 20);
    }

    /// <summary>Nothing is batched: each Draw goes into the device's frame at once.</summary>
    public class SpriteBatch
    {
        private readonly GraphicsDevice device;

        public SpriteBatch(GraphicsDevice graphicsDevice) { device = graphicsDevice; }

        public void Begin() { }

        public void End() { }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color) =>
            device.Frame.Add($"sprite {texture.Name} {destinationRectangle.X},{destinationRectangle.Y} {destinationRectangle.Width}x{destinationRectangle.Height}");

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color) =>
            device.Frame.Add($"text '{text}' {(int)position.X},{(int)position.Y}");
    }
}

namespace Microsoft.Xna.Framework.Content
{
    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message) : base(message) { }
    }

    /// <summary>Loads Content/&lt;name&gt;.* from the app's output folder.</summary>
    public class ContentManager
    {
        private readonly IServiceProvider serviceProvider;

        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            this.serviceProvider = serviceProvider;
            RootDirectory = rootDirectory;
        }

        public string RootDirectory { get; set; }

        public T Load<T>(string assetName)
        {
            // As on the phone, content needs the graphics device service.
            if (serviceProvider.GetService(typeof(IGraphicsDeviceService)) == null)
            {
                throw new ContentLoadException("No IGraphicsDeviceService");
            }
            var folder = Path.Combine(AppContext.BaseDirectory, RootDirectory);
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, assetName + ".*").Length == 0)
            {
                throw new ContentLoadException("No content " + assetName + " in " + folder);
            }
            object asset = typeof(T) == typeof(SpriteFont) ? new SpriteFont() : new Texture2D(assetName);
            return (T)asset;
        }
    }
}

namespace Microsoft.Xna.Framework.Input.Touch
{
    public enum TouchLocationState { Pressed }

    public struct TouchLocation
    {
        internal TouchLocation(TouchLocationState state, Vector2 position) { State = state; Position = position; }

        public TouchLocationState State { get; }
        public Vector2 Position { get; }
    }

    public class TouchCollection
    {
        private readonly TouchLocation[] touches;

        internal TouchCollection(TouchLocation[] touches) { this.touches = touches; }

        public int Count => touches.Length;
        public TouchLocation this[int index] => touches[index];
    }

    public static class TouchPanel
    {
        /// <summary>The touches the phone put in for the next update.</summary>
        internal static readonly List<TouchLocation> Pending = new List<TouchLocation>();

        public static TouchCollection GetState()
        {
            var state = new TouchCollection(Pending.ToArray());
            Pending.Clear();
            return state;
        }
    }
}
