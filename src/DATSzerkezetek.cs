/*
 * Declares plain value-type records, one per DAT table kind, whose public fields stand for that
 * table's columns; Program prints how many records of each kind a loaded DAT holds. The records
 * have no behaviour. One record points at another only through equal integer values in fields with
 * shared names, such as pont_id. Because these are structs, a record read through a list indexer
 * or a foreach is a copy, so changing one of its fields leaves the stored record unchanged until
 * the copy is written back. Two further structs outside the namespace, geometria and vonal, pair
 * rows and point pairs with WKT text.
 */
using System;

namespace DATPlussz
{
    //DAT rendszerben létező struktúrák

    /// <summary>
    /// DAT pont struktúra
    /// </summary>
    [Serializable]
    public struct T_PONT
    {
        /// <summary>
        /// Several structs carry integer fields with names built on this one (pont_id, pont_id_1,
        /// pont_id_2, pont_id_text). Nothing here checks that such a value exists as a T_PONT.
        /// </summary>
        public int pont_id;
        /// <summary>
        /// Point coordinates are single-precision float, unlike the int center_x, center_y and
        /// sugar of T_OSSZEKOT_IV; vonal keeps float for its point pairs too.
        /// </summary>
        public float pont_x;
        public float pont_y;
        public float pont_H;
        public int kozephiba_oszt_V;
        public int kozephiba_oszt_M;
    }


    /// <summary>
    /// DAT megszűnési dátumok struktúra
    /// </summary>
    [Serializable]
    public struct T_MEGSZ_DATUMG
    {
        /// <summary>
        /// Names another record by a table-name string plus an integer id rather than by a typed
        /// reference, so a lookup must match both values; T_FELIRAT uses the same tabla_nev
        /// convention.
        /// </summary>
        public string tabla_nev;
        public int azonosito_no;
        /// <summary>
        /// Every field ending in _datum across these structs is a plain int, so no date parsing or
        /// validation happens when a record is filled; only T_CIMREK keeps its date as a string.
        /// </summary>
        public int megsz_datum;
    }


    /// <summary>
    /// DAT címrekord struktúra
    /// </summary>
    [Serializable]
    public struct T_CIMREK
    {
        /// <summary>
        /// Every field is a string, the version number and the date included, so storing a header
        /// record here involves no parsing or range check.
        /// </summary>
        public string Fájlnév;
        public string Megnevezés;
        public string Verziószám;
        public string ÁtadóSzervezet;
        public string ÁtadásértFelelősSzemély;
        public string ÁtvevőSzervezet;
        public string ÁtvételértFelelősSzemély;
        public string AdathordozóraKiírásDátuma;
    }


    /// <summary>
    /// DAT felirat struktúra
    /// </summary>
    [Serializable]
    public struct T_FELIRAT
    {
        /// <summary>
        /// The struct holds no coordinates of its own; pont_id_text is its only integer with a
        /// point-id name, and irany_text is a float beside it.
        /// </summary>
        public int felirat_id;
        public string felirat_text;
        public int pont_id_text;
        public float irany_text;
        public int font_id;
        public int megsz_datum;
        /// <summary>
        /// Together with sor_id, this names another record by table name plus an integer, as
        /// T_MEGSZ_DATUMG does with azonosito_no.
        /// </summary>
        public string tabla_nev;
        public int sor_id;
        public int jelleg_kod;
    }



    /// <summary>
    /// DAT felület struktúra
    /// </summary>
    [Serializable]
    public struct T_FELULET
    {
        /// <summary>
        /// hatar_id has the same name as T_HATAR's first field. hatar_valt is a string rather than
        /// a flag, so its allowed values are not fixed here.
        /// </summary>
        public int felulet_id;
        public int subfel_id;
        public int hatar_id;
        public string hatar_valt;
    }


    /// <summary>
    /// DAT határ struktúra
    /// </summary>
    [Serializable]
    public struct T_HATAR
    {
        public int hatar_id;
        public int hsub_id;
        /// <summary>
        /// Spelled hatvonal_id, while T_HATARVONAL's key is hatarvonal_id, so code that pairs the
        /// two must use each name as written.
        /// </summary>
        public int hatvonal_id;
        public string irany_valt;
    }

    /// <summary>
    /// DAT határ vonal struktúra
    /// </summary>
    [Serializable]
    public struct T_HATARVONAL
    {
        /// <summary>
        /// Same field layout as T_VONAL: an id, a sub id, two point ids and the
        /// osszekot_mod/osszekot_id pair. osszekot_id shares its name with the key of
        /// T_OSSZEKOT_IV.
        /// </summary>
        public int hatarvonal_id;
        public int hvsub_id;
        public int pont_id_1;
        public int pont_id_2;
        public int osszekot_mod;
        public int osszekot_id;
    }



    /// <summary>
    /// DAT AA attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRAA
    {
        /// <summary>
        /// AA, AB and AC all carry obj_fels, pont_id, meghat_mod, megsz_datum, jelkulcs,
        /// munkater_id and a string pontkod. Their point number (pont_szam, or mpont_szam in AB) is
        /// a string, so leading zeros or non-digit characters are kept as written.
        /// </summary>
        public int alappont_id;
        public string obj_fels;
        public string pont_szam;
        public int pont_id;
        public int vizsz_alland1;
        public int pontvedo;
        public int vizsz_alland2;
        public int v_mag2;
        public int vizsz_alland3;
        public int v_mag3;
        public int meghat_mod;
        public int szemely_id;
        public int all_datum;
        /// <summary>
        /// Every attribute struct here has one int elozo_ field beside its first-field id. In BE
        /// (alr_muv_id / elozo_alreszlet_id) and CB (eptart_id / elozo_eptert_id) the two names
        /// differ, so any name-based pairing must handle those two cases.
        /// </summary>
        public int elozo_alappont_id;
        public int blokk_id;
        public int megsz_datum;
        public string tar_hely;
        public string digit_hely;
        public int jelkulcs;
        public int munkater_id;
        public string pontkod;
    }



    /// <summary>
    /// DAT AB attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRAB
    {
        public int malapp_id;
        public string obj_fels;
        public string mpont_szam;
        public int pont_id;
        public int mag_alland;
        public int mag_allandfa;
        public int mag;
        public int meghat_mod;
        public int szemely_id;
        public int all_datum;
        public int elozo_malapp_id;
        public int blokk_id;
        public int megsz_datum;
        public string tar_hely;
        public string digit_hely;
        public int jelkulcs;
        public int munkater_id;
        public string pontkod;
    }


    /// <summary>
    /// DAT AC attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRAC
    {
        public int rpont_id;
        public string obj_fels;
        public string pont_szam;
        public int pont_id;
        public int reszlet_alland;
        public int meghat_mod;
        public int meghat_datum;
        public int elozo_rpont_id;
        public int megsz_datum;
        public int jelkulcs;
        public int munkater_id;
        public string pontkod;
    }


    /// <summary>
    /// DAT BA attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRBA
    {
        /// <summary>
        /// BA and BB hold two block ids (blokk_id1, blokk_id2), where AA, AB, BC, BD, CA, CD and CE
        /// hold a single blokk_id.
        /// </summary>
        public int kozig_idba;
        public string obj_fels;
        public int felulet_id;
        public int kozig_id;
        public int kozig_kp;
        public int ceg_id;
        public int elhat_jell;
        public int elhat_mod;
        public string nemz_nev1;
        public string nemz_nev2;
        public int elozo_kozig_idba;
        public int blokk_id1;
        public int blokk_id2;
        public int megsz_datum;
        public int jelkulcs;
        public int munkater_id;
        public int pont_id;
        public int becsl_jaras;
    }

    /// <summary>
    /// DAT BB attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRBB
    {
        public int kozigal_id;
        public string obj_fels;
        public int felulet_id;
        public string kozigal_nev;
        public int kozid_id;
        public int l_datum;
        public string hatarozat;
        public int elhat_jell;
        public int elhat_mod;
        public int elozo_kozigal_id;
        public int blokk_id1;
        public int blokk_id2;
        public int megsz_datum;
        public int jelkulcs;
        public int munkater_id;
        public int pont_id;
    }



    /// <summary>
    /// DAT BC attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRBC
    {
        public int parcel_id;
        public string obj_fels;
        public int felulet_id;
        /// <summary>
        /// helyr_szam is a string in every struct that has it (BC, BD, BE, BF, BG, BI, CC, CD, CE),
        /// so a non-numeric value stays as written.
        /// </summary>
        public string helyr_szam;
        public int cim_id;
        public int fekves;
        public int kozter_jell;
        /// <summary>
        /// terulet and foldert are float in BC and BD. Elsewhere area is an int (BE, BG, BH, and
        /// terület in BF), so copying between these structs needs a conversion.
        /// </summary>
        public float terulet;
        public float foldert;
        public int forg_ertek;
        public string val_nem;
        public int szerv_tip;
        public int jogi_jelleg;
        public int jogallas;
        public int szemely_id;
        public int ceg_id;
        public int elhat_jell;
        public int elhat_mod;
        public int elozo_parcel_id;
        public int l_datum;
        public string hatarozat;
        public string valt_jell;
        public string tar_hely;
        public int blokk_id;
        public int megsz_datum;
        public int jelkulcs;
        public int munkater_id;
        public int pont_id;
    }


    /// <summary>
    /// DAT BD attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRBD
    {
        /// <summary>
        /// Same fields in the same order as T_OBJ_ATTRBC except that kozter_jell is missing, so
        /// code copying between BC and BD must skip that one field.
        /// </summary>
        public int parcel_id;
        public string obj_fels;
        public int felulet_id;
        public string helyr_szam;
        public int cim_id;
        public int fekves;
        public float terulet;
        public float foldert;
        public int forg_ertek;
        public string val_nem;
        public int szerv_tip;
        public int jogi_jelleg;
        public int jogallas;
        public int szemely_id;
        public int ceg_id;
        public int elhat_jell;
        public int elhat_mod;
        public int elozo_parcel_id;
        public int l_datum;
        public string hatarozat;
        public string valt_jell;
        public string tar_hely;
        public int blokk_id;
        public int megsz_datum;
        public int jelkulcs;
        public int munkater_id;
        public int pont_id;
    }



    /// <summary>
    /// DAT BE attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRBE
    {
        public int alr_muv_id;
        public string obj_fels;
        public int felulet_id;
        public string alatorl;
        public string helyr_szam;
        public int terulet;
        public int foldert;
        public int parcel_id1;
        public int muvel_ag;
        public int elhat_jell;
        public int elhat_mod;
        public int elozo_alreszlet_id;
        public int l_datum;
        public string hatarozat;
        public string valt_jell;
        public string tar_cim;
        public int megsz_datum;
        public int jelkulcs;
        public int munkater_id;
        public int pont_id;
    }

    /// <summary>
    /// DAT BF attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRBF
    {
        public int moszt_id;
        public string obj_fels;
        public int felulet_id;
        public int minoseg_oszt;
        public int muvel_ag;
        public int elhat_jell;
        public int elhat_mod;
        public int elozo_moszt_id;
        public int megsz_datum;
        public int jelkulcs;
        public int munkater_id;
        public int pont_id;
        // új K20 mezők
        public string helyr_szam;
        public int parcel_id;
        /// <summary>
        /// Spelled with accents here, unlike terulet in the other structs, so mapping by name must
        /// treat this field separately; megjegyzés in BH and BI is accented too.
        /// </summary>
        public int terület;
    }

    /// <summary>
    /// DAT BG attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRBG
    {
        public int eoi_id;
        public string obj_fels;
        public int felulet_id;
        public string alator_eoi;
        public string helyr_szam;
        public int cim_eoi;
        public int kozter_jell;
        public int terulet;
        public int forg_ertek;
        public string valuta;
        public int szerv_tip;
        public int jogi_jelleg;
        public int jogallas;
        public int eoi_helyiseg;
        public int eoi_tulform;
        public int szemely_id;
        public int ceg_id;
        public int elhat_jell;
        public int elhat_mod;
        public int elozo_eoi_id;
        public int l_datum;
        public string hatarozat;
        public string valt_jell;
        public string tar_hely;
        public int megsz_datum;
        public int jelkulcs;
        // új K20 mezők
        public int parcel_id;
        public int munkater_id;
        public int pont_id;
        public int szint;
    }

    /// <summary>
    /// DAT BH attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRBH
    {
        public int szolg_id;
        public string obj_fels;
        /// <summary>
        /// BH, BI, CB, CC, CD and CE carry obj_kiterj and geo_ae_id, where the other attribute
        /// structs carry felulet_id.
        /// </summary>
        public int obj_kiterj;
        public int geo_ae_id;
        public int parcel_id;
        public int terulet;
        public int elozo_szolg_id;
        public int l_datum;
        public string hatarozat;
        public int megsz_datum;
        public int jelkulcs;
        public int munkater_id;
        public int pont_id;
        // új K20 mezők
        public string megjegyzés;
    }

    /// <summary>
    /// DAT BI attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRBI
    {
        public int mintater_id;
        public string obj_fels;
        public int obj_kiterj;
        public int geo_ae_id;
        public int jelleg;
        public int becslo;
        public int helyszin_labor;
        public int parcel_id;
        public string helyr_szam;
        public int elozo_mintater_id;
        public int minoseg_oszt;
        public int muvel_ag;
        public string mt_melyseg;
        public string mt_feltalaj;
        public string mt_altalaj;
        public string mt_tulajdonsag;
        public int megsz_datum;
        public int jelkulcs;
        public int munkater_id;
        // új K20 mezők
        public string megjegyzés;
    }

    /// <summary>
    /// DAT CA attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRCA
    {
        /// <summary>
        /// CB has a field with this same name, ep_id.
        /// </summary>
        public int ep_id;
        public string obj_fels;
        public int felulet_id;
        public int ep_cim_id;
        public int parcel_id;
        public int ep_sorsz;
        public int szintek;
        public int fugg_kiter;
        public int anyag;
        public int epulet_tip;
        public int epulet_alt;
        public int szemely_id;
        public int ceg_id;
        public int elozo_ep_id;
        public int blokk_id;
        public int megsz_datum;
        public int jelkulcs;
        public int munkater_id;
        public int pont_id;
    }

    /// <summary>
    /// DAT CB attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRCB
    {
        public int eptart_id;
        public string obj_fels;
        public int obj_kiterj;
        public int geo_ae_id;
        public int ep_id;
        public int fugg_kiter;
        public int anyag;
        public int elozo_eptert_id;
        public int megsz_datum;
        public int jelkulcs;
        public int munkater_id;
        public int pont_id;
    }

    /// <summary>
    /// DAT CC attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRCC
    {
        public int kerit_id;
        public string obj_fels;
        public int obj_kiterj;
        public int geo_ae_id;
        public string helyr_szam;
        public int parcel_id;
        public int fugg_kiter;
        public int anyag;
        public int szemely_id;
        public int ceg_id;
        public int elozo_kerit_id;
        public int megsz_datum;
        public int jelkulcs;
        public int munkater_id;
        public int pont_id;
    }

    /// <summary>
    /// DAT CD attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRCD
    {
        public int terept_id;
        public string obj_fels;
        public int obj_kiterj;
        public int geo_ae_id;
        public string helyr_szam;
        public int parcel_id;
        public int fugg_kiter;
        public int anyag;
        /// <summary>
        /// CD holds two person/company pairs (szemely_id1/ceg_id1 and szemely_id2/ceg_id2); CE
        /// keeps only the two company ids.
        /// </summary>
        public int szemely_id1;
        public int ceg_id1;
        public int szemely_id2;
        public int ceg_id2;
        public int elozo_terept_id;
        public int blokk_id;
        public int megsz_datum;
        public int jelkulcs;
        public int munkater_id;
        public int pont_id;
    }



    /// <summary>
    /// DAT CE attribútum struktúra
    /// </summary>
    [Serializable]
    public struct T_OBJ_ATTRCE
    {
        public int szobor_id;
        public string obj_fels;
        public int obj_kiterj;
        public int geo_ae_id;
        public string helyr_szam;
        public int parcel_id;
        /// <summary>
        /// Despite the name, this is an int, so it can hold only a numeric value, not text.
        /// </summary>
        public int kozter_nev;
        public int fugg_kiter;
        public int anyag;
        public int ceg_id1;
        public int ceg_id2;
        public int elozo_szobor_id;
        public int blokk_id;
        public int megsz_datum;
        public int jelkulcs;
        public int munkater_id;
        public int pont_id;
    }

    /// <summary>
    /// DAT összekötő ív struktúra
    /// </summary>
    [Serializable]
    public struct T_OSSZEKOT_IV
    {
        /// <summary>
        /// Keyed by osszekot_id, the same field name that T_VONAL and T_HATARVONAL carry.
        /// </summary>
        public int osszekot_id;
        public int center_x;
        public int center_y;
        public int sugar;
    }

    /// <summary>
    /// DAT összekötő vonalak struktúra
    /// </summary>
    [Serializable]
    public struct T_VONAL
    {
        public int vonal_id;
        public int vsub_id;
        public int pont_id_1;
        public int pont_id_2;
        public int osszekot_mod;
        public int osszekot_id;
    }
}


/// <summary>
/// Declared outside DATPlussz, so this struct and vonal sit in the global namespace and are usable
/// without a using directive. It pairs a table name and a sequence number with WKT text.
/// </summary>
public struct geometria
{
    public string tabla;
    public int sorszam;
    public string wkt;
}

/// <summary>
/// A feldolgozás eredményeként létrejövő vonallista! WKT-val együtt az eredeti pontpárok
/// </summary>
public struct vonal
{
    /// <summary>
    /// Each end point is stored Y first, then X, the same order Program uses when it prints the
    /// extent.
    /// </summary>
    public float p1y;
    public float p1x;
    public float p2y;
    public float p2x;
    public string wkt;
}
