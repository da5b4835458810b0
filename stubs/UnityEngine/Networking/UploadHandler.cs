// Stand-in for UnityEngine.Networking.UploadHandler: the request body and its content type.
namespace UnityEngine.Networking
{
    public class UploadHandler
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
    }
}
