/// <summary>
/// 引导类型,GuideData按0到10的值建表
/// </summary>
public enum GuideType
{
}
