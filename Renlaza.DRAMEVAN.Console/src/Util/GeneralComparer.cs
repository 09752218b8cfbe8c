/*
 * Sorts arbitrary objects by the value of a named public property or method, found by reflection
 * on each object's runtime type. Compare asks GetComparable for an IComparable from both objects
 * and then orders ascending or descending. MemberName, SortOrder and MethodParameters are public
 * fields read on every comparison, so set them before a sort starts and leave them unchanged while
 * it runs.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Renlaza.DRAMEVAN.Console.Util
{
    /// <summary>
    /// Comparador general por propiedades y funciones
    /// </summary>
    public class GeneralComparer : IComparer
    {
        /// <summary>
        /// Parámetros utilizados en la llamada a la funciones
        /// </summary>
        public ArrayList MethodParameters;

        /// <summary>
        /// Nombre de la propiedad o función a comparar
        /// </summary>
        public string MemberName = string.Empty;

        /// <summary>
        /// Orden a aplicar
        /// </summary>
        public string SortOrder = string.Empty;

        /// <summary>
        /// Constructor vacío
        /// </summary>
        public GeneralComparer()
        {
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="memberName">Identificador de la propiedad o función</param>
        /// <param name="sortOrder">Orden de ordenamiento</param>
        /// <param name="methodParameters">Parámetros de la función a integrar</param>
        public GeneralComparer(string memberName, string sortOrder, object[] methodParameters = null)
        {
            MemberName = memberName;
            SortOrder = sortOrder;
            if (methodParameters != null)
            {
                // The array is copied into a list. If it is null, MethodParameters stays null and
                // a method member is called with no arguments.
                MethodParameters = new ArrayList(methodParameters);
            }
        }

        /// <summary>
        /// Compara dos objetos a nivel de Orden
        /// </summary>
        /// <param name="x">Objeto X</param>
        /// <param name="y">Objeto Y</param>
        /// <returns>Orden resultado</returns>
        public int Compare(object x, object y)
        {
            var objectX = GetComparable(x);
            var objectY = GetComparable(y);

            // ToUpper makes the check ignore case, and any other SortOrder gives descending order,
            // including empty or null. The parameterless constructor therefore sorts descending.
            // Example: values 1 and 2 with "asc" return -1, while "DESC" returns 1. Comparer.Default
            // puts a null value before any other.
            if (SortOrder != null && SortOrder.ToUpper().Equals("ASC"))
            {
                return Comparer.Default.Compare(objectX, objectY);
            }
            return Comparer.Default.Compare(objectY, objectX);
        }

        /// <summary>
        /// Obtiene un objeto comparable a partir de su identificador o función
        /// </summary>
        /// <param name="obj">Objeto a analizar</param>
        /// <returns>Objeto comparado</returns>
        /// <exception cref="Exception">Si el elemento no existe o no es un elemento publico</exception>
        private IComparable GetComparable(object obj)
        {
            // GetMember returns every public member with this name, but only the first entry
            // decides whether it is read as a property or called as a method.
            var memInfo = obj.GetType().GetMember(MemberName);
            if (memInfo.Length > 0)
            {
                if (memInfo[0].MemberType == MemberTypes.Property)
                {
                    var objProperty = obj.GetType().GetProperty(MemberName);
                    // Both objects must yield values of mutually comparable types, since the
                    // result is passed to CompareTo.
                    return (IComparable)objProperty.GetValue(obj, null);
                }
                if (memInfo[0].MemberType == MemberTypes.Method)
                {
                    var methodTypes = new Type[0];
                    if (MethodParameters != null && MethodParameters.Count > 0)
                    {
                        methodTypes = new Type[MethodParameters.Count];
                        //Capturar los tipos de los parametros del método
                        for (var i = 0; i < MethodParameters.Count; i++)
                        {
                            // The overload is picked by the exact runtime types of the stored
                            // arguments, e.g. an Int32 argument selects a method taking int.
                            methodTypes[i] = MethodParameters[i].GetType();
                        }

                        return (IComparable)obj.GetType().GetMethod(MemberName, methodTypes).Invoke(obj, MethodParameters.ToArray());
                    }
                    // The empty type array selects the parameterless overload.
                    return (IComparable)obj.GetType().GetMethod(MemberName, methodTypes).Invoke(obj, null);
                }
                // Reached when the first member with this name is a field, event or nested type.
                throw new Exception("Member name: " + MemberName + " is not a Public Property or a Public Method in Type: " + obj.GetType().Name + ".");
            }
            throw new Exception("Member name: " + MemberName + " not found.");
        }
    }
}
