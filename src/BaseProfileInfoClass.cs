/*
 * Holds one player's profile as read from a profile XML document. A caller assigns ProfileXml and
 * then calls Init, which reads a return code and a message and fills the remaining properties only
 * when the code is 0 and the element chosen by ss.sv.H() exists. Numbers are read with
 * Utils.StrToInt, passing a fallback of 0 for most fields and -1 for Result and KaiPingUserType.
 * Some values are read by path from the whole document and others from inside that element. Any
 * property that Init does not reach keeps its earlier value.
 */
using System.Xml;
using DevComponents.DotNetBar;

namespace QQFightClassLibrary
{
	/// <summary>
	/// Summary description for BaseProfileInfoClass.
	/// </summary>
	public class BaseProfileInfoClass
	{

        
		#region 属性
		/// <summary>
		/// 完整xml
		/// </summary>
		private  XmlDocument profileXml;
		/// <summary>
		/// 返回码
		/// </summary>
		private int result;
		/// <summary>
		/// 返回消息
		/// </summary>
		private string msg;
		/// <summary>
		/// QQ号码
		/// </summary>
		private string uin;
		/// <summary>
		/// 游戏名称
		/// </summary>
		private string qqName;
		/// <summary>
		/// ID
		/// </summary>
		private int factionId;
		/// <summary>
		/// 帮派名称
		/// </summary>
		private string factionName;
		/// <summary>
		/// BOSS
		/// </summary>
		private int bossNum;
		/// <summary>
		/// 神力值
		/// </summary>
		private int sp;
		/// <summary>
		/// 精力值
		/// </summary>
		private int energy;
		/// <summary>
		/// 历练值
		/// </summary>
		private int liLian;
		/// <summary>
		/// 到历练上限
		/// </summary>
		private int maxExp;
		/// <summary>
		/// 当前经验值
		/// </summary>
		private int exp;
		/// <summary>
		/// 当前等级起始经验值
		/// </summary>
		private int beginExp;
		/// <summary>
		/// 自动
		/// </summary>
		private string auto;
		/// <summary>
		/// 周期
		/// </summary>
		private int peroid;
		/// <summary>
		/// 战力值
		/// </summary>
		private int combat;
		/// <summary>
		/// 斗斗币
		/// </summary>
		private int douDou;
		/// <summary>
		/// 斗币
		/// </summary>
		private int douBi;
		/// <summary>
		/// 月利
		/// </summary>
		private int yueLi;
		/// <summary>
		/// 领地Id
		/// </summary>
		private int manorId;
		/// <summary>
		/// 领地名称
		/// </summary>
		private string manorName;
        /// <summary>
        /// 配偶QQ
        /// </summary>
		private string marryParternUin;
		/// <summary>
		/// 武林大会
		/// </summary>
		private int wuLinLevel;
		/// <summary>
		/// 帝都
		/// </summary>
		private int ground;
		/// <summary>
		/// 帝都名字
		/// </summary>
		private string joinGround;
		/// <summary>
		/// 男女
		/// </summary>
		private int daRenFlag;
		/// <summary>
		/// 是否活力
		/// </summary>
		private int kaiPingUserType;
		/// <summary>
		/// 是否活力打开
		/// </summary>
		private bool isKjHuoLiOpen;
		/// <summary>
		/// 判断是什么类型的玩家，标示是不是正常游戏用户
		/// 0：qq游戏帐户，1：qq会员帐户，2：删除号 3~100：特殊类型的用户，暂不处理
		/// </summary>
		private int qgameStatus;
		/// <summary>
		/// 结拜金兰 1个小时扣2精力
		/// </summary>
		private int brotherHood;

		/// <summary>
		/// Set only by fnIsShuXingYao during Init.
		/// </summary>
		private bool isShuXingYao;

		#endregion
		/// <summary>
		/// 完整xml
		/// </summary>
		public  XmlDocument ProfileXml
		{ 
			get  {return profileXml;}
			set  {profileXml=value;}
		}

		/// <summary>
		/// 返回码
		/// </summary>
		public int Result
		{
			get{return result;}
			set{result=value;}
		}
		/// <summary>
		/// 返回消息
		/// </summary>
		public string Msg 
		{
			get{return msg;}
			set{msg=value;}
		}
		/// <summary>
		/// QQ号码
		/// </summary>
		public string Uin
		{
			get{return uin;}
			set{uin=value;}
		}
		/// <summary>
		/// 游戏名称
		/// </summary>
		public string QqName 
		{ 
			get{return qqName;}
			set{qqName=value;}
		}
		/// <summary>
		/// ID
		/// </summary>
		public int FactionId
		{
			get{return factionId;}
			set{factionId=value;}
		}
		/// <summary>
		/// 帮派名称
		/// </summary>
		public string FactionName
		{ 
			get{return factionName;}
			set{factionName=value;}
		}
		/// <summary>
		/// BOSS
		/// </summary>
		public int BossNum
		{
			get{return bossNum;}
			set{bossNum=value;}
		}
		/// <summary>
		/// 神力值
		/// </summary>
		public int Sp
		{
			get{return sp;}
			set{sp=value;}
		}
		/// <summary>
		/// 精力值
		/// </summary>
		public int Energy
		{
			get{return energy;}
			set{energy=value;}
		}
		/// <summary>
		/// 历练值
		/// </summary>
		public int LiLian
		{
			get{return liLian;}
			set{liLian=value;}
		}
		/// <summary>
		/// 到历练上限
		/// </summary>
		public int MaxExp
		{
			get{return maxExp;}
			set{maxExp=value;}
		}
		/// <summary>
		/// 当前经验值
		/// </summary>
		public int Exp
		{
			get{return exp;}
			set{exp=value;}
		}
		/// <summary>
		/// 当前等级起始经验值
		/// </summary>
		public int BeginExp
		{
			get{return beginExp;}
			set{beginExp=value;}
		}
		/// <summary>
		/// 自动
		/// </summary>
		public string Auto
		{
			get{return auto;}
			set{auto=value;}
		}
		/// <summary>
		/// 周期
		/// </summary>
		public int Peroid
		{ 
			get{return peroid;}
			set{peroid=value;}
		}
		/// <summary>
		/// 战力值
		/// </summary>
		public int Combat
		{
			get{return combat;}
			set{combat=value;}
		}
		/// <summary>
		/// 斗斗币
		/// </summary>
		public int DouDou
		{
			get{return douDou;}
			set{douDou=value;}
		}
		/// <summary>
		/// 斗币
		/// </summary>
		public int DouBi
		{
			get{return douBi;}
			set{douBi=value;}
		}
		/// <summary>
		/// 月利
		/// </summary>
		public int YueLi
		{
			get{return yueLi;}
			set{yueLi=value;}
		}
		/// <summary>
		/// 领地Id
		/// </summary>
		public int ManorId
		{
			get{return manorId;}
			set{manorId=value;}
		}
		/// <summary>
		/// 领地名称
		/// </summary>
		public string ManorName
		{ 
			get{return manorName;}
			set{manorName=value;}
		}
		/// <summary>
		/// 配偶QQ
		/// </summary>
		public string MarryParternUin
		{ 
			get{return marryParternUin;}
			set{marryParternUin=value;}
		}
		/// <summary>
		/// 武林大会
		/// </summary>
		public int WuLinLevel
		{
			get{return wuLinLevel;}
			set{wuLinLevel=value;}
		}
		/// <summary>
		/// 帝都
		/// </summary>
		public int Ground
		{
			get{return ground;}
			set{ground=value;}
		}
		/// <summary>
		/// 帝都名字
		/// </summary>
		public string JoinGround
		{
			get{return joinGround;}
			set{joinGround=value;}
		}

		/// <summary>
		/// 男女
		/// </summary>
		public int DaRenFlag
		{
			get{return daRenFlag;}
			set{daRenFlag=value;}
		}
		/// <summary>
		/// 是否活力
		/// </summary>
		public int KaiPingUserType
		{
			get{return kaiPingUserType;}
			set{kaiPingUserType=value;}
		} 
		/// <summary>
		/// 是否活力打开
		/// </summary>
		public bool IsKjHuoLiOpen
		{
			get{return isKjHuoLiOpen;}
			set{isKjHuoLiOpen=value;}
		}
		/// <summary>
		/// 判断是什么类型的玩家，标示是不是正常游戏用户
		/// 0：qq游戏帐户，1：qq会员帐户，2：删除号 3~100：特殊类型的用户，暂不处理
		/// </summary>
		public int QgameStatus
		{
			get{return qgameStatus;}
			set{qgameStatus=value;}
		}
		/// <summary>
		/// 结拜金兰 1个小时扣2精力
		/// </summary>
		public int BrotherHood
		{
			get{return brotherHood;}
			set{brotherHood=value;}
		} 

		public bool IsShuXingYao
		{
			get{return isShuXingYao;}
			set{isShuXingYao=value;}
		}
		#region 构造函数
		public BaseProfileInfoClass()
		{
			// Strings start as ss.sv.E() and ints keep their default of 0 until Init fills them.
			profileXml=new XmlDocument();
			msg=ss.sv.E();
			uin=ss.sv.E();
			qqName=ss.sv.E();
			factionName=ss.sv.E();
			manorName=ss.sv.E();
		}

		#endregion

		public void Init()
		{
			// Result is read first with a fallback of -1, so a missing or unparsable code is
			// treated as failure and nothing else is read.
			Result=Utils.StrToInt(MyUtils.GetNodeValue(ProfileXml,ss.sv.G()),-1);
			Msg=MyUtils.GetNodeValue(ProfileXml,ss.sv.g());
			if(Result==0) //返回正常
			{
				// If this element is absent, Init leaves every property except Result and Msg
				// unchanged.
				XmlElement xmlel=(XmlElement) ProfileXml.SelectSingleNode(ss.sv.H());
				if( xmlel!=null )
				{
					// Uin is read by path from the whole document, not from xmlel, as are
					// ManorName, ManorId, MarryParternUin, QgameStatus and BrotherHood below.
					Uin=MyUtils.GetNodeValue(ProfileXml,ss.sv.h());
					QqName=MyUtils.GetXmlInnerXml(xmlel,ss.sv.I());
					// Numeric fields read from xmlel pass a fallback of 0 to StrToInt.
					Sp=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.i()),0);
					Energy=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.J()),0);
					BossNum=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.j()),0);
					FactionId=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.K()),0);
					FactionName=MyUtils.GetXmlInnerXml(xmlel,ss.sv.k());
					LiLian=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.L()),0);
					MaxExp=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.l()),0);
					Exp=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.M()),0);
					BeginExp=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.m()),0);
					// Auto is kept as raw text because IsKjHuoLiOpen is taken from one of its
					// characters further down.
					Auto=MyUtils.GetXmlInnerXml(xmlel,ss.sv.N());
					Peroid=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.n()),0);
					Combat=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.O()),0);
					DouDou=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.o()),0);
					DouBi=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.P()),0);
					YueLi=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.p()),0);
					ManorName=MyUtils.GetNodeValue(ProfileXml,ss.sv.Q());
					ManorId=Utils.StrToInt(MyUtils.GetNodeValue(ProfileXml,ss.sv.q()),0);
					MarryParternUin=MyUtils.GetNodeValue(ProfileXml,ss.sv.R());
					WuLinLevel=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.r()),0);
					Ground=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.S()),0);
					JoinGround=MyUtils.GetXmlInnerXml(xmlel,ss.sv.s());

					DaRenFlag=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.T()),0);
					// The fallback here is -1 rather than 0, unlike the fields around it.
					KaiPingUserType=Utils.StrToInt(MyUtils.GetXmlInnerXml(xmlel,ss.sv.t()),-1);
					// This compares the single character at index 11 of Auto with ss.sv.U(). Auto
					// must hold at least 12 characters, or Substring throws
					// ArgumentOutOfRangeException and the three fields after this line are left
					// unset.
					IsKjHuoLiOpen=Auto.Substring(11,1)==(ss.sv.U()); 
					// Read by path from the whole document with a fallback of 0.
					QgameStatus=Utils.StrToInt(MyUtils.GetNodeValue(ProfileXml,ss.sv.u()),0);
					BrotherHood=Utils.StrToInt(MyUtils.GetNodeValue(ProfileXml,ss.sv.V()),0);
					// Computed last, from the whole document rather than from xmlel.
					IsShuXingYao=fnIsShuXingYao(ProfileXml);


				}
			}
		}

		private bool fnIsShuXingYao(XmlDocument profileXml)
		{
			bool temp = false;
			// Every node matched by ss.sv.v() must contain a child matched by ss.sv.W(); otherwise
			// SelectSingleNode returns null and reading InnerXml throws.
			XmlNodeList xlist= profileXml.DocumentElement.SelectNodes(ss.sv.v());
			foreach(XmlNode x in xlist)
			{
				int propGroup=Utils.StrToInt( x.SelectSingleNode(ss.sv.W()).InnerXml,0);
				// The result is true as soon as any node's group is 12, 13, 14 or 19, and the loop
				// stops there. For example, groups 3 then 13 give true on the second node, while
				// an unparsable group is read with a fallback of 0 and never matches.
				if(propGroup == 12 || propGroup == 13 || propGroup == 14 || propGroup == 19)
				{
					temp = true;
					break;
				}
			}
			return temp;
		}
	}
}
