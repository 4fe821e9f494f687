using System;
using System.Collections.Generic;

namespace GARNOMEX
{
    /// <summary>
    /// 报表导出对照词典
    /// </summary>
    public class ReportParaDictionary
    {

        /// <summary>
        /// 导出词典
        /// </summary>
        public static Dictionary<string, string> DictionaryBookMark = new Dictionary<string, string>()
        {
            {"lbProName","工程名称"},
            {"lbPileId","桩号"},
            {"lbDeDetect","检测单位"},
            {"lbTestDate","测试日期"},
            {"lbTester","测试人"},
            {"lbStandard","检测依据"},
            {"lbAuditor","审核人"},
            {"lbCDate","施工日期"},
            {"lbTestIns","测试仪器"},
            {"lbPileShape","桩型"},
            {"lbCGrade","设计强度"},
            {"lbDPileD","设计桩径"},
            {"lbDPileTopL","设计桩顶标高"},
            {"lbDPileL","设计桩端标高"},
            {"lbMPileL","实测桩顶标高"},
            {"ImageCurve","原始测试曲线"},
            {"lbTResult","测试结果"},
            {"lbCRtime","提交报告时间"},
            {"lbPileL","桩长"},
            {"WaveS","波速"},
            {"Type","桩类别"},
            {"lbLowPF","低通"},
            {"lbHighPF","高通"},
            {"I32E","指数放大"},
            {"Remark","备注"},
            {"lbDescription","描述"},
            {"ImageCurve0","原始平均测试曲线"},
            {"ImageCurve1","原始测试曲线1"},
            {"ImageCurve2","原始测试曲线2"},
            {"ImageCurve3","原始测试曲线3"},
            {"ImageCurve4","原始测试曲线4"},
            {"ImageCurve5","原始测试曲线5"},
            {"ImageCurve6","原始测试曲线6"},
            {"ImageCurve7","原始测试曲线7"},
            {"ImageCurve8","原始测试曲线8"},
            {"ImageCurve9","原始测试曲线9"},
            {"ImageCurve10","原始测试曲线10"},
            {"ImageCurve11","原始测试曲线11"},
            {"ImageCurve12","原始测试曲线12"}
        };
    }
}
