// Stands in for the face-recognition SDK FaceRecognition (FaceMarager): member face look-up and
// registration on the face platform (Stubs.FaceRecognition.FaceStore), with the platform settings
// read and saved through the POS's handlers.
using System;
using System.Collections.Generic;
using System.Linq;
using FaceRecognition.Model;
using Stubs.FaceRecognition;

namespace FaceRecognition
{
    public static class FaceMarager
    {
        public static Func<Dictionary<string, string>> LoadSettingHandler;
        public static Func<Dictionary<string, string>, bool> SaveBranchSettingHandler;
        public static bool IsInit { get; set; }

        static Dictionary<string, string> setting = new Dictionary<string, string>();

        public static void LoadSetting()
        {
            setting = (LoadSettingHandler == null ? null : LoadSettingHandler()) ?? new Dictionary<string, string>();
        }

        public static void OpenSetting(ParentCtrlInfo parent)
        {
            var edited = FacePrompt.EditSettings("人脸识别设置", setting);
            if (edited != null && (SaveBranchSettingHandler == null || SaveBranchSettingHandler(edited))) setting = edited;
        }

        /// <summary>Looks at the face in front of the camera. A registered face answers its FaceID; with
        /// <paramref name="isRegister"/> an unknown face is taken onto the platform (FaceID and snapshot),
        /// to be bound to a member by RegisterVIP; otherwise an unknown face answers null.</summary>
        public static FaceData SelectFaceData(ParentCtrlInfo parent, bool isRegister)
        {
            var face = FacePrompt.AskFace("人脸识别", parent == null ? default(System.Drawing.Point) : parent.Locatoion,
                parent == null ? default(System.Drawing.Size) : parent.Size);
            if (face == null) return null;
            return FaceStore.Use(faces =>
            {
                var f = faces.FirstOrDefault(x => x.Face == face);
                if (f == null)
                {
                    if (!isRegister) return null;
                    f = new FaceRecord { Face = face, FaceID = Guid.NewGuid().ToString("N"), PicUrl = "face/" + Guid.NewGuid().ToString("N") + ".jpg" };
                    faces.Add(f);
                }
                return new FaceData { FaceID = f.FaceID, PicUrl = isRegister ? f.PicUrl : null };
            });
        }

        /// <summary>Binds the face of the snapshot to the member's name.</summary>
        public static FuncResult<FaceData> RegisterVIP(VipData vip)
        {
            return FaceStore.Use(faces =>
            {
                var f = vip == null ? null : faces.FirstOrDefault(x => x.PicUrl == vip.PicUrl);
                if (f == null) return new FuncResult<FaceData> { Status = FuncResultStatus.Failed };
                f.VipName = vip.VipName;
                return new FuncResult<FaceData> { Status = FuncResultStatus.Success, Data = new FaceData { FaceID = f.FaceID, PicUrl = f.PicUrl } };
            });
        }
    }
}
