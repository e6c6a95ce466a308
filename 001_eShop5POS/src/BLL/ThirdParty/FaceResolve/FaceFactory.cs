/*
 * Puts face-recognition calls behind a feature switch and a trial limit, then passes them to
 * FaceMarager for lookup and member registration. FaceFactory maps an enum value to an
 * implementation, and FaceBase holds the trial limit and the shared check. FaceYXK runs that check
 * before each call and counts trial uses in RetailGlobal.
 */
using eShop5POS.Common;
using FaceRecognition;
using FaceRecognition.Model;
using System.Drawing;

namespace eShop5POS.BLL.ThirdParty.FaceResolve
{
    public class FaceFactory
    {
        /// <summary>
        /// Only YXK has an implementation, built with a trial limit of 2; any other value returns
        /// null, so callers must check for it.
        /// </summary>
        public static FaceBase Register(FaceEnum face)
        {
            switch (face)
            {
                case FaceEnum.YXK:
                    return new FaceYXK(2);
                default:
                    return null;
            }
        }

    }

    public abstract class FaceBase
    {
        public abstract ExecuteResult QueryFaceData(Size size, Point point);
        public abstract ExecuteResult Register(string picUrl, string vipName);
        public int maxFaceTimes { get; private set; }

        public FaceBase(int _maxFaceTimes)
        {
            this.maxFaceTimes = _maxFaceTimes;
        }

        public ExecuteResult Validate()
        {
            //校验是否开启人脸识别
            if (!RetailGlobal.IsUseFace)
            {
                return ExecuteResult.Excute(false, "未开启人脸识别功能");
            }

            //校验试用次数
            if (!RetailGlobal.IsFaceRegister && (RetailGlobal.TryFaceTimes > this.maxFaceTimes))
            {
                return ExecuteResult.Excute(false, "人脸识别功能试用次数已用完");
            }
            return ExecuteResult.Excute();
        }
    }

    public class FaceYXK : FaceBase
    {
        public FaceYXK(int _maxFaceTimes) : base(_maxFaceTimes)
        {

        }

        public override ExecuteResult QueryFaceData(Size size, Point point)
        {
            // The result from Validate is reused and changed, so a failure keeps its own message
            // and a success carries the face data.
            ExecuteResult result = this.Validate();

            if (!result.Success)
            {
                return result;
            }


            FaceData data = new FaceData();

            data = FaceMarager.SelectFaceData(new ParentCtrlInfo()
                                    {
                                        Size = size,
                                        Locatoion = point
                                    }, false);

            if (data == null || data.FaceID == null)
            {
                result.Success = false;
                result.Message = "人脸识别失败";
                return result;
            }

            result.SetData(data);

            //试用次数+1
            if (!RetailGlobal.IsFaceRegister)
            {
                RetailGlobal.TryFaceTimes += 1;
            }
            return result;
        }

        public override ExecuteResult Register(string picUrl, string vipName)
        {
            // Registration goes through the same check but does not add to the trial counter.
            ExecuteResult result = this.Validate();

            if (!result.Success)
            {
                return result;
            }

            //获取图片路径后，调用注册接口
            FuncResult<FaceData> rgResult = FaceMarager.RegisterVIP(new VipData()
            {
                PicUrl = picUrl,
                VipName = vipName
            });

            if (rgResult == null || rgResult.Status == FuncResultStatus.Failed || rgResult.Data == null || rgResult.Data.FaceID == null)
            {
                result.Success = false;
                result.Message = "人脸识别信息设置失败";
                return result;
            }
            // Only the FaceID is returned as data, while the lookup returns the whole FaceData.
            result.SetData(rgResult.Data.FaceID);
            return result;
        }
    }
}
