/*
 * Contract for writing a LogGroupInfo out to persistent form.
 */
namespace RENLEZA.Util.Logs
{
    public interface ILogGroupInfoSerializer
    {
        void Serialize(LogGroupInfo groupInfo);
    }
}
