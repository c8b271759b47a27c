/*
 * Keeps one shared wait window: Pokaz creates it on first use and reuses it, Zamknij closes it and
 * drops it so the next Pokaz builds a new one, and Ukryj only shrinks it.
 */
using System;

namespace PePTerminalNet
{
    public static class OknoOczekiwania
    {
        private static FormWait CZEKAJ;
        public static void Pokaz(String tresc = "Proszę czekać...")
        {
          if(CZEKAJ == null ){CZEKAJ = new FormWait(tresc){ShowInTaskbar = false, TopMost = true};}
          CZEKAJ.Tresc = tresc;
          CZEKAJ.Visible = true;
          CZEKAJ.Show();
          CZEKAJ.Refresh();
        }
        public static void Zamknij()
        {
            if (CZEKAJ != null)
            {
                CZEKAJ.Close();
                CZEKAJ = null;
            }
        }
        public static void Ukryj()
        {
            if (CZEKAJ != null)
            {
                // Shrinks the window to zero size instead of closing it, so the instance is kept
                // and a later Zamknij still closes it.
                CZEKAJ.Size = new System.Drawing.Size(0, 0);
            }
        }  
    }
}
