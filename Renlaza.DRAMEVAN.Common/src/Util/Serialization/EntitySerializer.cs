/*
 * Converts an entity to the string dictionary that a Message carries, and back. ToFields reads
 * every public instance property that is readable and not indexed. FromFields builds a new T with
 * its parameterless constructor and sets only the writable properties that have a field.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Renlaza.DRAMEVAN.Common.Util.Serialization
{
    /// <summary>
    /// Convierte las entidades en campos de un mensaje y de vuelta, por sus propiedades públicas
    /// de texto, número o enumerado
    /// </summary>
    public static class EntitySerializer
    {
        public static Dictionary<string, string> ToFields(object entity)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (PropertyInfo property in entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.GetIndexParameters().Length == 0)
                {
                    object value = property.GetValue(entity, null);
                    // Enums are stored by member name through ToString, which FromFields reads
                    // back with Enum.Parse. A null value stays null.
                    fields[property.Name] = value == null ? null : value.ToString();
                }
            }
            return fields;
        }

        public static T FromFields<T>(Dictionary<string, string> fields) where T : new()
        {
            T entity = new T();
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                string value;
                // A missing field or a null value leaves the constructor's default. Fields with no
                // matching property are ignored.
                if (!property.CanWrite || !fields.TryGetValue(property.Name, out value) || value == null) continue;
                Type type = property.PropertyType;
                // Text that does not convert throws, and no entity is returned.
                object converted = type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
                property.SetValue(entity, converted, null);
            }
            return entity;
        }
    }
}
