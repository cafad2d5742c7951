/*
 * Settings bag for the main view with defaults set by initialisers: font size 10, header shown,
 * not bold, not full screen, and WymagajSzefaDoEdycjiUstawien on. The three lists start empty
 * rather than null.
 */
using System.Collections.Generic;

namespace zenrilor.dodatki.gt.Klasy
{
    public class KonfiguracjaMainUI
    {
        public List<KolumnaMainUI> KolumnyMainForm { get; set; } = new List<KolumnaMainUI>();

        public int RdmCount { get; set; }

        public List<string> FiltrMagazyny { get; set; } = new List<string>();

        public List<DokumentInfoUI> DokumentyMainForm { get; set; } = new List<DokumentInfoUI>();

        public int DgvRowsFontSize { get; set; } = 10;

        public bool DgvPokazujHeader { get; set; } = true;
        public bool DgvRowsFontBold { get; set; } = false;       

        public bool StartFullScreen { get; set; } = false;

        /// <summary>
        /// Nullable, so null is a state distinct from any number; it starts at 60, while RdmCount
        /// starts at 0.
        /// </summary>
        public int? AutoRefresh { get; set; } = 60;

        public bool WymagajSzefaDoEdycjiUstawien { get; set; } = true;
    }
}
