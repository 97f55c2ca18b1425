/// <summary>
/// 带缓冲数据的配置行对象基类（子弹等）
/// </summary>
public class BaseBufferPojo_bw : BasePojo_bw
{
    public BaseBufferPojo_bw()
        : base()
    {
    }
}
