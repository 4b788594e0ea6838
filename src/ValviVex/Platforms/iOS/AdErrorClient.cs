/*
 * Holds an error code and message passed in at construction and returns them unchanged. Both
 * fields are readonly, so the error cannot change after it is built.
 */
using ValviVex.Common;

namespace ValviVex.Platforms.iOS
{
    public class AdErrorClient : IAdErrorClient
    {
        private readonly int mErrorCode;
        private readonly string mErrorMessage;

        public AdErrorClient(int errorCode, string errorMessage)
        {
            mErrorCode = errorCode;
            mErrorMessage = errorMessage;
        }

        public int GetCode()
        {
            return mErrorCode;
        }

        public string GetMessage()
        {
            return mErrorMessage;
        }
    }
}
