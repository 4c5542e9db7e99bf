// Stand-in for the models of the maker's Iguojia library (those used only).
using System.Collections.Generic;
using System.Data;

namespace Iguojia.Model
{
    // An upload record: each constructor argument is kept under its parameter name, the national field name the platform reads.
    public abstract class Record : Dictionary<string, object>
    {
        protected Record(params object[] values)
        {
            var parameters = GetType().GetConstructors()[0].GetParameters();
            for (var i = 0; i < parameters.Length; i++)
                this[parameters[i].Name] = values[i];
        }
    }

    public class I9001Model
    {
        public Signinoutb signinoutb;

        public class Signinoutb
        {
            public string sign_no;
            public string sign_time;
        }

        public class input : Record
        {
            public input(object fixmedins_hilist_id, object fixmedins_hilist_name, object fixmedins_bchno, object invdate, object inv_cnt, object manu_lotnum,
                object manu_date, object expy_end, object memo, object med_list_codg, object rx_flag)
                : base(fixmedins_hilist_id, fixmedins_hilist_name, fixmedins_bchno, invdate, inv_cnt, manu_lotnum, manu_date, expy_end, memo, med_list_codg, rx_flag)
            {
            }
        }
    }

    public class I9002Model
    {
        public class input : Record
        {
            public input(object inv_chg_sn, object list_type, object fixmedins_hilist_id, object fixmedins_hilist_name, object med_list_codg, object medins_list_codg,
                object cnt, object pric, object inv_chg_time, object stock_days, object expy_end, object manu_date, object manu_lotnum, object bar_code,
                object spler_name, object spler_pmtno, object pharm_name, object inv_chg_type, object memo)
                : base(inv_chg_sn, list_type, fixmedins_hilist_id, fixmedins_hilist_name, med_list_codg, medins_list_codg, cnt, pric, inv_chg_time, stock_days,
                    expy_end, manu_date, manu_lotnum, bar_code, spler_name, spler_pmtno, pharm_name, inv_chg_type, memo)
            {
            }
        }
    }

    public class I9003Model
    {
        public class input : Record
        {
            public input(object fixmedins_hilist_id, object fixmedins_hilist_name, object manu_lotnum, object spler_name, object memo, object med_list_codg)
                : base(fixmedins_hilist_id, fixmedins_hilist_name, manu_lotnum, spler_name, memo, med_list_codg)
            {
            }
        }
    }

    public class I9004Model
    {
        public class input : Record
        {
            public input(object fixmedins_bchno, object purc_retn_sn, object list_type, object fixmedins_hilist_id, object fixmedins_hilist_name, object spec,
                object medins_list_codg, object manu_date, object expy_end, object pric, object cnt, object purc_invce_codg, object stoin_no,
                object purc_retn_stoin_time, object purc_retn_opter_name, object manu_lotnum, object aprvno, object bar_code, object spler_name,
                object spler_pmtno, object prodentp_code, object prodentp_name, object trac_codg, object memo, object retn_date, object invce_no,
                object med_list_codg, object rx_flag, object opt_time, object trdn_sn)
                : base(fixmedins_bchno, purc_retn_sn, list_type, fixmedins_hilist_id, fixmedins_hilist_name, spec, medins_list_codg, manu_date, expy_end,
                    pric, cnt, purc_invce_codg, stoin_no, purc_retn_stoin_time, purc_retn_opter_name, manu_lotnum, aprvno, bar_code, spler_name,
                    spler_pmtno, prodentp_code, prodentp_name, trac_codg, memo, retn_date, invce_no, med_list_codg, rx_flag, opt_time, trdn_sn)
            {
            }
        }
    }

    public class I9005Model
    {
        public class input : Record
        {
            public input(object fixmedins_bchno, object sel_sn, object list_type, object fixmedins_hilist_id, object fixmedins_hilist_name,
                object medins_list_codg, object prsc_type, object prsc_dr_certno, object prsc_dr_name, object phar_cert_type, object phar_certno,
                object phar_name, object phar_prac_cert_no, object hi_feesetl_type, object setl_id, object mdtrt_sn, object psn_no,
                object psn_cert_type, object certno, object psn_name, object manu_lotnum, object manu_date, object expy_end, object trdn_flag,
                object finl_trns_pric, object rxno, object rx_circ_flag, object rtal_docno, object stoout_no, object sel_type, object drug_trac_codg,
                object drug_prod_barc, object shelf_posi, object sel_retn_cnt, object sel_retn_time, object sel_retn_opter_name, object memo,
                object med_list_codg, object rx_flag, object prod_barc)
                : base(fixmedins_bchno, sel_sn, list_type, fixmedins_hilist_id, fixmedins_hilist_name, medins_list_codg, prsc_type, prsc_dr_certno,
                    prsc_dr_name, phar_cert_type, phar_certno, phar_name, phar_prac_cert_no, hi_feesetl_type, setl_id, mdtrt_sn, psn_no,
                    psn_cert_type, certno, psn_name, manu_lotnum, manu_date, expy_end, trdn_flag, finl_trns_pric, rxno, rx_circ_flag, rtal_docno,
                    stoout_no, sel_type, drug_trac_codg, drug_prod_barc, shelf_posi, sel_retn_cnt, sel_retn_time, sel_retn_opter_name, memo,
                    med_list_codg, rx_flag, prod_barc)
            {
            }
        }
    }

    public class I1101Model
    {
        public Baseinfo baseinfo;
        public DataTable insuinfo;

        public class Baseinfo
        {
            public string psn_no;
            public string psn_name;
            public string certno;
            public string gend;
            public string brdy;
        }
    }

    public class I1201Model
    {
        public DataTable medinsinfo;
    }

    public class I5201Model
    {
        public DataTable mdtrtinfo;
    }

    public class I5202Model
    {
        public DataTable diseinfo;
    }

    public class I5205Model
    {
        public DataTable feedetail;
    }

    public class I5206Model
    {
        public DataTable cumuinfo;
    }

    public class I9102Model
    {
        public string file_qury_no;
        public string filename;
    }

    public class OutData
    {
        public int infcode;
        public string err_msg;
        public object output;
    }
}
