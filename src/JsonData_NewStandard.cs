using System.Collections.Generic;

namespace GARNOMEX
{
    public class JsonFileObject_New
    {
        //new json的头信息
        public List<JsonFile_Head_New> head;

        //new  json格式的数据
        public List<JsonFile_Data_New> data;
    }

    public class JsonFile_Head_New
    {
        //basicinfoid
        public int basicinfoid;

        //机器标识
        public string machineid;

        //序列号
        public string serialno;

        //桩号
        public string pileno;
        
        //检测时间
        public string testtime;

        //桩长
        public float pilelength;
        
        //桩径
        public string pilediameter;

        //波速值
        public int pilevelocity;
        
        //混凝土强度等级
        public string concretestrength;

        //gps信息是否有效
        public int gpsisvalid;

        //经度值
        public float gpslongitude;

        //纬度值
        public float gpslatitude;

        //上杠证	
        public string shanggangzheng;

        //创建日期	
        public string createtime;

        //创建人姓名	
        public string creatername;

        //高应变标识	
        public int ishighstraintest;

        //传感器安装点距离桩底长度	
        public string lengthundersensor;

        //锤重	
        public string hammerweight;

        //落锤高度	
        public string hammerdropheight;

        //截面积	
        public string sectionarea;

        //桩底面积	
        public string bottomarea;

        //桩身混凝土密度	
        public string density;

        //截面周长	
        public string sectioncircum;

        //晶振数	
        public string jc;

        //测深	
        public string depthin;

        //波速	
        public string vs;

        //公司id	
        public string comid;

        //工程基本信息id	
        public string baseinfoid;

        //是否有效	
        public string isvalid;
    }

    public class JsonFile_Data_New
    {
        //计算表Id
        public int id;

        //工程基本信息id
        public int basicinfoid;

        //信号类型
        public int signaltype;

        //采样间隔
        public float sampleinterval;

        //采样增益
        public string samplegain;

        //采样长度
        public string samplelength;

        //传感器灵敏度
        public float sensorsensitive;

        //滤波器频率
        public string filterfrequency;

        //测试日期
        public string sampletime;

        //通道波形数据
        public string channeldata;

        //创建日期
        public string createtime;

        //创建人姓名
        public string creatername;

        //数据版本	
        public int dataversion;
    }
}
