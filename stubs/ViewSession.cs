// Stand-in for Awesome.Iiko.ViewSession, the library that runs the plugin's WPF windows in a
// process of their own; no window runs here, so it only keeps the calls the plugin makes.
using Awesome.Iiko.ViewSession.Enums;

namespace Awesome.Iiko.ViewSession
{
    public interface IViewSession
    {
    }

    public class ViewSession : IViewSession
    {
        public ViewSession(ProcessAttachingType attachingType)
        {
        }

        public static void Initialize()
        {
        }

        public static void Shutdown()
        {
        }
    }
}

namespace Awesome.Iiko.ViewSession.Enums
{
    public enum ProcessAttachingType
    {
        OpenWithCreatingProcess
    }
}
