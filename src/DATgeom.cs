/*
 * Builds a DAT that reads its file as soon as it is constructed, with progress sent to Program's
 * console handler.
 */
using System;



namespace DATPlussz
{
    [Serializable]
    public class DATgeom:DAT
    {
        public DATgeom(string filename) : base(filename)
        {
            // Subscribed before Beolvas so progress from this load already reaches the handler.
            BetöltésFigyelőEsemény += new BetöltésFigyelőDelegált(Program.BetöltésFigyelő);
            this.Beolvas();
        }

        public void PéldányszámKiír()
        {
            Console.WriteLine("DATGeom példányok száma: {0}", DAT.példányokDarabszáma);
        }

    }
}
