// Stands in for the face-recognition SDK FaceRecognition (FaceManagerBase, FaceManagerFactory): the
// face-pay terminal (极速付: WeChat frog, Alipay dragonfly ...) beside the till. The stand-in
// terminal keeps what the POS shows on it (basket, member, recharges) and answers every command;
// it sees no faces and scans no codes by itself, so it never sends a code to the till.
using System;
using System.Collections.Generic;
using FaceRecognition.Model;
using FaceRecognition.Model.WXFrog;
using Stubs.FaceRecognition;

namespace FaceRecognition
{
    public class FaceManagerBase
    {
        public static Func<List<string>, Dictionary<string, string>> LoadSettingHandler;
        public static Func<Dictionary<string, string>, bool> SaveSettingHandler;
        public static Func<List<string>, Dictionary<string, string>> LoadInitDataHandler;
        /// <summary>The terminal hands a scanned open id, face code or phone number to the till through it.</summary>
        public static Action<string> OpenIdOrFaceCodeHandler;

        public ModelTypeNew FaceDeviceType { get; private set; }
        public FrogItemData Items { get; private set; }
        public VipCommitModel Vip { get; private set; }
        public List<FrogChargeInfo> Charges { get; } = new List<FrogChargeInfo>();
        public string Mode { get; private set; } = "";

        Dictionary<string, string> setting;

        internal FaceManagerBase(Dictionary<string, string> setting)
        {
            this.setting = setting ?? new Dictionary<string, string>();
            ModelTypeNew type;
            string name;
            FaceDeviceType = this.setting.TryGetValue("DeviceType", out name) && Enum.TryParse(name, out type) ? type : ModelTypeNew.AliDragonfly;
        }

        public static void OpenSetting()
        {
            var keys = new List<string> { "DeviceType", "ipAddress", "ComPort" };
            var edited = FacePrompt.EditSettings("极速付设置", LoadSettingHandler == null ? null : LoadSettingHandler(keys));
            if (edited != null && SaveSettingHandler != null) SaveSettingHandler(edited);
        }

        public MainRefMsg<ServerRefModel> Init()
        {
            string ip;
            if ((FaceDeviceType == ModelTypeNew.WXFrog || FaceDeviceType == ModelTypeNew.Ejeton)
                && (!setting.TryGetValue("ipAddress", out ip) || string.IsNullOrEmpty(ip)))
                return new MainRefMsg<ServerRefModel> { status = false, Msg = "未设置设备地址" };
            return new MainRefMsg<ServerRefModel> { status = true };
        }

        MainRefMsg<string> Done(string mode)
        {
            Mode = mode;
            return new MainRefMsg<string> { status = true };
        }

        public MainRefMsg<string> VipIdentify(string channel) { return Done("VipIdentify"); }
        public MainRefMsg<string> PhoneQueryOpen() { return Done("PhoneQuery"); }
        public MainRefMsg<string> PhoneQueryClose() { return Done(""); }
        public MainRefMsg<string> PayIdentity(int payModel, string channel) { return Done("PayIdentity"); }
        public MainRefMsg<string> FaceDisable() { return Done(""); }
        public MainRefMsg<string> FaceCodeClean() { return Done(Mode); }
        public MainRefMsg<string> PayQuery() { return Done("PayQuery"); }

        public MainRefMsg<string> ItemCommit(FrogModelMain<FrogItemData> model)
        {
            Items = model == null ? null : model.Data;
            return Done(Mode);
        }

        public MainRefMsg<string> VipCommit(VipCommitModel vip)
        {
            Vip = vip;
            return Done(Mode);
        }

        public MainRefMsg<string> VipCharge(FrogChargeInfo charge)
        {
            Charges.Add(charge);
            return Done(Mode);
        }

        public MainRefMsg<string> ClearListData() { Items = null; return Done(Mode); }
        public MainRefMsg<string> ClearVipData() { Vip = null; Charges.Clear(); return Done(Mode); }
        public MainRefMsg<string> ClearData() { Items = null; Vip = null; Charges.Clear(); return Done(""); }
    }

    public static class FaceManagerFactory
    {
        public static FaceManagerBase GetFaceManager(bool isTest)
        {
            return new FaceManagerBase(FaceManagerBase.LoadSettingHandler == null ? null
                : FaceManagerBase.LoadSettingHandler(new List<string> { "DeviceType", "ipAddress", "ComPort" }));
        }
    }
}
