using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace GARNOMEX
{
    /// <summary>
    /// 单个波形显示大小控制
    /// </summary>
    public delegate void SingleDisplaySizeChange();

    /// <summary>
    /// 单个波形展宽控制
    /// </summary>
    public delegate void SingleWaveExtendChange();

    /// <summary>
    /// 单个波形压缩控制
    /// </summary>
    public delegate void SingleWaveCompressChange();

    /// <summary>
    /// 波形显示模式的改变
    /// </summary>
    public delegate void SingleWaveDisplayViewchange();

    /// <summary>
    /// 处理方法
    /// </summary>
    public delegate void WaveDealChange();

    /// <summary>
    /// 判定标尺的方向的改变
    /// </summary>
    public delegate void WaveMoveReversechange();

    /// <summary>
    /// 打开新文件
    /// </summary>
    public delegate void SingleWaveNewFileOpenchange();




}
