namespace DRAVEVIO.CT.PecTool.Core.Target
{
    // Singleton
    public class MainPecTargetList
    {
        // Instance itself
        private static readonly IPecTargetList Instance = new PecTargetList();

        // Reading instance itself
        public static IPecTargetList GetInstance()
        {
            return Instance;
        }

        // Reading instance as readonly
        public static IReadOnlyPecTargetList GetReadOnlyInstance()
        {
            return Instance;
        }
    }
}
