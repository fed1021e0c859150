using Configuration.Generator.Interpreters;
using UI.Core.Controls.Dependencies;
using Unity;

namespace UI.Core.Container
{
    /// <summary>
    /// The program's dependency container, made once with its registrations.
    /// </summary>
    public static class DependencyFactory
    {
        public static IUnityContainer Container { get; } = new UnityContainer()
            .RegisterType<IHardwareVersionInterpreter, HardwareVersionInterpreter>()
            .RegisterType<IVisibilityDependence, VisibilityDependence>();
    }
}
