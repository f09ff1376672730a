public enum TriggerTimeEnum
{
    None, //默认为空
    Reach, //到达后执行
    Leave //离开后执行
}
