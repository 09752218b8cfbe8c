namespace Renlaza.DRAMEVAN.Common.Entities
{
    /// <summary>
    /// Estado de una sesión en el gateway
    /// </summary>
    public enum ServiceState
    {
        Avaliable,
        Unavaliable,
        Inactive
    }

    /// <summary>
    /// Tipo de dato que pide FrmWho o de remitente de un chat
    /// </summary>
    public enum WhoDataType
    {
        Agent,
        Specialist,
        AgentToColect
    }

    /// <summary>
    /// Códigos de error que responde el gateway; cada nombre es la clave del mensaje con su texto
    /// </summary>
    public enum ErrorsCode
    {
        NoError = 0,
        UnknownError = 1,
        InvalidAgentPassword = 2,
        UnknownAgent = 3,
        UnknownSpecialist = 4,
        UnknownServiceSession = 5,
        DisableServiceChannel = 6,
        ExceedLicenseToClient = 7
    }
}
