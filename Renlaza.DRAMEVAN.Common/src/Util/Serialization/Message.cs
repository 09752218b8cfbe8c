using System.Collections.Generic;

namespace Renlaza.DRAMEVAN.Common.Util.Serialization
{
    /// <summary>
    /// Mensaje del protocolo entre la consola y el gateway: un tipo, campos con nombre y una lista
    /// de registros (por ejemplo, un paquete de agentes)
    /// </summary>
    public class Message
    {
        public Message(string type)
        {
            Type = type;
            Fields = new Dictionary<string, string>();
            Items = new List<Dictionary<string, string>>();
        }

        public string Type { get; set; }

        public Dictionary<string, string> Fields { get; private set; }

        public List<Dictionary<string, string>> Items { get; private set; }

        /// <summary>
        /// Valor de un campo; null cuando el campo no viene en el mensaje
        /// </summary>
        public string this[string name]
        {
            get
            {
                string value;
                return Fields.TryGetValue(name, out value) ? value : null;
            }
            set { Fields[name] = value; }
        }
    }
}
