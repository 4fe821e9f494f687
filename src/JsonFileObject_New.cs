using System.Collections.Generic;

namespace GARNOMEX
{
    /// <summary>
    /// json文件对象
    /// </summary>
    public class JsonFileObject
    {
        //json的头信息
        public JsonFile_Head head;

        //json格式的数据
        public List<JsonFile_Data> data;
    }

    public class JsonFile_Head
    {
        //BaseInfoId
        public string BaseInfoId;

        //机器标识
        public string VendorID;

        public string MachineID;

        //桩号
        public string PileNo;

        //序列号
        public string SerialNo;

        //文件名称
        public string FileName;

        //启动时间
        public string StartTime;

        //桩径
        public int PileDiameter;

        //桩长
        public float PileLength;

        //速度值
        public int Velocity;

        //样本数
        public int SampleNumber;

        //自定义参数
        public string CustomParam;
    }

    public class JsonFile_Data
    {
        //BaseInfoId
        public string BaseInfoId;

        //UUID
        public string uuid;

        //样本里程
        public int CurNumber;

        //采样时间
        public string SampleTime;

        //X和Y的增益
        public short nChnGain;

        //高通
        public int HighPass;

        //低通
        public int LowPass;

        //标志是否做过积分
        public int IntegralFlag;

        //传感器类型
        public int SensorType;

        //采样间隔
        public float SamplingInterval;

        //传感器灵敏度
        public float Sensitivity;

        //上杆证
        public float PileTop;

        //桩底证
        public float PileBot;

        //当前样本反射点数
        public short DelayPoints;

        //当前样本的波形点数
        public int SamplePoints;

        //波形数据
        public string WaveData;
    }
}
