using Telerik.WinControls.UI.Docking;

namespace Renlaza.DRAMEVAN.Common.Interfaces.Business.Console
{
    /// <summary>
    /// Contenedor de las pestañas de las sesiones de servicio
    /// </summary>
    public interface IControlContainer
    {
        void CloseDocument(DocumentWindow window, bool retry);
    }
}
