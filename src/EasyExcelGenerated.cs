/*
 * Plain row types for the config tables; StaticData fills them from the JSON file named after each
 * class.
 */
namespace EasyExcelGenerated
{
    public class DayTaskConfig
    {
        public int Id;
        public string des;
        public int taskCount;
    }

    public class AchievementConfig
    {
        public int Id;
        public int type;
        public string des;
        public int taskCount;
    }

    public class LimitConfig
    {
        public int day;
        public float hbRew;
        public string hbTip;
        public string baoTip;
        public string preTip;
    }

    public class RunLightConfig
    {
        public int Id;
        public int Type;
        public float Num;
        public int isBig;
    }

    public class MyWithdrawConfig
    {
        public int Id;
    }

    public class GlobalConfig
    {
        /// <summary>
        /// Key must be unique in the table, because StaticData builds a dictionary on it and a
        /// repeated key makes that constructor throw.
        /// </summary>
        public string Key;
        public float[] FloatVal;
    }
}
