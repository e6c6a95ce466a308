// Stands in for the face-recognition SDK FaceRecognition (its models): the face data the platform
// answers, the window position handed to it, and the face terminals' device types.
using System.Drawing;

namespace FaceRecognition.Model
{
    public class FaceData
    {
        public string FaceID { get; set; }
        /// <summary>the snapshot of the face, set when it was taken to be registered</summary>
        public string PicUrl { get; set; }
    }

    /// <summary>Where the calling window is, so the SDK's window opens over it.</summary>
    public class ParentCtrlInfo
    {
        public Size Size { get; set; }
        public Point Locatoion { get; set; }
    }

    public class VipData
    {
        public string PicUrl { get; set; }
        public string VipName { get; set; }
    }

    public enum FuncResultStatus { Failed = 0, Success = 1 }

    public class FuncResult<T>
    {
        public FuncResultStatus Status { get; set; }
        public T Data { get; set; }
    }

    /// <summary>The face terminals (极速付) the SDK drives.</summary>
    public enum ModelTypeNew
    {
        AliDragonfly, WXFrog, WXFrogNoCodeScanner, Ejeton, XML7016_WX, XML7016_DOUBLE, FACE_JSL, FACE_JSCAPP
    }
}
