using System;
using System.IO;
using System.Media;
using System.Threading;

namespace Renlaza.DRAMEVAN.Console.Util
{
    /// <summary>
    /// Sonido de las notificaciones de la consola
    /// </summary>
    public static class SoundAlarm
    {
        /// <summary>
        /// Reproduce el sonido de notificación en un hilo aparte, sin esperar a que termine
        /// </summary>
        public static void Play()
        {
            Thread thread = new Thread(PlaySound) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Sin dispositivo de sonido no suena nada
        /// </summary>
        private static void PlaySound()
        {
            try
            {
                using (Stream sound = Properties.Resources.notify)
                using (SoundPlayer player = new SoundPlayer(sound))
                // Without a sound device Mono's player never returns from PlaySync and keeps a core
                // busy, so the player is stopped once the short notification has had time to play.
                using (new Timer(state => player.Stop(), null, 1000, Timeout.Infinite))
                {
                    player.PlaySync();
                }
            }
            catch (DllNotFoundException)
            {
            }
        }
    }
}
