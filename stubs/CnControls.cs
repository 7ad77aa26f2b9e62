// Stand-in for CN Controls, the on-screen input package: virtual buttons kept by name.
using System.Collections.Generic;

namespace CnControls
{
    public class VirtualButton
    {
        public string Name;
        public VirtualButton(string name) { Name = name; }
    }

    public static class CnInputManager
    {
        public static Dictionary<string, VirtualButton> buttons = new Dictionary<string, VirtualButton>();
        public static void RegisterVirtualButton(VirtualButton virtualButton) { buttons[virtualButton.Name] = virtualButton; }
    }
}
