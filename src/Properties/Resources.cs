using System.Drawing;

namespace AutorizacionDeExamenes_SIAA.Properties
{
    /// <summary>
    /// Imágenes de los formularios. Las originales no están en el proyecto: cada una es un marcador en
    /// blanco (transparente) del tamaño del control que la muestra.
    /// </summary>
    internal static class Resources
    {
        internal static Image RELOJ { get { return enBlanco(264, 144); } }
        internal static Image ARRIBA1 { get { return enBlanco(60, 60); } }
        internal static Image ABAJO1 { get { return enBlanco(60, 60); } }
        internal static Image salir { get { return enBlanco(225, 85); } }
        internal static Image captura_numero_recibo { get { return enBlanco(225, 85); } }
        internal static Image captura_numero_recibo2 { get { return enBlanco(225, 85); } }
        internal static Image FondoAutorizacionExamenes { get { return enBlanco(1254, 1027); } }

        private static Image enBlanco(int ancho, int alto)
        {
            return new Bitmap(ancho, alto);
        }
    }
}
