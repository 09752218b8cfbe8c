namespace Renlaza.DRAMEVAN.Console.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Renlaza.DRAMEVAN.Console.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap acercade {
            get {
                object obj = ResourceManager.GetObject("acercade", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap acumulado_inventarios {
            get {
                object obj = ResourceManager.GetObject("acumulado_inventarios", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap agente {
            get {
                object obj = ResourceManager.GetObject("agente", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap agente_buscar {
            get {
                object obj = ResourceManager.GetObject("agente_buscar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap agente_mail {
            get {
                object obj = ResourceManager.GetObject("agente_mail", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap agente_mail16 {
            get {
                object obj = ResourceManager.GetObject("agente_mail16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap agente_on {
            get {
                object obj = ResourceManager.GetObject("agente_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap agenteavs_linux {
            get {
                object obj = ResourceManager.GetObject("agenteavs_linux", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap agenteavs_mac {
            get {
                object obj = ResourceManager.GetObject("agenteavs_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap agenteavs_win {
            get {
                object obj = ResourceManager.GetObject("agenteavs_win", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Byte[].
        /// </summary>
        internal static byte[] DRAMEVAN {
            get {
                object obj = ResourceManager.GetObject("DRAMEVAN", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap dramevan_bg {
            get {
                object obj = ResourceManager.GetObject("dramevan_bg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap ayuda_online {
            get {
                object obj = ResourceManager.GetObject("ayuda_online", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap buscar_agente {
            get {
                object obj = ResourceManager.GetObject("buscar_agente", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap cabezote {
            get {
                object obj = ResourceManager.GetObject("cabezote", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap chat_especialisat {
            get {
                object obj = ResourceManager.GetObject("chat_especialisat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap close {
            get {
                object obj = ResourceManager.GetObject("close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap comentarios {
            get {
                object obj = ResourceManager.GetObject("comentarios", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap configurar_notificaciones {
            get {
                object obj = ResourceManager.GetObject("configurar_notificaciones", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap configuration {
            get {
                object obj = ResourceManager.GetObject("configuration", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap contenido_ayuda {
            get {
                object obj = ResourceManager.GetObject("contenido_ayuda", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap especialista {
            get {
                object obj = ResourceManager.GetObject("especialista", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap especialista_buscar {
            get {
                object obj = ResourceManager.GetObject("especialista_buscar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap especialista_on {
            get {
                object obj = ResourceManager.GetObject("especialista_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap estado_activo {
            get {
                object obj = ResourceManager.GetObject("estado_activo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap estado_inactivo {
            get {
                object obj = ResourceManager.GetObject("estado_inactivo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap guardar_excel {
            get {
                object obj = ResourceManager.GetObject("guardar_excel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap guardar_pdf {
            get {
                object obj = ResourceManager.GetObject("guardar_pdf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap information {
            get {
                object obj = ResourceManager.GetObject("information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap inicio {
            get {
                object obj = ResourceManager.GetObject("inicio", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap inventario_agente {
            get {
                object obj = ResourceManager.GetObject("inventario_agente", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap log {
            get {
                object obj = ResourceManager.GetObject("log", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap login_con_mensajes {
            get {
                object obj = ResourceManager.GetObject("login_con_mensajes", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Icon similar a (Icono).
        /// </summary>
        internal static System.Drawing.Icon logo {
            get {
                object obj = ResourceManager.GetObject("logo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap logo48 {
            get {
                object obj = ResourceManager.GetObject("logo48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.IO.UnmanagedMemoryStream similar a Sonido.
        /// </summary>
        internal static System.IO.UnmanagedMemoryStream notify {
            get {
                return ResourceManager.GetStream("notify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap refrescar {
            get {
                object obj = ResourceManager.GetObject("refrescar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap save {
            get {
                object obj = ResourceManager.GetObject("save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Busca un recurso de tipo System.Drawing.Bitmap similar a (Icono).
        /// </summary>
        internal static System.Drawing.Bitmap transfer_archivos {
            get {
                object obj = ResourceManager.GetObject("transfer_archivos", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
