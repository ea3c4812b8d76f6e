/*
 * Holds application-wide state as public static fields, read and written directly by name from
 * anywhere in the process. There are no methods or properties, so a write is visible to every
 * later read. Fields with an initializer start at that value. The rest start at the type default:
 * null for strings, 0 for numbers and false for bools.
 */
namespace Sandough
{
    public class globalvariables
    {
        /// <summary>
        /// cuid starts at 39, and curusernam starts at an empty string rather than null.
        /// </summary>
        static public string curusernam = "";
        static public long cuid = 39;
        /// <summary>
        /// These strings have no initializer, so they are null until assigned, and calling a method
        /// on one before then throws NullReferenceException.
        /// </summary>
        static public string t1;
        static public string t2;
        static public string f1;
        static public string f2;
        static public string ftype;
        static public string rotdata;
        static public string datapath;
        static public string os_ver;
        static public string s_barcod;
        static public long s1;
        static public long s2;
        static public long searchstut;
        static public long chkerror = 0;
        static public long pidcast;
        /// <summary>
        /// The only bool here that starts true.
        /// </summary>
        static public bool nag_foroosh=true;
        static public long maintext17;
        static public int curuserid;
        static public int del_kala = 0;
        static public int active_printer_kala;
        static public bool pay_sabt_type;
        static public bool per_takh_foroush;
        static public bool dou_print;
        static public bool chk_tot;
        static public bool rep_sanad;
        static public bool direct_sanad = false;
        static public bool chfprc_stut;
        static public bool chk_numbprc_evreday;
        static public bool use_chksereal;
        static public bool ignor_ins;
        static public bool ns;
        static public bool bed_forosh;
        static public bool changesize;
        static public float persood;
        static public int idmainmatch;
        /// <summary>
        /// The decimal fields start at 0m and persood at 0f.
        /// </summary>
        static public decimal apply_takhfif;
        static public decimal av_ma;

        /// <summary>
        /// Every cup flag starts false.
        /// </summary>
        static public bool cup200;
        static public bool cup201;
        static public bool cup202;
        static public bool cup203;
        static public bool cup204;
        static public bool cup205;
        static public bool cup206;
        static public bool cup207;
        static public bool cup208;
        static public bool cup209;
        static public bool cup210;
        static public bool cup211;
        static public bool cup212;
        static public bool cup213;
        static public bool cup214;
        static public bool cup215;
        static public bool cup216;
        static public bool cup217;
        static public bool cup218;
        static public bool cup253;
        static public bool cup407;
        static public bool cup408;
        static public bool cup427;
        static public bool cup453;
        static public bool cup460;
        static public bool cup1037;
        static public bool cup556;
        static public bool cup557;
        static public int farsi;
        static public int tarazoo;
        static public int auto_fish;
        static public int flag_auto;
        static public int chk_kol;
        static public int chk_price;
        static public int numb_sandogh;
        /// <summary>
        /// Starts at 21. chkerror, del_kala and is_client are set to 0 explicitly, which matches
        /// their default.
        /// </summary>
        static public int user_database_count = 21;
        static public int load_setting;
        static public bool no_exit;
        static public bool show_numb;
        static public int paf3;
        static public int paf5;
        static public int show_frm_numb;
        static public int is_client = 0;
        static public bool cup10262;
   
   


    }
}
