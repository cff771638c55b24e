/*
 * Loads a text file made of '*'-separated rows, grouped into table sections, into typed in-memory
 * lists, and answers queries over those lists. The constructor reads the whole file as Latin-2
 * text and splits it into lines. Beolvas must then be called once. It walks those lines, parses
 * the first one as a header, and sends each later line to a record list chosen by the most recent
 * line that starts with "T_" and ends in '*'. While reading, it sets Feldolgozottság after each
 * line, which raises BetöltésFigyelőEsemény for subscribers, and at the end it computes the point
 * bounds in MaxMin. The other methods read the filled lists to list codes and helyr_szam values,
 * join surfaces through boundaries and boundary lines to point coordinates for console output, or
 * save the whole object with BinaryFormatter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using System.Text;

namespace DATPlussz
{
    /// <summary>
    /// Holds both the raw lines and the parsed records. The [Serializable] attribute lets
    /// BinarySerialize write the whole instance, which also requires every type held in its fields
    /// to be serializable.
    /// </summary>
    [Serializable]
    public class DAT : DAT_Interface
    {
        /// <summary>
        /// Every line of the file as split in the constructor, empty entries included. It is
        /// assigned only there, and stays null if reading failed; in that case Beolvas stops at
        /// once with its error message.
        /// </summary>
        public readonly string[] sorok;
        /// <summary>
        /// Shared by all instances. Each constructor raises it by one and the finalizer lowers it
        /// by one, so it counts instances built and not yet finalized.
        /// </summary>
        protected static int példányokDarabszáma;
        /// <summary>
        /// Filled field by field from the first seven '*'-separated fields of the header line in
        /// Beolvas. It keeps its initial value when no header was parsed.
        /// </summary>
        public T_CIMREK cím;
        /// <summary>
        /// Maps each of the three location names to the codes 1, 2 and 3. DATFekvések maps the same
        /// codes back to the same names with its own literals, so a change here is not seen there.
        /// </summary>
        public readonly Hashtable Fekvések;
        
        // Ha megépült az adatszerkezet, akkor interakció engedélyezve
        public delegate void BetöltésFigyelőDelegált(object sender, byte eventcode);
        /// <summary>
        /// The backing field of the event is marked [NonSerialized], so BinaryFormatter leaves the
        /// subscribed delegates out and a deserialized DAT has no subscribers.
        /// </summary>
        [NonSerialized]
        BetöltésFigyelőDelegált betöltésFigyelők;
        /// <summary>
        /// Subscriptions are kept in betöltésFigyelők through these explicit accessors, which
        /// update the field without a lock: each one retries its update until no other thread has
        /// changed the field in between.
        /// </summary>
        public event BetöltésFigyelőDelegált BetöltésFigyelőEsemény
        {
            add
            {
                BetöltésFigyelőDelegált pillanatkép;
                BetöltésFigyelőDelegált új;
                // Delegates are immutable, so Combine builds a new invocation list from the
                // snapshot. CompareExchange stores it only if the field still holds the snapshot;
                // otherwise it returns the newer value, the comparison fails, and the loop takes a
                // fresh snapshot and tries again.
                do
                {
                    pillanatkép = betöltésFigyelők;
                    új = (BetöltésFigyelőDelegált)Delegate.Combine(pillanatkép, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref betöltésFigyelők, új, pillanatkép) != pillanatkép);
            }

            remove
            {
                BetöltésFigyelőDelegált pillanatkép;
                BetöltésFigyelőDelegált új;
                // Same compare-and-swap loop as in add. Delegate.Remove takes out the last
                // occurrence of value; when value was never added it returns the snapshot
                // unchanged, and the exchange writes the same list back.
                do
                {
                    pillanatkép = betöltésFigyelők;
                    új = (BetöltésFigyelőDelegált)Delegate.Remove(pillanatkép, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref betöltésFigyelők, új, pillanatkép) != pillanatkép);

            }
        }

        /// <summary>
        /// Backing store for Feldolgozottság, holding a percentage from 0 to 100. It is written
        /// only through the property setter, so that every change is announced to subscribers.
        /// </summary>
        byte feldolgozottsag;
        /// <summary>
        /// Share of sorok already walked by Beolvas, in percent. The private setter raises the
        /// event on every assignment, even when the value does not change, so subscribers are
        /// called once per processed non-empty line after the header.
        /// </summary>
        public byte Feldolgozottság
        {
            get { return feldolgozottsag; }
            private set
            {
                feldolgozottsag = value;
                OnBetöltés();
            }
        }
        /// <summary>
        /// Passes this instance as sender and the current percentage as eventcode, so the byte a
        /// handler receives is the progress value itself, not a separate code.
        /// </summary>
        void OnBetöltés()
        {
            if (betöltésFigyelők != null)
                betöltésFigyelők(this, this.Feldolgozottság);
        }
        // properties
        public string Fejlec { get; private set; }
        /// <summary>
        /// Ügyiratszám and Térképnév repeat header fields 0 and 1, which are also stored in cím.
        /// All header-derived properties stay null until Beolvas has parsed a non-empty first line.
        /// </summary>
        public string Ügyiratszám { get; private set; }
        public string Térképnév { get; private set; }
        public string Településnév { get; private set; }
        public string Dátum { get; private set; }
        public string Fájlnév { get; private set; }
        /// <summary>
        /// Size in bytes, taken from the file system when the object is built. It is not refreshed
        /// if the file changes afterwards.
        /// </summary>
        public long Fájlméret { get; private set; }
        /// <summary>
        /// Count of entries produced by the line split, not of non-empty lines: a file ending in a
        /// line break yields one more, empty entry. It is the divisor of the progress percentage.
        /// </summary>
        public long SorokSzáma { get; private set; }
        
        /// <summary>
        /// Bounding box of all parsed points, filled by MaxMin at the end of Beolvas. All four stay
        /// 0 before that, and also when no T_PONT rows were read.
        /// </summary>
        public float MinY { get; private set; }
        public float MinX { get; private set; }
        public float MaxY { get; private set; }
        public float MaxX { get; private set; }
        
        // adatszerkezetek
        public readonly List<T_PONT> t_pont = new List<T_PONT>();
        /// <summary>
        /// One list per table section, from t_pont above through t_felirat. Beolvas appends one
        /// record per data row under the matching header, in file order, and never clears these
        /// lists, so calling it a second time adds every record again. The query methods and LINQ
        /// joins below read these lists.
        /// </summary>
        public readonly List<T_VONAL> t_vonal = new List<T_VONAL>();
        public readonly List<T_HATARVONAL> t_hatarvonal = new List<T_HATARVONAL>();
        public readonly List<T_HATAR> t_hatar = new List<T_HATAR>();
        public readonly List<T_FELULET> t_felulet = new List<T_FELULET>();
        public readonly List<T_OSSZEKOT_IV> t_osszekot_iv = new List<T_OSSZEKOT_IV>();
        public readonly List<T_MEGSZ_DATUMG> t_megsz_datumg = new List<T_MEGSZ_DATUMG>();
        public readonly List<T_OBJ_ATTRAA> t_obj_attraa = new List<T_OBJ_ATTRAA>();
        public readonly List<T_OBJ_ATTRAB> t_obj_attrab = new List<T_OBJ_ATTRAB>();
        public readonly List<T_OBJ_ATTRAC> t_obj_attrac = new List<T_OBJ_ATTRAC>();
        public readonly List<T_OBJ_ATTRBA> t_obj_attrba = new List<T_OBJ_ATTRBA>();
        public readonly List<T_OBJ_ATTRBB> t_obj_attrbb = new List<T_OBJ_ATTRBB>();
        public readonly List<T_OBJ_ATTRBC> t_obj_attrbc = new List<T_OBJ_ATTRBC>();
        public readonly List<T_OBJ_ATTRBD> t_obj_attrbd = new List<T_OBJ_ATTRBD>();
        public readonly List<T_OBJ_ATTRBE> t_obj_attrbe = new List<T_OBJ_ATTRBE>();
        public readonly List<T_OBJ_ATTRBF> t_obj_attrbf = new List<T_OBJ_ATTRBF>();
        public readonly List<T_OBJ_ATTRBG> t_obj_attrbg = new List<T_OBJ_ATTRBG>();
        public readonly List<T_OBJ_ATTRBH> t_obj_attrbh = new List<T_OBJ_ATTRBH>();
        public readonly List<T_OBJ_ATTRBI> t_obj_attrbi = new List<T_OBJ_ATTRBI>();
        public readonly List<T_OBJ_ATTRCA> t_obj_attrca = new List<T_OBJ_ATTRCA>();
        public readonly List<T_OBJ_ATTRCB> t_obj_attrcb = new List<T_OBJ_ATTRCB>();
        public readonly List<T_OBJ_ATTRCC> t_obj_attrcc = new List<T_OBJ_ATTRCC>();
        public readonly List<T_OBJ_ATTRCD> t_obj_attrcd = new List<T_OBJ_ATTRCD>();
        public readonly List<T_OBJ_ATTRCE> t_obj_attrce = new List<T_OBJ_ATTRCE>();
        public readonly List<T_FELIRAT> t_felirat = new List<T_FELIRAT>();
        
        /// <summary>
        /// Reads the whole file in one pass but parses nothing; Beolvas does the parsing from
        /// sorok. A missing file makes the FileInfo length lookup throw out of the constructor,
        /// while a failure during the later read is only printed and leaves sorok null.
        /// </summary>
        public DAT(string filename)
        {
            // Incremented before anything can fail, so an instance whose constructor throws later
            // has already been counted.
            példányokDarabszáma++;
            Fájlnév = filename;
            Fájlméret = (new FileInfo(filename)).Length;
            SorokSzáma = 0;
            // Assigning through the setter already calls OnBetöltés, but no handler can be
            // attached before the constructor returns, so nothing is raised here.
            Feldolgozottság = 0;
            
            // Built in the constructor because the field is readonly. Keys are display names and
            // values are the integer codes.
            Fekvések = new Hashtable();
            Fekvések.Add("Belterület", 1);
            Fekvések.Add("Külterület", 2);
            Fekvések.Add("Zártkert", 3);
            
            // Code-page encodings such as iso-8859-2 are not built into every .NET runtime;
            // registering the provider lets GetEncoding below resolve the name instead of
            // throwing.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            try
            {
                // The third argument turns off byte-order-mark detection, so the bytes are always
                // decoded as iso-8859-2 and accented characters map through that code page.
                using (StreamReader r = new StreamReader(Fájlnév, Encoding.GetEncoding("iso-8859-2"), false))
                {
                    // At each position Split uses the first separator in this array that matches,
                    // so a CRLF pair ends one line, not two. Empty entries are kept: a, CRLF,
                    // CRLF, b, CRLF gives four entries: a, empty, b, empty.
                    sorok = r.ReadToEnd().Split(new string[] { "\n", "\r\n", "\r" }, StringSplitOptions.None);
                    // Set only after the split succeeds, so it stays 0 when reading throws.
                    SorokSzáma = sorok.LongLength;
                }
            }
            catch (Exception e)
            {
                // Only the exception message and its Data are printed. The object is still
                // constructed, with sorok null and SorokSzáma 0.
                Console.WriteLine("Hiba törpént sorok megszámlálása közben...\n{1}\n{2}", SorokSzáma, e.Message, e.Data);
            }
        }
        /// <summary>
        /// Runs only when the garbage collector finalizes the object, so the shared count drops at
        /// an unpredictable time after the last reference is gone.
        /// </summary>
        ~DAT() { példányokDarabszáma--; }

        /// <summary>
        /// Single forward pass over sorok. S is the 1-based index of the entry being handled,
        /// counting empty entries too, and SS counts data rows since the last section header. Tábla
        /// holds the current section name, and only that name decides which list a row goes to. Any
        /// exception, for example from a row with too few fields, stops the whole pass: records
        /// added before it are kept, and MaxMin still runs.
        /// </summary>
        public void Beolvas()
        {
            int S, SS;
            S = SS = 0;
            // Empty until the first section header, so rows before any header fall to the inner
            // default branch, where they are counted but not stored.
            string Tábla = "";

            try
            {
                string[] s;
                // A null sorok, left by a failed read in the constructor, throws here and goes
                // straight to the catch block below.
                foreach (string Sor in sorok)
                {
                    // Incremented before the empty-line check, so S stays equal to the entry's
                    // position in sorok, and the error message can name the failing line.
                    S++;
                    // Empty entries, including the one after a final line break, are skipped
                    // entirely: they neither change Tábla nor update the progress.
                    if (Sor.Length != 0)
                    {
                        // Only position 1 is the header. If the first entry is empty, the header
                        // is never parsed and every later line goes through the default branch.
                        switch (S)
                        {
                            // Fejléc betöltése.
                            case 1:
                                Fejlec = Sor;
                                // The header needs at least seven '*'-separated fields; with
                                // fewer, s[6] throws and the whole read ends before any table row.
                                s = Sor.Split('*');
                                // cím receives the seven fields as raw text, and s[0], s[1] and
                                // s[6] are reused below for the flat properties.
                                cím.Fájlnév = s[0];
                                cím.Megnevezés = s[1];
                                cím.ÁtadóSzervezet = s[2];
                                cím.ÁtadásértFelelősSzemély = s[3];
                                cím.ÁtvevőSzervezet = s[4];
                                cím.ÁtvételértFelelősSzemély = s[5];
                                cím.AdathordozóraKiírásDátuma = s[6];
                                Ügyiratszám = s[0];
                                Térképnév = s[1];
                                // Takes the text before the first '_' of the map name: "abc_def_1"
                                // gives "abc". A name without '_' makes IndexOf return -1 and
                                // Substring throw, which also ends the read.
                                Településnév = Térképnév.Substring(0,Térképnév.IndexOf('_'));
                                // Each Insert counts positions in the string left by the previous
                                // one: "12345678" becomes "1234.5678", then "1234.56.78", then
                                // "1234.56.78.". The field needs at least eight characters,
                                // because the last Insert at index 10 needs a string of ten
                                // characters.
                                Dátum = s[6].Insert(4, ".").Insert(7, ".").Insert(10, ".");
                            break;

                            default:
                                // A line counts as a section header only when it starts with "T_"
                                // and ends with '*'. A "T_" line without the closing '*' is
                                // treated as a data row of the current section.
                                bool táblaFejléc = false;
                                if (Sor.IndexOf("T_").Equals(0))
                                {
                                    if (Sor[Sor.Length - 1].Equals('*'))
                                    {
                                        // Drops the closing '*': "T_PONT*" sets Tábla to "T_PONT",
                                        // which must match a case label below exactly, letter case
                                        // included.
                                        Tábla = Sor.Substring(0, (Sor.Length - 1));
                                        // Restarts the per-section row count shown on the progress
                                        // line.
                                        SS = 0;
                                        // Ends the previous section's progress line, which was
                                        // being rewritten in place with '\r', so its final count
                                        // stays visible.
                                        Console.WriteLine();
                                        táblaFejléc = true;
                                    }
                                }
                                if (!táblaFejléc)
                                {
                                    // Each case splits the row on '*' and reads fields by fixed
                                    // index. TryParse writes 0 into the field when the text is not
                                    // a number, empty text included, so such values become 0
                                    // without a message. A row with too few fields throws and ends
                                    // the read. A row ending in '*' gains an empty last field:
                                    // "7*1.5*2.5*" splits into four items.
                                    switch (Tábla)
                                    {
                                        // T_PONT rows are the only source of coordinates, read by
                                        // MaxMin and by both joins. A row needs at least six
                                        // fields.
                                        case "T_PONT":
                                            {
                                                T_PONT t_pont_new = new T_PONT();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_pont_new.pont_id);
                                                // float.TryParse uses the current culture, so the
                                                // decimal separator accepted for the coordinates
                                                // depends on the machine's culture setting.
                                                float.TryParse(s[1], out t_pont_new.pont_x);
                                                float.TryParse(s[2], out t_pont_new.pont_y);
                                                float.TryParse(s[3], out t_pont_new.pont_H);
                                                int.TryParse(s[4], out t_pont_new.kozephiba_oszt_M);
                                                int.TryParse(s[5], out t_pont_new.kozephiba_oszt_V);
                                                t_pont.Add(t_pont_new);
                                            }
                                            break;

                                        // Needs six fields. pont_id_1 and pont_id_2 refer to
                                        // pont_id values of T_PONT rows, but they are not checked
                                        // against them here.
                                        case "T_VONAL":
                                            {
                                                T_VONAL t_vonal_new = new T_VONAL();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_vonal_new.vonal_id);
                                                int.TryParse(s[1], out t_vonal_new.vsub_id);
                                                int.TryParse(s[2], out t_vonal_new.pont_id_1);
                                                int.TryParse(s[3], out t_vonal_new.pont_id_2);
                                                int.TryParse(s[4], out t_vonal_new.osszekot_mod);
                                                int.TryParse(s[5], out t_vonal_new.osszekot_id);
                                                t_vonal.Add(t_vonal_new);
                                            }
                                            break;

                                        // Same six-field layout as T_VONAL. The joins follow
                                        // pont_id_1 and pont_id_2 from these rows to T_PONT.
                                        case "T_HATARVONAL":
                                            {
                                                T_HATARVONAL t_hatarvonal_new = new T_HATARVONAL();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_hatarvonal_new.hatarvonal_id);
                                                int.TryParse(s[1], out t_hatarvonal_new.hvsub_id);
                                                int.TryParse(s[2], out t_hatarvonal_new.pont_id_1);
                                                int.TryParse(s[3], out t_hatarvonal_new.pont_id_2);
                                                int.TryParse(s[4], out t_hatarvonal_new.osszekot_mod);
                                                int.TryParse(s[5], out t_hatarvonal_new.osszekot_id);
                                                t_hatarvonal.Add(t_hatarvonal_new);
                                            }
                                            break;

                                        // Needs four fields. hatvonal_id links to hatarvonal_id in
                                        // the joins, and irany_valt is kept as raw text.
                                        case "T_HATAR":
                                            {
                                                T_HATAR t_hatar_new = new T_HATAR();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_hatar_new.hatar_id);
                                                int.TryParse(s[1], out t_hatar_new.hsub_id);
                                                int.TryParse(s[2], out t_hatar_new.hatvonal_id);
                                                t_hatar_new.irany_valt = s[3];
                                                t_hatar.Add(t_hatar_new);
                                            }
                                            break;

                                        // Needs four fields. hatar_id links each surface part to
                                        // T_HATAR rows in the joins, and hatar_valt is kept as raw
                                        // text.
                                        case "T_FELULET":
                                            {
                                                T_FELULET t_felulet_new = new T_FELULET();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_felulet_new.felulet_id);
                                                int.TryParse(s[1], out t_felulet_new.subfel_id);
                                                int.TryParse(s[2], out t_felulet_new.hatar_id);
                                                t_felulet_new.hatar_valt = s[3];
                                                t_felulet.Add(t_felulet_new);
                                            }
                                            break;

                                        // Needs four fields. All of them go through int.TryParse,
                                        // which accepts only whole numbers, so any value written
                                        // with a fractional part becomes 0.
                                        case "T_OSSZEKOT_IV":
                                            {
                                                T_OSSZEKOT_IV t_osszekot_iv_new = new T_OSSZEKOT_IV();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_osszekot_iv_new.osszekot_id);
                                                int.TryParse(s[1], out t_osszekot_iv_new.center_x);
                                                int.TryParse(s[2], out t_osszekot_iv_new.center_y);
                                                int.TryParse(s[3], out t_osszekot_iv_new.sugar);
                                                t_osszekot_iv.Add(t_osszekot_iv_new);
                                            }
                                            break;

                                        // Needs three fields; the first one is kept as text.
                                        case "T_MEGSZ_DATUMG":
                                            {
                                                T_MEGSZ_DATUMG t_megsz_datumg_new = new T_MEGSZ_DATUMG();
                                                s = Sor.Split('*');
                                                t_megsz_datumg_new.tabla_nev = s[0];
                                                int.TryParse(s[1], out t_megsz_datumg_new.azonosito_no);
                                                int.TryParse(s[2], out t_megsz_datumg_new.megsz_datum);
                                                t_megsz_datumg.Add(t_megsz_datumg_new);
                                            }
                                            break;

                                        // Needs 21 fields. String fields are stored exactly as
                                        // split, without trimming.
                                        case "T_OBJ_ATTRAA":
                                            {
                                                T_OBJ_ATTRAA t_obj_attraa_new = new T_OBJ_ATTRAA();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attraa_new.alappont_id);
                                                t_obj_attraa_new.obj_fels = s[1];
                                                t_obj_attraa_new.pont_szam = s[2];
                                                int.TryParse(s[3], out t_obj_attraa_new.pont_id);
                                                int.TryParse(s[4], out t_obj_attraa_new.vizsz_alland1);
                                                int.TryParse(s[5], out t_obj_attraa_new.pontvedo);
                                                int.TryParse(s[6], out t_obj_attraa_new.vizsz_alland2);
                                                int.TryParse(s[7], out t_obj_attraa_new.v_mag2);
                                                int.TryParse(s[8], out t_obj_attraa_new.vizsz_alland3);
                                                int.TryParse(s[9], out t_obj_attraa_new.v_mag3);
                                                int.TryParse(s[10], out t_obj_attraa_new.meghat_mod);
                                                int.TryParse(s[11], out t_obj_attraa_new.szemely_id);
                                                int.TryParse(s[12], out t_obj_attraa_new.all_datum);
                                                int.TryParse(s[13], out t_obj_attraa_new.elozo_alappont_id);
                                                int.TryParse(s[14], out t_obj_attraa_new.blokk_id);
                                                int.TryParse(s[15], out t_obj_attraa_new.megsz_datum);
                                                t_obj_attraa_new.tar_hely = s[16];
                                                t_obj_attraa_new.digit_hely = s[17];
                                                int.TryParse(s[18], out t_obj_attraa_new.jelkulcs);
                                                int.TryParse(s[19], out t_obj_attraa_new.munkater_id);
                                                t_obj_attraa_new.pontkod = s[20];
                                                t_obj_attraa.Add(t_obj_attraa_new);
                                            }
                                            break;

                                        // Needs 18 fields, with pontkod at index 17 as the last
                                        // one read.
                                        case "T_OBJ_ATTRAB":
                                            {
                                                T_OBJ_ATTRAB t_obj_attrab_new = new T_OBJ_ATTRAB();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attrab_new.malapp_id);
                                                t_obj_attrab_new.obj_fels = s[1];
                                                t_obj_attrab_new.mpont_szam = s[2];
                                                int.TryParse(s[3], out t_obj_attrab_new.pont_id);
                                                int.TryParse(s[4], out t_obj_attrab_new.mag_alland);
                                                int.TryParse(s[5], out t_obj_attrab_new.mag_allandfa);
                                                int.TryParse(s[6], out t_obj_attrab_new.mag);
                                                int.TryParse(s[7], out t_obj_attrab_new.meghat_mod);
                                                int.TryParse(s[8], out t_obj_attrab_new.szemely_id);
                                                int.TryParse(s[9], out t_obj_attrab_new.all_datum);
                                                int.TryParse(s[10], out t_obj_attrab_new.elozo_malapp_id);
                                                int.TryParse(s[11], out t_obj_attrab_new.blokk_id);
                                                int.TryParse(s[12], out t_obj_attrab_new.megsz_datum);
                                                t_obj_attrab_new.tar_hely = s[13];
                                                t_obj_attrab_new.digit_hely = s[14];
                                                int.TryParse(s[15], out t_obj_attrab_new.jelkulcs);
                                                int.TryParse(s[16], out t_obj_attrab_new.munkater_id);
                                                t_obj_attrab_new.pontkod = s[17];
                                                t_obj_attrab.Add(t_obj_attrab_new);
                                            }
                                            break;

                                        // Needs 12 fields, with pontkod at index 11 as the last
                                        // one read.
                                        case "T_OBJ_ATTRAC":
                                            {
                                                T_OBJ_ATTRAC t_obj_attrac_new = new T_OBJ_ATTRAC();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attrac_new.rpont_id);
                                                t_obj_attrac_new.obj_fels = s[1];
                                                t_obj_attrac_new.pont_szam = s[2];
                                                int.TryParse(s[3], out t_obj_attrac_new.pont_id);
                                                int.TryParse(s[4], out t_obj_attrac_new.reszlet_alland);
                                                int.TryParse(s[5], out t_obj_attrac_new.meghat_mod);
                                                int.TryParse(s[6], out t_obj_attrac_new.meghat_datum);
                                                int.TryParse(s[7], out t_obj_attrac_new.elozo_rpont_id);
                                                int.TryParse(s[8], out t_obj_attrac_new.megsz_datum);
                                                int.TryParse(s[9], out t_obj_attrac_new.jelkulcs);
                                                int.TryParse(s[10], out t_obj_attrac_new.munkater_id);
                                                t_obj_attrac_new.pontkod = s[11];
                                                t_obj_attrac.Add(t_obj_attrac_new);
                                            }
                                            break;

                                        // Needs 18 fields. The two name fields at indexes 8 and 9
                                        // are kept as text.
                                        case "T_OBJ_ATTRBA":
                                            {
                                                T_OBJ_ATTRBA t_obj_attrba_new = new T_OBJ_ATTRBA();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attrba_new.kozig_idba);
                                                t_obj_attrba_new.obj_fels = s[1];
                                                int.TryParse(s[2], out t_obj_attrba_new.felulet_id);
                                                int.TryParse(s[3], out t_obj_attrba_new.kozig_id);
                                                int.TryParse(s[4], out t_obj_attrba_new.kozig_kp);
                                                int.TryParse(s[5], out t_obj_attrba_new.ceg_id);
                                                int.TryParse(s[6], out t_obj_attrba_new.elhat_jell);
                                                int.TryParse(s[7], out t_obj_attrba_new.elhat_mod);
                                                t_obj_attrba_new.nemz_nev1 = s[8];
                                                t_obj_attrba_new.nemz_nev2 = s[9];
                                                int.TryParse(s[10], out t_obj_attrba_new.elozo_kozig_idba);
                                                int.TryParse(s[11], out t_obj_attrba_new.blokk_id1);
                                                int.TryParse(s[12], out t_obj_attrba_new.blokk_id2);
                                                int.TryParse(s[13], out t_obj_attrba_new.megsz_datum);
                                                int.TryParse(s[14], out t_obj_attrba_new.jelkulcs);
                                                int.TryParse(s[15], out t_obj_attrba_new.munkater_id);
                                                int.TryParse(s[16], out t_obj_attrba_new.pont_id);
                                                int.TryParse(s[17], out t_obj_attrba_new.becsl_jaras);
                                                t_obj_attrba.Add(t_obj_attrba_new);
                                            }
                                            break;

                                        // Needs 16 fields. kozigal_nev and hatarozat are kept as
                                        // text.
                                        case "T_OBJ_ATTRBB":
                                            {
                                                T_OBJ_ATTRBB t_obj_attrbb_new = new T_OBJ_ATTRBB();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attrbb_new.kozigal_id);
                                                t_obj_attrbb_new.obj_fels = s[1];
                                                int.TryParse(s[2], out t_obj_attrbb_new.felulet_id);
                                                t_obj_attrbb_new.kozigal_nev = s[3];
                                                int.TryParse(s[4], out t_obj_attrbb_new.kozid_id);
                                                int.TryParse(s[5], out t_obj_attrbb_new.l_datum);
                                                t_obj_attrbb_new.hatarozat = s[6];
                                                int.TryParse(s[7], out t_obj_attrbb_new.elhat_jell);
                                                int.TryParse(s[8], out t_obj_attrbb_new.elhat_mod);
                                                int.TryParse(s[9], out t_obj_attrbb_new.elozo_kozigal_id);
                                                int.TryParse(s[10], out t_obj_attrbb_new.blokk_id1);
                                                int.TryParse(s[11], out t_obj_attrbb_new.blokk_id2);
                                                int.TryParse(s[12], out t_obj_attrbb_new.megsz_datum);
                                                int.TryParse(s[13], out t_obj_attrbb_new.jelkulcs);
                                                int.TryParse(s[14], out t_obj_attrbb_new.munkater_id);
                                                int.TryParse(s[15], out t_obj_attrbb_new.pont_id);
                                                t_obj_attrbb.Add(t_obj_attrbb_new);
                                            }
                                            break;

                                        case "T_OBJ_ATTRBC":
                                            {
                                                T_OBJ_ATTRBC t_obj_attrbc_new = new T_OBJ_ATTRBC();
                                                s = Sor.Split('*');
                                                // T_OBJ_ATTRBC rows come in two layouts, told apart
                                                // only by field count. Exactly 27 fields, with or
                                                // without a closing '*', is the layout without
                                                // szemely_id. Any other count takes the full layout
                                                // in the order of the struct, which reads up to
                                                // index 27, so a row with fewer than 28 fields
                                                // throws there.
                                                if (s.Length == 27 || (s.Length == 28 && Sor.EndsWith("*")))
                                                {
                                                    // Short layout: szemely_id is not read and keeps the
                                                    // value the new record starts with. Every field from
                                                    // ceg_id on sits one index lower than in the full
                                                    // layout, for example ceg_id at 14 instead of 15.
                                                    int.TryParse(s[0], out t_obj_attrbc_new.parcel_id);
                                                    t_obj_attrbc_new.obj_fels = s[1];
                                                    int.TryParse(s[2], out t_obj_attrbc_new.felulet_id);
                                                    t_obj_attrbc_new.helyr_szam = s[3];
                                                    int.TryParse(s[4], out t_obj_attrbc_new.cim_id);
                                                    int.TryParse(s[5], out t_obj_attrbc_new.fekves);
                                                    int.TryParse(s[6], out t_obj_attrbc_new.kozter_jell);
                                                    float.TryParse(s[7], out t_obj_attrbc_new.terulet);
                                                    float.TryParse(s[8], out t_obj_attrbc_new.foldert);
                                                    int.TryParse(s[9], out t_obj_attrbc_new.forg_ertek);
                                                    t_obj_attrbc_new.val_nem = s[10];
                                                    int.TryParse(s[11], out t_obj_attrbc_new.szerv_tip);
                                                    int.TryParse(s[12], out t_obj_attrbc_new.jogi_jelleg);
                                                    int.TryParse(s[13], out t_obj_attrbc_new.jogallas);
                                                    int.TryParse(s[14], out t_obj_attrbc_new.ceg_id);
                                                    int.TryParse(s[15], out t_obj_attrbc_new.elhat_jell);
                                                    int.TryParse(s[16], out t_obj_attrbc_new.elhat_mod);
                                                    int.TryParse(s[17], out t_obj_attrbc_new.elozo_parcel_id);
                                                    int.TryParse(s[18], out t_obj_attrbc_new.l_datum);
                                                    t_obj_attrbc_new.hatarozat = s[19];
                                                    t_obj_attrbc_new.valt_jell = s[20];
                                                    t_obj_attrbc_new.tar_hely = s[21];
                                                    int.TryParse(s[22], out t_obj_attrbc_new.blokk_id);
                                                    int.TryParse(s[23], out t_obj_attrbc_new.megsz_datum);
                                                    int.TryParse(s[24], out t_obj_attrbc_new.jelkulcs);
                                                    int.TryParse(s[25], out t_obj_attrbc_new.munkater_id);
                                                    int.TryParse(s[26], out t_obj_attrbc_new.pont_id);
                                                }
                                                else
                                                {
                                                    // Full layout: szemely_id takes index 14, and
                                                    // pont_id at index 27 is the last field read.
                                                    int.TryParse(s[0], out t_obj_attrbc_new.parcel_id);
                                                    t_obj_attrbc_new.obj_fels = s[1];
                                                    int.TryParse(s[2], out t_obj_attrbc_new.felulet_id);
                                                    t_obj_attrbc_new.helyr_szam = s[3];
                                                    int.TryParse(s[4], out t_obj_attrbc_new.cim_id);
                                                    int.TryParse(s[5], out t_obj_attrbc_new.fekves);
                                                    int.TryParse(s[6], out t_obj_attrbc_new.kozter_jell);
                                                    float.TryParse(s[7], out t_obj_attrbc_new.terulet);
                                                    float.TryParse(s[8], out t_obj_attrbc_new.foldert);
                                                    int.TryParse(s[9], out t_obj_attrbc_new.forg_ertek);
                                                    t_obj_attrbc_new.val_nem = s[10];
                                                    int.TryParse(s[11], out t_obj_attrbc_new.szerv_tip);
                                                    int.TryParse(s[12], out t_obj_attrbc_new.jogi_jelleg);
                                                    int.TryParse(s[13], out t_obj_attrbc_new.jogallas);
                                                    int.TryParse(s[14], out t_obj_attrbc_new.szemely_id);
                                                    int.TryParse(s[15], out t_obj_attrbc_new.ceg_id);
                                                    int.TryParse(s[16], out t_obj_attrbc_new.elhat_jell);
                                                    int.TryParse(s[17], out t_obj_attrbc_new.elhat_mod);
                                                    int.TryParse(s[18], out t_obj_attrbc_new.elozo_parcel_id);
                                                    int.TryParse(s[19], out t_obj_attrbc_new.l_datum);
                                                    t_obj_attrbc_new.hatarozat = s[20];
                                                    t_obj_attrbc_new.valt_jell = s[21];
                                                    t_obj_attrbc_new.tar_hely = s[22];
                                                    int.TryParse(s[23], out t_obj_attrbc_new.blokk_id);
                                                    int.TryParse(s[24], out t_obj_attrbc_new.megsz_datum);
                                                    int.TryParse(s[25], out t_obj_attrbc_new.jelkulcs);
                                                    int.TryParse(s[26], out t_obj_attrbc_new.munkater_id);
                                                    int.TryParse(s[27], out t_obj_attrbc_new.pont_id);
                                                }
                                                t_obj_attrbc.Add(t_obj_attrbc_new);
                                            }
                                            break;

                                        // Same order as the full T_OBJ_ATTRBC layout but without
                                        // kozter_jell, so terulet moves to index 6. Needs 27
                                        // fields, and unlike T_OBJ_ATTRBC there is no alternative
                                        // layout.
                                        case "T_OBJ_ATTRBD":
                                            {
                                                T_OBJ_ATTRBD t_obj_attrbd_new = new T_OBJ_ATTRBD();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attrbd_new.parcel_id);
                                                t_obj_attrbd_new.obj_fels = s[1];
                                                int.TryParse(s[2], out t_obj_attrbd_new.felulet_id);
                                                t_obj_attrbd_new.helyr_szam = s[3];
                                                int.TryParse(s[4], out t_obj_attrbd_new.cim_id);
                                                int.TryParse(s[5], out t_obj_attrbd_new.fekves);
                                                float.TryParse(s[6], out t_obj_attrbd_new.terulet);
                                                float.TryParse(s[7], out t_obj_attrbd_new.foldert);
                                                int.TryParse(s[8], out t_obj_attrbd_new.forg_ertek);
                                                t_obj_attrbd_new.val_nem = s[9];
                                                int.TryParse(s[10], out t_obj_attrbd_new.szerv_tip);
                                                int.TryParse(s[11], out t_obj_attrbd_new.jogi_jelleg);
                                                int.TryParse(s[12], out t_obj_attrbd_new.jogallas);
                                                int.TryParse(s[13], out t_obj_attrbd_new.szemely_id);
                                                int.TryParse(s[14], out t_obj_attrbd_new.ceg_id);
                                                int.TryParse(s[15], out t_obj_attrbd_new.elhat_jell);
                                                int.TryParse(s[16], out t_obj_attrbd_new.elhat_mod);
                                                int.TryParse(s[17], out t_obj_attrbd_new.elozo_parcel_id);
                                                int.TryParse(s[18], out t_obj_attrbd_new.l_datum);
                                                t_obj_attrbd_new.hatarozat = s[19];
                                                t_obj_attrbd_new.valt_jell = s[20];
                                                t_obj_attrbd_new.tar_hely = s[21];
                                                int.TryParse(s[22], out t_obj_attrbd_new.blokk_id);
                                                int.TryParse(s[23], out t_obj_attrbd_new.megsz_datum);
                                                int.TryParse(s[24], out t_obj_attrbd_new.jelkulcs);
                                                int.TryParse(s[25], out t_obj_attrbd_new.munkater_id);
                                                int.TryParse(s[26], out t_obj_attrbd_new.pont_id);
                                                t_obj_attrbd.Add(t_obj_attrbd_new);
                                            }
                                            break;

                                        // Needs 20 fields. Here terulet and foldert are parsed as
                                        // int, unlike the float fields of T_OBJ_ATTRBC and
                                        // T_OBJ_ATTRBD.
                                        case "T_OBJ_ATTRBE":
                                            {
                                                T_OBJ_ATTRBE t_obj_attrbe_new = new T_OBJ_ATTRBE();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attrbe_new.alr_muv_id);
                                                t_obj_attrbe_new.obj_fels = s[1];
                                                int.TryParse(s[2], out t_obj_attrbe_new.felulet_id);
                                                t_obj_attrbe_new.alatorl = s[3];
                                                t_obj_attrbe_new.helyr_szam = s[4];
                                                int.TryParse(s[5], out t_obj_attrbe_new.terulet);
                                                int.TryParse(s[6], out t_obj_attrbe_new.foldert);
                                                int.TryParse(s[7], out t_obj_attrbe_new.parcel_id1);
                                                int.TryParse(s[8], out t_obj_attrbe_new.muvel_ag);
                                                int.TryParse(s[9], out t_obj_attrbe_new.elhat_jell);
                                                int.TryParse(s[10], out t_obj_attrbe_new.elhat_mod);
                                                int.TryParse(s[11], out t_obj_attrbe_new.elozo_alreszlet_id);
                                                int.TryParse(s[12], out t_obj_attrbe_new.l_datum);
                                                t_obj_attrbe_new.hatarozat = s[13];
                                                t_obj_attrbe_new.valt_jell = s[14];
                                                t_obj_attrbe_new.tar_cim = s[15];
                                                int.TryParse(s[16], out t_obj_attrbe_new.megsz_datum);
                                                int.TryParse(s[17], out t_obj_attrbe_new.jelkulcs);
                                                int.TryParse(s[18], out t_obj_attrbe_new.munkater_id);
                                                int.TryParse(s[19], out t_obj_attrbe_new.pont_id);
                                                t_obj_attrbe.Add(t_obj_attrbe_new);
                                            }
                                            break;

                                        // Needs 15 fields. helyr_szam, parcel_id and terület come
                                        // after pont_id in this layout.
                                        case "T_OBJ_ATTRBF":
                                            {
                                                T_OBJ_ATTRBF t_obj_attrbf_new = new T_OBJ_ATTRBF();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attrbf_new.moszt_id);
                                                t_obj_attrbf_new.obj_fels = s[1];
                                                int.TryParse(s[2], out t_obj_attrbf_new.felulet_id);
                                                int.TryParse(s[3], out t_obj_attrbf_new.minoseg_oszt);
                                                int.TryParse(s[4], out t_obj_attrbf_new.muvel_ag);
                                                int.TryParse(s[5], out t_obj_attrbf_new.elhat_jell);
                                                int.TryParse(s[6], out t_obj_attrbf_new.elhat_mod);
                                                int.TryParse(s[7], out t_obj_attrbf_new.elozo_moszt_id);
                                                int.TryParse(s[8], out t_obj_attrbf_new.megsz_datum);
                                                int.TryParse(s[9], out t_obj_attrbf_new.jelkulcs);
                                                int.TryParse(s[10], out t_obj_attrbf_new.munkater_id);
                                                int.TryParse(s[11], out t_obj_attrbf_new.pont_id);
                                                t_obj_attrbf_new.helyr_szam = s[12];
                                                int.TryParse(s[13], out t_obj_attrbf_new.parcel_id);
                                                int.TryParse(s[14], out t_obj_attrbf_new.terület);
                                                t_obj_attrbf.Add(t_obj_attrbf_new);
                                            }
                                            break;

                                        // Needs 30 fields, the widest layout read here, with szint
                                        // at index 29.
                                        case "T_OBJ_ATTRBG":
                                            {
                                                T_OBJ_ATTRBG t_obj_attrbg_new = new T_OBJ_ATTRBG();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attrbg_new.eoi_id);
                                                t_obj_attrbg_new.obj_fels = s[1];
                                                int.TryParse(s[2], out t_obj_attrbg_new.felulet_id);
                                                t_obj_attrbg_new.alator_eoi = s[3];
                                                t_obj_attrbg_new.helyr_szam = s[4];
                                                int.TryParse(s[5], out t_obj_attrbg_new.cim_eoi);
                                                int.TryParse(s[6], out t_obj_attrbg_new.kozter_jell);
                                                int.TryParse(s[7], out t_obj_attrbg_new.terulet);
                                                int.TryParse(s[8], out t_obj_attrbg_new.forg_ertek);
                                                t_obj_attrbg_new.valuta = s[9];
                                                int.TryParse(s[10], out t_obj_attrbg_new.szerv_tip);
                                                int.TryParse(s[11], out t_obj_attrbg_new.jogi_jelleg);
                                                int.TryParse(s[12], out t_obj_attrbg_new.jogallas);
                                                int.TryParse(s[13], out t_obj_attrbg_new.eoi_helyiseg);
                                                int.TryParse(s[14], out t_obj_attrbg_new.eoi_tulform);
                                                int.TryParse(s[15], out t_obj_attrbg_new.szemely_id);
                                                int.TryParse(s[16], out t_obj_attrbg_new.ceg_id);
                                                int.TryParse(s[17], out t_obj_attrbg_new.elhat_jell);
                                                int.TryParse(s[18], out t_obj_attrbg_new.elhat_mod);
                                                int.TryParse(s[19], out t_obj_attrbg_new.elozo_eoi_id);
                                                int.TryParse(s[20], out t_obj_attrbg_new.l_datum);
                                                t_obj_attrbg_new.hatarozat = s[21];
                                                t_obj_attrbg_new.valt_jell = s[22];
                                                t_obj_attrbg_new.tar_hely = s[23];
                                                int.TryParse(s[24], out t_obj_attrbg_new.megsz_datum);
                                                int.TryParse(s[25], out t_obj_attrbg_new.jelkulcs);
                                                int.TryParse(s[26], out t_obj_attrbg_new.parcel_id);
                                                int.TryParse(s[27], out t_obj_attrbg_new.munkater_id);
                                                int.TryParse(s[28], out t_obj_attrbg_new.pont_id);
                                                int.TryParse(s[29], out t_obj_attrbg_new.szint);
                                                t_obj_attrbg.Add(t_obj_attrbg_new);
                                            }
                                            break;

                                        // Needs 14 fields, with megjegyzés at index 13 as the last
                                        // one read.
                                        case "T_OBJ_ATTRBH":
                                            {
                                                T_OBJ_ATTRBH t_obj_attrbh_new = new T_OBJ_ATTRBH();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attrbh_new.szolg_id);
                                                t_obj_attrbh_new.obj_fels = s[1];
                                                int.TryParse(s[2], out t_obj_attrbh_new.obj_kiterj);
                                                int.TryParse(s[3], out t_obj_attrbh_new.geo_ae_id);
                                                int.TryParse(s[4], out t_obj_attrbh_new.parcel_id);
                                                int.TryParse(s[5], out t_obj_attrbh_new.terulet);
                                                int.TryParse(s[6], out t_obj_attrbh_new.elozo_szolg_id);
                                                int.TryParse(s[7], out t_obj_attrbh_new.l_datum);
                                                t_obj_attrbh_new.hatarozat = s[8];
                                                int.TryParse(s[9], out t_obj_attrbh_new.megsz_datum);
                                                int.TryParse(s[10], out t_obj_attrbh_new.jelkulcs);
                                                int.TryParse(s[11], out t_obj_attrbh_new.munkater_id);
                                                int.TryParse(s[12], out t_obj_attrbh_new.pont_id);
                                                t_obj_attrbh_new.megjegyzés = s[13];
                                                t_obj_attrbh.Add(t_obj_attrbh_new);
                                            }
                                            break;

                                        // Needs 20 fields. The four mt_ fields and megjegyzés are
                                        // kept as text.
                                        case "T_OBJ_ATTRBI":
                                            {
                                                T_OBJ_ATTRBI t_obj_attrbi_new = new T_OBJ_ATTRBI();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attrbi_new.mintater_id);
                                                t_obj_attrbi_new.obj_fels = s[1];
                                                int.TryParse(s[2], out t_obj_attrbi_new.obj_kiterj);
                                                int.TryParse(s[3], out t_obj_attrbi_new.geo_ae_id);
                                                int.TryParse(s[4], out t_obj_attrbi_new.jelleg);
                                                int.TryParse(s[5], out t_obj_attrbi_new.becslo);
                                                int.TryParse(s[6], out t_obj_attrbi_new.helyszin_labor);
                                                int.TryParse(s[7], out t_obj_attrbi_new.parcel_id);
                                                t_obj_attrbi_new.helyr_szam = s[8];
                                                int.TryParse(s[9], out t_obj_attrbi_new.elozo_mintater_id);
                                                int.TryParse(s[10], out t_obj_attrbi_new.minoseg_oszt);
                                                int.TryParse(s[11], out t_obj_attrbi_new.muvel_ag);
                                                t_obj_attrbi_new.mt_melyseg = s[12];
                                                t_obj_attrbi_new.mt_feltalaj = s[13];
                                                t_obj_attrbi_new.mt_altalaj = s[14];
                                                t_obj_attrbi_new.mt_tulajdonsag = s[15];
                                                int.TryParse(s[16], out t_obj_attrbi_new.megsz_datum);
                                                int.TryParse(s[17], out t_obj_attrbi_new.jelkulcs);
                                                int.TryParse(s[18], out t_obj_attrbi_new.munkater_id);
                                                t_obj_attrbi_new.megjegyzés = s[19];
                                                t_obj_attrbi.Add(t_obj_attrbi_new);
                                            }
                                            break;

                                        // Needs 19 fields, all numeric except obj_fels.
                                        case "T_OBJ_ATTRCA":
                                            {
                                                T_OBJ_ATTRCA t_obj_attrca_new = new T_OBJ_ATTRCA();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attrca_new.ep_id);
                                                t_obj_attrca_new.obj_fels = s[1];
                                                int.TryParse(s[2], out t_obj_attrca_new.felulet_id);
                                                int.TryParse(s[3], out t_obj_attrca_new.ep_cim_id);
                                                int.TryParse(s[4], out t_obj_attrca_new.parcel_id);
                                                int.TryParse(s[5], out t_obj_attrca_new.ep_sorsz);
                                                int.TryParse(s[6], out t_obj_attrca_new.szintek);
                                                int.TryParse(s[7], out t_obj_attrca_new.fugg_kiter);
                                                int.TryParse(s[8], out t_obj_attrca_new.anyag);
                                                int.TryParse(s[9], out t_obj_attrca_new.epulet_tip);
                                                int.TryParse(s[10], out t_obj_attrca_new.epulet_alt);
                                                int.TryParse(s[11], out t_obj_attrca_new.szemely_id);
                                                int.TryParse(s[12], out t_obj_attrca_new.ceg_id);
                                                int.TryParse(s[13], out t_obj_attrca_new.elozo_ep_id);
                                                int.TryParse(s[14], out t_obj_attrca_new.blokk_id);
                                                int.TryParse(s[15], out t_obj_attrca_new.megsz_datum);
                                                int.TryParse(s[16], out t_obj_attrca_new.jelkulcs);
                                                int.TryParse(s[17], out t_obj_attrca_new.munkater_id);
                                                int.TryParse(s[18], out t_obj_attrca_new.pont_id);
                                                t_obj_attrca.Add(t_obj_attrca_new);
                                            }
                                            break;

                                        // Needs 12 fields, with pont_id at index 11.
                                        case "T_OBJ_ATTRCB":
                                            {
                                                T_OBJ_ATTRCB t_obj_attrcb_new = new T_OBJ_ATTRCB();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attrcb_new.eptart_id);
                                                t_obj_attrcb_new.obj_fels = s[1];
                                                int.TryParse(s[2], out t_obj_attrcb_new.obj_kiterj);
                                                int.TryParse(s[3], out t_obj_attrcb_new.geo_ae_id);
                                                int.TryParse(s[4], out t_obj_attrcb_new.ep_id);
                                                int.TryParse(s[5], out t_obj_attrcb_new.fugg_kiter);
                                                int.TryParse(s[6], out t_obj_attrcb_new.anyag);
                                                int.TryParse(s[7], out t_obj_attrcb_new.elozo_eptert_id);
                                                int.TryParse(s[8], out t_obj_attrcb_new.megsz_datum);
                                                int.TryParse(s[9], out t_obj_attrcb_new.jelkulcs);
                                                int.TryParse(s[10], out t_obj_attrcb_new.munkater_id);
                                                int.TryParse(s[11], out t_obj_attrcb_new.pont_id);
                                                t_obj_attrcb.Add(t_obj_attrcb_new);
                                            }
                                            break;

                                        // Needs 15 fields, with helyr_szam at index 4 kept as
                                        // text.
                                        case "T_OBJ_ATTRCC":
                                            {
                                                T_OBJ_ATTRCC t_obj_attrcc_new = new T_OBJ_ATTRCC();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attrcc_new.kerit_id);
                                                t_obj_attrcc_new.obj_fels = s[1];
                                                int.TryParse(s[2], out t_obj_attrcc_new.obj_kiterj);
                                                int.TryParse(s[3], out t_obj_attrcc_new.geo_ae_id);
                                                t_obj_attrcc_new.helyr_szam = s[4];
                                                int.TryParse(s[5], out t_obj_attrcc_new.parcel_id);
                                                int.TryParse(s[6], out t_obj_attrcc_new.fugg_kiter);
                                                int.TryParse(s[7], out t_obj_attrcc_new.anyag);
                                                int.TryParse(s[8], out t_obj_attrcc_new.szemely_id);
                                                int.TryParse(s[9], out t_obj_attrcc_new.ceg_id);
                                                int.TryParse(s[10], out t_obj_attrcc_new.elozo_kerit_id);
                                                int.TryParse(s[11], out t_obj_attrcc_new.megsz_datum);
                                                int.TryParse(s[12], out t_obj_attrcc_new.jelkulcs);
                                                int.TryParse(s[13], out t_obj_attrcc_new.munkater_id);
                                                int.TryParse(s[14], out t_obj_attrcc_new.pont_id);
                                                t_obj_attrcc.Add(t_obj_attrcc_new);
                                            }
                                            break;

                                        // Needs 18 fields. The two person and company id pairs sit
                                        // at indexes 8 to 11.
                                        case "T_OBJ_ATTRCD":
                                            {
                                                T_OBJ_ATTRCD t_obj_attrcd_new = new T_OBJ_ATTRCD();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attrcd_new.terept_id);
                                                t_obj_attrcd_new.obj_fels = s[1];
                                                int.TryParse(s[2], out t_obj_attrcd_new.obj_kiterj);
                                                int.TryParse(s[3], out t_obj_attrcd_new.geo_ae_id);
                                                t_obj_attrcd_new.helyr_szam = s[4];
                                                int.TryParse(s[5], out t_obj_attrcd_new.parcel_id);
                                                int.TryParse(s[6], out t_obj_attrcd_new.fugg_kiter);
                                                int.TryParse(s[7], out t_obj_attrcd_new.anyag);
                                                int.TryParse(s[8], out t_obj_attrcd_new.szemely_id1);
                                                int.TryParse(s[9], out t_obj_attrcd_new.ceg_id1);
                                                int.TryParse(s[10], out t_obj_attrcd_new.szemely_id2);
                                                int.TryParse(s[11], out t_obj_attrcd_new.ceg_id2);
                                                int.TryParse(s[12], out t_obj_attrcd_new.elozo_terept_id);
                                                int.TryParse(s[13], out t_obj_attrcd_new.blokk_id);
                                                int.TryParse(s[14], out t_obj_attrcd_new.megsz_datum);
                                                int.TryParse(s[15], out t_obj_attrcd_new.jelkulcs);
                                                int.TryParse(s[16], out t_obj_attrcd_new.munkater_id);
                                                int.TryParse(s[17], out t_obj_attrcd_new.pont_id);
                                                t_obj_attrcd.Add(t_obj_attrcd_new);
                                            }
                                            break;

                                        // Needs 17 fields. kozter_nev goes through int.TryParse,
                                        // so non-numeric text there becomes 0.
                                        case "T_OBJ_ATTRCE":
                                            {
                                                T_OBJ_ATTRCE t_obj_attrce_new = new T_OBJ_ATTRCE();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_obj_attrce_new.szobor_id);
                                                t_obj_attrce_new.obj_fels = s[1];
                                                int.TryParse(s[2], out t_obj_attrce_new.obj_kiterj);
                                                int.TryParse(s[3], out t_obj_attrce_new.geo_ae_id);
                                                t_obj_attrce_new.helyr_szam = s[4];
                                                int.TryParse(s[5], out t_obj_attrce_new.parcel_id);
                                                int.TryParse(s[6], out t_obj_attrce_new.kozter_nev);
                                                int.TryParse(s[7], out t_obj_attrce_new.fugg_kiter);
                                                int.TryParse(s[8], out t_obj_attrce_new.anyag);
                                                int.TryParse(s[9], out t_obj_attrce_new.ceg_id1);
                                                int.TryParse(s[10], out t_obj_attrce_new.ceg_id2);
                                                int.TryParse(s[11], out t_obj_attrce_new.elozo_szobor_id);
                                                int.TryParse(s[12], out t_obj_attrce_new.blokk_id);
                                                int.TryParse(s[13], out t_obj_attrce_new.megsz_datum);
                                                int.TryParse(s[14], out t_obj_attrce_new.jelkulcs);
                                                int.TryParse(s[15], out t_obj_attrce_new.munkater_id);
                                                int.TryParse(s[16], out t_obj_attrce_new.pont_id);
                                                t_obj_attrce.Add(t_obj_attrce_new);
                                            }
                                            break;

                                        // Needs 9 fields. jelleg_kod at index 8 is what
                                        // HelyrajziszámokFELIRAT filters on.
                                        case "T_FELIRAT":
                                            {
                                                T_FELIRAT t_felirat_new = new T_FELIRAT();
                                                s = Sor.Split('*');
                                                int.TryParse(s[0], out t_felirat_new.felirat_id);
                                                t_felirat_new.felirat_text = s[1];
                                                int.TryParse(s[2], out t_felirat_new.pont_id_text);
                                                float.TryParse(s[3], out t_felirat_new.irany_text);
                                                int.TryParse(s[4], out t_felirat_new.font_id);
                                                int.TryParse(s[5], out t_felirat_new.megsz_datum);
                                                t_felirat_new.tabla_nev = s[6];
                                                int.TryParse(s[7], out t_felirat_new.sor_id);
                                                int.TryParse(s[8], out t_felirat_new.jelleg_kod);
                                                t_felirat.Add(t_felirat_new);
                                            }
                                            break;

                                        // Rows of sections with no case here, and rows before the
                                        // first header, are dropped, but they are still counted in
                                        // SS below.
                                        default:
                                            break;
                                    }
                                    // Counts every data row that reached the switch, whether
                                    // stored or not; header lines are not counted.
                                    SS++;
                                }
                                // The trailing '\r' returns the cursor without starting a new
                                // line, so each row overwrites the same console line with the
                                // section name, its row count and the current line number.
                                Console.Write("{0,-15} -> {1,8} darab sor, utolsó sorszám: {2,7}.\r", Tábla, SS, S);
                                // Percentage of entries walked so far: at S 250 of SorokSzáma 1000
                                // it is 25, and Math.Round turns 999 of 1000 (99.9) into 100.
                                // SorokSzáma is at least S here, so the value stays within 0 to
                                // 100. Assigning it raises the progress event.
                                Feldolgozottság = (byte)Math.Round( (S*100.0)/SorokSzáma );
                            break;
                        }
                    }
                }
                // Reached only when the loop has finished. S then equals the number of entries in
                // sorok, the same value as SorokSzáma. Feldolgozottság holds the value from the
                // last non-empty line, so trailing empty entries can keep it below 100: with 10
                // entries whose last three are empty it stays at 70.
                Console.WriteLine("\nA beolvasás kész!\n");
                Console.WriteLine("A fájl sorainak száma:    {0}", S);
                Console.WriteLine("Feldolgozott sorok száma: {0}", SorokSzáma);
                Console.WriteLine("Feldolgozva (%):          {0}", Feldolgozottság);
            }
            catch (Exception e)
            {
                // S is the 1-based position of the line that raised the exception, since it was
                // incremented before processing; when sorok is null it is still 0.
                Console.WriteLine("Hiba törpént a {0}. sornál...\t\t\t\t\n{1}\n{2}", S, e.Message, e.Data);
            }
            // Runs after both normal completion and failure, so the bounds always reflect whatever
            // points were read.
            MaxMin();
        }
        
        // elmentés bináris fájlba
        public void BinarySerialize(string filename)
        {
            using FileStream fs = File.Create(filename);
            // Writes the whole object graph: the raw lines, every record list, the header fields,
            // the Hashtable and the auto-property backing fields. The [NonSerialized] subscriber
            // list and the static counter are left out. Serialization throws if a held type, such
            // as a record type or T_CIMREK, is not marked serializable. File.Create overwrites an
            // existing file.
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(fs, this);
            // Close flushes and releases the file; the Dispose from the using declaration then has
            // nothing left to do.
            fs.Close();
        }
        
        // max-min értékek kiszámítása
        public void MaxMin()
        {
            // All four bounds start at 0, and the first point copies its coordinates into each of
            // them; later points only widen the box. Points (x 10, y 5) then (x 3, y 8) give MinX
            // 3, MaxX 10, MinY 5 and MaxY 8. With no points, all four remain 0.
            MinY = 0;
            MinX = 0;
            MaxY = 0;
            MaxX = 0;
            foreach (T_PONT item in this.t_pont)
            {
                if(MinY == 0)
                    MinY = item.pont_y;
                if (MinX == 0)
                    MinX = item.pont_x;
                if (MaxY == 0)
                    MaxY = item.pont_y;
                if (MaxX == 0)
                    MaxX = item.pont_x;
                if (item.pont_y < MinY)
                    MinY = item.pont_y;
                if (item.pont_x < MinX)
                    MinX = item.pont_x;
                if (item.pont_y > MaxY)
                    MaxY = item.pont_y;
                if (item.pont_x > MaxX)
                    MaxX = item.pont_x;
            }
        }
        // területekhez tartozó különböző kódok listázása
        
        public List<int> DATFekvésKódok()
        {
            // Gathers the fekves code of every T_OBJ_ATTRBC row and then of every T_OBJ_ATTRBD row
            // into one list, before removing repeats. A row whose fekves failed to parse
            // contributes 0.
            List<int> kódok = new List<int>();
            foreach (var ba in t_obj_attrbc)
            {
                kódok.Add(ba.fekves);
            }
            foreach (var ba in t_obj_attrbd)
            {
                kódok.Add(ba.fekves);
            }
            // Distinct compares the int values: codes 1, 1, 2 from T_OBJ_ATTRBC and 2, 3 from
            // T_OBJ_ATTRBD yield one each of 1, 2 and 3.
            return kódok.Distinct().ToList();
        }
        // Hány féle fekvés van a térképben
        public List<string> DATFekvések()
        {
            // Translates each distinct code to its location name. Codes other than 1, 2 and 3,
            // such as a 0 from a failed parse, add nothing, so the result can be shorter than the
            // code list.
            List<string> FEK = new List<string>();
            foreach (int f in DATFekvésKódok())
            {
                if(f.Equals(1)) FEK.Add("Belterület");
                if(f.Equals(2)) FEK.Add("Külterület");
                if(f.Equals(3)) FEK.Add("Zártkert");
            }
            return FEK;
        }
        // Helyrajzi számok listázása
        public List<string> HelyrajziszámokBC()
        {
            // One entry per T_OBJ_ATTRBC row, in file order; repeated and empty helyr_szam values
            // are kept as they are.
            List<string> Helyrajziszámok = new List<string>();
            foreach (T_OBJ_ATTRBC ba in t_obj_attrbc)
            {
                Helyrajziszámok.Add(ba.helyr_szam);
            }
            return Helyrajziszámok;
        }
        /// <summary>
        /// Same as HelyrajziszámokBC but for the T_OBJ_ATTRBD rows. Neither result is merged with
        /// the other or deduplicated.
        /// </summary>
        public List<string> HelyrajziszámokBD()
        {
            List<string> Helyrajziszámok = new List<string>();
            foreach (T_OBJ_ATTRBD ba in t_obj_attrbd)
            {
                Helyrajziszámok.Add(ba.helyr_szam);
            }
            return Helyrajziszámok;
        }
        /// <summary>
        /// Takes label texts instead of a dedicated field: only T_FELIRAT rows whose jelleg_kod
        /// parsed to 11 contribute their felirat_text, in file order.
        /// </summary>
        public List<string> HelyrajziszámokFELIRAT()
        {
            List<string> Helyrajziszámok = new List<string>();
            foreach (T_FELIRAT ba in t_felirat)
            {
                if(ba.jelleg_kod == 11)
                Helyrajziszámok.Add(ba.felirat_text);
            }
            return Helyrajziszámok;
        }

        /// <summary>
        /// Prints one table row per boundary line of the surface with the given felulet_id. It
        /// chains surface part to boundary, boundary to boundary line, and the line's two endpoint
        /// ids to T_PONT coordinates. Each join is an inner join, so a link with no matching row
        /// drops that path, and ids that occur more than once multiply the output rows. With no
        /// match, only the header is printed.
        /// </summary>
        public void FeluletbolVonallista(int id)
        {
            // The query is deferred: it runs when the foreach below enumerates it, against the
            // lists as they are at that moment.
            var S =
                from felulet in t_felulet.Where(f => f.felulet_id.Equals(id))
                join hatar in t_hatar on felulet.hatar_id equals hatar.hatar_id
                join hatarvonal in t_hatarvonal on hatar.hatvonal_id equals hatarvonal.hatarvonal_id
                join pont1 in t_pont on hatarvonal.pont_id_1 equals pont1.pont_id
                join pont2 in t_pont on hatarvonal.pont_id_2 equals pont2.pont_id
                select new
                {
                    felulet.felulet_id,
                    felulet.subfel_id,
                    hatar.hatar_id,
                    hatar.hsub_id,
                    hatar.irany_valt,
                    hatarvonal.hatarvonal_id,
                    hatarvonal.hvsub_id,
                    p1id = hatarvonal.pont_id_1,
                    p2id = hatarvonal.pont_id_2,
                    p1y = pont1.pont_y,
                    p1x = pont1.pont_x,
                    p2y = pont2.pont_y,
                    p2x = pont2.pont_x
                };

            // The column widths here match those of the data rows below, so the header lines up
            // with the values.
            Console.Write("{0,8}{1,8}", "Felület", "F.sub");
            Console.Write("{0,8}{1,8}{2,5}", "Határ", "H.sub", "H.ir");
            Console.Write("{0,8}{1,8}", "H.vonal", "H.v.sub");
            Console.Write("{0,8}{1,10}{2,10}", "Psz1", "Y1", "X1");
            Console.WriteLine("{0,8}{1,10}{2,10}", "Psz2", "Y2", "X2");
            
            foreach (var item in S)
            {
                Console.Write("{0,8}{1,8}", item.felulet_id, item.subfel_id);
                Console.Write("{0,8}{1,8}{2,5}", item.hatar_id, item.hsub_id, item.irany_valt);
                Console.Write("{0,8}{1,8}", item.hatarvonal_id, item.hvsub_id);
                // The F format prints the coordinates with the culture's default number of
                // decimals, and Y is printed before X for both endpoints.
                Console.Write("{0,8}{1,10:F}{2,10:F}", item.p1id, item.p1y, item.p1x);
                Console.Write("{0,8}{1,10:F}{2,10:F}", item.p2id, item.p2y, item.p2x);
                Console.WriteLine();
            }
            Console.WriteLine();
        }

        public void IdKereso(int id)
        {
        }

        /// <summary>
        /// Runs the same chain of joins, but starting from every T_OBJ_ATTRBC parcel through its
        /// felulet_id. It reads only the lists of the datfile argument, not those of the instance
        /// it is called on. START and END bracket the output, even when no row matches.
        /// </summary>
        public void B_F_H_HV_P1_P2(DAT datfile)
        {
            Console.WriteLine("START");
            var S = from BALL in datfile.t_obj_attrbc
                    join FFF in datfile.t_felulet on BALL.felulet_id equals FFF.felulet_id
                    join HHH in datfile.t_hatar on FFF.hatar_id equals HHH.hatar_id
                    join HHV in datfile.t_hatarvonal on HHH.hatvonal_id equals HHV.hatarvonal_id
                    join PPP1 in datfile.t_pont on HHV.pont_id_1 equals PPP1.pont_id
                    join PPP2 in datfile.t_pont on HHV.pont_id_2 equals PPP2.pont_id
                    select new
                    {
                        BALL.parcel_id,
                        FFF.felulet_id,
                        HHH.hatar_id,
                        HHV.hatarvonal_id,
                        HHV.pont_id_1,
                        HHV.pont_id_2,
                        p1y = PPP1.pont_y,
                        p1x = PPP1.pont_x,
                        p2y = PPP2.pont_y,
                        p2x = PPP2.pont_x
                    };
            foreach (var item in S)
            {
                // Values are joined with single spaces. The float coordinates use their default
                // ToString, which follows the current culture.
                Console.Write(item.parcel_id+" "+item.felulet_id+" "+item.hatar_id+" "
                    +item.hatarvonal_id+" "+item.pont_id_1+" "+item.pont_id_2);
                Console.Write(" "+item.p1y+" "+item.p1x+" "+item.p2y+" "+item.p2x);
                Console.WriteLine();
            }
            Console.WriteLine("END");
        }
    }
}
