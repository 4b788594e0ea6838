// Stand-in for the ValviVex ad SDK's IValviVexClient (ValviVex.Common): the SDK entry client, the
// shape the Android and iOS ValviVexClient classes implement.
namespace ValviVex.Common
{
    public interface IValviVexClient
    {
        void Init(string appId);

        void SetGdprConsent(bool consent);

        void SetiOSAppPauseOnBackground(bool pause);

        void SetLogEnable(bool enable);
    }
}
