/*
 * Holds the account's shared options: the four list documents LoadSetting reloads, the run state
 * (ResultInfo, IsJingYanYaoEnd, ZhuLuObj) and many single options. The *_Text members hold the
 * element names that LoadSetting reads for the four options beside them.
 */
using System;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace QQFightClassLibrary
{
    /// <summary>
    /// 【公共信息】
    /// </summary>
    public class SetPubInfo
    {
        public XmlDocument JingMaiXml { set; get; }
        public XmlDocument ShouLiWuXml { set; get; }
        public XmlDocument LiLianXml { set; get; }
        public XmlDocument PubXml { set; get; }
        public PubResultInfo ResultInfo { set; get; }
        public bool IsJingYanYaoEnd { set; get; }
        public string XiaLvJoinGround { set; get; }
        public JObject ZhuLuObj { set; get; }
        public string HuiLiuUin { set; get; }
        public string HuiLiuPass { set; get; }
        public string HuiLiuSid { set; get; }
        public int FactionTaskGongFengId { set; get; }
        public int FactionTaskXiuLianId { set; get; }
        public bool ShareAutoDel { set; get; }
        public string ZodiacUinList { set; get; }
        public int ZodiacSceneId { set; get; }
        public int ZodiacShouFeiNum { set; get; }
        public bool ZodiacMianFei { set; get; }
        public bool ZodiacShouFei { set; get; }
        public DateTime QiangGouTime { set; get; }
        public int QiangGouNum { set; get; }
        public int QiangGouType { set; get; }
        public int QiangGouId { set; get; }
        public string JieBai_Join_InfoId { set; get; }
        public string JieBai_Join_InfoLevel { set; get; }
        public int JieBai_ZhuWeiGid { set; get; }
        public int Cargo_AutoJieBiaoHour { set; get; }
        public bool Cargo_AutoJieBiao { set; get; }
        public int Cargo_AutoJieBiaoExp { set; get; }
        public int Cargo_AutoJieBiaoLv { set; get; }
        public string Cargo_AutoJieBiaoBiaoShi { set; get; }
        public int Cargo_AutoJieBiaoCombat { set; get; }
        public bool Cargo_AutoJieBiaoShuXingYao { set; get; }
        public bool Cargo_YaBiao { set; get; }
        public bool Cargo_YaBiaoZhaoHuan { set; get; }
        public string Cargo_YaBiaoBiaoShi { set; get; }
        public bool Cargo_YaBiaoMianFei { set; get; }
        public bool Cargo_YaBiaoEWai { set; get; }
        public int Cargo_YaBiaoEWaiNum { set; get; }
        public bool Cargo_YaBiaoMoRen { set; get; }
        public bool Yqs_IsVip { set; get; }
        public string Yqs_IsVip_Text { set; get; }
        public int JiTan_Hour { set; get; }
        public string JiTan_Hour_Text { set; get; }
        public bool JiTan_ShuXingYao { set; get; }
        public string JiTan_ShuXingYao_Text { set; get; }
        public int Wlmz_ground_id { set; get; }
        public string Wlmz_ground_id_Text { set; get; }

        public SetPubInfo()
        {
            JingMaiXml = new XmlDocument();
            ShouLiWuXml = new XmlDocument();
            LiLianXml = new XmlDocument();
            PubXml = new XmlDocument();
            ResultInfo = new PubResultInfo();
            XiaLvJoinGround = ss.sv.E();
            HuiLiuUin = ss.sv.E();
            HuiLiuPass = ss.sv.E();
            HuiLiuSid = ss.sv.E();
            ZodiacUinList = ss.sv.E();
            JieBai_Join_InfoId = ss.sv.E();
            JieBai_Join_InfoLevel = ss.sv.E();
            Cargo_AutoJieBiaoBiaoShi = ss.sv.E();
            Cargo_YaBiaoBiaoShi = ss.sv.E();
            Yqs_IsVip_Text = "Yqs_IsVip";
            JiTan_Hour_Text = "JiTan_Hour";
            JiTan_ShuXingYao_Text = "JiTan_ShuXingYao";
            Wlmz_ground_id_Text = "Wlmz_ground_id";
        }
    }
}
