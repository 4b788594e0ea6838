// Stand-in for the ValviVex ad SDK's AdError (ValviVex.Api): a load error's code and message,
// read from the platform's error client.
using ValviVex.Common;

namespace ValviVex.Api
{
    public class AdError
    {
        private readonly IAdErrorClient m_Client;

        public AdError(IAdErrorClient client)
        {
            m_Client = client;
        }

        public override string ToString()
        {
            return "AdError(" + m_Client.GetCode() + "): " + m_Client.GetMessage();
        }
    }
}
