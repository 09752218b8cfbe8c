using Renlaza.DRAMEVAN.Common.Interfaces.UI.Console;

namespace Renlaza.DRAMEVAN.Common.Interfaces.Business.Console
{
    /// <summary>
    /// Recibe los mensajes del gateway y los entrega a la ventana principal
    /// </summary>
    public interface IReceiverBusinessController
    {
        IMain CtrMain { get; set; }
    }
}
