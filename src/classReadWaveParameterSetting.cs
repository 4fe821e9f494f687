/*
 * Enumerations naming waveform operations, processing methods, and move, copy or view commands
 * used when handling waveforms; only types are declared, with no behaviour.
 */
using System.Windows;

using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Controls;



using Microsoft.Win32; //保存文件时的使用

namespace GARNOMEX
{
    /// <summary>
    /// NULL is the first member, so it is value zero and the default for any unset field of this
    /// type.
    /// </summary>
    public enum WaveOperationType
    {
        NULL,               //没有做运算
        WaveExtend,         //波形展宽
        WaveCompress,       //波形压缩
        WaveMoveUp,         //波形上移
        WaveMoveDown,       //波形下移
        WaveMoveLeft,       //波形左移
        WaveMoveright,      //波形右移
        WaveMoveReverse,    //波形反向
        waveformRotation,   //波形旋转
        waveformrotationUpOrDown, //波形旋转时上移与下移
        integral,           //积分运算
        differential,       //微分运算
        digitalfiltering,   //数字滤波
        defect,    //缺陷反射率
        exponential,   //指数放大
        PileHead,//桩头
        PileBottom,//桩底
        SyntropyPileBottom,//同相桩底
        ReversePileBottom,//反相桩底
    }

    /// <summary>
    /// 波形处理类型
    /// </summary>
    public enum WaveDeal
    {
        /// <summary>
        /// None comes first, making it zero and the default WaveDeal value.
        /// </summary>
        None,
        Integral,
        Differential,
        DigitalFiltering,
        ExponentialAmplification,
        WavefromRotation,
        RotatZero,
        WaveletAnalysis,
        HilbertDenoising,
        AutoAnalysisSyntheticPileBottom,
        AutoAnalysisReversePileBottom
    }

    /// <summary>
    /// Members sit on one line and take values from zero upward in the order written, starting with
    /// RecoverAll.
    /// </summary>
    public enum WaveMove
    {
        RecoverAll, Recover, Copy, Plaster, UP, Down, Left, Right, Reverse, Compress, Extend, Zoom, FillMode, LookMode
    }
}
