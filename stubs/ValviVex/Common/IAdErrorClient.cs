// Stand-in for the ValviVex ad SDK's IAdErrorClient (ValviVex.Common): a load error's code and
// message.
namespace ValviVex.Common
{
    public interface IAdErrorClient
    {
        int GetCode();

        string GetMessage();
    }
}
