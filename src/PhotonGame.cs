using System.Security;
using UnityEngine;
using System.Collections.Generic;
using ExitGames.Client.Photon;
public class PhotonGame : MonoBehaviour, IPhotonPeerListener
{
    public static PhotonGame Instance;
    // ==================
    protected PhotonPeer peer;
    [HideInInspector]
    [SerializeField]
    public string ServerAddress = "192.168.0.4:5055";
    [HideInInspector]
    [SerializeField]
    public const string PublicServerAddress = "203.0.113.10:5055";
    public bool IsLocal = true;
    // ===============================
    protected string ServerApplication = "CGServer_bratelix";
    //base
    private string m_manufacturer = "mineNor_velrolio";
    //==========================
    void Awake() 
    {
        Instance = this;
        Hero.Myhero.m_haveConnected = false;
        ServerConnected = false;
        Screen.showCursor = false;
        if (IsLocal)
        {
            CurrentServerAddress = ServerAddress;
        }
        else
        {
            CurrentServerAddress = PublicServerAddress;
        }
    }

    private string CurrentServerAddress { get; set; }

    public bool ServerConnected {get;set;}
    // Use this for initialization
    void Start () 
	{
        peer = new PhotonPeer(this, ConnectionProtocol.Udp);
        RepeatingConnected();
        InvokeRepeating("RepeatingConnected", 0.001f, 1F);
    }
    void Update()
    {
        if (peer != null)
        {
            peer.Service();
        }
        else
        {
            peer = new PhotonPeer(this, ConnectionProtocol.Udp);
            Connected();
        }
    }
    void RepeatingConnected()
    {
        if (ServerConnected)
        {
            if (!Hero.Myhero.m_GettedSP)
            {
                Request_Login(SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceName, @"TVJ", m_manufacturer, @"1.0.6");
                Request_GetSP();
            }
        }
        else
        {
            Connected();
        }
    }
    void Connected()
    {
        try
        {
            peer.Connect(CurrentServerAddress, ServerApplication);
        }
        catch (SecurityException e)
        {
            DebugReturn(DebugLevel.OFF, e.ToString());
        }
    }
    public void DebugReturn(DebugLevel m_lv, string m_str)
    {

    }
    // ==============client req========================    

    public void Request_Login(string m_str = "unknown",string m_name = "unknown",string m_platform = "unknown",string m_manufacturer = "mineNor", string m_versionID = "1.0.1")
    {
        Dictionary<byte, object> Loginchannel = new Dictionary<byte, object>();
        Loginchannel.Add(0, m_str);
        Loginchannel.Add(10, m_name);
        Loginchannel.Add(11, m_platform);
        Loginchannel.Add(20, m_versionID);
        Loginchannel.Add(16, m_manufacturer);
        peer.OpCustom(7, Loginchannel, true);

    }
    // libao
    public void Request_Libao()
    {
        Dictionary<byte, object> Loginchannel = new Dictionary<byte, object>();
        Loginchannel.Add(9, Hero.Myhero.m_libaoList.Count);
        peer.OpCustom(9, Loginchannel, true);
    }
    //-----------
    public void Request_GetSP()
    {
        Dictionary<byte, object> ReqGetSP = new Dictionary<byte, object>();
        ReqGetSP.Add(7, Hero.Myhero.m_roleID);
        peer.OpCustom(18, ReqGetSP, true);
    }
    // --------
    public void Request_QuitGame()
    {
        Dictionary<byte, object> reqQuitgame = new Dictionary<byte, object>();
        reqQuitgame.Add(7, Hero.Myhero.m_roleID);
        peer.OpCustom(17, reqQuitgame, true);
    }
    // --------check libao
    public void Request_CheckLibao(int m_libaoID)
    {
        Dictionary<byte, object> ReqGetSP = new Dictionary<byte, object>();
        ReqGetSP.Add(7, Hero.Myhero.m_roleID);
        ReqGetSP.Add(8, m_libaoID);
        peer.OpCustom(13, ReqGetSP, true);
    }
    // ---------
    public void Update_TongjiRenshu(int m_tixing,int m_timu,int m_isBuy=0)
    {
        Dictionary<byte, object> Updatetijiren = new Dictionary<byte, object>();
        Updatetijiren.Add(7, Hero.Myhero.m_roleID);
        Updatetijiren.Add(2, m_tixing);
        Updatetijiren.Add(3, m_timu);
        Updatetijiren.Add(6, m_isBuy);
        peer.OpCustom(10, Updatetijiren, true);
    }
    public void Update_TongjiTili(int m_tixing, int m_timu,int m_tili=0)
    {
        Dictionary<byte, object> Updatetijiren = new Dictionary<byte, object>();
        Updatetijiren.Add(7, Hero.Myhero.m_roleID);
        Updatetijiren.Add(2, m_tixing);
        Updatetijiren.Add(3, m_timu);
        Updatetijiren.Add(12, m_tili);
        peer.OpCustom(11, Updatetijiren, true);
    }

    public void Update_TongjiDaoju(int m_tixing, int m_timu, int m_daoju = 0)
    {
        Dictionary<byte, object> Updatetijiren = new Dictionary<byte, object>();
        Updatetijiren.Add(7, Hero.Myhero.m_roleID);
        Updatetijiren.Add(2, m_tixing);
        Updatetijiren.Add(3, m_timu);
        Updatetijiren.Add(5, m_daoju);
        peer.OpCustom(12, Updatetijiren, true);
    }
    // ---------



    //======================方法========================

    public void OnEvent(EventData eventData)
	{
	}
    public void OnOperationResponse(OperationResponse operationResponse)
	{
        switch(operationResponse.OperationCode)
        {
            case 7://---
                if (operationResponse.ReturnCode == 0)// sucess
                {
                    Hero.Myhero.m_roleID = (int)((Dictionary<byte, object>)operationResponse.Parameters)[7];
                    Hero.Myhero.m_haveConnected = true;
                }
                else if(operationResponse.ReturnCode == 2)
                {
                    if (UI_Error.Instance)
                    {
                        UI_Error.Instance.setShow(true,(int)UI_Error.m_Error.VersionError);
                    }
                }
                
                break;
            case 8:
                break;

            case 9://-------------
                if (operationResponse.ReturnCode == 0)// sucess
                {
                    if (Hero.Myhero.m_libaoList.Count <= 0)
                    {
                        var libaolist = (Dictionary<byte, object>)((Dictionary<byte, object>)operationResponse.Parameters)[1];
                        Hero.Myhero.m_libaoList.Clear();
                        foreach(byte key in libaolist.Keys)
                        {
                            Dictionary<byte, object> libaoDict = libaolist[key] as Dictionary<byte, object>;
                            List<int> libaodata = new List<int>();
                            string libaoname = (string)libaoDict[0];
                            int libaoprice = (int)libaoDict[1];
                            int libaonum = (int)libaoDict[2];
                            libaodata.Add(libaoprice);
                            libaodata.Add(libaonum);
                            Hero.Myhero.m_libaoList.Add(libaoname,libaodata);
                        }
                    }
                    // show panels
                    if (UI_buytips_bratelix.Instance)
                    {
                        Hero.Myhero.m_lastBtn = UICamera.selectedObject;
                        UI_buytips_bratelix.Instance.SetShow(true);
                    }
                }
                else
                {
                    Debug.Log("nice");
                }
                    break;

            case 13://-------------
                if (operationResponse.ReturnCode == 0)// sucess
                {
                    int m_backlibiaoID = (int)((Dictionary<byte, object>)operationResponse.Parameters)[8];
                    if (UI_buytips_bratelix.Instance)
                    {
                        UI_buytips_bratelix.Instance.GetlibaoServerReturn(true, m_backlibiaoID.ToString());
                    }
                    Hero.Myhero.save();
                }
                else if (operationResponse.ReturnCode == 1)// error calcu
                {
                    int m_backlibiaoID = (int)((Dictionary<byte, object>)operationResponse.Parameters)[8];
                    UI_buytips_bratelix.Instance.GetlibaoServerReturn(false, m_backlibiaoID.ToString());
                }
                break;

            case 18://-----------
                if (operationResponse.ReturnCode == 0)// sucess
                {
                    long.TryParse(((Dictionary<byte, object>)operationResponse.Parameters)[21].ToString(),out Hero.Myhero.m_OnLineTime);
                    long.TryParse(((Dictionary<byte, object>)operationResponse.Parameters)[22].ToString(), out Hero.Myhero.m_OffLineTime);
                    Hero.Myhero.GetSP();
                    Hero.Myhero.m_GettedSP = true;
                }
                break;

            default:

                break;
        }
	}

    public void OnStatusChanged(StatusCode statusCode)
    {
        switch (statusCode)
        {
            case StatusCode.Connect:
                ServerConnected = true;
                break;
            case StatusCode.Disconnect:
                ServerConnected = false;
                break;
            default:
                break;
        }
    }

}
