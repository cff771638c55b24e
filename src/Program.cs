/*
 * Loads the DAT file named by the first argument, then prints per-table record counts, header
 * fields, fekvés codes and names, helyrajzi szám counts, the coordinate extent and the elapsed
 * time. Load progress reaches BetöltésFigyelő through the DAT's event, which must be subscribed
 * before Beolvas runs. A second argument with a menu switch opens a loop that either searches the
 * raw lines for an ID with IdKereso or passes an ID to FeluletbolVonallista.
 */
using System;
using System.Linq;

namespace DATPlussz
{
    class Program
    {
        /// <summary>
        /// Writes the percentage right-aligned in three columns in red (7 becomes "  7% ") and then
        /// restores the previous colour so later output is unaffected. No newline is written, so
        /// successive reports run along one line.
        /// </summary>
        public static void BetöltésFigyelő(object sender, byte százalék)
        {
            ConsoleColor eredetiSzín = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;
            Console.Write("{0,3}% ", százalék);
            Console.ForegroundColor = eredetiSzín;
        }

        static void Main(string[] args)
        {
            Console.WriteLine("### DAT adatcsere állomány feldolgozása. ###\n");
            // Timing starts before loading, so the reported duration covers reading and all the
            // summary output printed after it.
            DateTime t0 = DateTime.Now;
            Console.Write("A beolvasás indul...");

            // Without a file argument, nothing is loaded and the program ends straight after the
            // banner, skipping the final keypress wait as well.
            if (args.Length < 1) return;

            DAT datÁllomány = new DAT(args[0]);
            // Must precede Beolvas, or the progress reports of this load would reach no handler.
            datÁllomány.BetöltésFigyelőEsemény += new DAT.BetöltésFigyelőDelegált(BetöltésFigyelő);

            datÁllomány.Beolvas();

            Console.WriteLine("\nA fontosabb beolvasott objektumok darabszámai:");

            Console.WriteLine("{0}: {1}", "t_pont", datÁllomány.t_pont.Count);
            Console.WriteLine("{0}: {1}", "t_vonal", datÁllomány.t_vonal.Count);
            Console.WriteLine("{0}: {1}", "t_hatarvonal", datÁllomány.t_hatarvonal.Count);
            Console.WriteLine("{0}: {1}", "t_hatar", datÁllomány.t_hatar.Count);
            Console.WriteLine("{0}: {1}", "t_felulet", datÁllomány.t_felulet.Count);

            Console.WriteLine("{0}: {1}", "t_obj_attraa", datÁllomány.t_obj_attraa.Count);
            Console.WriteLine("{0}: {1}", "t_obj_attrab", datÁllomány.t_obj_attrab.Count);
            Console.WriteLine("{0}: {1}", "t_obj_attrac", datÁllomány.t_obj_attrac.Count);

            Console.WriteLine("{0}: {1}", "t_obj_attrba", datÁllomány.t_obj_attrba.Count);
            Console.WriteLine("{0}: {1}", "t_obj_attrbb", datÁllomány.t_obj_attrbb.Count);
            Console.WriteLine("{0}: {1}", "t_obj_attrbc", datÁllomány.t_obj_attrbc.Count);
            Console.WriteLine("{0}: {1}", "t_obj_attrbd", datÁllomány.t_obj_attrbd.Count);
            Console.WriteLine("{0}: {1}", "t_obj_attrbe", datÁllomány.t_obj_attrbe.Count);
            Console.WriteLine("{0}: {1}", "t_obj_attrbf", datÁllomány.t_obj_attrbf.Count);
            Console.WriteLine("{0}: {1}", "t_obj_attrbg", datÁllomány.t_obj_attrbg.Count);
            Console.WriteLine("{0}: {1}", "t_obj_attrbh", datÁllomány.t_obj_attrbh.Count);
            Console.WriteLine("{0}: {1}", "t_obj_attrbi", datÁllomány.t_obj_attrbi.Count);

            Console.WriteLine("{0}: {1}", "t_obj_attrca", datÁllomány.t_obj_attrca.Count);
            Console.WriteLine("{0}: {1}", "t_obj_attrcb", datÁllomány.t_obj_attrcb.Count);
            Console.WriteLine("{0}: {1}", "t_obj_attrcc", datÁllomány.t_obj_attrcc.Count);
            Console.WriteLine("{0}: {1}", "t_obj_attrcd", datÁllomány.t_obj_attrcd.Count);
            Console.WriteLine("{0}: {1}", "t_obj_attrce", datÁllomány.t_obj_attrce.Count);

            Console.WriteLine("{0}: {1}", "t_felirat", datÁllomány.t_felirat.Count);

            Console.WriteLine("\nFejléc:\n" + datÁllomány.Fejlec);

            Console.WriteLine("\nFejlécadatok:\n{0}, {1}, {2}, {3}", datÁllomány.Ügyiratszám, datÁllomány.Térképnév, datÁllomány.Településnév, datÁllomány.Dátum);


            Console.WriteLine("\nPONT:    {0}", datÁllomány.t_pont.Count);
            Console.WriteLine("BC-BD:   {0}-{1}", datÁllomány.t_obj_attrbc.Count, datÁllomány.t_obj_attrbd.Count);
            Console.WriteLine("FELIRAT: {0}", datÁllomány.t_felirat.Count);

            Console.WriteLine("\nFekvéskódok a BC-BD táblákból: ");
            var fekvésKódok = datÁllomány.DATFekvésKódok();
            foreach (var k in fekvésKódok) Console.WriteLine(k + " ");

            Console.WriteLine("\nFekvések a BC-BD táblákból: ");
            var fekvések = datÁllomány.DATFekvések();
            foreach (var m in fekvések) Console.WriteLine(m + " ");

            // The bc+bd figure is the plain sum of the two list counts, so a number that appears
            // in both tables is counted twice.
            Console.WriteLine("\nHRSZ-ek: {0}(bc)+{1}(bd)={2}(bc+bd), {3}(felirat)", datÁllomány.HelyrajziszámokBC().Count, datÁllomány.HelyrajziszámokBD().Count, (datÁllomány.HelyrajziszámokBC().Count + datÁllomány.HelyrajziszámokBD().Count), datÁllomány.HelyrajziszámokFELIRAT().Count);


            Console.WriteLine("\nKiterjedés: (maximális és minimális Y és X koordináta EOV-ban):\n" + datÁllomány.MaxY + " " + datÁllomány.MaxX + ", " + datÁllomány.MinY + " " + datÁllomány.MinX);

            Console.WriteLine("\n");
            DateTime t1 = DateTime.Now;
            Console.WriteLine("A feldolgozás időtartama: {0}", t1 - t0);

            bool kilép;
            string bekérés;
            int ID;
            string tábla;

            // Matching is a case-insensitive substring test, so "--Q" or "/menu" also opens the
            // menu.
            if (args.Length > 1)
                if (args[1].ToLower().Contains("-q") || args[1].ToLower().Contains("/q") || args[1].ToLower().Contains("-m") || args[1].ToLower().Contains("/m"))
                {
                    kilép = false;
                    do
                    {
                        Console.WriteLine("\n====================\nMENÜ\n--------------------");
                        Console.WriteLine("1. Objektum keresése ID alapján");
                        Console.WriteLine("2. Felületet alkotó pontok ID alapján");
                        Console.WriteLine("3. Kilépés");
                        Console.WriteLine("--------------------");
                        Console.Write(": ");
                        bekérés = Console.ReadLine();
                        ID = 0;
                    
                        switch (bekérés)
                        {
                            case "1":
                                Console.ForegroundColor = ConsoleColor.Gray;
                                Console.Write("A keresendő objektum osztály: ");
                                tábla = Console.ReadLine();
                                Console.Write("A keresendő ID: ");
                                ID = 0;
                                // TryParse leaves ID at 0 on non-numeric input, so such input
                                // searches for ID 0.
                                int.TryParse(Console.ReadLine(), out ID);
                                IdKereso(datÁllomány.sorok, tábla, ID);
                                break;
                            case "2":
                                Console.ForegroundColor = ConsoleColor.Gray;
                                Console.Write("A keresendő ID: ");
                                ID = 0;
                                int.TryParse(Console.ReadLine(), out ID);
                                datÁllomány.FeluletbolVonallista(ID);
                                break;
                            // null: the input has ended, so the menu exits as with "3".
                            case null:
                            case "3":
                                Console.ForegroundColor = ConsoleColor.Blue;
                                kilép = true;
                                break;
                            default:
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.WriteLine(" Nono, ilyen menüpont nincs...! ;)");
                                Console.ForegroundColor = ConsoleColor.Gray;
                                break;
                        }
                    } while (!kilép);
                }
            
			Console.WriteLine("\nNyomj le egy billentyűt a folytatáshoz...");
            // Console.ReadKey throws when input is redirected, so the wait is skipped in that
            // case.
            if (!Console.IsInputRedirected) Console.ReadKey();
            

        }

        /// <summary>
        /// Goes through the raw lines once and tracks which table section it is in. A line starting
        /// with T_ is a header: it is printed bright green if it names the requested table and dark
        /// green otherwise, and it ends any earlier selection. Inside the selected table, a row
        /// whose first field is the ID is printed red. On any line, a row that has the ID as an
        /// inner star-delimited field is printed field by field, with matching fields in magenta.
        /// </summary>
        public static void IdKereso(string[] sorok, string tabla, int id)
        {
            bool kiválasztottTáblában = false;
            ConsoleColor eredetiSzín = Console.ForegroundColor;
            foreach (string sor in sorok)
            {
                string sorVégétőlMetszve = "";
                if (sor.Length > 0)
                {
                    // Each non-empty line loses its final character before matching. An empty line
                    // stays empty and matches none of the tests below.
                    sorVégétőlMetszve = sor.Substring(0, sor.Length - 1);
                }

                if (sorVégétőlMetszve.IndexOf("T_").Equals(0))
                {
                    kiválasztottTáblában = false;
                    Console.ForegroundColor = ConsoleColor.DarkGreen;
                    // These are prefix tests on the upper-cased input, so "bc" selects T_BC... or
                    // T_OBJ_ATTRBC..., and "b" selects every header starting T_B or T_OBJ_ATTRB.
                    // Empty input selects every table, because IndexOf("") returns 0.
                    if (sorVégétőlMetszve.IndexOf(tabla.ToUpper()).Equals(0) || sorVégétőlMetszve.IndexOf("T_" + tabla.ToUpper()).Equals(0) || sorVégétőlMetszve.IndexOf("T_OBJ_ATTR" + tabla.ToUpper()).Equals(0))
                    {
                        kiválasztottTáblában = true;
                        Console.ForegroundColor = ConsoleColor.Green;
                    }
                    Console.WriteLine(sorVégétőlMetszve);
                    Console.ForegroundColor = eredetiSzín;
                }
                if (kiválasztottTáblában)
                {
                    // Requiring index 0 means ID 12 matches "12*..." but not "112*...". The
                    // continue keeps the row from being printed a second time by the test below.
                    if (sorVégétőlMetszve.IndexOf(id.ToString() + '*').Equals(0))
                    {
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine(sorVégétőlMetszve);
                        Console.ForegroundColor = eredetiSzín;
                        continue;
                    }

                }

                // The surrounding stars keep a match from ever starting at index 0, hence > 0. For
                // ID 12, the line "5*12*7" is split into 5, 12 and 7 and printed as 5*12*7*, with
                // 12 in magenta; a star follows every field, including the last.
                if (sorVégétőlMetszve.IndexOf("*" + id.ToString() + "*") > 0)
                {
                    var felosztott = sorVégétőlMetszve.Split('*');
                    foreach (var word in felosztott)
                    {
                        if (word.Equals(id.ToString())) { Console.ForegroundColor = ConsoleColor.Magenta; } else { Console.ForegroundColor = eredetiSzín; }
                        Console.Write(word);
                        Console.ForegroundColor = eredetiSzín;
                        Console.Write("*");
                    }
                    Console.WriteLine();
                }

            }
        }
    }

}
