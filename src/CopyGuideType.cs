public enum CopyGuideType
{
    /// <summary>
    /// None is zero, so an unset field reads as a non-guide copy.
    /// </summary>
    None = 0      , //非新手副本
    Mission    = 1,//世界任务副本, 默认初始化成功，就显示
    Mat        = 2 //材料副本 , 在配置文件里配，是否显示提示
}
