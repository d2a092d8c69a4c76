// Stand-in for the ToJ text effects, a third-party UI package: the outline and shadow effects as
// components that can be switched on and off, drawing nothing.
namespace UnityEngine.UI
{
    public class BetterOutline : Behaviour { }

    public class ToJShadow : Behaviour { }
}
