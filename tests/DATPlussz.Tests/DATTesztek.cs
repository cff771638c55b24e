/*
 * Tests that load a sample DAT file, or temporary files written line by line, through the same
 * event wiring as the program's Main. Each test captures everything written to Console during the
 * load. The tests then check table row counts, values derived from the header, the search and
 * listing output, binary serialization round-trips and the parsing of edge-case rows. Console.Out
 * is replaced process-wide, which is why the assembly attribute turns off parallel test runs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

// A tesztek a Console kimenetét cserélik, ezért egymás után futnak.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DATPlussz.Tests
{
    public class DATTesztek
    {
        /// <summary>
        /// The sample file is looked up next to the test binaries, so it has to be copied to the
        /// output directory.
        /// </summary>
        static readonly string Minta = Path.Combine(AppContext.BaseDirectory, "minta.dat");
        /// <summary>
        /// A well-formed seven-field header with a trailing star, so that temporary files get past
        /// the header and their table lines are read.
        /// </summary>
        const string Fejléc = "MINTA01*Gyor_12*a*b*c*d*20120315*";

        /// <summary>
        /// Runs the action with Console.Out redirected to a StringWriter and returns the captured
        /// text. The finally block restores the original writer even when the action throws, so
        /// later tests and the runner do not write into this StringWriter.
        /// </summary>
        static string Futtat(Action művelet)
        {
            TextWriter eredeti = Console.Out;
            StringWriter kimenet = new StringWriter();
            Console.SetOut(kimenet);
            try { művelet(); }
            finally { Console.SetOut(eredeti); }
            return kimenet.ToString();
        }

        // Betölt úgy, ahogy a Main: a figyelő a Beolvas előtt kerül az eseményre.
        static DAT Betölt(string fájl, out string kimenet)
        {
            // The invariant culture makes floats parse and print with a dot, which the expected
            // strings such as 540010.25 depend on.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            DAT d = null;
            kimenet = Futtat(() =>
            {
                d = new DAT(fájl);
                // The handler is attached before Beolvas so that the progress and summary lines it
                // prints, such as " 97% ", end up in the captured output.
                d.BetöltésFigyelőEsemény += new DAT.BetöltésFigyelőDelegált(Program.BetöltésFigyelő);
                d.Beolvas();
            });
            return d;
        }

        // A DAT konstruktora egyben beolvassa a fájlt, ezért a Betölt után törölhető.
        static DAT BetöltIdeiglenes(out string kimenet, params string[] sorok)
        {
            string fájl = Path.GetTempFileName();
            File.WriteAllLines(fájl, sorok);
            try { return Betölt(fájl, out kimenet); }
            finally { File.Delete(fájl); }
        }

        /// <summary>
        /// Output that ends with a newline leaves a trailing empty element, so the expected arrays
        /// below end with "".
        /// </summary>
        static string[] Sorok(string kimenet) => kimenet.Split(Environment.NewLine);

        [Fact]
        public void Betöltés_és_a_Main_összesítése()
        {
            DAT d = Betölt(Minta, out string kimenet);

            Assert.Contains("T_HATAR         ->        8 darab sor, utolsó sorszám:      25.", kimenet);
            Assert.Contains(" 97% ", kimenet);
            // The counts are in the order pont, vonal, hatarvonal, hatar, felulet, obj_attrbc,
            // obj_attrbd, felirat; the sample has no T_VONAL rows.
            Assert.Equal(new[] { 6, 0, 7, 8, 2, 2, 1, 2 }, new[] { d.t_pont.Count, d.t_vonal.Count, d.t_hatarvonal.Count, d.t_hatar.Count, d.t_felulet.Count, d.t_obj_attrbc.Count, d.t_obj_attrbd.Count, d.t_felirat.Count });
            Assert.Equal("MINTA01*Győr_12*Győri Földhivatal*Kovács Péter*Megyei Földhivatal*Szabó Éva*20120315*", d.Fejlec);
            // The date 20120315 is expected back as "2012.03.15.", and the settlement name as the
            // map name up to its underscore.
            Assert.Equal(new[] { "MINTA01", "Győr_12", "Győr", "2012.03.15." }, new[] { d.Ügyiratszám, d.Térképnév, d.Településnév, d.Dátum });
            // The expected order 1, 3, 2 shows the codes are not sorted, and the names in the next
            // assertion follow the same order.
            Assert.Equal(new[] { 1, 3, 2 }, d.DATFekvésKódok());
            Assert.Equal(new[] { "Belterület", "Zártkert", "Külterület" }, d.DATFekvések());
            Assert.Equal(new[] { "1", "3" }, d.HelyrajziszámokBC());
            Assert.Equal(new[] { "2" }, d.HelyrajziszámokBD());
            Assert.Equal(new[] { "1" }, d.HelyrajziszámokFELIRAT());
            // The extremes are the largest and smallest Y and X over the sample's points, in the
            // order MaxY, MaxX, MinY, MinX.
            Assert.Equal(new[] { 540020.75f, 260010.5f, 540000.25f, 260000.5f }, new[] { d.MaxY, d.MaxX, d.MinY, d.MinX });
        }

        [Fact]
        public void Menü1_IdKereso()
        {
            DAT d = Betölt(Minta, out _);

            // A kiválasztott táblában az "5*" kezdetű sor a találat, máshol a "*5*" mező.
            Assert.Equal(new[] { "T_PONT", "T_HATARVONAL", "5*1*2*5*0*0", "6*1*5*6*0*0*", "T_HATAR", "2*1*5*+*", "T_FELULET", "T_OBJ_ATTRBC", "T_OBJ_ATTRBD", "T_FELIRAT", "" },
                Sorok(Futtat(() => Program.IdKereso(d.sorok, "hatarvonal", 5))));
            // "bc" a T_OBJ_ATTRBC táblát választja.
            Assert.Contains(Environment.NewLine + "3*BC02*0*3*31*3*32*100.5*1.5*1000*EUR*33*34*35*7*8*4*6*11*20100101*H-2*V2*T2*12*20130101*13*9*5" + Environment.NewLine,
                Futtat(() => Program.IdKereso(d.sorok, "bc", 3)));
        }

        [Fact]
        public void Menü2_FeluletbolVonallista()
        {
            DAT d = Betölt(Minta, out _);

            // Expects one row per border segment of felület 2, with both endpoints and their
            // coordinates. The two trailing empty strings mean the listing ends with a blank line.
            Assert.Equal(new[]
            {
                " Felület   F.sub   Határ   H.sub H.ir H.vonal H.v.sub    Psz1        Y1        X1    Psz2        Y2        X2",
                "       2       1       2       1    +       5       1       2 540010.25 260000.50       5 540020.75 260000.50",
                "       2       1       2       2    +       6       1       5 540020.75 260000.50       6 540020.75 260010.50",
                "       2       1       2       3    +       7       1       6 540020.75 260010.50       3 540010.25 260010.50",
                "       2       1       2       4    -       2       1       2 540010.25 260000.50       3 540010.25 260010.50",
                "", ""
            }, Sorok(Futtat(() => d.FeluletbolVonallista(2))));
        }

        [Fact]
        public void B_F_H_HV_P1_P2_csak_a_teljes_láncú_BC_parcellák()
        {
            // Expects the four rows to chain points 1→2→3→4→1, so the boundary of parcel 1 closes
            // on itself. The method is also passed the same DAT it is called on.
            DAT d = Betölt(Minta, out _);

            // A 3-as BC parcella felülete hiányzik, a BD parcella nem számít.
            Assert.Equal(new[]
            {
                "START",
                "1 1 1 1 1 2 540000.25 260000.5 540010.25 260000.5",
                "1 1 1 2 2 3 540010.25 260000.5 540010.25 260010.5",
                "1 1 1 3 3 4 540010.25 260010.5 540000.25 260010.5",
                "1 1 1 4 4 1 540000.25 260010.5 540000.25 260000.5",
                "END", ""
            }, Sorok(Futtat(() => d.B_F_H_HV_P1_P2(d))));
        }

        /// <summary>
        /// DATgeom is expected to read the file in its constructor, because no Beolvas call or
        /// handler is added here.
        /// </summary>
        [Fact]
        public void DATgeom_a_konstruktorban_betölt()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            DATgeom g = null;
            string kimenet = Futtat(() => { g = new DATgeom(Minta); g.PéldányszámKiír(); });

            Assert.Equal(6, g.t_pont.Count);
            Assert.Contains(" 97% ", kimenet);
            // Other tests in the same run may also create DATgeom instances, so any positive count
            // is accepted.
            Assert.Matches(@"DATGeom példányok száma: [1-9]\d*", kimenet);
        }

        [Fact]
        public void BinarySerialize_figyelővel_betöltve_és_DATgeom_visszaolvasható()
        {
            DAT d = Betölt(Minta, out _);
            DATgeom g = null;
            Futtat(() => g = new DATgeom(Minta));

            // Both a plain DAT and a DATgeom go through the same round trip; the IsType check
            // confirms that the runtime type survives deserialization.
            foreach (DAT eredeti in new[] { d, g })
            {
                string fájl = Path.GetTempFileName();
                eredeti.BinarySerialize(fájl);
                DAT másolat;
                using (FileStream fs = File.OpenRead(fájl))
                    másolat = (DAT)new BinaryFormatter().Deserialize(fs);
                // The file is deleted only after the using block has closed the stream.
                File.Delete(fájl);

                Assert.IsType(eredeti.GetType(), másolat);
                Assert.Equal(eredeti.Fejlec, másolat.Fejlec);
                Assert.Equal(eredeti.cím, másolat.cím);
                Assert.Equal(eredeti.sorok, másolat.sorok);
                Assert.Equal(eredeti.t_pont, másolat.t_pont);
                Assert.Equal(eredeti.t_hatarvonal, másolat.t_hatarvonal);
                Assert.Equal(eredeti.t_hatar, másolat.t_hatar);
                Assert.Equal(eredeti.t_felulet, másolat.t_felulet);
                Assert.Equal(eredeti.t_obj_attrbc, másolat.t_obj_attrbc);
                Assert.Equal(eredeti.t_obj_attrbd, másolat.t_obj_attrbd);
                Assert.Equal(eredeti.t_felirat, másolat.t_felirat);
            }
        }

        [Fact]
        public void T_OBJ_ATTRBC_mindkét_elrendezés_a_saját_oszlopából_tölt()
        {
            DAT d = Betölt(Minta, out _);

            // 27 mező, szemely_id nélkül, záró csillag nélkül.
            Assert.Equal(new T_OBJ_ATTRBC
            {
                parcel_id = 1, obj_fels = "BC01", felulet_id = 1, helyr_szam = "1", cim_id = 0, fekves = 1, kozter_jell = 0,
                terulet = 500.25f, foldert = 10.5f, forg_ertek = 2000, val_nem = "HUF", szerv_tip = 1, jogi_jelleg = 2, jogallas = 3,
                szemely_id = 0, ceg_id = 21, elhat_jell = 22, elhat_mod = 23, elozo_parcel_id = 0, l_datum = 20110101, hatarozat = "H-1",
                valt_jell = "V1", tar_hely = "T1", blokk_id = 24, megsz_datum = 0, jelkulcs = 25, munkater_id = 26, pont_id = 1
            }, d.t_obj_attrbc[0]);
            // 28 mező, záró csillaggal.
            Assert.Equal(new T_OBJ_ATTRBC
            {
                parcel_id = 3, obj_fels = "BC02", felulet_id = 0, helyr_szam = "3", cim_id = 31, fekves = 3, kozter_jell = 32,
                terulet = 100.5f, foldert = 1.5f, forg_ertek = 1000, val_nem = "EUR", szerv_tip = 33, jogi_jelleg = 34, jogallas = 35,
                szemely_id = 7, ceg_id = 8, elhat_jell = 4, elhat_mod = 6, elozo_parcel_id = 11, l_datum = 20100101, hatarozat = "H-2",
                valt_jell = "V2", tar_hely = "T2", blokk_id = 12, megsz_datum = 20130101, jelkulcs = 13, munkater_id = 9, pont_id = 5
            }, d.t_obj_attrbc[1]);
            // 27 mező záró csillaggal: ugyanaz, mint az első sor.
            DAT csillagos = BetöltIdeiglenes(out _, Fejléc, "T_OBJ_ATTRBC*", "1*BC01*1*1*0*1*0*500.25*10.5*2000*HUF*1*2*3*21*22*23*0*20110101*H-1*V1*T1*24*0*25*26*1*");
            // Assert.Single fails unless exactly one row was parsed, and returns that row for the
            // comparison.
            Assert.Equal(d.t_obj_attrbc[0], Assert.Single(csillagos.t_obj_attrbc));
        }

        /// <summary>
        /// One header has no underscore in the map name, and the other stops after five fields.
        /// </summary>
        [Theory]
        [InlineData("MINTA01*Gyor12*a*b*c*d*20120315*")]
        [InlineData("MINTA01*Gyor_12*a*b*c")]
        public void Hibás_fejléc_a_Beolvas_catch_ágában_áll_meg(string fejléc)
        {
            DAT d = BetöltIdeiglenes(out string kimenet, fejléc, "T_PONT*", "1*1.5*2.5*0*0*0*");

            Assert.Contains("Hiba törpént a 1. sornál", kimenet);
            Assert.Empty(d.t_pont);
        }

        [Fact]
        public void Csillag_nélküli_T_sor_adatsor_az_ismeretlen_tábla_kimarad()
        {
            // "T_PONT*3*20120101" has text after its star, so it is read as a T_MEGSZ_DATUMG data
            // row rather than a table switch. The row under T_ISMERETLEN is dropped, and point 9
            // is read once the real T_PONT line is reached.
            DAT d = BetöltIdeiglenes(out _, Fejléc, "T_MEGSZ_DATUMG*", "T_PONT*3*20120101", "T_ISMERETLEN*", "1*2*3*", "T_PONT*", "9*1.5*2.5*0*0*0*");

            Assert.Equal("T_PONT", Assert.Single(d.t_megsz_datumg).tabla_nev);
            Assert.Equal(9, Assert.Single(d.t_pont).pont_id);
        }
    }
}
