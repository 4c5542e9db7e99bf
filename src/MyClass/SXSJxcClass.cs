/*
 * Turns rows of pharmacy records (stocktaking, stock on hand, receipts, returns and sales) into
 * typed input models and uploads each one through a single shared interface object, returning its
 * bool result. Most methods first look up the drug's master record by item code. They then map
 * columns from a main row and a detail row into the model's constructor and call the matching
 * I35xx method, passing IguojiaPublic.Run as the sender. The settlement-list upload forwards a
 * prebuilt model. The static field is the only state, and it is shared by all calls.
 */
using System;
using ZnCommon.ZnClass;
using ZnCommon.ZnClass.ZnDatabase;

namespace QuaroRo.MyClass
{
    public class SXSJxcClass
    {
        /// <summary>
        /// One instance serves every upload method. It is built with the generic Run bound to
        /// I9001Model, but each call also passes the non-generic Run explicitly.
        /// </summary>
        private static readonly Iguojia.MyClass.InterfaceMethod _interfaceMethod = new Iguojia.MyClass.InterfaceMethod(Iguojia.MyClass.IguojiaPublic.Run<Iguojia.Model.I9001Model>);
        #region 上传

        /// <summary>
        /// 药品盘存
        /// </summary>
        public static bool JxcSppc(System.Data.DataRow drMain, System.Data.DataRow drMx)
        {
            // The master record supplies the drug code (YP_YPBM) and the OTC text used for the
            // drug/non-drug flag below.
            System.Data.DataRow drYpxx = Iguojia.MyClass.JxcClass.GeDrtYpxxb(drMx["YP_XMBM"]);
            // The start date is not read from the row. It is derived as expiry minus two years and
            // formatted to ten characters. The final flag is "0" only when YP_OTC equals "非药品"
            // exactly; any other value, including empty, gives "1".
            Iguojia.Model.I9001Model.input model9001 = new Iguojia.Model.I9001Model.input(drMx["YP_XMBM"], drMx["YP_MC"]
                , drMx["yp_xmbm"]
                , drMain["PD_RQ"].GetDateTimeToString(10),
                drMx["YP_PDS"], drMx["YP_PH"],
                drMx["YP_YXQ"].GetValueDateTime().AddYears(-2).GetDateTimeToString(10),
                drMx["YP_YXQ"].GetDateTimeToString(10), "",
                Iguojia.MyClass.JxcClass.GetMxValue(drYpxx, "YP_YPBM"),
                drYpxx["YP_OTC"].GetValueString() == "非药品" ? "0" : "1");
            return _interfaceMethod.I3501(model9001, Iguojia.MyClass.IguojiaPublic.Run);
        }

        /// <summary>
        /// 药品库存上传
        /// </summary>
        public static bool JxcSpkc(System.Data.DataRow drMx)
        {
            // Both gh[0] and gh[1] are read below, so GetGhs must return at least two elements or
            // the constructor call throws.
            string[] gh = Iguojia.MyClass.JxcClass.GetGhs(drMx["YP_XMBM"]);
            // Days in stock use TimeSpan.Days, which truncates. A row received 10.7 days before
            // now gives 10. Drug type and barcode each cost a separate GetYpxxbFielValue lookup by
            // YP_XMBM.
            Iguojia.Model.I9002Model.input model9002 = new Iguojia.Model.I9002Model.input(drMx["ID"],
                Iguojia.MyClass.JxcClass.GetYpxxbFielValue(drMx["YP_XMBM"], "YP_LX"), drMx["YP_XMBM"], drMx["YP_MC"],
                "", drMx["yp_xmbm"], drMx["YP_KC"], drMx["YP_JJ"], drMx["RKRQ"],
                (DateTime.Now - drMx["RKRQ"].GetValueDateTime()).Days, drMx["YP_YXQ"].GetDateTimeToString(10),
                drMx["YP_SCQ"].GetDateTimeToString(10), Iguojia.MyClass.JxcClass.GetMxValue(drMx["YP_PH"]),
                Iguojia.MyClass.JxcClass.GetYpxxbFielValue(drMx["YP_XMBM"], "YP_TM"), gh[0]
                , gh[1], drMx["YP_YF"],"1","");
            return _interfaceMethod.I3502(model9002, Iguojia.MyClass.IguojiaPublic.Run);
        }

        /// <summary>
        /// 药品入库
        /// </summary>
        public static bool JxcSpcg(System.Data.DataRow drMain, System.Data.DataRow drMx)
        {
            System.Data.DataRow drYpxx = Iguojia.MyClass.JxcClass.GeDrtYpxxb(drMx["YP_XMBM"]);
            // The supplier comes from the main row's RZ_GHS, while the batch number comes from the
            // detail row.
            Iguojia.Model.I9003Model.input input = new Iguojia.Model.I9003Model.input(drMx["YP_XMBM"], drMx["YP_MC"],
                Iguojia.MyClass.JxcClass.GetMxValue(drMx["YP_PH"]),
                Iguojia.MyClass.JxcClass.GetMxValue(drMain["RZ_GHS"]),"", Iguojia.MyClass.JxcClass.GetMxValue(drYpxx, "YP_YPBM"));

            return _interfaceMethod.I3503(input, Iguojia.MyClass.IguojiaPublic.Run);
        }

        /// <summary>
        /// 药品退货
        /// </summary>
        public static bool JxcSpcgth(System.Data.DataRow drMain, System.Data.DataRow drMx)
        {
            System.Data.DataRow drYpxx = Iguojia.MyClass.JxcClass.GeDrtYpxxb(drMx["YP_XMBM"]);
            string[] gh = Iguojia.MyClass.JxcClass.GetGhs(drMx["YP_XMBM"]);
            // Return rows use CP_* columns rather than YP_*. The main row's CZ_CKRQ is sent three
            // times: twice formatted to 19 characters (date and time) and once to 10 (date only).
            Iguojia.Model.I9004Model.input input = new Iguojia.Model.I9004Model.input(drMx["ID"], drMx["id"],
                Iguojia.MyClass.JxcClass.GetYpxxbFielValue(drMx["YP_XMBM"], "YP_LX")
                , drMx["YP_XMBM"], drMx["CP_MC"], "", drMx["yp_xmbm"], drMx["CP_SCQ"].GetDateTimeToString(10),
                drMx["CP_YXQ"].GetDateTimeToString(10), drMx["CP_JJ"],
                drMx["CP_XDWSL"], "", drMx["rz_rkdh"], drMain["CZ_CKRQ"].GetDateTimeToString(19),
                Iguojia.MyClass.JxcClass.GetMxValue(drMain["CZ_JSR"]), Iguojia.MyClass.JxcClass.GetMxValue(drMx["CP_PH"]),
                Iguojia.MyClass.JxcClass.GetMxValue(drMx["CP_PZWH"]),
                Iguojia.MyClass.JxcClass.GetYpxxbFielValue(drMx["YP_XMBM"], "YP_TM"), gh[0], gh[1], "",
                Iguojia.MyClass.JxcClass.GetMxValue(drMx["CP_CD"]), "-", "", drMain["CZ_CKRQ"].GetDateTimeToString(10), "",
                Iguojia.MyClass.JxcClass.GetMxValue(drYpxx, "YP_YPBM"), drYpxx["YP_OTC"].GetValueString() == "非药品" ? "0" : "1",
                drMain["CZ_CKRQ"].GetDateTimeToString(19), drMx["id"]);
            return _interfaceMethod.I3504(input, Iguojia.MyClass.IguojiaPublic.Run);
        }
        /// <summary>
        /// 药品销售
        /// </summary>
        public static bool JxcSpXS(System.Data.DataRow drMain, System.Data.DataRow drMx)
        {
            // The master record is looked up by yp_xmbm. Drug type and barcode below are looked up
            // by the XMBM column instead.
            System.Data.DataRow drYpxx = Iguojia.MyClass.JxcClass.GeDrtYpxxb(drMx["yp_xmbm"].ToString());

            string strJzh = drMain["CF_CFH"].GetValueString();
            string strYsks = drMain["CF_KS"].GetValueString().Trim();
            // Only elements 1 and 3 of the returned array are used, so it needs at least four
            // entries.
            string[] ysbm = Ipublic.Iclass.MyPublic.GetYsbm(strYsks, drMain["CF_YS"].GetValueString());
            // The flag is "0" when the trimmed BZ is empty, otherwise "1", and BZ is also sent as
            // is. The prescription number strJzh and the main-row id each fill two slots.
            Iguojia.Model.I9005Model.input input = new Iguojia.Model.I9005Model.input(drMx["ID"],
                drMx["ID"],
                Iguojia.MyClass.JxcClass.GetYpxxbFielValue(drMx["XMBM"], "YP_LX"),
                drMx["XMBM"],
                drMx["xy_ym"],
                drMx["yp_xmbm"],
                "1",
                ysbm[3], ysbm[1], "1", ysbm[3], ysbm[1], ysbm[3],
                drMain["BZ"].GetValueString().Trim() == "" ? "0" : "1",
                drMain["BZ"],
                strJzh,
                "-",
                "1",
                drMain["CF_SFZ"],
                drMain["CF_XM"],
                Iguojia.MyClass.JxcClass.GetMxValue(drMx["XY_PH"])
                , drMx["XY_SCQ"].GetDateTimeToString(10),
                drMx["XY_YXQ"].GetDateTimeToString(10),
                "1",
                drMx["XY_SJ"],
                strJzh,
                "0",
                drMain["id"],
                drMain["id"],
                "1",
                "-",
                Iguojia.MyClass.JxcClass.GetYpxxbFielValue(drMx["XMBM"], "YP_TM"),
                "-",
                drMx["XY_ZJL"],
                drMain["CF_CFRQ"].GetValueDateTime(),
                ysbm[1],
                "",
                Iguojia.MyClass.JxcClass.GetMxValue(drYpxx, "YP_YPBM"),
                drYpxx["YP_OTC"].GetValueString() == "非药品" ? "0" : "1",
                drYpxx["yp_tm"].GetValueString());
            return _interfaceMethod.I3505(input, Iguojia.MyClass.IguojiaPublic.Run);
        }
        /// <summary>
        /// 医疗保障基金结算清单上传
        /// </summary>
        public static bool Ylbzjjjsqd(Iguojia.YlbzjjJsqd.model.JsqdModel model, System.Data.DataRow drGzBmainl)
        {
            // The model arrives fully built and is forwarded to I4101 unchanged.
            return _interfaceMethod.I4101(model, Iguojia.MyClass.IguojiaPublic.Run);
        }

        #endregion
    }
}
