/*
 * Holds a fixed two-way lookup between ExpressType ids and GarvanexExpressType ids. Each
 * Express_Tran entry pairs one of each. DrasafenExpressToGarvanexApp and
 * GarvanexAppToDrasafenExpress both scan the same static array from the start and return the first
 * matching pair's other half as an int, or 0 when nothing matches. Because several ExpressType
 * values share a Garvanex id, and some ExpressType values appear twice, entry order decides which
 * answer each direction gives.
 */
using System.Runtime.InteropServices;

namespace ParamApp 
{
    /// <summary>
    /// Sequential layout with Pack = 1 puts id then garvanex_id in declaration order with no
    /// padding between them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Express_Tran
    {
        public ExpressType id;
        public GarvanexExpressType garvanex_id;
        public Express_Tran(ExpressType _id, GarvanexExpressType _garvanex_id) { id = _id; garvanex_id = _garvanex_id; }
        
    }

    public static class ExpressTranMap
    {
         /// <summary>
         /// Order matters. ZHONGTONG, YUNDA and YOUZHENG each appear twice, so the forward lookup
         /// always stops at their first entry. Their second entries are reachable only in reverse,
         /// through GARVANEX_ZHONGTONGKUAIYUN, GARVANEX_YUNDACHAOSI and GARVANEX_EMS. Many ids
         /// share GARVANEX_GENERC, GARVANEX_QUJIANMA, GARVANEX_YIMIDIDA or GARVANEX_NO_DEFINE, and
         /// reverse lookup returns only the earliest of them.
         /// </summary>
         public static readonly Express_Tran[] express_map = new[] 
         	{
		    new Express_Tran(ExpressType.NORMAL_ID,GarvanexExpressType.GARVANEX_NORMAL),
            new Express_Tran(ExpressType.GENERC_ID,GarvanexExpressType.GARVANEX_GENERC),
            new Express_Tran(ExpressType.GENERC1_ID,GarvanexExpressType.GARVANEX_GENERC),
            new Express_Tran(ExpressType.GENERC2_ID,GarvanexExpressType.GARVANEX_QUJIANMA),
            new Express_Tran(ExpressType.GENERC3_ID,GarvanexExpressType.GARVANEX_GENERC),
            new Express_Tran(ExpressType.GENERC4_ID,GarvanexExpressType.GARVANEX_GENERC),
            new Express_Tran(ExpressType.ZHONGTONG,GarvanexExpressType.GARVANEX_ZHONGTONG),
            new Express_Tran(ExpressType.YUANTONG,GarvanexExpressType.GARVANEX_YUANTONGSUDI),
            new Express_Tran(ExpressType.SHENTONG,GarvanexExpressType.GARVANEX_SHENTONGKUAIDIYUAN),
            new Express_Tran(ExpressType.YUNDA,GarvanexExpressType.GARVANEX_YUNBIAOXIA),
            new Express_Tran(ExpressType.YOUZHENG,GarvanexExpressType.GARVANEX_YOUZHENG),
            new Express_Tran(ExpressType.SHUNFENG,GarvanexExpressType.GARVANEX_SHUNFENG),
            new Express_Tran(ExpressType.JINGDONG,GarvanexExpressType.GARVANEX_JINGDONG),
            new Express_Tran(ExpressType.DEBANG,GarvanexExpressType.GARVANEX_DEBANG),
            new Express_Tran(ExpressType.JITU,GarvanexExpressType.GARVANEX_JITU),
            new Express_Tran(ExpressType.FENGWANG,GarvanexExpressType.GARVANEX_GENERC),
            new Express_Tran(ExpressType.DUODUO,GarvanexExpressType.GARVANEX_GENERC),
            new Express_Tran(ExpressType.ANNENG,GarvanexExpressType.GARVANEX_ZHANGSHANGANNENG),
            new Express_Tran(ExpressType.DOUDIAN,GarvanexExpressType.GARVANEX_QUJIANMA),
            new Express_Tran(ExpressType.CAINIAO,GarvanexExpressType.GARVANEX_BAOGUOXIA),
            new Express_Tran(ExpressType.KUAIDI100,GarvanexExpressType.GARVANEX_GENERC),
            new Express_Tran(ExpressType.FENGHOUDI,GarvanexExpressType.GARVANEX_GENERC),
            new Express_Tran(ExpressType.XINFENG,GarvanexExpressType.GARVANEX_XINFENGWULIU),
            new Express_Tran(ExpressType.XINIAO,GarvanexExpressType.GARVANEX_XINIAO),
            new Express_Tran(ExpressType.TUXI,GarvanexExpressType.GARVANEX_TUXI),
            new Express_Tran(ExpressType.XINGZHE,GarvanexExpressType.GARVANEX_XINGZHE),
            new Express_Tran(ExpressType.YIZHANZHANGGUI,GarvanexExpressType.GARVANEX_YIZHANZHANGGUI),
            new Express_Tran(ExpressType.QIANNIU,GarvanexExpressType.GARVANEX_QIANNIU),
            new Express_Tran(ExpressType.YOUSU,GarvanexExpressType.GARVANEX_YOUSUKUAIDI),
            new Express_Tran(ExpressType.WULIU,GarvanexExpressType.GARVANEX_YIMIDIDA),
            new Express_Tran(ExpressType.YIMIDIDA,GarvanexExpressType.GARVANEX_YIMIDIDA),
            new Express_Tran(ExpressType.BAISHIKUAIYUN,GarvanexExpressType.GARVANEX_BAISHIKUAIYUN),
            new Express_Tran(ExpressType.SUER,GarvanexExpressType.GARVANEX_SUERKUAIDI),
            new Express_Tran(ExpressType.LIANQIAOWULIU,GarvanexExpressType.GARVANEX_XINRUIYILIAN),
            new Express_Tran(ExpressType.XIONGMAOKUAISHOU,GarvanexExpressType.GARVANEX_XIONGMAOKAUISHOU),
            new Express_Tran(ExpressType.SUTENGWULIU,GarvanexExpressType.GARVANEX_YUFENGWULIU),
            new Express_Tran(ExpressType.LAIQU,GarvanexExpressType.GARVANEX_LAIQU_CPCL),
            new Express_Tran(ExpressType.XIAOBIANDAN,GarvanexExpressType.GARVANEX_YIZHANXIAOBIANDAN),
            new Express_Tran(ExpressType.SHOUPAIYI,GarvanexExpressType.GARVANEX_NO_DEFINE),
            new Express_Tran(ExpressType.KUAIBAOYIZHAN,GarvanexExpressType.GARVANEX_KUAIBAOYIZHAN),
            new Express_Tran(ExpressType.ZHONGTONG,GarvanexExpressType.GARVANEX_ZHONGTONGKUAIYUN),
            new Express_Tran(ExpressType.YUNDA,GarvanexExpressType.GARVANEX_YUNDACHAOSI),
            new Express_Tran(ExpressType.YOUZHENG,GarvanexExpressType.GARVANEX_EMS),
            new Express_Tran(ExpressType.JIAYUNMEI,GarvanexExpressType.GARVANEX_NO_DEFINE),
            new Express_Tran(ExpressType.HUISHENSUYUN,GarvanexExpressType.GARVANEX_NO_DEFINE),
            new Express_Tran(ExpressType.SUTONGWULIU,GarvanexExpressType.GARVANEX_NO_DEFINE),
            new Express_Tran(ExpressType.QUJIANMA,GarvanexExpressType.GARVANEX_NO_DEFINE),
            new Express_Tran(ExpressType.CAINIAOWMS,GarvanexExpressType.GARVANEX_NO_DEFINE),
            new Express_Tran(ExpressType.YUANANDA,GarvanexExpressType.GARVANEX_NO_DEFINE),
            new Express_Tran(ExpressType.PINGANDA,GarvanexExpressType.GARVANEX_NO_DEFINE)
            };
        /// <summary>
        /// Linear scan by ExpressType value that returns the paired Garvanex value. For example,
        /// ExpressType.YUNDA gives GARVANEX_YUNBIAOXIA, because that entry comes before the
        /// YUNDA/GARVANEX_YUNDACHAOSI entry. An id that is not in the table gives 0.
        /// </summary>
        public static int DrasafenExpressToGarvanexApp(int id)
        {
            for (int i = 0; i < express_map.Length;i++ )
            {
                if ( id == (int)express_map[i].id )
                    return (int)express_map[i].garvanex_id;
            }
            return 0;
        }
        /// <summary>
        /// Linear scan by Garvanex value that returns the first ExpressType paired with it.
        /// GARVANEX_GENERC gives GENERC_ID, GARVANEX_QUJIANMA gives GENERC2_ID, GARVANEX_YIMIDIDA
        /// gives WULIU and GARVANEX_NO_DEFINE gives SHOUPAIYI. An unmatched value gives 0.
        /// </summary>
        public static int GarvanexAppToDrasafenExpress(int id)
        {
            for (int i = 0; i < express_map.Length; i++)
            {
                if (id == (int)express_map[i].garvanex_id)
                    return (int)express_map[i].id;
            }
            return 0;
        }

    }
}
