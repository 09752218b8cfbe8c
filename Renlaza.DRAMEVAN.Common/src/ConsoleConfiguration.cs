/*
 * Loads seven configuration sections from an XML file by reflection and writes them back to the
 * same file. The constructor first creates every section with default values, then, for each
 * section, finds the root's child element named after the section's type and copies each attribute
 * into the property with the same name. SaveConfiguration walks the same sections and properties
 * in the other direction, so what is read and what is written stay the same set. For SessionConfig
 * only the names in sessionFileProperties take part. AgentList, ConsoleList and CommonData never
 * touch the file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;

namespace Renlaza.DRAMEVAN.Common
{
    /// <summary>
    /// Configuración de la consola leída de un archivo XML: un elemento por sección con un atributo
    /// por propiedad. Las listas, los datos comunes y los datos de la sesión viven solo en memoria.
    /// </summary>
    public class ConsoleConfiguration : IConfiguration
    {
        /// <summary>
        /// Propiedades de SessionConfig que se guardan en el archivo
        /// </summary>
        private static readonly string[] sessionFileProperties = { "KeekAlive", "IsAudit", "AuditEvery" };

        /// <summary>
        /// Kept so that SaveConfiguration overwrites the same file the constructor loaded.
        /// </summary>
        private readonly string path;

        public GatewayConfig GatewayConfig { get; private set; }
        public SSLConfig SSLConfig { get; private set; }
        public ProxyConfig ProxyConfig { get; private set; }
        public HelpConfig HelpConfig { get; private set; }
        public NotifyConfig NotifyConfig { get; private set; }
        public ServiceConfig ServiceConfig { get; private set; }
        public SessionConfig SessionConfig { get; private set; }
        public SortedList<string, AgentSession> AgentList { get; private set; }
        public SortedList<string, ConsoleSession> ConsoleList { get; private set; }
        public Dictionary<string, string> CommonData { get; private set; }

        /// <summary>
        /// Carga las secciones del archivo de configuración
        /// </summary>
        /// <param name="path">Ruta del archivo XML</param>
        public ConsoleConfiguration(string path)
        {
            this.path = path;
            // Sections exist before loading, so a missing element or attribute leaves the property
            // at its default: null, 0, false or the first enum member.
            GatewayConfig = new GatewayConfig();
            SSLConfig = new SSLConfig();
            ProxyConfig = new ProxyConfig();
            HelpConfig = new HelpConfig();
            NotifyConfig = new NotifyConfig();
            ServiceConfig = new ServiceConfig();
            SessionConfig = new SessionConfig();
            AgentList = new SortedList<string, AgentSession>();
            ConsoleList = new SortedList<string, ConsoleSession>();
            CommonData = new Dictionary<string, string>();

            // Load throws if the file is missing or is not well-formed XML, and then no
            // configuration is built. The root element's name is not checked.
            XElement root = XDocument.Load(path).Root;
            foreach (object section in FileSections())
            {
                // The element name is the section's type name, for example ProxyConfig. Only
                // direct children of the root are matched, and unknown elements are ignored.
                XElement element = root.Element(section.GetType().Name);
                if (element == null)
                    continue;
                foreach (PropertyInfo property in FileProperties(section))
                {
                    XAttribute attribute = element.Attribute(property.Name);
                    if (attribute == null)
                        continue;
                    Type type = property.PropertyType;
                    // Enums are parsed by member name, for example ProxyMode="Manual". Other types
                    // use the invariant culture, so "8443" becomes the int 8443. Text that does
                    // not convert throws and aborts the whole load.
                    property.SetValue(section, type.IsEnum
                        ? Enum.Parse(type, attribute.Value)
                        : Convert.ChangeType(attribute.Value, type, CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Guarda las secciones en el archivo de configuración
        /// </summary>
        public void SaveConfiguration()
        {
            // The whole file is rebuilt from the sections, so any elements or attributes outside
            // them are lost on save.
            XElement root = new XElement("Configuration");
            foreach (object section in FileSections())
            {
                root.Add(new XElement(section.GetType().Name,
                    FileProperties(section).Select(property => new XAttribute(property.Name, ToText(property.GetValue(section))))));
            }
            new XDocument(root).Save(path);
        }

        private IEnumerable<object> FileSections()
        {
            return new object[] { GatewayConfig, SSLConfig, ProxyConfig, HelpConfig, NotifyConfig, ServiceConfig, SessionConfig };
        }

        private static IEnumerable<PropertyInfo> FileProperties(object section)
        {
            // For SessionConfig the filter keeps KeekAlive, IsAudit and AuditEvery. SessionId,
            // UserName, StartAt and SessionState stay in memory only. Every other section
            // contributes all of its public properties.
            return section.GetType().GetProperties().Where(property =>
                !(section is SessionConfig) || sessionFileProperties.Contains(property.Name));
        }

        private static string ToText(object value)
        {
            // Bools are written as lowercase "true" or "false", and Convert.ChangeType reads
            // either case back. Enums are written by name, which matches Enum.Parse. A null string
            // is saved as an empty attribute and reloads as "" rather than null.
            if (value is bool)
                return XmlConvert.ToString((bool)value);
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
        }
    }
}
