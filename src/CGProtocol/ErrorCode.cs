/*
 * Declares byte-backed enums with fixed explicit values: result codes, operation codes, item keys
 * and LibaoInfo keys. Each value fits in one byte.
 */
namespace CGProtocol
{
	public enum Error_Code : byte
	{
		OK 				= 0,
		alreadyGet 		= 1,
		VersionError 	= 2,
	}
}
namespace CGProtocol
{
	
	/// <summary>
	/// Values run consecutively from 7 to 18, so renumbering any member changes the byte it stands
	/// for.
	/// </summary>
	public enum Operation_Code : byte
	{
		Login = 7,

		Regist = 8,

		GetLibao = 9,

		Tongji_renshu = 10,

		Tongji_tili = 11,

		Tongji_daoju = 12,

		LibaoCheck = 13,

		BuyItem = 14,

		SendBills = 15,

		RefreshOfflinetime = 16,

		QuitGame = 17,

		GetSP = 18,
	}
	
}
namespace CGProtocol
{
	
	
	/// <summary>
	/// Item_Code runs 0 to 22 without gaps. Its TiliNum is 12, while LibaoInfo_Code.TiliNum is 1.
	/// </summary>
	public enum Item_Code : byte
	{
		AndroidNum = 0,

		LibaoInfo = 1,

		Tixing = 2,

		Timu = 3,

		TiliID = 4,

		DaojuID = 5,

		Isbuy = 6,

		RoleID = 7,

		LibaoID = 8,

		LibaolistCount = 9,

		AndroidName = 10,

		Platform = 11,

		TiliNum = 12,

		DaojuNum = 13,

		ItemID = 14,

		ItemNum = 15,

		Manufacturer = 16,

		Bills = 17,

		billid = 18,

		Products = 19,

		VersionID = 20,
		
		OnlineTime = 21,

		OfflineTime = 22,
	}
	
	
}
namespace CGProtocol
{
	public enum LibaoInfo_Code : byte
	{
		Jihuoma = 0,

		TiliNum = 1,

		DaojuNum = 2,
	}
	
}
