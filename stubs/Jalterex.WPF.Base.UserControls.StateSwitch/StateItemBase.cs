// Plain stand-in for the WPF state item of the outside library Jalterex.WPF.Base: the item a view
// clicks in a state switch. It draws nothing.
namespace Jalterex.WPF.Base.UserControls.StateSwitch
{
    /// <summary>
    /// One item of a state switch.
    /// </summary>
    public class StateItemBase
    {
    }
}
