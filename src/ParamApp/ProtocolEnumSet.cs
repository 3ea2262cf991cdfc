/*
 * Defines two separate integer numberings of the printer's courier template modes, one per mode
 * table. Each enum starts at zero and every later member takes the previous value plus one, so
 * inserting, removing or reordering a member changes the value of every member after it. Apart
 * from the normal and generic entries at 0 and 1, the two tables list different modes in different
 * orders, so a like-named mode has a different value in each. An int that holds a value from one
 * table therefore cannot be read back through the other enum.
 */
namespace ParamApp
{
//打印机支持的快递类型
    public enum   ExpressType : int{
            				
            /// <summary>
            /// GENERC_ID through GENERC4_ID get the values 1 to 5 because each member counts on
            /// from this explicit 0.
            /// </summary>
            NORMAL_ID = 0,        // 非快递模式
            GENERC_ID,            // 通用快递模式
            GENERC1_ID,           // 通用快递模式1
            GENERC2_ID,           // 通用快递模式2
            GENERC3_ID,           // 通用快递模式3
            GENERC4_ID,           // 通用快递模式4
            /// <summary>
            /// Courier-specific modes start here at 6 and go on in declaration order, one value per
            /// member.
            /// </summary>
            ZHONGTONG,     //中通快递模式
            YUANTONG ,     //圆通快递模式
            SHENTONG ,     //申通快递模式
            YUNDA ,        //韵达快递模式
            YOUZHENG ,   //邮政快递模式
            SHUNFENG,  //顺丰快递模式
            JINGDONG ,   //京东快递模式
            DEBANG ,     //德邦快递模式
            JITU ,    //极兔快递模式
            FENGWANG ,   //丰网快递模式
            DUODUO,     //多多物流
            ANNENG ,    //安能物流
            DOUDIAN ,    //抖店
            CAINIAO ,    //菜鸟物流（智选）
            KUAIDI100 ,  //快递100
            FENGHOUDI ,   //风火递
            XINFENG ,    // 新丰
            XINIAO ,     //新杭州（信包）
            TUXI ,    //途曦
            XINGZHE ,   //行者
            YIZHANZHANGGUI ,   // 一站掌柜
            QIANNIU ,   //阡牛
            YOUSU ,    //优速
            WULIU ,    //无界电商
            YIMIDIDA ,    //益米
            BAISHIKUAIYUN ,    //百世
            SUER ,      //速尔
            LIANQIAOWULIU ,    //链橋物流
            XIONGMAOKUAISHOU ,    //熊猫快手
            SUTENGWULIU ,     //速腾物流
            LAIQU ,    //来取
            XIAOBIANDAN ,      //小边
            SHOUPAIYI ,    //手拍壹
            KUAIBAOYIZHAN ,    //快宝
            JIAYUNMEI ,     //嘉运美
            HUISHENSUYUN ,    //汇深
            SUTONGWULIU ,    //速通
            QUJIANMA ,       //取件码
            /// <summary>
            /// This member has no comment of its own and is 44 by position, between the members at
            /// 43 and 45.
            /// </summary>
            CAINIAOWMS ,
            YUANANDA ,       //圆安达
            PINGANDA,        //平安达  
            /// <summary>
            /// This member is one past the last real mode: the member above it is 46, so it equals
            /// 47, the number of modes counted from 0. New modes have to go above it for it to stay
            /// a count.
            /// </summary>
            MODEL_TYPE_MAX    // 最大枚举
    }

    /// <summary>
    /// A second mode table, numbered on its own from 0, and in a different order from ExpressType
    /// after its first two members.
    /// </summary>
    public enum GarvanexExpressType : int
    {
        GARVANEX_NORMAL = 0,           // 对应 GARVANEX_NORMAL
        GARVANEX_GENERC,               // GARVANEX_GENERC
        GARVANEX_XINGZHE,              // GARVANEX_XINGZHE
        GARVANEX_ZHONGTONG,            // GARVANEX_ZHONGTONG
        GARVANEX_BAOGUOXIA,            // GARVANEX_BAOGUOXIA
        GARVANEX_YUNBIAOXIA,           // GARVANEX_YUNBIAOXIA
        GARVANEX_SHENTONGKUAIDIYUAN,   // GARVANEX_SHENTONGKUAIDIYUAN
        GARVANEX_ZHONGTONGKUAIYUN,     // GARVANEX_ZHONGTONGKUAIYUN
        GARVANEX_YOUSUKUAIDI,          // GARVANEX_YOUSUKUAIDI
        GARVANEX_YIZHANZHANGGUI,       // GARVANEX_YIZHANZHANGGUI
        GARVANEX_DEBANG,               // GARVANEX_DEBANG
        GARVANEX_SHUNFENG,             // GARVANEX_SHUNFENG
        GARVANEX_YOUZHENG,             // GARVANEX_YOUZHENG
        GARVANEX_JITU,                 // GARVANEX_JITU
        GARVANEX_JINGDONG,             // GARVANEX_JINGDONG
        GARVANEX_YUJIAWULIU,           // GARVANEX_YUJIAWULIU
        GARVANEX_YUNLIFANG,            // GARVANEX_YUNLIFANG
        GARVANEX_YISHOUFA,             // GARVANEX_YISHOUFA
        GARVANEX_PINGANDA,             // GARVANEX_PINGANDA
        GARVANEX_TUXI,                 // GARVANEX_TUXI
        GARVANEX_KUAIDIPLUS,           // GARVANEX_KUAIDIPLUS
        GARVANEX_XINGHUO,              // GARVANEX_XINGHUO
        GARVANEX_BAOGUOZITI,           // GARVANEX_BAOGUOZITI
        GARVANEX_KUAIBAOYIZHAN,        // GARVANEX_KUAIBAOYIZHAN
        GARVANEX_XIAOBINGYIZHAN,       // GARVANEX_XIAOBINGYIZHAN
        GARVANEX_YUNDACHAOSI,          // GARVANEX_YUNDACHAOSI
        GARVANEX_XINIAO,               // GARVANEX_XINIAO
        GARVANEX_QUJIANMA,             // GARVANEX_QUJIANMA
        GARVANEX_YUFENGWULIU,          // GARVANEX_YUFENGWULIU
        GARVANEX_XINRUIYILIAN,         // GARVANEX_XINRUIYILIAN
        GARVANEX_KUAIDITOULAN,         // GARVANEX_KUAIDITOULAN
        GARVANEX_JINGGUANG,            // GARVANEX_JINGGUANG
        GARVANEX_LAIQU_CPCL,           // GARVANEX_LAIQU_CPCL
        GARVANEX_XICHUAN,              // GARVANEX_XICHUAN
        GARVANEX_QIANNIU,              // GARVANEX_QIANNIU
        GARVANEX_YUANTONGSUDI,         // GARVANEX_YUANTONGSUDI
        GARVANEX_XIAOGUOXIA,           // GARVANEX_XIAOGUOXIA
        GARVANEX_XIONGMAOKAUISHOU,     // GARVANEX_XIONGMAOKAUISHOU
        GARVANEX_YIZHANZHUSHOU,        // GARVANEX_YIZHANZHUSHOU
        GARVANEX_XIAOYI,               // GARVANEX_XIAOYI
        GARVANEX_EMS,                  // GARVANEX_EMS
        GARVANEX_BAISHIKUAIYUN,        // GARVANEX_BAISHIKUAIYUN
        GARVANEX_FEIBAOKUAIYUN,        // GARVANEX_FEIBAOKUAIYUN
        GARVANEX_ZHONGTIEKUAIYUN,      // GARVANEX_ZHONGTIEKUAIYUN
        GARVANEX_YIMIDIDA,             // GARVANEX_YIMIDIDA
        GARVANEX_SUERKUAIDI,           // GARVANEX_SUERKUAIDI
        GARVANEX_SHANGDAN,             // GARVANEX_SHANGDAN
        GARVANEX_GUANJIAPOWULIU,       // GARVANEX_GUANJIAPOWULIU
        GARVANEX_HUASHIFU,             // GARVANEX_HUASHIFU
        GARVANEX_BOCHIWULIU,           // GARVANEX_BOCHIWULIU
        GARVANEX_SHANGDAORUANJIAN,     // GARVANEX_SHANGDAORUANJIAN
        GARVANEX_XINFENGWULIU,         // GARVANEX_XINFENGWULIU
        GARVANEX_ZHANGSHANGANNENG,     // GARVANEX_ZHANGSHANGANNENG
        GARVANEX_YILIYUNSHANG,         // GARVANEX_YILIYUNSHANG
        GARVANEX_HUOXIAOBAO,           // GARVANEX_HUOXIAOBAO
        GARVANEX_YUNXIAOBAO,           // GARVANEX_YUNXIAOBAO
        GARVANEX_XIONGMAOMOS,          // GARVANEX_XIONGMAOMOS
        GARVANEX_YIZHANXIAOBIANDAN,    // GARVANEX_YIZHANXIAOBIANDAN
        /// <summary>
        /// The explicit -1 keeps this marker apart from the real modes, which run from 0 to 57.
        /// Because it is last, it shifts no other value, but a member added after it would get 0
        /// and duplicate GARVANEX_NORMAL.
        /// </summary>
        GARVANEX_NO_DEFINE = -1        // GARVANEX_NO_DEFINE
    }

}
