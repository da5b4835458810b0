// Stand-in for UnityEngine.Networking.UnityWebRequestAsyncOperation: done when its request is, so a coroutine can yield it.
namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; private set; }

        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            webRequest = request;
        }

        public override bool isDone
        {
            get { return webRequest.isDone; }
        }

        public override float progress
        {
            get { return webRequest.isDone ? 1f : webRequest.downloadProgress; }
        }
    }
}
