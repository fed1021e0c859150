using Configuration.Generator.Shared.XmlModels;
using UI.Core.Factory.Controls.Models;

namespace UI.Core.Controls.Dependencies
{
    /// <summary>
    /// Decides whether an IO row is shown.
    /// </summary>
    public interface IVisibilityDependence
    {
        void OnIoElement(IoItem ioItem, IoTrackItem trackItem);
    }
}
