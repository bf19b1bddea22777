// Stand-ins for two gaps of Mono, compiled only into the host and the tests (never into the product
// build), where they shadow the framework's types (warning CS0436):
// - Mono's ComAwareEventInfo throws NotImplementedException; here, with no COM, it is the plain event.
// - WPF's PresentationFramework is absent from Mono; the Intellisenser's error message box writes to
//   standard error instead.
namespace System.Runtime.InteropServices
{
    using System.Reflection;

    public class ComAwareEventInfo
    {
        readonly EventInfo _Event;

        public ComAwareEventInfo(Type type, string eventName) { _Event = type.GetEvent(eventName); }

        public void AddEventHandler(object target, Delegate handler) { _Event.AddEventHandler(target, handler); }

        public void RemoveEventHandler(object target, Delegate handler) { _Event.RemoveEventHandler(target, handler); }
    }
}

namespace System.Windows
{
    public static class MessageBox
    {
        public static void Show(string messageBoxText, string caption) { Console.Error.WriteLine(caption + " " + messageBoxText); }
    }
}
