// Stand-in for the maker's Ipublic library: doctor lookup, JSON (called members only).
using Newtonsoft.Json;
using ZnCommon.MyDataConnection;
using ZnCommon.ZnClass;

namespace Ipublic.Iclass
{
    public static class MyPublic
    {
        public static string[] GetYsbm(string dept, string doctor)
        {
            var table = new RunSqlCommon().GetDataTableSql("select YS_KS, YS_XM, YS_BM, YS_SFZ from zd_ys where YS_KS=@p0 and YS_XM=@p1", "zd_ys", dept, doctor);
            var ysbm = new[] { dept, doctor, "", "" };
            for (var i = 0; table.Rows.Count > 0 && i < 4; i++)
                ysbm[i] = table.Rows[0][i].GetValueString();
            return ysbm;
        }
    }

    public static class Json
    {
        public static T ToModel<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string ToJson(object model)
        {
            return JsonConvert.SerializeObject(model);
        }
    }
}
